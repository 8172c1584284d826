/*
 * Animates collected money. It grows until its y scale reaches 0.7, pauses 0.1 seconds, then flies
 * toward (-4, 1.7). Once past x -3.9 it is destroyed, plays a sound and sets Score.isIncrease.
 */
using UnityEngine;

public class Money : MonoBehaviour
{
    Vector3 direction;
    float delay;
    // Use this for initialization
    void Start()
    {
        // The direction is fixed in Start, so the flight path is a straight line from the spawn
        // position.
        direction = new Vector3(-4f, 1.7f, 0) - transform.position;
        direction.Normalize();
    }

    // Update is called once per frame
    void Update()
    {
        if (TimeScript.paused)
        {
            return;
        }
        if (transform.localScale.y < 0.7f)
        {
            transform.localScale = new Vector3(transform.localScale.x + Time.deltaTime, transform.localScale.y + Time.deltaTime, 0);
        }
        else
        {
            if (delay < 0.1)
            {
                delay += Time.deltaTime;
                return;
            }
            gameObject.transform.Translate(direction*15*Time.deltaTime);
            if (transform.position.x <= -3.9f)
            {
                Destroy(gameObject);
                SoundsEffect.Instance.MakeAnTiemSound();
                Score.isIncrease = true;
            }
        }
    }
}
