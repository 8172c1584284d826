/*
 * Plays a one-shot grow-and-fade burst on a sprite, then pulses its alpha in a loop. The sprite
 * grows by 3 units per second on each axis until its x scale passes 2. It then fades at 5 alpha
 * per second until it is transparent and resets to unit scale. After that, alpha swings between
 * 0.5 and 1 at 1 per second.
 */
using UnityEngine;

public class EffectGold : MonoBehaviour
{
    SpriteRenderer sp;
    bool increase = false;
    bool zoom;

	// Use this for initialization
	void Start () {
        sp = GetComponent<SpriteRenderer>();
        zoom = true;
	}
	
	// Update is called once per frame
	void Update () {
        if (zoom)
        {
            if(transform.localScale.x > 2)
            {
                sp.color = sp.color - (5*Color.black*Time.deltaTime);
                if(sp.color.a < 0)
                {
                    zoom = false;
                    transform.localScale = new Vector3(1, 1, 1);
                }
            }
            else
            {
                transform.localScale += new Vector3(3 * Time.deltaTime, 3 * Time.deltaTime, 0);
            }
        }
        else if (increase)
        {
            sp.color = sp.color + Color.black * Time.deltaTime;
            if (sp.color.a >= 1)
            {
                increase = false;
            }
        }
        else
        {
            // Right after the burst the alpha is already below 0.5, so the first frame here
            // switches to rising.
            sp.color = sp.color - Color.black * Time.deltaTime;
            if (sp.color.a <= 0.5f)
            {
                increase = true;
            }
        }
    }
}
