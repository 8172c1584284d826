/*
 * Awards a random cash bonus on start and shows it on its label, then floats and fades the label
 * and destroys its parent once fully transparent.
 */
using UnityEngine;

public class Bonus : MonoBehaviour {
	private float delay;
	public int bonus;
	// Use this for initialization
	void Start () {
		// The integer Range overload excludes its maximum, so bonus is 500 to 1200.
		bonus = Random.Range(500, 1201);
		Score.score+= bonus;
		Score.scoreNew+= bonus;
		GetComponent<UILabel>().text = "Bonus "+bonus+" $";
	}
	
	// Update is called once per frame
	void Update () {
		delay+= Time.deltaTime;
		if(delay>=0.8f){
			transform.Translate(Vector3.up*0.7f*Time.deltaTime);
			GetComponent<UIWidget>().color-= new Color(0, 0, 0, 2f*Time.deltaTime);
			if(GetComponent<UIWidget>().color.a<=0){
				Destroy(transform.parent.gameObject);
			}
		}
	}
}
