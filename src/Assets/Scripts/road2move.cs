/*
 * Scrolls a road tile downward at a slowly rising speed and wraps it back up, using the sprite
 * index that roadmove picked.
 */
using UnityEngine;

[System.Serializable]
public  class road2move : MonoBehaviour {

  
	public float roadMoveset;
	public Transform  _transform;
	
	public Sprite[]  terrainSprites;
	public SpriteRenderer terrainrender;

	public float speed;
	

	



  // Use this for initialization
    public virtual void Start()
    {

 		terrainrender= gameObject.GetComponent("SpriteRenderer")as SpriteRenderer;
		
     	// Matches roadmove's tile only if roadmove.Start has already set the static index.
     	terrainrender.sprite = terrainSprites[roadmove.spriterandom];

     	speed = 0.05f;
     	roadMoveset = speed * 60*garage.speedCof;

        _transform = transform;
     }

    // Update is called once per frame
    public virtual  void  Update ()
    {

    	// Speed grows 0.01 per second until it passes 0.1. With speedCof 1 the tile moves 3 units
    	// per second at first and about 6 at the cap.
    	if (speed <= 0.1f) 
    	{
    		speed += 0.01f * Time.deltaTime;
     		roadMoveset = speed * 60*garage.speedCof;
     	}

    
        _transform.position=new Vector3(_transform.position.x,_transform.position.y - roadMoveset *  Time.deltaTime,_transform.position.z);
        
        if(_transform.position.y < -10)
        {    
            // Moving up by 20, rather than to a fixed y, keeps any overshoot below -10.
            _transform.position =new Vector3 (_transform.position.x,_transform.position.y +20,_transform.position.z); 
        }
        
    }
	public virtual void Main(){}

}
