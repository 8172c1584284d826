/*
 * Holds the shared money and level target as statics. It draws the money bar and amounts on a
 * scaled 800×480 GUI, and commits pending money when isIncrease is raised.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	public GUIStyle ScoreBGStyle, ScoreBGStyle2, ScoreStyle;
	/// <summary>
	/// score is the displayed total and scoreNew the pending one; IncreaseMoney copies scoreNew
	/// into score.
	/// </summary>
	public static int score = 1, currentLevel = 0;
	public static int scoreNew = 1;
	public GUIStyle MoneyStyle;
	public GUIStyle fontStyle; 
	static float t;
	public static	int []listTarget = {900, 1992, 3996, 7986, 10336, 13400, 15555, 19108, 24066, 26490, 28860, 37945, 40810, 44766, 48168, 52742,
	54000, 55684, 58632, 65244, 69494, 71944, 73950, 80988, 83780, 87333, 89830, 
	91814, 98190, 100000, 105244, 107374, 108866, 110355, 112404, 121196, 122624, 
	124576, 128250, 132144, 136136, 138100, 139999, 144760, 147120, 152120, 152325, 
	153120, 154728, 156410, 159968, 161626, 166145, 170110, 173711,178310, 180515, 181760, 184999, 187960, 192490,
	196264, 199810, 203772, 206122, 210076, 221178, 223028, 225970,229100,232208,
	233750,235800,239309,249412,254666,257112,258120,268562,270366,275912};

	public static int scoreTargetEndless = 900; // muc tien de chuyen qua level ke tiep
	
	/// <summary>
	/// Adds points to the stored running target and saves it, so targets accumulate across calls: a
	/// stored 900 plus 1092 gives 1992.
	/// </summary>
	public static void setScoreEndless(int points){
		scoreTargetEndless = PlayerPrefs.GetInt("ScoreEndless") + points;
		PlayerPrefs.SetInt("ScoreEndless", scoreTargetEndless);
	}

	public static bool isIncrease = false;

	// Update is called once per frame
	void Update () {
		if(isIncrease){
			IncreaseMoney ();
		}
	}

	/// <summary>
	/// Also sets the timer to zero when no objects remain and the hook is not being pulled up. The
	/// flag clears, so each request runs once.
	/// </summary>
	public static void IncreaseMoney(){
		score = scoreNew;
		if(ControllerApplication.numberObject <= 0 && !wagonController.isDragUp){
			TimeScript.Instance.setTime (0);
		}
		isIncrease = false;
	}
	
	void OnGUI () {
		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/800f, Screen.height/480f, 1));
		GUI.Label(new Rect(9, 2, 181, 40), string.Empty, ScoreBGStyle);
		GUI.Label(new Rect(9, 2, 181, 40), string.Empty, ScoreBGStyle2);
		// Fill width is score*181/target in integer math: 450 of 900 gives 90 of 181 pixels.
		GUI.BeginGroup(new Rect(9, 2, score*181/scoreTargetEndless, 40));
		GUI.Label(new Rect(0, 0, 181, 40), string.Empty, ScoreStyle);
		GUI.EndGroup();
		fontStyle.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(9, 44, 64, 19), string.Empty+Target.MoneyFomat(score),fontStyle);
		fontStyle.alignment = TextAnchor.UpperRight;
		GUI.Label(new Rect(120, 44, 64, 19), string.Empty+Target.MoneyFomat(scoreTargetEndless),fontStyle);
		GUI.Label(new Rect(95, 3, 29, 35), string.Empty,MoneyStyle);
	}
	
}
