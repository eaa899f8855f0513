/*
 * Turns a traffic car into an explosion when the player hits it. On contact with an object tagged
 * Player, it hides the car's renderer and spawns a separate Explosion object at the car's position
 * with an animator and audio source. After one second it destroys the car. Until then Update
 * slides the explosion down 0.1 units per frame.
 */
using UnityEngine;
using System.Collections;

public class TraficExplosion : MonoBehaviour{
	
	public GameObject explosionObject = null;
	
	public AudioClip dessound;
	public AudioSource sourceaudio;
	
	
	public int collision;
	
	
	public virtual void Main(){		
		dessound =(AudioClip)Resources.Load("Audio/destroy");
	}
	
	public void Update(){
		if(collision == 1){
			Vector3 pos_y = explosionObject.transform.position;
			pos_y.y = explosionObject.transform.position.y - 0.1f;
			explosionObject.transform.position = pos_y;

		}
	}
	
	public Animator anim = null;
	/// <summary>
	/// Runs as a coroutine, so the car is first only hidden while the explosion plays. Destroy
	/// after the one-second wait then removes the car and this script with it, which ends the
	/// downward drift in Update. This method does not destroy the Explosion object itself.
	/// </summary>
	public IEnumerator OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.tag == "Player"){
			  float xt = gameObject.transform.position.x;
			  float yt = gameObject.transform.position.y;
			  collision = 1;
			  explosionObject = new GameObject("Explosion");
			  float x = xt;
			  Vector3 pos = explosionObject.transform.position;
			  pos.x = x;
			  explosionObject.transform.position = pos;
			  

			  float y = yt;
			  Vector3 pos_y = explosionObject.transform.position;
			  pos_y.y = y;
			  explosionObject.transform.position = pos_y;

			  explosionObject.AddComponent<SpriteRenderer>();
			  explosionObject.AddComponent<Animator>();
			  explosionObject.AddComponent<AudioSource>();

  				GetComponent<Renderer>().enabled = false;
  				anim = (Animator)explosionObject.GetComponent("Animator");
  				anim.speed = 3f;
  				anim.runtimeAnimatorController = (RuntimeAnimatorController)Resources.Load("Animation/explosion03_4x9_0");
  				anim.Play("exp");
  				sourceaudio = (AudioSource)explosionObject.GetComponent("AudioSource");
  				sourceaudio.clip=dessound;
  				sourceaudio.rolloffMode = AudioRolloffMode.Linear;
  				sourceaudio.Play();
  				yield return new WaitForSeconds (1f); 
  				Destroy(gameObject);
  		}
	}
}
