using UnityEngine;

/// <summary>
/// Spawns snow flakes at random spots within ±0.3 by ±0.35 around this object.
/// </summary>
public class IceController : MonoBehaviour {
	private GameObject snow ;
	private float delay ;
	// Use this for initialization
	void Start () {
		snow = (GameObject) Resources.Load ("items/snow") ;
		delay = 0 ;
	}
	
	// Update is called once per frame
	void Update () {
		delay -= Time.deltaTime ;
		if (delay <= 0) {
			Instantiate (snow, transform.position + new Vector3(Random.Range(-0.3f,0.3f),Random.Range(-0.35f,0.35f),0), Quaternion.identity);
			// The next flake comes 0 to 0.6 s later, so about one every 0.3 s on average.
			delay = Random.Range(0f,0.6f) ;
		}
	}
}
