/*
 * Tab button for the top panel; it mirrors the daily gift tab but also shows or hides the
 * ScrollViewTop object along with its active state.
 */
using UnityEngine;

public class TopController : MonoBehaviour {
	public static TopController Instance ;
	public Sprite spriteActive ;
	public Sprite spriteDeactive;
	private GameObject ScrollViewTop ;
	// Use this for initialization
	void Awake () {
		// Found in Awake while still active, since GameObject.Find does not return inactive
		// objects and setActive(false) may hide it later.
		ScrollViewTop = GameObject.Find ("ScrollViewTop") ;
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
		achievementsController.Instance.setActive (false);
		DailyGiftController.Instance.setActive (false) ;
		GameObject.Find ("giftMain").GetComponent<SpriteRenderer> ().sortingOrder = 8 ;
		GameObject.Find ("gift").GetComponent<SpriteRenderer> ().sortingOrder = 11 ;
		GameObject.Find ("achi").GetComponent<SpriteRenderer> ().sortingOrder = 11 ;
	}
	public void setActive (bool set) {
		ScrollViewTop.SetActive (set) ;
		if (set) {
			GetComponent<SpriteRenderer>().sprite = spriteActive ;
		} else {
			GetComponent<SpriteRenderer>().sprite = spriteDeactive ;
		}
	}
}
