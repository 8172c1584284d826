/*
 * Shows progress toward an achievement tier, chosen by the parent object's name. Each tier has a
 * level threshold; once the stored LevelHighest reaches it the label is destroyed, otherwise it
 * reads the current level over the threshold.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

public class PassLevelRate : MonoBehaviour {
	static Dictionary<string, int> rs ;
	// Use this for initialization
	void Start () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so before any level is recorded every
		// label stays.
		switch (transform.parent.name) {

		case "explorer" :
			// The explorer tier has no progress text; its label is only removed after level 1.
			if (PlayerPrefs.GetInt("LevelHighest") >= 1) {
				Destroy(gameObject) ;
			}
			break ;
		case "bronze claw" :
			if (PlayerPrefs.GetInt("LevelHighest") >= 15) {
				Destroy(gameObject) ;
			} else {
				// For example, with Score.currentLevel at 12 this shows "12/15".
				GetComponent<UILabel>().text = Score.currentLevel + "/15" ;
			}
			break ;
		case "iron claw" :
			if (PlayerPrefs.GetInt("LevelHighest") >= 30) {
				Destroy(gameObject) ;
			} else {
				GetComponent<UILabel>().text = Score.currentLevel + "/30" ;
			}
			break ;
		case "silver claw" :
			if (PlayerPrefs.GetInt("LevelHighest") >= 45) {
				Destroy(gameObject) ;
			} else {
				GetComponent<UILabel>().text = Score.currentLevel + "/45" ;
			}
			break ;
		case "gold claw" :
			if (PlayerPrefs.GetInt("LevelHighest") >= 60) {
				Destroy(gameObject) ;
			} else {
				GetComponent<UILabel>().text = Score.currentLevel + "/60" ;
			}
			break ;
		case "sapphire claw":
			if (PlayerPrefs.GetInt("LevelHighest") >= 80) {
				Destroy(gameObject) ;
			} else {
				GetComponent<UILabel>().text = Score.currentLevel + "/80" ;
			}
			break ;
		case "diamond claw" :
			if (PlayerPrefs.GetInt("LevelHighest") >= 100) {
				Destroy(gameObject) ;
			} else {
				GetComponent<UILabel>().text = Score.currentLevel + "/100" ;
			}
			break ;
		default : 
			break ;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
