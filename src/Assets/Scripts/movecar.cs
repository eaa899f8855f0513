/*
 * Animates a background traffic car. Each frame it drifts right; once it reaches x 5 it jumps back
 * to x -10, and firstSpawner gives it a random lane and sprite.
 */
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
        // Adds the renderer that firstSpawner later assigns sprites to.
        gameObject.AddComponent<SpriteRenderer>();
        Vector3 vector = gameObject.transform.eulerAngles;
        vector.z = 0;
        gameObject.transform.eulerAngles = vector;
        gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 1);
        render = (SpriteRenderer) GetComponent("SpriteRenderer");
        firstSpawner();
    }

    public virtual void Update()
    {
        // 0.05 * 120 moves the car 6 units per second, so the trip from -10 to 5 takes about 2.5
        // seconds.
        float num = ((transform.position.x) + (0.05f * Time.deltaTime * 120));
        Vector3 vector = transform.position;
        vector.x = num;
        transform.position = vector;
        if (!(transform.position.x < 5))
        {
            vector = transform.position;
            vector.x = -10;
            transform.position = vector;
            firstSpawner();
        }
    }

    public virtual void firstSpawner()
    {
        // Range(0, 3) excludes 3, so one of three lanes is picked: y 0, 0.5 or -0.5.
        randomspeed = Random.Range(0, 3);
        Vector3 vector;
        if ((randomspeed == 0))
        {
            vector = transform.position;
            vector.y = 0;
            transform.position = vector;
        }
        else if ((randomspeed == 1))
        {
            vector = transform.position;
            vector.y = 0.5f;
            transform.position = vector;
        }
        else if ((randomspeed == 2))
        {
            vector = transform.position;
            vector.y = -0.5f;
            transform.position = vector;
        }
        // The index runs from 0 to 10, so carspritses needs at least 11 sprites.
        randomindex = Random.Range(0, 11);
        render = (SpriteRenderer) GetComponent("SpriteRenderer");
        vector = transform.eulerAngles;
        vector.z = 270;
        transform.eulerAngles = vector;
        render.sprite = carspritses[randomindex];
    }
}
