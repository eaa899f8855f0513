/*
 * Keeps three traffic cars scrolling down the screen. Start builds each car as a gravity-free
 * physics object, stacks them at heights 5, 10 and 15, and hands each to Spawner for a first
 * speed, lane and sprite. Update then moves all three down every frame. Their speed rises with
 * elapsed time and with garage.speedCof, and through randomSpeed with the distance read from
 * movescript. A car that passes y = -10 is lifted back up and goes through Spawner again, so the
 * same three objects are reused throughout.
 */
using UnityEngine;
using System;

public class CarSpawn : MonoBehaviour{
	
	public GameObject trafic;
	public GameObject trafic2;
	public GameObject trafic3;

	public BoxCollider2D colider2d;
	public Rigidbody2D rigid;
	public Rigidbody2D rigid2;
	public Rigidbody2D rigid3;

	public Vector2 boundSize;
	public SpriteRenderer spriteRender;
	
	public int randomindex;
	/// <summary>
	/// Per-car base speeds, one for each traffic object. At 60 frames per second each is roughly
	/// the units the car drops per frame, before the acceleration and car multipliers apply.
	/// </summary>
	public float randomspeed;
	public float randomspeed2;
	public float randomspeed3;

	public float startingx;
	public float startingy;

	/// <summary>
	/// Shared multiplier for all three cars; it starts at 0.2 in Start and grows in Update.
	/// </summary>
	public float accelerationCof;

	public GameObject[] cars;

	/// <summary>
	/// Distance copied from movescript each frame; it picks the speed band in randomSpeed.
	/// </summary>
	public float distanca;


	public void Start(){	
		distanca = 0;

		trafic = new GameObject("Trafic");
		int y = 5;
		Vector3 pos_y = trafic.transform.position;
		pos_y.y = y;
		trafic.transform.position = pos_y;

		trafic.transform.localScale=new Vector3( .2f ,.2f , 0 );
		Vector3 pos_z = trafic.transform.eulerAngles;
		pos_z.z = 0;
		trafic.transform.eulerAngles = pos_z;

		trafic.AddComponent<TraficExplosion>();
		trafic.AddComponent<SpriteRenderer>();
		trafic.AddComponent<BoxCollider2D>();

		trafic.AddComponent<Rigidbody2D>();
		rigid = (Rigidbody2D)trafic.GetComponent("Rigidbody2D");
		// Zero gravity keeps the body from falling on its own, so downward motion comes only from
		// Update moving the transform.
		rigid.gravityScale = 0f;
		rigid.angularDrag = 0f;
		rigid.mass = .2f;


		trafic2 = new GameObject("Trafic2");
		int y_1 = 10;
		Vector3 pos_y_1 = trafic2.transform.position;
		pos_y_1.y = y_1;
		trafic2.transform.position = pos_y_1;
		trafic2.transform.localScale=new Vector3( .2f ,.2f , 0 );
		Vector3 pos_z1 = trafic2.transform.eulerAngles;
		pos_z1.z = 0;
		trafic2.transform.eulerAngles = pos_z1;
		trafic2.AddComponent<TraficExplosion>();
		trafic2.AddComponent<SpriteRenderer>();

		trafic2.AddComponent<BoxCollider2D>();
	
		trafic2.AddComponent<Rigidbody2D>();
		rigid2 = (Rigidbody2D)trafic2.GetComponent("Rigidbody2D");
		rigid2.gravityScale = 0f;
		rigid2.angularDrag = 0f;
		rigid2.mass = .2f;



		trafic3 = new GameObject("Trafic3");
		int y_3 = 15;
		Vector3 pos_y_2 = trafic3.transform.position;
		pos_y_2.y = y_3;
		trafic3.transform.position = pos_y_2;
		trafic3.transform.localScale=new Vector3( .2f ,.2f , 0 );
		Vector3 pos_z2 = trafic3.transform.eulerAngles;
		pos_z2.z = 0;
		trafic3.transform.eulerAngles = pos_z2;
		trafic3.AddComponent<TraficExplosion>();
		trafic3.AddComponent<SpriteRenderer>();
		trafic3.AddComponent<BoxCollider2D>();

		trafic3.AddComponent<Rigidbody2D>();
		rigid3 = (Rigidbody2D)trafic3.GetComponent("Rigidbody2D");
		rigid3.gravityScale = 0f;
		rigid3.angularDrag = 0f;
		rigid3.mass = .2f;

		// These starting speeds are overwritten at once by the Spawner calls below. Since distanca
		// is 0 here, randomSpeed picks the 0.01 to 0.02 band.
		accelerationCof = 0.2f;
		randomspeed = 0.01f;
		randomspeed2 = 0.01f;
		randomspeed3 = 0.01f;
		Spawner(trafic,distanca);
		Spawner(trafic2,distanca);
		Spawner(trafic3,distanca);
	}
	
	public void Update(){	

		// Euler z is forced back to 0 each frame so any spin the bodies pick up from a hit does
		// not tilt the cars. Angular drag is 0, so nothing else would damp that spin.
		Vector3 pos_z = trafic.transform.eulerAngles;
		pos_z.z = 0;
		trafic.transform.eulerAngles = pos_z;

		Vector3 pos_z1 = trafic2.transform.eulerAngles;
		pos_z1.z = 0;
		trafic2.transform.eulerAngles = pos_z1;

		Vector3 pos_z2 = trafic3.transform.eulerAngles;
		pos_z2.z = 0;
		trafic3.transform.eulerAngles = pos_z2;
		distanca = movescript.distance;
		// Grows by 0.1 per second and goes from 0.2 to the 1.5 cap in about 13 seconds. The check
		// comes before the add, so the last step can leave it just above 1.5.
		if(accelerationCof <= 1.5){
		accelerationCof += 0.1f*Time.deltaTime;	
		}
		Vector3 pos_y = trafic.transform.position;
		// Multiplying by Time.deltaTime*60 keeps the step frame-rate independent while leaving
		// randomspeed in per-frame units at 60 fps. For example, 0.015 * 1.2 speedCof * 1.0
		// acceleration gives 0.018 units per frame, about 1.08 per second.
		pos_y.y = trafic.transform.position.y - randomspeed * garage.speedCof * accelerationCof * Time.deltaTime* 60;
		trafic.transform.position = pos_y;

		Vector3 pos_y_1 = trafic2.transform.position;
		pos_y_1.y = trafic2.transform.position.y - randomspeed2 * garage.speedCof * accelerationCof * Time.deltaTime* 60;
		trafic2.transform.position = pos_y_1;

		Vector3 pos_y_2 = trafic3.transform.position;
		pos_y_2.y = trafic3.transform.position.y - randomspeed3 * garage.speedCof * accelerationCof * Time.deltaTime* 60;
		trafic3.transform.position = pos_y_2;
		
		
  			// Recycles a car that has left the bottom. The three lifts of 20, 22 and 24 differ, so
  			// cars that cross -10 together reappear at different heights.
  			if(trafic.transform.position.y <= -10){
  				Vector3 pos_y_3 = trafic.transform.position;
				pos_y_3.y = trafic.transform.position.y + 20;
				trafic.transform.position = pos_y_3;
  				Spawner(trafic,distanca);
  			}
  			if(trafic2.transform.position.y <= -10){
  				Vector3 pos_y_4 = trafic2.transform.position;
				pos_y_4.y = trafic2.transform.position.y + 22;
				trafic2.transform.position = pos_y_4;
  				Spawner(trafic2,distanca);

  			}
  			if(trafic3.transform.position.y <= -10){
  				Vector3 pos_y_5 = trafic3.transform.position;
				pos_y_5.y = trafic3.transform.position.y + 24;
				trafic3.transform.position = pos_y_5;
  				Spawner(trafic3,distanca);
  			}
	}
	
	/// <summary>
	/// Rerolls speed and lane, resets rotation, then picks one of seven traffic sprites at random.
	/// It sizes the box collider to that sprite's bounds so the hit area matches the new artwork.
	/// Update reads the per-car speed field that is set here.
	/// </summary>
	public virtual void Spawner(GameObject car,float dist){
		randomSpeed(dist,car);
		randomLane(car);

		Vector3 pos_z2 = car.transform.eulerAngles;
		pos_z2.z = 0;
		car.transform.eulerAngles = pos_z2;
		
		Sprite[] sprites;
		Sprite sprite;
		sprites = new Sprite[]{ (Sprite)Resources.Load("Cars/trafficCar",typeof(Sprite)),(Sprite)Resources.Load("Cars/trafficCar2",typeof(Sprite)), (Sprite)Resources.Load("Cars/trafficCar3",typeof(Sprite)),(Sprite)Resources.Load("Cars/trafficCar4",typeof(Sprite)),(Sprite)Resources.Load("Cars/trafficSuv",typeof(Sprite)),(Sprite)Resources.Load("Cars/trafficTruck",typeof(Sprite)),(Sprite)Resources.Load("Cars/trafficVan",typeof(Sprite))};
		sprite = sprites[UnityEngine.Random.Range(0,sprites.Length)];
		spriteRender = (SpriteRenderer)car.GetComponent("SpriteRenderer");
		spriteRender.sprite = sprite;
		boundSize = spriteRender.sprite.bounds.size;
		colider2d = (BoxCollider2D)car.GetComponent("BoxCollider2D");
		colider2d.size = boundSize;
		
	}
	
	public virtual void randomLane(GameObject car){
		// Integer Range excludes the upper bound, so the roll is 0, 1 or 2: x 0 for 0, x 0.66 for
		// 1 and x -0.66 for 2.
		randomindex = UnityEngine.Random.Range(0 , 3);
		if(randomindex == 0){
			Vector3 pos = car.transform.position;
			pos.x = 0;
			car.transform.position = pos;
		}else if(randomindex == 1){
			Vector3 pos = car.transform.position;
			pos.x = .66f;
			car.transform.position = pos;
		}else{
			Vector3 pos = car.transform.position;
			pos.x = -.66f;
			car.transform.position = pos;
		}
	}
	
	/// <summary>
	/// Picks a speed band from the distance s: below 2000 gives 0.01 to 0.02, 2000 up to 4000 gives
	/// 0.03 to 0.04, and anything else, including negative values, gives 0.05 to 0.06. The car is
	/// matched by reference, and any object that is neither trafic nor trafic2 writes randomspeed3.
	/// </summary>
	public virtual void randomSpeed(float s,GameObject t){
			if(s>=0 && s < 2000){
				if(t == trafic){
				randomspeed = UnityEngine.Random.Range(0.01f,0.02f);
				}else if(t == trafic2){
				randomspeed2 = UnityEngine.Random.Range(0.01f,0.02f);
				}else{
				randomspeed3 = UnityEngine.Random.Range(0.01f,0.02f);
				}
			}else if(s>=2000 && s <4000){
				if(t == trafic){
				randomspeed = UnityEngine.Random.Range(0.03f,0.04f);
				}else if(t == trafic2){
				randomspeed2 = UnityEngine.Random.Range(0.03f,0.04f);
				}else{
				randomspeed3 = UnityEngine.Random.Range(0.03f,0.04f);
				}
			}else{
				if(t == trafic){
				randomspeed = UnityEngine.Random.Range(0.05f,0.06f);
				}else if(t == trafic2){
				randomspeed2 = UnityEngine.Random.Range(0.05f,0.06f);
				}else{
				randomspeed3 = UnityEngine.Random.Range(0.05f,0.06f);
				}	
			}
	}

	public virtual void Main(){}
}
