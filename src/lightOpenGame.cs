/*
 * Drifts the object to the right at a random speed between 0.3 and 1 units per second while
 * bobbing it up and down.
 */
using UnityEngine;

public class lightOpenGame : MonoBehaviour {
    float speed;
    float t;
    bool inc;
	// Use this for initialization
	void Start () {
        if (Random.Range(0, 2) == 0)
        {
            inc = true;
        }
        else
        {
            inc = false;
        }
        speed = Random.Range(0.3f, 1);
	}

    // Update is called once per frame
    void Update()
    {
        // t swings between about -π/2 and π/2, so sin(t) runs from -1 to 1 and vertical speed
        // stays within 0.5 units per second. The random starting direction varies the bob between
        // copies.
        if (inc)
        {
            t += Time.deltaTime;
            if (t > Mathf.PI / 2)
            {
                inc = false;
            }
        }
        else
        {
            t -= Time.deltaTime;
            if (t < -Mathf.PI / 2)
            {
                inc = true;
            }
        }
        transform.Translate(Vector3.right * speed * Time.deltaTime + new Vector3(0, Mathf.Sin(t) * 0.5f*Time.deltaTime, 0));
    }
}
