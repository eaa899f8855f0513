/*
 * Settles a finished run on the game-over screen. Start reads the mode played from the level
 * preference and takes the score and distance from the static fields of ongapmove or movescript.
 * It shows them in the Points and Distance texts and adds them to the lifetime totals in
 * PlayerPrefs. It then turns the run into money for the stored bank. goToMainScreen loads the Main
 * scene, and retryLevel loads the scene named by the level preference.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class gameoverscript : MonoBehaviour{
	public Texture mytextture;
	public int fullWidth;
	public int fullHeight;
	public int Half;
	
	public int current;
	public int highscorecur;
	
	public GUISkin myskin;
	
	
	public int scoregame;
	public int distancegame;
	public int dollars;
	
	public int totalscore;
	public int totaldistance;
	
	public int bankamount;
	
	public string lastlevel;
	public string reloadScrene;
	
	public string level;
	public int screenWidth;
	
	public Texture handlingtext;
	public Texture2D speedtext;
	public Texture2D bankingtext;
	public Texture2D highscoretext;
	public Texture2D distancetext;

	public Texture2D scoretext;
	public int textrand;
	
	public Texture2D money;
	
	public Text totalDistance;
	public Text totalScore;
	public Text highScore;

	public string[] warningtexts = new String[]  {"Don't drink and drive!!","Life does not have a retry button","Drive carefully in real life","Relax this is just a game","Always focus on the front windshield and not the review mirror -Colin Powell ","Leave sooner, drive slower, live longer."};

	public void Start(){
		money = (Texture2D)Resources.Load("Design/money",typeof(Texture2D));
		handlingtext = (Texture2D)Resources.Load("Design/handling",typeof(Texture2D));
		speedtext = (Texture2D)Resources.Load("Design/speed",typeof(Texture2D));
		bankingtext = (Texture2D)Resources.Load("Design/bank",typeof(Texture2D));
		scoretext = (Texture2D)Resources.Load("Design/score",typeof(Texture2D));
		highscoretext = (Texture2D)Resources.Load("Design/highscore",typeof(Texture2D));
		distancetext = (Texture2D)Resources.Load("Design/distance",typeof(Texture2D));
		level = PlayerPrefs.GetString("level");
		reloadScrene = PlayerPrefs.GetString("LastLevel");
		highscorecur = PlayerPrefs.GetInt("HighScore"+level);
		// Only OneGap and Classic fill scoregame and distancegame. For any other level name they
		// keep their existing values (0 unless set in the Inspector), and those are what get added
		// to the totals and bank.
		if (level == "OneGap"){
		scoregame = (int)ongapmove.score;
		distancegame = (int)ongapmove.distance;

		totalScore = (GameObject.Find("Points").GetComponent<Text>());
		totalDistance = (GameObject.Find("Distance").GetComponent<Text>());
		totalScore.text = "Total points: "+scoregame;
		totalDistance.text = "Distance: "+ distancegame +" m";

		}else if(level == "Classic"){
			scoregame = (int)movescript.score;
			distancegame = (int)movescript.distance;
			totalScore = (GameObject.Find("Points").GetComponent<Text>());
			totalDistance = (GameObject.Find("Distance").GetComponent<Text>());
			totalScore.text = "Total points: "+scoregame;
			totalDistance.text = "Distance: "+ distancegame +" m";

		}
		totalscore = PlayerPrefs.GetInt("TotalScore")+ scoregame;
		totaldistance = PlayerPrefs.GetInt("TotalDistance")+ distancegame;
		PlayerPrefs.SetInt("TotalDistance",totaldistance);
		PlayerPrefs.SetInt("TotalScore",totalscore);
		current = PlayerPrefs.GetInt("CurrentScore");
		highscorecur = PlayerPrefs.GetInt("HighScore"+level);
		// Integer division drops the remainder of each part separately: score 450 and distance
		// 1010 give 22 + 50 = 72 dollars, while 19 and 19 give 0.
		dollars = scoregame/20 + distancegame/20;
		bankamount = PlayerPrefs.GetInt("Bank");
		PlayerPrefs.SetInt("Bank",bankamount+dollars);
		// Integer Range excludes its upper bound, so the result is 0 to 4.
		textrand = UnityEngine.Random.Range(0,5);
	}
	
	public virtual void goToMainScreen(){
		Application.LoadLevel("Main");
	}
	
	public virtual void retryLevel(){
		// Reads the level key fresh rather than using the field set in Start.
		string level = PlayerPrefs.GetString("level");
		Application.LoadLevel(level);
	}
	
	public virtual void Main(){}
}
