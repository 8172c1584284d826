/*
 * Pops a sprite in and then out. Scale and alpha grow at 4 per second up to 1, the sprite holds
 * for about a second, then it shrinks at 2.5 per second and destroys itself.
 */
using UnityEngine;

public class ItemNewAppear : MonoBehaviour {
	SpriteRenderer rend;
	float delay;
	float delay2;
	// Use this for initialization
	void Start () {
		rend = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.localScale.x < 1  && delay == 0)
		{
			transform.localScale += new Vector3(4 * Time.deltaTime,4 * Time.deltaTime,0);
			rend.color+= new Color(0,0,0,4 * Time.deltaTime);
			if(transform.localScale.x >= 1)
			{
				delay = 1;
			}
			// This is reset on every growth frame, so the one-second hold counts from the last
			// growth step.
			delay2 = 1;
		}
		if (delay2 > 0) {
			delay2 -= Time.deltaTime;
			return;
		}
		if(delay > 0)
		{
			transform.localScale -= new Vector3(2.5f*Time.deltaTime,2.5f*Time.deltaTime,0);
			if(transform.localScale.x <= 0)
			{
				Destroy(gameObject);
			}
			return;
		}
	}
}
