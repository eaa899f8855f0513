/*
 * Drives the garage screen, where a car is picked and its stats shown. Start creates a half-scale
 * Car object with a sprite renderer, keeps that renderer in the static render field, calls
 * garageFunctions.checkCarStatus and shows the stored bank. Update spins the preview car.
 * SwitchCars is static and touches only static fields. It looks up the car index stored under
 * thisCar, fills in that car's multipliers, price, health and sprite, then refreshes the preview
 * and the Speed, Handling, Score and Bank texts. It therefore needs Start to have set render
 * first.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class garage : MonoBehaviour{
	[NonSerialized]public static float turnspeedCof;
	[NonSerialized]public static float speedCof;
	[NonSerialized]public static float scoreCof;
	[NonSerialized]public static UnityEngine.Sprite carDesign;
	[NonSerialized]public static float roadmove;
	[NonSerialized]public static int health;
	[NonSerialized]public static int bank;
	[NonSerialized]public static int car_id;
	
	public Texture handlingtext;
	public Texture2D speedtext;
	public Texture2D bankingtext;
	public Texture2D scoretext;

	public GameObject chooseCar;
	/// <summary>
	/// Static UI handles, found again by name on every SwitchCars call.
	/// </summary>
	[NonSerialized]public static UnityEngine.UI.Text speedTextObject;
	[NonSerialized]public static UnityEngine.UI.Text handlingTextObject;
	[NonSerialized]public static UnityEngine.UI.Text scoreTextObject;
	/// <summary>
	/// Set only by entries 9 to 11; other entries leave whatever value an earlier call stored.
	/// </summary>
	[NonSerialized]public static Vector2 spritecorr; 
	[NonSerialized]public static Text bankText;
	[NonSerialized]public static int carStats;
	[NonSerialized]public static int price;
	/// <summary>
	/// Stat values scaled down by fixed divisors in SwitchCars, e.g. speed 1.5 / 3 = 0.5.
	/// </summary>
	[NonSerialized]public static float speedstatf;
	[NonSerialized]public static float handlingstatf;
	[NonSerialized]public static float scorestatf;
	[NonSerialized]public static SpriteRenderer render;

	
	public void Awake(){
		 // Application.targetFrameRate is global, so this 60 fps cap also holds in scenes loaded
		 // later.
		 Application.targetFrameRate = 60;
	}
	
	public void Start(){
		chooseCar = new GameObject("Car");
		float x = 0.5f;
		// Only x and y are halved; the z scale stays as created.
		Vector3 pos_x = chooseCar.transform.localScale;
		pos_x.x = x;
		chooseCar.transform.localScale = pos_x;
		float y = 0.5f;
		Vector3 pos_y = chooseCar.transform.localScale;
		pos_y.y = y;
		chooseCar.transform.localScale = pos_y;
		
		chooseCar.AddComponent<SpriteRenderer>();

		render = chooseCar.GetComponent<SpriteRenderer>();
		garageFunctions.checkCarStatus();
		
		bank = PlayerPrefs.GetInt("Bank");
		bankText = GameObject.Find("Bank").GetComponent<Text>();
		bankText.text = bank+" $";
	}
	public void Update(){
		
		// Turns the preview 10 degrees per second around z. Unity reports euler angles within 0 to
		// 360, so the angle wraps rather than growing.
		float z = chooseCar.transform.eulerAngles.z + 10 * Time.deltaTime;

		Vector3 pos_z = chooseCar.transform.eulerAngles;
		pos_z.z = z;
		chooseCar.transform.eulerAngles = pos_z;
	}
	
	public static void SwitchCars(){
		// A missing thisCar key reads as 0, the first car. There is no default case: an index
		// outside 0 to 11 keeps every stat from the previous call, but the preview and texts below
		// are still refreshed with those values.
		switch(PlayerPrefs.GetInt("thisCar")){
		
		case 0:
		car_id = 1;
		turnspeedCof = 1f;
		speedCof = 1f;
		scoreCof = 1f;
		health = 50;
		price = 1000;
		carDesign =(UnityEngine.Sprite)Resources.Load("Cars/miniCar3",typeof(Sprite));
		break;
		case 1:
		car_id = 2;
		turnspeedCof = 1.1f;
		speedCof = 1.1f;
		scoreCof = 1.5f;
		health = 60;
		price = 5000;
		carDesign =(Sprite)Resources.Load("Cars/miniCar",typeof(Sprite));
		break;
		case 2:
		car_id = 3;
		turnspeedCof = 1.2f;
		speedCof = 1.2f;
		scoreCof = 2f;
		health = 60;
		price = 10000;
		carDesign =(Sprite)Resources.Load("Cars/miniCar2",typeof(Sprite));
		break;
		case 3:
		car_id = 4;
		turnspeedCof = 1.3f;
		speedCof = 1.3f;
		scoreCof = 2.5f;
		health = 80;
		price = 20000;
		carDesign =(Sprite)Resources.Load("Cars/americanMuscle",typeof(Sprite));
		break;
		case 4:
		car_id = 5;
		turnspeedCof = 1.4f;
		speedCof = 1.4f;
		scoreCof = 3f;
		health = 100;
		price = 50000;
		carDesign =(Sprite)Resources.Load("Cars/japanPerfection",typeof(Sprite));
		break;
		case 5:
		car_id = 6;
		turnspeedCof = 1.5f;
		speedCof = 1.5f;
		scoreCof = 3.5f;
		health = 100;
		price = 80000;
		carDesign =(Sprite)Resources.Load("Cars/germanPride",typeof(Sprite));
		break;
		case 6:
		car_id = 7;
		turnspeedCof = 1f;
		speedCof = 1f;
		scoreCof = 1.5f;
		health = 20;
		price = 5000;
		carDesign =(Sprite)Resources.Load("Cars/miniBike",typeof(Sprite));
		break;
		case 7:
		car_id = 8;
		turnspeedCof = 1.1f;
		speedCof = 1.1f;
		scoreCof = 2f;
		health = 30;
		price = 10000;
		carDesign =(Sprite)Resources.Load("Cars/americanBike",typeof(Sprite));
		break;
		case 8:
		car_id = 9;
		turnspeedCof = 1.3f;
		speedCof = 1.3f;
		scoreCof = 2.5f;
		health = 30;
		price = 20000;
		carDesign =(Sprite)Resources.Load("Cars/dirtBike",typeof(Sprite));
		break;
		case 9:
		car_id = 10;
		turnspeedCof = 1.5f;
		speedCof = 1.5f;
		scoreCof = 3f;
		health = 30;
		price = 40000;
		carDesign =(Sprite)Resources.Load("Cars/gpBike",typeof(Sprite));
		
		// A sprite correction size set only by entries 9 to 11; later selections of other entries
		// do not reset it.
		spritecorr = new Vector2(1.4f,3.26f);
		break;
		case 10:
		car_id = 11;
		turnspeedCof = 1.6f;
		speedCof = 1.6f;
		scoreCof = 3.5f;
		health = 30;
		price = 80000;
		carDesign =(Sprite)Resources.Load("Cars/futureBike",typeof(Sprite));
		spritecorr = new Vector2(1.4f,3.26f);
		break;
		case 11:
		car_id = 12;
		turnspeedCof = 1.7f;
		speedCof = 1.75f;
		scoreCof = 4f;
		health = 30;
		price = 250000;
		carDesign =(Sprite)Resources.Load("Cars/japanConcept",typeof(Sprite));
		spritecorr = new Vector2(1.4f,3.26f);
		break;
		}
		
		// The three stats use different divisors: speed by 3, handling by 5 and score by 10. For
		// entry 11 that gives about 0.583, 0.34 and 0.4.
		render.sprite = carDesign;
		speedstatf = speedCof/3;
		handlingstatf = turnspeedCof/5;
		scorestatf = scoreCof /10;
		speedTextObject = GameObject.Find("SpeedText").GetComponent<Text>();
		// Shows speedCof times 100, so 1.3 displays as about 130 mph; handling and score show the
		// raw multipliers followed by X.
		speedTextObject.text = "Speed : "+ speedCof*100 +" mph";
		handlingTextObject = GameObject.Find("HandlingText").GetComponent<Text>();
		handlingTextObject.text ="Handling : "+turnspeedCof +"X";
		scoreTextObject = GameObject.Find("ScoreText").GetComponent<Text>();
		scoreTextObject.text = "Score : "+scoreCof +"X";
		bank = PlayerPrefs.GetInt("Bank");
		bankText = GameObject.Find("Bank").GetComponent<Text>();
		bankText.text = bank+" $";
	}
	
	
	
	public virtual void Main(){}
}
