/*
 * Grows at 5 units a second up to scale 1, then shrinks at 1 unit a second and destroys its
 * GameObject once the scale reaches 0, so it shows only once.
 */
using UnityEngine;

public class Star : MonoBehaviour {

	bool zoom;

	// Use this for initialization
	void Start () {
		zoom = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (!zoom) {
						transform.localScale -= new Vector3 (Time.deltaTime, Time.deltaTime, 0);
						if (transform.localScale.x <= 0) {
								zoom = true;
								Destroy (gameObject);	
						}
				} else {
						transform.localScale += new Vector3 (5f * Time.deltaTime, 5f * Time.deltaTime, 0);
						if (transform.localScale.x >= 1) {
								zoom = false;
						
						}

				}
	}
}
