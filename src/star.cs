using UnityEngine;

/// <summary>
/// Pops from its start scale up to 1 at 5 units per second, then shrinks at 1 unit per second and
/// destroys itself at 0.
/// </summary>
public class Star : MonoBehaviour {

	bool zoom;

	// Use this for initialization
	void Start () {
		zoom = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (!zoom) {
						float temp = Time.deltaTime;
						transform.localScale -= new Vector3 (temp, temp, 0);
						if (transform.localScale.x <= 0) {
								zoom = true;
								Destroy (gameObject);	
						}
				} else {
						float temp2 = 5f * Time.deltaTime;
						transform.localScale += new Vector3 (temp2, temp2, 0);
						if (transform.localScale.x >= 1) {
								zoom = false;
						
						}

				}
	}
}
