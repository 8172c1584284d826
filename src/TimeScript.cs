/*
 * Runs the level countdown and the in-level HUD. The clock starts at 60 seconds, or 75 with
 * InstanceItem.isClock, and drops one second per second of play while the game is not paused and
 * ControllerApplication.delay is at or below zero. At ten seconds or less it loops the time-up
 * sound and makes the clock blink; at zero it compares Score against the target, saves progress to
 * PlayerPrefs, shows the win or lose prefabs, freezes the miner's animator and schedules one ad
 * check. OnGUI draws in an 800×480 space scaled to the screen. The static paused and question
 * flags are shared with other scripts; tip clears paused.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;

public class TimeScript : MonoBehaviour {
	int times = 60;
	float t;
	public GUIStyle fontStyleTime;
	public GUIStyle PauseStyle;
	public GUIStyle TimeBGStyle;
	public GUIStyle LevelBGStyle;
	public GUIStyle moreStyle;
	public GUIStyle faceStyle;
	public GUIStyle fontStyleScoreTime;
	public GUIStyle continueStyle;
	public GUIStyle replayStyle;
	public GameObject shop,dat_shop,shopTemp,dat_shopTemp;

	public GUIStyle achievement;
	public Texture2D[] listAchie;

	public static bool isWin;

	public static bool paused;
	public static TimeScript Instance;
	float nhapnhay;

	

	public static bool questionGoMenu,questionTryAgain;
	
	void Awake() {
		isWin = true;

	}
	

	bool showAds;
	// Use this for initialization
	void Start () {
		questionGoMenu = false;
		questionTryAgain = false;

		// Resume is 1 while a level is in progress and is set to 0 only on a loss.
		PlayerPrefs.SetInt("Resume",1);
		if(InstanceItem.isClock)
		{
			times += 15;
		}
		Screen.fullScreen = true;
		Screen.orientation = ScreenOrientation.Landscape;
		Instance = this;
	}

	public int getTime () {
		return times;
	}
	public void setTime(int t) {
		times = t;
	}

	float delaywc = 0f;
	bool isQCHetGio = false;
	// Update is called once per frame
	void Update () {
		// While paused, the clock is frozen; Escape opens QuestionBackMenu only after time has run
		// out, with no question already open and MenuController.isCoin false.
		if (paused) {
									if(Input.GetKeyDown(KeyCode.Escape)) {
													if(!questionGoMenu && times <= 0 && !MenuController.isCoin && !questionTryAgain) {
																	questionGoMenu = true;
																	Instantiate(Resources.Load("QuestionBackMenu"));
														}
										}
									return;
						}
		if (ControllerApplication.delay > 0) {
			return;		
				}
		// Fractions of a second add up in t, and the leftover past 1 is discarded on reset: a
		// frame that brings t to 1.03 takes one second off and drops the extra 0.03.
		t += Time.deltaTime;
		if (t >= 1f) {
			times--;
			t = 0f;
		}
		if (times < 0) {
			times = 0;		
		}
		if (times <= 10) {
			SoundsEffect.Instance.MakeTimeUpSound(true);
			// nhapnhay cycles from 0 to 1 second, and OnGUI shows the clock only during the first
			// half of each cycle; under 60 but above 10 it stays at 0, so the clock stays visible.
			nhapnhay += Time.deltaTime;
			if (nhapnhay >= 1f) {
				nhapnhay = 0f;
			}
		}
		// Both outcome branches set paused, so on the next frame Update returns at the top and
		// this block does not repeat, except after the early return below.
		if (times <= 0) {

			GoogleAdmobBanner.Instance().ShowBannerWin();
			delaywc+=Time.deltaTime;

			SoundsEffect.Instance.MakeTimeUpSound(false);
			if(Score.score >=Score.scoreTargetEndless) {
				paused = true;
				PlayerPrefs.SetInt("Score",Score.score); //luu lai diem score đạt level vưa rồi
				PlayerPrefs.SetInt("Level",Score.currentLevel); //lưu level hiện tại đã pass qua
			
				GoogleAnalytics.LogScreen("Win level " + Score.currentLevel + " Screen");
				Instantiate(Resources.Load("prefabs/Dark-BG"));
				Instantiate(Resources.Load("prefabs/win"));
					 if(GameObject.Find("man")!=null)
							GameObject.Find("man").GetComponent<Animator>().enabled=false;
					else   if(GameObject.Find("manWalk(Clone)")!=null)
							GameObject.Find("manWalk(Clone)").GetComponent<Animator>().enabled=false;
					else
							GameObject.Find("man(Clone)").GetComponent<Animator>().enabled=false;
					isWin = true;
				SoundsEffect.Instance.MakeNhacNenSound(false);
				SoundsEffect.Instance.MakeWinSound(true);
				if(PlayerPrefs.GetInt("ScoreHighest") < Score.score)
				{
					PlayerPrefs.SetInt("ScoreHighest",Score.score);
				}
			}
			else {
				// A pending score already at the target is copied into Score.score and the frame
				// ends without pausing; on the next frame the win branch above sees that score.
				// Example: target 650, score 600, scoreNew 700 with isIncrease set leads to a win
				// one frame later.
				if(Score.scoreNew >= Score.scoreTargetEndless && Score.isIncrease){
					Score.score = Score.scoreNew;
					return;
				}
				GoogleAnalytics.LogScreen("Lose level " + Score.currentLevel + " Screen");
				paused = true;
				Instantiate(Resources.Load("prefabs/Dark-BG"));
				Instantiate(Resources.Load("prefabs/lose"),new Vector3(0,1f,0),Quaternion.identity);
				if(GameObject.Find("man")!=null)
					GameObject.Find("man").GetComponent<Animator>().enabled=false;
				else   if(GameObject.Find("manWalk(Clone)")!=null)
					GameObject.Find("manWalk(Clone)").GetComponent<Animator>().enabled=false;
				else
					GameObject.Find("man(Clone)").GetComponent<Animator>().enabled=false;
				isWin = false;
				// The level is stepped back so that Target.Awake's increment brings the same level
				// again on a replay; the HUD then shows currentLevel + 1.
				Score.currentLevel --;
				PlayerPrefs.SetInt("Resume",0);
				PlayerPrefs.SetInt("Level",Score.currentLevel); //lưu level hiện tại đã pass qua
				SoundsEffect.Instance.MakeNhacNenSound(false);
				SoundsEffect.Instance.MakeLoseSound(true);
				// LevelHighest is compared against the decremented level, the last level passed.
				if(PlayerPrefs.GetInt("LevelHighest") < Score.currentLevel)
				{
					PlayerPrefs.SetInt("LevelHighest",Score.currentLevel);
				}
				if(PlayerPrefs.GetInt("ScoreHighest") < Score.score)
				{
					PlayerPrefs.SetInt("ScoreHighest",Score.score);
				}
			}
			// isQCHetGio limits the ad coroutine to one start for each TimeScript instance.
			if(!isQCHetGio)
			{
				StartCoroutine(OnShowAds());
				isQCHetGio = true;
			}

		}
	}

	IEnumerator OnShowAds()
	{

		yield return new WaitForSeconds(0.7f);
		AdsManager.Instance.NumberPlay++;

		// Integer division: getAdsIAP 0 asks for a popup every 2nd play, 60 every 4th, and 90
		// every 5th.
		if(AdsManager.Instance.NumberPlay % (MenuController.getAdsIAP/30 + 2) == 0)
		{
			AdsManager.Instance.ShowPopupAds();
		}
	}
	void OnDestroy () {
	}
	void OnGUI() {

		if (questionGoMenu || questionTryAgain) {
			return;
		}
		// End-of-level buttons appear only when the pause came from the clock reaching zero; a
		// pause from the pause button leaves time above zero.
		if (paused && times <= 0) {
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 800f, Screen.height / 480f, 1f));
			if(!isWin) {
				if(GUI.Button(new Rect(263,300,64,64),string.Empty,moreStyle)) {
					questionGoMenu = true;
					GoogleAdmobBanner.Instance().HideAds();
					Instantiate(Resources.Load("QuestionTryAgain"));
				}
				if(GUI.Button(new Rect(360,300,64,64),string.Empty,faceStyle)) {
					LeaderBoard();
				}
				if(GUI.Button(new Rect(457,300,64,64),string.Empty,replayStyle)) {
					questionTryAgain = true;
					GoogleAdmobBanner.Instance().HideAds();
					Instantiate(Resources.Load("TryAgain"));
				}
			}
			else {
				GUI.Label(new Rect(300,250,155,45),"$ "+Target.MoneyFomat(Score.score),fontStyleScoreTime);
				if(GUI.Button(new Rect(370,310,64,64),string.Empty,faceStyle)) {
					LeaderBoard();
				}
				if(GUI.Button(new Rect(263,310,64,64),string.Empty,moreStyle)) {
					GoogleAdmobBanner.Instance().HideAds();
					questionGoMenu = true;
					Instantiate(Resources.Load("QuestionBackMenu"));
				}
				if(GUI.Button(new Rect(457,310,64,64),string.Empty,continueStyle)) {
					Application.LoadLevel ("Shop");

				}

		}
		}
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 800f, Screen.height / 480f, 1f));
		
		GUI.Label (new Rect (637, 0, 155, 45), string.Empty, LevelBGStyle);
		
		GUI.Label (new Rect (641, 45, 122, 54), string.Empty, TimeBGStyle);
		
		// The && short-circuits, so the pause button is neither drawn nor clickable while paused.
		if (!paused && GUI.Button (new Rect (760, 49, 38, 42), string.Empty, PauseStyle)) {
			paused=true;
					SoundsEffect.Instance.MakeTimeUpSound(false);

						if (wagonController.Instance != null) {
								wagonController.Instance.setAnimationMan(0);
						}
					GameObject wizard = GameObject.Find("Dark_Wizard");
					if(wizard!=null)
			wizard.GetComponent<Animator>().enabled=false;		
					Instantiate(Resources.Load("prefabs/boadMenu"),new Vector3(0,5f,0),Quaternion.identity);
		}
		
		// At 60 or more the clock reads as minutes and padded seconds, for example 75 as "01 : 15"
		// and 65 as "01 : 05"; below 60 the seconds are unpadded, for example 9 as "00 : 9".
		if (times >= 60) {
			if(times-60>=10)
				GUI.Label (new Rect (698, 57, 54, 20), "01 : " + (times - 60), fontStyleTime);
			else
				GUI.Label (new Rect (698, 57, 54, 20), "01 : 0" + (times - 60), fontStyleTime);
		}
		else if (nhapnhay>=0f && nhapnhay <=0.5)
		{
			GUI.Label (new Rect (698, 57, 54, 20), "00 : " + times, fontStyleTime);
		}
		
		
		
		// fontStyleTime is a shared style, so this alignment also applies to the clock label on
		// the next OnGUI call.
		fontStyleTime.alignment = TextAnchor.UpperLeft;
		if (isWin) {
			GUI.Label (new Rect (679, 12, 89, 22), "Level : " + Score.currentLevel, fontStyleTime);
		} else {
			GUI.Label (new Rect (679, 12, 89, 22), "Level : " + (Score.currentLevel + 1), fontStyleTime);
		}


	}
	/// <summary>
	/// If the player is not signed in, this authenticates first and continues only on success; it
	/// then posts the level and ScoreHighest and opens the leaderboard only if the score report
	/// succeeds.
	/// </summary>
	private void LeaderBoard() {
		
		if (!Social.localUser.authenticated) {
			LeaderboardAndroid.Instance.AutoAuthenticate();
			Social.localUser.Authenticate((bool success) => {
				if (success)
				{
					LeaderboardAndroid.Instance.PostHeightLevel(Score.currentLevel);
					Social.ReportScore(PlayerPrefs.GetInt("ScoreHighest"), "YOUR_LEADERBOARD_ID",(bool success2) => {
						if(success2)
						{
							Social.ShowLeaderboardUI();
						}
					});
					
					
				}
			});
		}
		else {
			LeaderboardAndroid.Instance.PostHeightLevel(Score.currentLevel);
			Social.ReportScore(PlayerPrefs.GetInt("ScoreHighest"), "YOUR_LEADERBOARD_ID",(bool success2) => {
				if(success2)
				{
					Social.ShowLeaderboardUI();
				}
			});
		}
	}
	
}
