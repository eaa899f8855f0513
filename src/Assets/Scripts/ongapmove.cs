/*
 * Drives the player car in the one-gap level and ends the run on a crash. Start prepares a hidden
 * overlay, sets the car sprite from garage.carDesign, resets score and distance and finds the
 * Points and Distance text objects. Update moves the car sideways from tilt, arrow keys or
 * on-screen pointer flags, then adds to score and distance, shows both and saves the score. A
 * collision with anything not tagged as a wall plays an explosion, waits one second, destroys the
 * car and loads GameOver; wall contacts only set touching.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class ongapmove : MonoBehaviour {

	public static bool useGui = true; 
   	public Texture steerleft;
    public Texture steeright;
    public string currentScene;
 	public GameObject explosionObject;

	public AudioClip dessound;
	public object  touching;
	public GUISkin  myskin;
	public GUISkin  skin2;
	public int turning = 0;
	public int collision=0;
	public static int width;
	public static int height;
	public int topMove=0;
	public Transform  _transform;
	public Animator anim ;

	public float turnSpeed;


	public SpriteRenderer render;
	public GUITexture  overlayscreen ;
	public GameObject overlayobject;
	public Texture2D statbar;
	public AudioListener listener;

	public Texture2D scoretext;
	public Texture2D distancetext;
	public Text pointsHolder;
	public Text distanceHolder;

	public static  float score;
	public static  float distance;

	public static  int highscore;
	public static  int totalscore;

	public static  int totaldistance;

	private AudioSource[] allAudioSources;
   
   


	
	// Use this for initialization
	public virtual void Start ()
	{
	 globalFunctions.accString();
		globalFunctions.controlCanvasOne();
		// Time.timeScale carries across scene loads, so it is set back to 1 here before anything
		// moves.
		Time.timeScale = 1;
		overlayobject = new GameObject("OverlayObject");
		overlayobject.transform.position = new Vector3(0, overlayobject.transform.position.y, overlayobject.transform.position.z);
			overlayobject.transform.position = new Vector3(overlayobject.transform.position.x, 0, overlayobject.transform.position.z);

		allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
	
		overlayobject.AddComponent<GUITexture>();
       	overlayscreen = overlayobject.GetComponent("GUITexture")as GUITexture;
		overlayscreen.transform.localScale = new Vector2 (10,10);
		// These four steps leave the overlay black at 40% alpha.
		overlayscreen.color = new Color(0, overlayscreen.color.g, overlayscreen.color.b, overlayscreen.color.a);
       	overlayscreen.color = new Color(overlayscreen.color.r, overlayscreen.color.g, 0, overlayscreen.color.a);
		overlayscreen.color = new Color(overlayscreen.color.r, 0, overlayscreen.color.b, overlayscreen.color.a);
       	overlayscreen.color = new Color(overlayscreen.color.r, overlayscreen.color.g, overlayscreen.color.b, 0.4f);
       	
       	overlayscreen.texture = statbar;
        overlayscreen.enabled = false;
        currentScene = "OneGap";
        _transform = transform;
        
		PlayerPrefs.SetString("LastLevel",currentScene);	
			
		steerleft = (Texture)Resources.Load("Design/steerleft");
		steeright = (Texture)Resources.Load("Design/steerright");

	  	render= GetComponent("SpriteRenderer")as SpriteRenderer;
	  	render.sprite = garage.carDesign;
     
     	scoretext  = (Texture2D)Resources.Load("Design/score", typeof(Texture2D));
    	distancetext = (Texture2D)Resources.Load("Design/distance", typeof(Texture2D));

   		// Score and distance are static, so without this reset a new run would continue the
   		// previous run's totals.
   		score = 0;
   		distance =0;
		pointsHolder = GameObject.Find("Points").GetComponent<Text>();
		distanceHolder = GameObject.Find("Distance").GetComponent<Text>();

 	}
	
	// Update is called once per frame
	
	public virtual void Update () 
	{
        // Tilt step scaled to 60 fps: with acceleration.x 0.5 and turnspeedCof 1, each 60 fps
        // frame moves the car 0.025 units.
        float x =  Input.acceleration.x/20 * garage.turnspeedCof * Time.deltaTime*60;
        float y =   Input.acceleration.y/10 * garage.turnspeedCof * Time.deltaTime*60  ;
        

        if(Input.GetKeyDown(KeyCode.Escape))
		{
			globalFunctions.pauseGame();
		}

        if(globalFunctions.accString())
        {
     		// The car leans while tilt steering, so its y is pinned at -4.15 to stop the
     		// local-space Translate from shifting it vertically.
     		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, -Input.acceleration.x *10);
			transform.Translate(x,0,0);
			transform.position = new Vector3(transform.position.x, -4.15f, transform.position.z);
   
   		}
   		// Rotation is zeroed before the key and pointer moves so that those local-space Translate
   		// calls move straight along world x.
   		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0);
        if (Input.GetKey(KeyCode.LeftArrow)) 
        {
        	// Key step is turnspeedCof/30 per 60 fps frame: with turnspeedCof 3 that is 0.1 units
        	// per frame, or 6 units per second.
        	transform.Translate((-garage.turnspeedCof/30  * Time.deltaTime*60), 0,0);
        }
           else transform.Translate(0,0,0);
    
        if (Input.GetKey(KeyCode.RightArrow))
        {
        	transform.Translate((garage.turnspeedCof/30  * Time.deltaTime*60), 0,0);
        } 
            else transform.Translate(0,0,0);

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			globalFunctions.pauseGame();
		}


        
		if(collision ==1)
		{
	   		explosionObject.transform.position = new Vector3(explosionObject.transform.position.x, explosionObject.transform.position.y - 0.1f, explosionObject.transform.position.z);
		}
	   
	   
		     // Pointer flags use the same step as the arrow keys, so holding a key and a pointer
		     // in the same direction moves the car twice as far.
		     if(globalFunctions.pointerLeft)
	        {
		         transform.Translate((-garage.turnspeedCof/30  * Time.deltaTime*60), 0,0);
		    }
 		    else transform.Translate(0,0,0);
    
	         if(globalFunctions.pointerRight)
	        {
		         transform.Translate((garage.turnspeedCof/30  * Time.deltaTime*60), 0,0);
		    } 
	    	else transform.Translate(0,0,0);
	    
		 // Both values grow per 60 fps frame: with scoreCof 1 and speedCof 1, one second adds 60
		 // points and 45 m. The int casts drop fractions only for display and storage.
		 score += 1 *garage.scoreCof * Time.deltaTime*60;
		 distance += 0.75f *garage.speedCof * Time.deltaTime*60;
		PlayerPrefs.SetInt("CurrentScore",(int)(score));

		 pointsHolder.text = "Points : "+(int)(score);
		 distanceHolder.text = "Distance : "+(int)(distance)+ " m";


   
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			globalFunctions.pauseGame();
		}

	   	
   	
    }
	/// <summary>
	/// Unity runs a collision handler that returns IEnumerator as a coroutine, which lets it wait a
	/// second before leaving the scene.
	/// </summary>
	public virtual System.Collections. IEnumerator  OnCollisionEnter2D(Collision2D  col)
	{
   		if(col.gameObject.tag != "LeftWall" && col.gameObject.tag != "RightWall")
   		{
	   		float tempX = gameObject.transform.position.x ;
	    	float tempY = gameObject.transform.position.y ;

	    	collision =1;
	    	explosionObject = new GameObject("Explosion");
	    	explosionObject.transform.position = new Vector3(tempX, explosionObject.transform.position.y, explosionObject.transform.position.z);
	    	explosionObject.transform.position = new Vector3(explosionObject.transform.position.x, tempY, explosionObject.transform.position.z);
	    	explosionObject.AddComponent<SpriteRenderer>();
     		explosionObject.AddComponent<Animator>();
     		anim = explosionObject.GetComponent("Animator") as Animator;
     		anim.speed =3;
     		anim.runtimeAnimatorController = (RuntimeAnimatorController)Resources.Load("Animation/explosion03_4x9_0");
     		anim.Play("exp");
	   		GetComponent<Renderer>().enabled = false;
	   		GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Linear;
     		GetComponent<AudioSource>().PlayOneShot(dessound);
			yield return new WaitForSeconds (1);
			// Destroy takes effect at the end of the frame, so the scene load on the next line
			// still runs.
			Destroy(gameObject);

	        Application.LoadLevel("GameOver");//If player hits AI game over screen
		}
	}

	public virtual void OnCollisionStay2D(Collision2D col)
	{
	

	  	  if(col.gameObject.tag == "LeftWall")
	      {
	      
	          // touching is typed object, so it holds a boxed int: 1 for the left wall and 2 for
	          // the right.
	          touching = 1;
	      }
	      else if(col.gameObject.tag == "RightWall")
	      {
	          touching = 2;
	      }
	   
  
	}

	public virtual void OnCollisionExit2D(Collision2D  col)
	{
	  	touching = 0;
  
	}

	 

  

     

	/// <summary>
	/// Sets turnSpeed from the garage factor, loads the overlay texture and writes the static
	/// totals and high score to PlayerPrefs.
	/// </summary>
	public virtual void Main(){
	
		turnSpeed = 0.02f * garage.turnspeedCof;
 statbar = (Texture2D)Resources.Load("Design/statbar", typeof(Texture2D));

 PlayerPrefs.SetInt("TotalScore",(int)totalscore);
PlayerPrefs.SetInt("TotalDistance",(int)totaldistance);
 	PlayerPrefs.SetInt("Highscore",(int)highscore);

	}
}
