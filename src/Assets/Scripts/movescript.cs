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
        Screen.sleepTimeout = -1;
        currentScene = "Classic";
        _transform = transform;
        PlayerPrefs.SetString("LastLevel", currentScene);
        steerleft = (Texture) Resources.Load("Design/steerleft");
        steeright = (Texture) Resources.Load("Design/steerright");
        render = (SpriteRenderer) GetComponent("SpriteRenderer");
        render.sprite = garage.carDesign;
        colisioncorr = (BoxCollider2D) gameObject.GetComponent("BoxCollider2D");
        boundSize = render.sprite.bounds.size;
        colisioncorr = (BoxCollider2D) GetComponent("BoxCollider2D");
        colisioncorr.size = boundSize;
        scoretext = (Texture2D) Resources.Load("Design/score", typeof (Texture2D));
        distancetext = (Texture2D) Resources.Load("Design/distance", typeof (Texture2D));
        score = 0;
        distance = 0;
        pointsHolder = GameObject.Find("Points").GetComponent<Text>();
        distanceHolder = GameObject.Find("Distance").GetComponent<Text>();
    }

    public virtual void Update()
    {
        bool flag = true;
        float num = ((Input.acceleration.x / 20) * garage.turnspeedCof  * Time.deltaTime * 60);
        float num2;
        float num3;
        float num4;
        float num5;
        float num6;
        Vector3 vector;
        float num7;
        Vector3 vector2;
        int num8;
        Vector3 vector3;
        float num9;
        Vector3 vector4;
        if ((globalFunctions.accString() == flag))
        {
            num6 = (-Input.acceleration.x * 10);
            vector = transform.eulerAngles;
            float num13 = (vector.z = num6);
            Vector3 vector8 = (transform.eulerAngles = vector);
            transform.Translate(num, 0, 0);
            num7 = -4.15f;
            vector2 = transform.position;
            float num14 = (vector2.y = num7);
            Vector3 vector9 = (transform.position = vector2);
        }
        num8 = 0;
        vector3 = transform.eulerAngles;
        float num15 = (vector3.z = num8);
        Vector3 vector10 = (transform.eulerAngles = vector3);
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            num2 = ((-garage.turnspeedCof / 30) * Time.deltaTime * 60);
            transform.Translate(num2, 0, 0);
        }
        else
        {
            transform.Translate(0, 0, 0);
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            num3 = ((garage.turnspeedCof / 30) * Time.deltaTime * 60);
            transform.Translate(num3, 0, 0);
        }
        else
        {
            transform.Translate(0, 0, 0);
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            globalFunctions.pauseGame();
        }
        if ((collision == 1))
        {
            num9 = (explosionObject.transform.position.y - 0.1f);
            vector4 = explosionObject.transform.position;
            float num16 = (vector4.y = num9);
            Vector3 vector11 = (explosionObject.transform.position = vector4);
        }
        if (globalFunctions.pointerLeft)
        {
            num4 = ((-garage.turnspeedCof / 30) * Time.deltaTime * 60);
            transform.Translate(num4, 0, 0);
        }
        else
        {
            transform.Translate(0, 0, 0);
        }
        if (globalFunctions.pointerRight)
        {
            num5 = ((garage.turnspeedCof / 30) * Time.deltaTime * 60);
            transform.Translate(num5, 0, 0);
        }
        else
        {
            transform.Translate(0, 0, 0);
        }
        score = (score + ((1 * garage.scoreCof  * Time.deltaTime * 60)));
        distance = (distance + ((0.75f * garage.speedCof  * Time.deltaTime * 60)));
        PlayerPrefs.SetInt("CurrentScore", ((int) score));
        pointsHolder.text = "Points : " + (int) score;
        distanceHolder.text = "Distance : " + (int) distance + " m";
    }

    public virtual IEnumerator OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag != "LeftWall" && col.gameObject.tag != "RightWall")
        {
            float num = gameObject.transform.position.x;
            float num2 = gameObject.transform.position.y;
            collision = 1;
            explosionObject = new GameObject("Explosion");
            float a = num;
            Vector3 b = explosionObject.transform.position;
            float num3 = (b.x = a);
            Vector3 vector = (explosionObject.transform.position = b);
            float a2 = num2;
            Vector3 b2 = explosionObject.transform.position;
            float num4 = (b2.y = a2);
            Vector3 vector2 = (explosionObject.transform.position = b2);
            explosionObject.AddComponent<SpriteRenderer>();
            explosionObject.AddComponent<Animator>();
            anim = (Animator) explosionObject.GetComponent("Animator");
            anim.speed = 3;
            anim.runtimeAnimatorController = (RuntimeAnimatorController) Resources.Load("Animation/explosion03_4x9_0");
            anim.Play("exp");
            GetComponent<Renderer>().enabled = false;
            GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Linear;
            GetComponent<AudioSource>().PlayOneShot(dessound);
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
        touching = 0;
    }

    public virtual void Main()
    {
        turnSpeed = 0.02f * garage.turnspeedCof;
        statbar = (Texture2D) Resources.Load("Design/statbar", typeof (Texture2D));
        PlayerPrefs.SetInt("TotalScore", totalscore);
        PlayerPrefs.SetInt("TotalDistance", totaldistance);
        PlayerPrefs.SetInt("Highscore", highscore);
    }
}
