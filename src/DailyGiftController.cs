/*
 * Tab button for the daily gift panel in a three-tab menu with the top and achievements tabs.
 * Clicking it shows its active sprite, switches the other two tabs to inactive and raises its
 * sorting order to 14 so it draws above them.
 */
using UnityEngine;

public class DailyGiftController : MonoBehaviour {
	public static DailyGiftController Instance ;
	public Sprite spriteActive ;
	public Sprite spriteDeactive;
	// Use this for initialization
	void Awake () {
		Instance = this ;
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown() {
		GetComponent<SpriteRenderer> ().sortingOrder = 14 ;
		setActive (true) ;
		TopController.Instance.setActive (false);
		achievementsController.Instance.setActive (false);
		GameObject.Find ("giftMain").GetComponent<SpriteRenderer> ().sortingOrder = 10 ;
		GameObject.Find ("achi").GetComponent<SpriteRenderer> ().sortingOrder = 12 ;
		GameObject.Find("top").GetComponent<SpriteRenderer>().sortingOrder = 11 ;
	}
	public void setActive (bool set) {
		if (set) {
			GetComponent<SpriteRenderer>().sprite = spriteActive ;
		} else {
			GetComponent<SpriteRenderer>().sprite = spriteDeactive ;
		}
	}
}
