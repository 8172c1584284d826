/*
 * Slides the pause panel down to rest at y 0.2288681 and holds it there; once stop is cleared it
 * rises at 15 units per second, and reaching y 5 clears TimeScript.paused and destroys it.
 */
using UnityEngine;

public class MenuPauseScript : MonoBehaviour {
	public bool stop = false;
	public bool down = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(stop)
			return;
		if (!down) {
						transform.Translate (Vector3.up * 15f * Time.deltaTime);
						if (transform.position.y >= 5f) {
								TimeScript.paused = false;
								Destroy (gameObject);
						}
				} else {
						transform.Translate (Vector3.down * 15f * Time.deltaTime);
						if (transform.position.y <= 0.2288681f) {
								transform.position = new Vector3 (0, 0.2288681f, 0);
								down = false;
								stop = true;
						}
				}
	}
}
