/*
 * Spawns a pair of traffic vans that fall down the screen together in two of three lanes, always
 * leaving one lane open. Start builds both vans in code, each with a sprite, a box collider and a
 * TraficExplosion component, records the level name in PlayerPrefs and places the first pair.
 * Update moves both vans down at a slowly rising speed. When a van passes below y -7 it sets the
 * done flag, and OneGapSpawn then moves both vans back to this object's height with a new random
 * lane layout and clears the flag.
 */
using UnityEngine;

[System.Serializable]
public class onegapscript : MonoBehaviour {

	public float onegapspeed;
	public GameObject gameObject1;
	public GameObject gameObject2;

	public Sprite carDesign;
	public SpriteRenderer render;
	public SpriteRenderer render2;
	public int randomPos = 0;
	public int done = 0;

	public string lastleveladdes;
	public BoxCollider2D  colider2d;
	public BoxCollider2D  colider2d2;

	public string currentScene;

	// Use this for initialization
	public virtual void Start () {
	// Starting drop per 60 fps frame. Update adds 0.01 per second while it is at most 0.1, so it
	// reaches the cap after about 5 seconds.
	onegapspeed = 0.05f;
		carDesign = (Sprite)Resources.Load("Cars/trafficVan", typeof(Sprite));
		gameObject1 = new GameObject("traffic1");
		gameObject2 = new GameObject("traffic2");
		
	 	// Components must be added before the GetComponent calls below, or those calls would
	 	// return null.
	 	gameObject1.AddComponent<SpriteRenderer>();
        gameObject2.AddComponent<SpriteRenderer>();
        gameObject1.AddComponent<BoxCollider2D>();
        gameObject2.AddComponent<BoxCollider2D>();
 
	 	render = gameObject1.GetComponent("SpriteRenderer")as SpriteRenderer;
     	render2 = gameObject2.GetComponent("SpriteRenderer")as SpriteRenderer;

     	colider2d = gameObject1.GetComponent("BoxCollider2D")as BoxCollider2D;
     	colider2d2 = gameObject2.GetComponent("BoxCollider2D")as BoxCollider2D;
     	gameObject1.AddComponent<TraficExplosion>();
     	gameObject2.AddComponent<TraficExplosion>();
     	 
     	// Collider size is in local units, so once OneGapSpawn scales each van to 0.2 the box is
     	// about 0.34 by 0.76 world units.
     	colider2d.size  = new Vector2 (1.68f,3.78f);
     	colider2d2.size = new Vector2 (1.68f,3.78f);
 		render.sprite = carDesign;
 		render2.sprite = carDesign;



		currentScene = "OneGap";
		PlayerPrefs.SetString("LastLevel",currentScene);
 	
		OneGapSpawn();
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		if (onegapspeed <= 0.1f) onegapspeed += 0.01f * Time.deltaTime;

		// Multiplying by Time.deltaTime*60 ties the step to time, not frames: at 60 fps each frame
		// drops onegapspeed units, and at 30 fps each frame drops twice that.
		gameObject1.transform.position=new Vector3(gameObject1.transform.position.x,gameObject1.transform.position.y - onegapspeed * garage.speedCof * Time.deltaTime * 60/ garage.speedCof,gameObject1.transform.position.z);
		gameObject2.transform.position=new Vector3(gameObject2.transform.position.x,gameObject2.transform.position.y - onegapspeed * garage.speedCof * Time.deltaTime * 60/ garage.speedCof,gameObject2.transform.position.z);
	

		if(gameObject1.transform.localPosition.y < -7)
	     {	
		    	gameObject1.transform.localPosition = new Vector3(gameObject1.transform.localPosition.x,20,gameObject1.transform.localPosition.z);
		    	done = 1;
		    }
		    if(gameObject2.transform.localPosition.y < -7)
	     	{	
		    	gameObject1.transform.localPosition = new Vector3(gameObject1.transform.localPosition.x,20,gameObject1.transform.localPosition.z);
		    	done = 1;
		    }
		    if(done == 1)OneGapSpawn();
	}

	public virtual void OneGapSpawn()
	{
		gameObject1.transform.localScale = new Vector3(0.2f,gameObject1.transform.localScale.y,gameObject1.transform.localScale.z);
		gameObject2.transform.localScale = new Vector3(0.2f,gameObject2.transform.localScale.y,gameObject2.transform.localScale.z);

		gameObject1.transform.localScale = new Vector3(gameObject1.transform.localScale.x,0.2f,gameObject1.transform.localScale.z);
		gameObject2.transform.localScale = new Vector3(gameObject2.transform.localScale.x,0.2f,gameObject2.transform.localScale.z);

		// Both vans restart at this spawner's y, which replaces the y of 20 that Update set in the
		// same frame.
		gameObject1.transform.localPosition = new Vector3(gameObject1.transform.localPosition.x,transform.localPosition.y,gameObject1.transform.localPosition.z);
		gameObject2.transform.localPosition = new Vector3(gameObject2.transform.localPosition.x,transform.localPosition.y,gameObject2.transform.localPosition.z);

		// Integer Random.Range excludes the upper bound, so randomPos is 1, 2 or 3. Case 1 fills
		// the left and centre lanes (x -0.63 and 0), case 2 fills centre and right, and case 3
		// fills left and right.
		randomPos = Random.Range(1,4);
		if(randomPos == 1)
		{
			gameObject1.transform.localPosition = new Vector3(-0.63f,gameObject1.transform.localPosition.y,gameObject1.transform.localPosition.z);
			gameObject2.transform.localPosition = new Vector3(0,gameObject2.transform.localPosition.y,gameObject2.transform.localPosition.z);
			
		}
		else if(randomPos == 2)
		{
			gameObject1.transform.localPosition = new Vector3(0,gameObject1.transform.localPosition.y,gameObject1.transform.localPosition.z);
			gameObject2.transform.localPosition = new Vector3(0.63f,gameObject2.transform.localPosition.y,gameObject2.transform.localPosition.z);
			
		}
		else if(randomPos == 3)
		{
			gameObject1.transform.localPosition = new Vector3(-0.63f,gameObject1.transform.localPosition.y,gameObject1.transform.localPosition.z);
			gameObject2.transform.localPosition = new Vector3(0.63f,gameObject2.transform.localPosition.y,gameObject2.transform.localPosition.z);
			
		}
		done = 0;

	}

	public virtual void Main(){}
}
