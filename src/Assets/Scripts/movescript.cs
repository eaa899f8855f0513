/*
 * Controls the player's car during a run. Start reads the control mode, applies the car sprite
 * chosen in garage and sizes the collider to it. Update steers by tilt, arrow keys or the
 * on-screen pointer flags from globalFunctions, then adds to score and distance. Score and
 * distance are static, and the score is also saved as "CurrentScore" every frame. Hitting anything
 * other than the two wall tags plays an explosion, hides the car and loads the GameOver scene
 * after one second.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class movescript : MonoBehaviour
{
    public GameObject explosionObject;
    public AudioClip dessound;
    public Texture steerleft;
    public Texture steeright;
    /// <summary>
    /// Boxed as 0, 1 or 2 by the collision callbacks, meaning no wall, left wall or right wall.
    /// </summary>
    public object touching;
    public int turning;
    public int collision;
    public Vector2 boundSize;
    public int Half;
    public int topMove;
    public Animator anim;
    public GUISkin myskin;
    public GUISkin skin2;
    public float turnSpeed;
    public Transform _transform;
    public string currentScene;
    public SpriteRenderer render;
    public BoxCollider2D colisioncorr;
    public Texture2D statbar;
    [NonSerialized]
    public static bool useGui = true;
    [NonSerialized]
    public static float score;
    [NonSerialized]
    public static float distance;
    [NonSerialized]
    public static int highscore;
    [NonSerialized]
    public static int totalscore;
    [NonSerialized]
    public static int totaldistance;
    /// <summary>
    /// Read by globalFunctions.adrenaline; it starts at 5.
    /// </summary>
    [NonSerialized]
    public static float koha = 5;
    public Texture2D scoretext;
    public Texture2D distancetext;
    public Text pointsHolder;
    public Text distanceHolder;
    public bool adrenalina;

    public virtual void Start()
    {
        globalFunctions.accString();
        globalFunctions.controlCanvas();
        Time.timeScale = 1f;
        // -1 is SleepTimeout.NeverSleep, which keeps the screen on during play.
        Screen.sleepTimeout = -1;
        currentScene = "Classic";
        _transform = transform;
        PlayerPrefs.SetString("LastLevel", currentScene);
        steerleft = (Texture) Resources.Load("Design/steerleft");
        steeright = (Texture) Resources.Load("Design/steerright");
        render = (SpriteRenderer) GetComponent("SpriteRenderer");
        render.sprite = garage.carDesign;
        colisioncorr = (BoxCollider2D) gameObject.GetComponent("BoxCollider2D");
        // The collider takes the sprite's bounds, so hits match the chosen car's size.
        boundSize = render.sprite.bounds.size;
        colisioncorr = (BoxCollider2D) GetComponent("BoxCollider2D");
        colisioncorr.size = boundSize;
        scoretext = (Texture2D) Resources.Load("Design/score", typeof (Texture2D));
        distancetext = (Texture2D) Resources.Load("Design/distance", typeof (Texture2D));
        // Static values would otherwise carry over from the previous run.
        score = 0;
        distance = 0;
        pointsHolder = GameObject.Find("Points").GetComponent<Text>();
        distanceHolder = GameObject.Find("Distance").GetComponent<Text>();
    }

    public virtual void Update()
    {
        // Tilt offset per frame: acceleration.x 0.5 with turnspeedCof 2 at 60 fps gives 0.5/20*2 =
        // 0.05 units.
        float x = ((Input.acceleration.x / 20) * garage.turnspeedCof  * Time.deltaTime * 60);
        Vector3 angles;
        Vector3 position;
        if (globalFunctions.accString())
        {
            angles = transform.eulerAngles;
            angles.z = (-Input.acceleration.x * 10);
            transform.eulerAngles = angles;
            transform.Translate(x, 0, 0);
            position = transform.position;
            // Tilt mode pins the car to y -4.15.
            position.y = -4.15f;
            transform.position = position;
        }
        // This runs in every mode, so the z tilt set above is back to 0 before the frame ends.
        angles = transform.eulerAngles;
        angles.z = 0;
        transform.eulerAngles = angles;
        // Keyboard and pointer input add up, so holding an arrow key and the on-screen button
        // together moves the car twice as far.
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.Translate(((-garage.turnspeedCof / 30) * Time.deltaTime * 60), 0, 0);
        }
        else
        {
            transform.Translate(0, 0, 0);
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.Translate(((garage.turnspeedCof / 30) * Time.deltaTime * 60), 0, 0);
        }
        else
        {
            transform.Translate(0, 0, 0);
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            globalFunctions.pauseGame();
        }
        // After a crash the explosion sinks 0.1 units every frame until the car is destroyed.
        if ((collision == 1))
        {
            position = explosionObject.transform.position;
            position.y = (explosionObject.transform.position.y - 0.1f);
            explosionObject.transform.position = position;
        }
        if (globalFunctions.pointerLeft)
        {
            transform.Translate(((-garage.turnspeedCof / 30) * Time.deltaTime * 60), 0, 0);
        }
        else
        {
            transform.Translate(0, 0, 0);
        }
        if (globalFunctions.pointerRight)
        {
            transform.Translate(((garage.turnspeedCof / 30) * Time.deltaTime * 60), 0, 0);
        }
        else
        {
            transform.Translate(0, 0, 0);
        }
        // Per second at 60 fps, score grows by 60 * scoreCof and distance by 45 * speedCof.
        score = (score + ((1 * garage.scoreCof  * Time.deltaTime * 60)));
        distance = (distance + ((0.75f * garage.speedCof  * Time.deltaTime * 60)));
        PlayerPrefs.SetInt("CurrentScore", ((int) score));
        pointsHolder.text = "Points : " + (int) score;
        distanceHolder.text = "Distance : " + (int) distance + " m";
    }

    /// <summary>
    /// Unity runs this IEnumerator version as a coroutine, which lets it wait before leaving the
    /// scene.
    /// </summary>
    public virtual IEnumerator OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag != "LeftWall" && col.gameObject.tag != "RightWall")
        {
            float x = gameObject.transform.position.x;
            float y = gameObject.transform.position.y;
            collision = 1;
            // Builds the explosion from scratch at the car's position: a renderer, plus an
            // animator at speed 3 with the explosion controller loaded from Resources.
            explosionObject = new GameObject("Explosion");
            Vector3 position = explosionObject.transform.position;
            position.x = x;
            explosionObject.transform.position = position;
            position = explosionObject.transform.position;
            position.y = y;
            explosionObject.transform.position = position;
            explosionObject.AddComponent<SpriteRenderer>();
            explosionObject.AddComponent<Animator>();
            anim = (Animator) explosionObject.GetComponent("Animator");
            anim.speed = 3;
            anim.runtimeAnimatorController = (RuntimeAnimatorController) Resources.Load("Animation/explosion03_4x9_0");
            anim.Play("exp");
            GetComponent<Renderer>().enabled = false;
            GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Linear;
            GetComponent<AudioSource>().PlayOneShot(dessound);
            // WaitForSeconds uses scaled time, so pausing during this second delays the GameOver
            // load.
            yield return new WaitForSeconds(1);
            Destroy(gameObject);
            Application.LoadLevel("GameOver");
        }
    }

    public virtual void OnCollisionStay2D(Collision2D col)
    {
        if (col.gameObject.tag == "LeftWall")
        {
            touching = 1;
        }
        else if (col.gameObject.tag == "RightWall")
        {
            touching = 2;
        }
    }

    public virtual void OnCollisionExit2D(Collision2D col)
    {
        // Any contact ending resets touching, even if a wall is still touched.
        touching = 0;
    }

    public virtual void Main()
    {
        // Writes the static totals and high score into PlayerPrefs as they currently stand.
        turnSpeed = 0.02f * garage.turnspeedCof;
        statbar = (Texture2D) Resources.Load("Design/statbar", typeof (Texture2D));
        PlayerPrefs.SetInt("TotalScore", totalscore);
        PlayerPrefs.SetInt("TotalDistance", totaldistance);
        PlayerPrefs.SetInt("Highscore", highscore);
    }
}
