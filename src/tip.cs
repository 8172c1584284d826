/*
 * Pops a tip in by growing it at 1 unit a second up to scale 1, holds it for 3 seconds, then fades
 * its alpha at 0.7 a second, which takes about 1.4 seconds from full. Once it is fully faded it
 * destroys itself and clears TimeScript.paused, so the game resumes.
 */
using UnityEngine;

public class tip : MonoBehaviour {
	SpriteRenderer ren;
	float fadeSpeed;
	bool isTipAnTrom;
	float delay=3f;
	// Use this for initialization
	void Start () {
		ren = GetComponent<SpriteRenderer>();
		fadeSpeed = 0.7f;
		isTipAnTrom = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (isTipAnTrom) {
			transform.localScale = new Vector3 (transform.localScale.x + Time.deltaTime, transform.localScale.y + Time.deltaTime, 1f);
			if (transform.localScale.x>=1f)
			{
				isTipAnTrom = false;
			}
		} else {
				delay -= Time.deltaTime;
				if (delay > 0) {
						return;
				}
				ren.color -= new Color (0f, 0f, 0f, fadeSpeed * Time.deltaTime);
				if (ren.color.a <= 0f) {
						Destroy (gameObject);
						TimeScript.paused=false;
				}

		}
	}
}
