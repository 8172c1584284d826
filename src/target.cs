/*
 * Shows the level's target money. Awake creates the SoundsEffect prefab, advances
 * Score.currentLevel and picks the target. OnGUI draws that target at the screen spot of the
 * object "xxx".
 */
using UnityEngine;

public class Target : MonoBehaviour {
	
	public GUIStyle playStyle;
	
	Camera mainCamera;
	Vector3 screenPos;

	public GUIStyle fontStyle;

	GameObject xx;
		
	void Awake() {

		Instantiate (Resources.Load ("prefabs/SoundsEffect"));
		Score.currentLevel++;
		// Levels 1 to 80 read their target from listTarget. Past 80, the first endless level
		// stores listTarget[80] plus 5000 to 10000 (the upper bound of 10001 is excluded) under
		// "ScoreEndless"; later levels pass a new random value of the same range to
		// Score.setScoreEndless.
		if (Score.currentLevel <= 80) {
				Score.scoreTargetEndless = Score.listTarget [Score.currentLevel];

		} else {
			if(!PlayerPrefs.HasKey("ScoreEndless")) {
				Score.scoreTargetEndless = Score.listTarget [80] + UnityEngine.Random.Range (5000, 10001);
				PlayerPrefs.SetInt("ScoreEndless",Score.scoreTargetEndless);
			}else {
					Score.setScoreEndless(UnityEngine.Random.Range (5000, 10001));
			}
				}

	}
	void Start () {
		GoogleAnalytics.LogScreen("Target Screen");
		SoundsEffect.Instance.MakeTargetSound ();
		Screen.fullScreen = true;
		Screen.orientation = ScreenOrientation.Landscape;
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		xx = GameObject.Find ("xxx");
	
	}
	/// <summary>
	/// Peels off three digits at a time from the full number's string: 1234567 gives ",567", then
	/// ",234,567", and then count 1 gives "1,234,567"; 1005 gives "1,005" because the substring
	/// keeps the zeros. A negative amount never enters the loop, so it comes back ungrouped.
	/// </summary>
	public static string MoneyFomat(int money) {
		string origin = string.Empty;
		string result = string.Empty;
		
		int count = money;
		while (count / 1000>0) {
			origin = count + string.Empty;
			result = "," + origin.Substring(origin.Length - 3,3) + result ;
			count = count / 1000;
		}
		result = count + result;
		return result;
	}
	
	// Update is called once per frame
	void Update () {
		screenPos = xx.transform.position;
	}
	void OnGUI () {
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 800f, Screen.height / 480f, 1f));

		// Maps world units to the 800×480 GUI space at 100 pixels a unit, with the origin at (400,
		// 240) and y flipped because GUI y runs downward.
		GUI.Label (new Rect (100 * screenPos.x + 400, -100 * screenPos.y + 240, 100, 40),MoneyFomat(Score.scoreTargetEndless) + " $",fontStyle);
		
	}
}
