/*
 * Sound-effect toggle that keeps PlayerPrefs "Sound" and SoundsEffect.enable in step and shows the
 * matching sprite.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour 
{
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
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			PlayerPrefs.SetInt ("Sound", 1);
			SoundsEffect.enable = true;
			GetComponent<SpriteRenderer> ().sprite = SoundOn;
		} else {
			// Turning off also calls stopAllSound on top of clearing enable; turning on starts
			// nothing.
			PlayerPrefs.SetInt ("Sound", 0);
			GetComponent<SpriteRenderer> ().sprite = SoundOff;
			SoundsEffect.enable = false;
			SoundsEffect.Instance.stopAllSound();
		}
		
	}
}
