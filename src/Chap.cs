/*
 * Shows a chapter intro. On wake it spawns the sound effects object and, for levels 0, 3, 30 or
 * 60, the matching chapter prefab. It then moves to the Target scene after five seconds or when
 * Skip is pressed.
 */
using UnityEngine;

public class Chap : MonoBehaviour {
	
	private float delay;
	public GUIStyle Skip;
	// Use this for initialization
	
	void Awake () {
		Instantiate(Resources.Load ("prefabs/SoundsEffect"));
		if(Score.currentLevel == 0){
			Instantiate(Resources.Load ("Chap/chap1"));
		}
		if(Score.currentLevel == 3){
			Instantiate(Resources.Load ("Chap/chap2"));
		}
		if(Score.currentLevel == 30){
			Instantiate(Resources.Load ("Chap/chap3"));
		}
		if(Score.currentLevel == 60){
			Instantiate(Resources.Load ("Chap/chap4"));
		}
	}
	
	void Start () {
		GoogleAnalytics.LogScreen("Chap Screen");
	}
	
	// Update is called once per frame
	void Update () {
		delay+= Time.deltaTime;
		if(delay>5){Application.LoadLevel("Target");}
	}
	
	void OnGUI () {
		// Scales an 800×480 layout to the screen, so the fixed Skip rect keeps its place at any
		// resolution.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/800f, Screen.height/480f, 1));
		if(GUI.Button (new Rect(700, 430, 70, 28), string.Empty, Skip)){
			SoundsEffect.Instance.MakeClickSound();
			Application.LoadLevel("Target");
		}
	}
}
