/*
 * Sets up saved settings when the main page starts. It seeds the car choice, stores a starting
 * bank of 1000 when none exists, then applies the saved audio setting to the global listener
 * volume.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using System;

public class MainPageGUI : MonoBehaviour{
	[NonSerialized]public static float turnspeedCof;
	[NonSerialized]public static float speedCof;
	[NonSerialized]public static float scoreCof;
	[NonSerialized]public static UnityEngine.Sprite carDesign;
	[NonSerialized]public static float roadmove;
	[NonSerialized]public static int health;
	[NonSerialized]public static int bank;
	[NonSerialized]public static int car_id;
	
	public int carStats;
	
	public void Start(){
		if(RuntimeServices.EqualityOperator(car_id, null)){
		car_id = 1;
		carStats = car_id - 1;
		PlayerPrefs.SetInt("Car", carStats);
		}
		if(!PlayerPrefs.HasKey("Bank")){
			PlayerPrefs.SetInt("Bank",1000);
		}
		checkAudio();
		
	}
	
	/// <summary>
	/// A missing Audio key is stored as 1, so sound defaults to on; any stored value other than 1
	/// mutes.
	/// </summary>
	public virtual void checkAudio(){
		int audioCheck = PlayerPrefs.GetInt("Audio");
		if(!PlayerPrefs.HasKey("Audio")){
			PlayerPrefs.SetInt("Audio", 1);
			audioCheck = PlayerPrefs.GetInt("Audio");
		}
		if(audioCheck == 1){
			AudioListener.volume = 1;
		}else{
			AudioListener.volume = 0;
		}
	}
	
	public virtual void Main(){}
}
