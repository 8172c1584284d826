/*
 * Tab button for the achievements panel and the menu's default tab. Its Start hides the top and
 * daily gift tabs, which works because every Awake, including theirs that set Instance, runs
 * before any Start.
 */
using UnityEngine;

public class achievementsController : MonoBehaviour {
	public Sprite spriteActive ;
	public Sprite spriteDeactive;
	public static achievementsController Instance ;
	private GameObject ScrollViewAchi ;
	void Awake () {
		// Cached while active, because setActive(false) hides the panel and it could then no
		// longer be found by name.
		ScrollViewAchi = GameObject.Find ("ScrollViewAchievements") ;
		Instance = this ;
	}
	// Use this for initialization
	void Start () {
		TopController.Instance.setActive (false) ;
		DailyGiftController.Instance.setActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown() {
		setActive (true) ;
		TopController.Instance.setActive (false);
		DailyGiftController.Instance.setActive (false) ;
		GetComponent<SpriteRenderer> ().sortingOrder = 14 ;
		GameObject.Find ("giftMain").GetComponent<SpriteRenderer> ().sortingOrder = 8 ;
		GameObject.Find ("gift").GetComponent<SpriteRenderer> ().sortingOrder = 11 ;
		GameObject.Find ("top").GetComponent<SpriteRenderer> ().sortingOrder = 12 ;
	}

	public void setActive (bool set) {
		ScrollViewAchi.SetActive (set) ;
		if (set) {
			GetComponent<SpriteRenderer>().sprite = spriteActive ;
		} else {
			GetComponent<SpriteRenderer>().sprite = spriteDeactive ;
		}
	}
}
