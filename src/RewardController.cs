/*
 * Manages the claim button for one achievement tier, picked by the parent object's name. Each tier
 * pairs a LevelHighest threshold with a reward key number and a diamond payout: explorer 1/1/3,
 * bronze 15/2/5, iron 30/3/8, silver 45/4/11, gold 60/5/14, sapphire 80/6/17, diamond 100/7/20.
 * Start removes the button when the tier's reward key already exists and shows bgDisable while the
 * threshold is unmet. OnClick pays out through MenuController.setKimCuong once the threshold is
 * met, writes the key so the reward cannot be claimed again, and removes the button.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

public class RewardController : MonoBehaviour {
	public GameObject bgDisable ;
	static Dictionary<string, int> rt;
	static Dictionary<string, int> ru;
	// Use this for initialization
	void Start () {
		switch (transform.parent.name) {
			
		case "explorer" :
			// Only the key's presence matters; the stored value 0 is never read.
			if (PlayerPrefs.HasKey("reward_" + 1)) {
				Destroy(gameObject) ;
			}
			// Destroy takes effect at the end of the frame, so this still runs on an already
			// claimed button and sets the backdrop.
			if (PlayerPrefs.GetInt("LevelHighest") >= 1) {
				bgDisable.SetActive(false) ;
			} else {
				bgDisable.SetActive(true);
			} 
			break ;
		case "bronze claw" :
			if (PlayerPrefs.HasKey("reward_" + 2)) {
				Destroy(gameObject) ;
			}
			if (PlayerPrefs.GetInt("LevelHighest") >= 15) {
				bgDisable.SetActive(false) ;
			} else {
				bgDisable.SetActive(true);
			} 
			break ;
		case "iron claw" :
			if (PlayerPrefs.HasKey("reward_" + 3)) {
				Destroy(gameObject) ;
			}
			if (PlayerPrefs.GetInt("LevelHighest") >= 30) {
				bgDisable.SetActive(false) ;
			} else {
				bgDisable.SetActive(true);
			} 
			break ;
		case "silver claw" :
			if (PlayerPrefs.HasKey("reward_" + 4)) {
				Destroy(gameObject) ;
			}
			if (PlayerPrefs.GetInt("LevelHighest") >= 45) {
				bgDisable.SetActive(false) ;
			} else {
				bgDisable.SetActive(true);
			} 
			break ;
		case "gold claw" :
			if (PlayerPrefs.HasKey("reward_" + 5)) {
				Destroy(gameObject) ;
			}
			if (PlayerPrefs.GetInt("LevelHighest") >= 60) {
				bgDisable.SetActive(false) ;
			} else {
				bgDisable.SetActive(true);
			} 
			break ;
		case "sapphire claw":
			if (PlayerPrefs.HasKey("reward_" + 6)) {
				Destroy(gameObject) ;
			}
			if (PlayerPrefs.GetInt("LevelHighest") >= 80) {
				bgDisable.SetActive(false) ;
			} else {
				bgDisable.SetActive(true);
			} 
			break ;
		case "diamond claw" :
			if (PlayerPrefs.HasKey("reward_" + 7)) {
				Destroy(gameObject) ;
			}
			if (PlayerPrefs.GetInt("LevelHighest") >= 100) {
				bgDisable.SetActive(false) ;
			} else {
				bgDisable.SetActive(true);
			} 
			break ;
		default :
			break ;
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Clicks below the threshold do nothing and leave the button in place, so it can be claimed
	/// later.
	/// </summary>
	void OnClick () {
		switch (transform.parent.name) {
			case "explorer" :
			if (PlayerPrefs.GetInt("LevelHighest") < 1) {
				return  ;
			}
			MenuController.setKimCuong (3) ;
			// Written before the object is removed, so a later Start finds the key and destroys
			// the button at once.
			PlayerPrefs.SetInt("reward_" + 1,0) ;
			Destroy (gameObject) ;
			break ;
		case "bronze claw" :
			if (PlayerPrefs.GetInt("LevelHighest") < 15) {
				return  ;
			}
			PlayerPrefs.SetInt("reward_" + 2,0) ;
			MenuController.setKimCuong (5) ;
			Destroy (gameObject) ;
			break ;
		case "iron claw" :
			if (PlayerPrefs.GetInt("LevelHighest") < 30) {
				return  ;
			}
			PlayerPrefs.SetInt("reward_" + 3,0) ;
			MenuController.setKimCuong (8) ;
			Destroy (gameObject) ;
			break ;
		case "silver claw" :
			if (PlayerPrefs.GetInt("LevelHighest") < 45) {
				return  ;
			} 
			PlayerPrefs.SetInt("reward_" + 4,0) ;
			MenuController.setKimCuong (11) ;
			Destroy (gameObject) ;
			break ;
		case "gold claw" :
			if (PlayerPrefs.GetInt("LevelHighest") < 60) {
				return  ;
			} 
			PlayerPrefs.SetInt("reward_" + 5,0) ;
			MenuController.setKimCuong (14) ;
			Destroy (gameObject) ;
			break ;
		case "sapphire claw" :
			if (PlayerPrefs.GetInt("LevelHighest") < 80) {
				return  ;
			}
			PlayerPrefs.SetInt("reward_" + 6,0) ;
			MenuController.setKimCuong (17) ;
			Destroy (gameObject) ;
			break ;
		case "diamond claw" :
			if (PlayerPrefs.GetInt("LevelHighest") < 100) {
				return  ;
			}
			PlayerPrefs.SetInt("reward_" + 7,0) ;
			MenuController.setKimCuong (20) ;
			Destroy (gameObject) ;
			break ;
		default:
			break ;
		}

	}

}
