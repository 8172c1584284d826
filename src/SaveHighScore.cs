/*
 * Saves the submitted input text under the "Top1" key and removes the SaveHighScore object.
 */
using UnityEngine;
using Facebook.Unity;

public class SaveHighScore : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void  MySubmit () {
		PlayerPrefs.SetString("Top1", UIInput.current.value);
		Destroy (GameObject.Find ("SaveHighScore")) ;
	}
}
