/*
 * Menu sound-effect toggle that keeps PlayerPrefs "Sound" and SoundsEffect.enable in step, with
 * the sprite matching.
 */
using UnityEngine;

public class sound : MonoBehaviour {
	public Sprite SoundOn;
	public Sprite SoundOff;
	// Use this for initialization
	void Start () 
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
						GetComponent<SpriteRenderer> ().sprite = SoundOff;
				} else {
			GetComponent<SpriteRenderer> ().sprite = SoundOn;
				}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	
	void OnMouseDown(){
		// Ignored while an Info or Help clone exists, found by name.
		if (GameObject.Find ("Info(Clone)") != null 
		    || GameObject.Find ("Help(Clone)") != null) 
						return;
		if (PlayerPrefs.GetInt ("Sound") == 0) {
						PlayerPrefs.SetInt ("Sound", 1);
			SoundsEffect.enable = true;
			GetComponent<SpriteRenderer> ().sprite = SoundOn;
				} else {
						// Turning off also calls stopAllSound; turning on plays nothing.
						PlayerPrefs.SetInt ("Sound", 0);
			GetComponent<SpriteRenderer> ().sprite = SoundOff;
			SoundsEffect.enable = false;
			SoundsEffect.Instance.stopAllSound();
				}
	
	}
}
