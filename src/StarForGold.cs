/*
 * Gives a gold object a money value chosen from its name and, at random intervals, adds a star1 or
 * star2 sparkle prefab as a child near its top.
 */
using UnityEngine;

public class StarForGold : MonoBehaviour {
	GameObject star1, star2;
	float delay;
	int money;
	Vector3 position;
	void Awake() {
		// A name matching none of these cases leaves money at 0 until setMoney is called.
		switch (name) {
		case "big-gold":
			money=500;
			break;
		case "small-gold":
			money=100;
			break;
		case "small-gold_DW":
			money=100;
			break;
		case "normal-gold":
			money=250;
			break;
		}
	
	}
	public void setMoney(int t) {
		money = t;
	}
	public int getMoney() {
		return money;

	}
	void LoadResources() {
		star1 = (GameObject)Resources.Load("prefabs/star1");
		star2 = (GameObject)Resources.Load("prefabs/star2");
	}
	// Use this for initialization
	void Start () {
		LoadResources ();
		// The integer Random.Range gives 3 or 4 seconds before the first sparkle; later waits are
		// 6 to 9 seconds.
		delay= Random.Range(3,5);
	}
	
	// Update is called once per frame
	void Update () {
		delay -= Time.deltaTime;
		if (delay <= 0f) {
			// "small-gold_DW" has no case here, so its sparkle goes to the default branch and
			// appears at the object's own position.
			switch(gameObject.name) {
			case "normal-gold":
				position = transform.position+new Vector3(-0.03f,0.235f,0f);
				break;
			case "big-gold":
				position = transform.position+new Vector3(-0.03f,0.31f,0f);
				break;
			case "small-gold":
				position = transform.position+new Vector3(-0.01f,0.08f,0f);
				break;
			default:
				position = transform.position;
				break;
			}
			if(Random.Range(0,2)==0) {
				// Each sparkle gets a random z rotation of 0 to 90 degrees and is parented to the
				// gold object, so it moves along with it.
				GameObject temp = (GameObject) Instantiate(star1,position,Quaternion.Euler(new Vector3(0,0,Random.Range(0,91))));
				temp.transform.parent = transform;
			}
			else {
				GameObject temp = (GameObject) Instantiate (star2,position,Quaternion.Euler(new Vector3(0,0,Random.Range(0,91))));
				temp.transform.parent = transform;
			}
			delay = Random.Range(6,10);
		}
	}
}
