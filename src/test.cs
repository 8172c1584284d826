using UnityEngine;

/// <summary>
/// Builds the digits "1" and "0" side by side, 0.28 units apart.
/// </summary>
public class test : MonoBehaviour {


	GameObject temp;
	// Use this for initialization
	void Awake () {
		temp = (GameObject) Instantiate(Resources.Load ("money/number_1"));
		temp.transform.parent = transform;
		temp = (GameObject) Instantiate(Resources.Load ("money/number_0"),temp.transform.position+new Vector3(0.28f,0,0),Quaternion.identity);
		temp.transform.parent = transform;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
