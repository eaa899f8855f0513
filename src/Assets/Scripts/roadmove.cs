/*
 * Scrolls a road tile and a cloud downward at a slowly rising speed. Start stores a random terrain
 * index in the static spriterandom, which road2move also reads, and finds the object named Cloud.
 * Update wraps each object back up when it falls below y -10.
 */
using UnityEngine;

[System.Serializable]
public  class roadmove : MonoBehaviour {

  
	public float roadMoveset;
	public Transform  _transform;
	
	public Sprite[]  terrainSprites;
	public SpriteRenderer terrainrender;

	public float speed;
	public static int spriterandom;

	



  // Use this for initialization
    public virtual void Start()
    {

	  // GameObject.Find returns null when no object is named Cloud, and Update would then throw on
	  // its first frame.
	  cloud = GameObject.Find("Cloud");
		// Integer Random.Range excludes 3, so the index is 0, 1 or 2, and terrainSprites needs at
		// least three entries.
		spriterandom = Random.Range(0,3);
 		terrainrender = gameObject.GetComponent("SpriteRenderer")as SpriteRenderer;
		
     	terrainrender.sprite = terrainSprites[spriterandom];

     	speed = 0.05f;
     	roadMoveset = speed * 60*garage.speedCof;

        _transform = transform;
     }

    // Update is called once per frame
    public virtual  void  Update ()
    {

    	if (speed <= 0.1f) 
    	{
    		speed += 0.01f * Time.deltaTime;
     		roadMoveset = speed * 60*garage.speedCof;
     		// The cloud moves at a tenth of the road's speed. cloudMove is set only in this block,
     		// which runs on the first frame because speed starts at 0.05.
     		cloudMove = speed * 6 * garage.speedCof;

     	}
		cloud.transform.position=new Vector3(cloud.transform.position.x,cloud.transform.position.y - cloudMove *  Time.deltaTime,cloud.transform.position.z);
		if(cloud.transform.position.y < -10)
        {    
			// The cloud jumps up 30 and gets a new x anywhere from -3 to 3.
			cloud.transform.position = new Vector3(cloud.transform.position.x, cloud.transform.position.y+30, cloud.transform.position.z);
            var cloudx = Random.Range(-3f, 3f); 
            cloud.transform.position = new Vector3(cloudx, cloud.transform.position.y, cloud.transform.position.z);
        }

    
        _transform.position=new Vector3(_transform.position.x,_transform.position.y - roadMoveset *  Time.deltaTime,_transform.position.z);
        
        if(_transform.position.y < -10)
        {    
            _transform.position =new Vector3 (_transform.position.x,_transform.position.y +20,_transform.position.z); 
        }
        
    }
	public virtual void Main(){}
	public float cloudMove;
	public GameObject cloud;

}
