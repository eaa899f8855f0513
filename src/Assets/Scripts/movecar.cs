using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class movecar : MonoBehaviour
{
    public Sprite[] carspritses;
    public SpriteRenderer render;
    public int randomindex;
    public int randomspeed;

    public virtual void Start()
    {
        gameObject.AddComponent<SpriteRenderer>();
        int num = 0;
        Vector3 vector = gameObject.transform.eulerAngles;
        float num2 = (vector.z = num);
        Vector3 vector2 = (gameObject.transform.eulerAngles = vector);
        gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 1);
        render = (SpriteRenderer) GetComponent("SpriteRenderer");
        firstSpawner();
    }

    public virtual void Update()
    {
        float num = ((transform.position.x) + (0.05f * Time.deltaTime * 120));
        Vector3 vector = transform.position;
        int num2;
        Vector3 vector2;
        float num3 = (vector.x = num);
        Vector3 vector3 = (transform.position = vector);
        if (!(transform.position.x < 5))
        {
            num2 = -10;
            vector2 = transform.position;
            float num4 = (vector2.x = num2);
            Vector3 vector4 = (transform.position = vector2);
            firstSpawner();
        }
    }

    public virtual void firstSpawner()
    {
        randomspeed = Random.Range(0, 3);
        int num;
        Vector3 vector;
        float num2;
        Vector3 vector2;
        float num3;
        Vector3 vector3;
        int num4;
        Vector3 vector4;
        if ((randomspeed == 0))
        {
            num = 0;
            vector = transform.position;
            float num8 = (vector.y = num);
            Vector3 vector8 = (transform.position = vector);
        }
        else if ((randomspeed == 1))
        {
            num2 = 0.5f;
            vector2 = transform.position;
            float num9 = (vector2.y = num2);
            Vector3 vector9 = (transform.position = vector2);
        }
        else if ((randomspeed == 2))
        {
            num3 = -0.5f;
            vector3 = transform.position;
            float num10 = (vector3.y = num3);
            Vector3 vector10 = (transform.position = vector3);
        }
        randomindex = Random.Range(0, 11);
        render = (SpriteRenderer) GetComponent("SpriteRenderer");
        num4 = 270;
        vector4 = transform.eulerAngles;
        float num11 = (vector4.z = num4);
        Vector3 vector11 = (transform.eulerAngles = vector4);
        render.sprite = carspritses[randomindex];
    }
}
