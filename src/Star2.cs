using UnityEngine;

/// <summary>
/// Spinning sparkle that keeps pulsing: it grows to 1, shrinks to 0, and pauses 0 or 1 second
/// between phases.
/// </summary>
public class Star2: MonoBehaviour {
	
	bool zoom;
	float delay, t;
	
	// Use this for initialization
	void Start () {
		zoom = true;
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 200 degrees per second, even while paused between pulses.
		t += 200 * Time.deltaTime;
		transform.rotation = Quaternion.Euler (new Vector3 (0, 0, t));
		if (delay > 0) {
			delay -= Time.deltaTime;
		} else {
			if (!zoom) {
				float temp = Time.deltaTime;
				transform.localScale -= new Vector3 (temp, temp, 0);
				if (transform.localScale.x <= 0) {
					zoom = true;
					// The integer overload of Random.Range excludes the top bound, so the pause is
					// 0 or 1 whole second.
					delay = Random.Range (0, 2);
				}
			} else {
				float temp2 = 5f * Time.deltaTime;
				transform.localScale += new Vector3 (temp2, temp2, 0);
				if (transform.localScale.x >= 1) {
					zoom = false;
					delay = Random.Range (0, 2);
				}
				
			}
		}
	}
}
