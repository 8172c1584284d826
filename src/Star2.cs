/*
 * Spins an object at 200 degrees a second and pulses its scale: it grows at 5 units a second up to
 * 1, pauses, shrinks at 1 a second down to 0, pauses again and repeats.
 */
using UnityEngine;

public class Star2: MonoBehaviour {
	
	bool zoom;
	float delay, angle;
	
	// Use this for initialization
	void Start () {
		zoom = true;
		
	}
	
	// Update is called once per frame
	void Update () {
		angle += 200 * Time.deltaTime;
		transform.rotation = Quaternion.Euler (new Vector3 (0, 0, angle));
		if (delay > 0) {
			delay -= Time.deltaTime;
		} else {
			if (!zoom) {
				transform.localScale -= new Vector3 (Time.deltaTime, Time.deltaTime, 0);
				if (transform.localScale.x <= 0) {
					zoom = true;
					// The integer overload of Random.Range excludes its upper bound, so each pause
					// is either 0 or 1 second.
					delay = Random.Range (0, 2);
				}
			} else {
				transform.localScale += new Vector3 (5f * Time.deltaTime, 5f * Time.deltaTime, 0);
				if (transform.localScale.x >= 1) {
					zoom = false;
					delay = Random.Range (0, 2);
				}
				
			}
		}
	}
}
