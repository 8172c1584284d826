/*
 * Drives the main menu. Awake seeds default PlayerPrefs and static state (language, "Diamond"
 * count, ad flag) and fixes the screen settings. Start restores score, level and sound flags.
 * Update spawns decorative stars and opens the exit prompt on Escape, and OnGUI draws the play,
 * settings and leaderboard buttons scaled from an 800x480 layout. The static flags setting,
 * isArchievement, isCoin and exitGame mark an open overlay, and OnGUI and the Escape handling
 * stand down while any of them is set.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {
	GameObject star1;
	GameObject star2;

	public GUIStyle btOptionStyle;
	public GUIStyle btPlayStyle;
	public GUIStyle btAchementStyle;
	public GUIStyle btInfoStyle;
	public GUIStyle btSoundStyle;
	public GUIStyle btMoreStyle;
	public GUIStyle btTopStyle;

	private Texture2D btSettingStyleNormal;
	public GUIStyle btMusicStyle;

	public Texture2D btMusicActive;
	public Texture2D btMusicDeactive;
	public Texture2D btSoundActive;
	public Texture2D btSoundDeactive;
	/// <summary>
	/// Static overlay flags shared with other menu scripts; moveMinerMenu, moveMinerMenu2 and
	/// tutDown stop moving while isArchievement or isCoin is set.
	/// </summary>
	public static bool setting; 
	public static bool isArchievement;
	public static bool isCoin;
	
	GameObject achie;

	public static bool exitGame;
	private int hscore;
	private GameObject quangcao;
	private void LoadResources(){
		star1 =(GameObject)Resources.Load ("prefabs/star1");
		star2 =(GameObject)Resources.Load ("prefabs/star2");

		achie =(GameObject)Resources.Load ("Achievements/Achievements");
	}
	/// <summary>
	/// delayQC counts down from one second; once it reaches zero, hienqc becomes true and stays
	/// true until the next Awake.
	/// </summary>
	private float delayQC = 1f;
	public static bool hienqc;

	private void Awake(){
		hienqc = false;
		quangcao = GameObject.Find ("QuangCao");
		if (!PlayerPrefs.HasKey ("Music")) {
						PlayerPrefs.SetInt ("Music", 1);
				}
		if (!PlayerPrefs.HasKey ("Sound")) {
			PlayerPrefs.SetInt ("Sound", 1);
		}
		LoadResources ();
		if (!PlayerPrefs.HasKey ("Language")) {
			Language.setLanguage(1);
				}
		else{
			Language.setLanguage( PlayerPrefs.GetInt("Language"));
		}
		Instantiate (Resources.Load ("prefabs/SoundsEffect"));

		Screen.SetResolution (800, 480, true);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Screen.fullScreen = true;
		Screen.orientation = ScreenOrientation.LandscapeLeft; 


		// First run stores 10 under "Diamond"; getKimCuong mirrors that key.
		if (!PlayerPrefs.HasKey("Diamond"))
		{
			PlayerPrefs.SetInt("Diamond",10);
			getKimCuong = 10;
		}
		else
			getKimCuong = PlayerPrefs.GetInt("Diamond");

		if (!PlayerPrefs.HasKey ("getAdsIAP")) {
						PlayerPrefs.SetInt ("getAdsIAP", 0);
						getAdsIAP = 0;
		} else {
			getAdsIAP = PlayerPrefs.GetInt("getAdsIAP");
		}


	}
	public static int getKimCuong;
	public static int getAdsIAP;
	/// <summary>
	/// Adds kc to the stored "Diamond" count, then rereads it so getKimCuong stays in step; a
	/// negative kc subtracts, e.g. 10 + (-1) = 9.
	/// </summary>
	public static void setKimCuong (int kc)
	{
		PlayerPrefs.SetInt ("Diamond",PlayerPrefs.GetInt ("Diamond") + kc);
		getKimCuong = PlayerPrefs.GetInt("Diamond");
	}
	/// <summary>
	/// Same accumulate-and-reread pattern for "getAdsIAP".
	/// </summary>
	public static void setAdsIAP(int i)
	{
		PlayerPrefs.SetInt ("getAdsIAP", PlayerPrefs.GetInt ("getAdsIAP") + i);
		getAdsIAP = PlayerPrefs.GetInt("getAdsIAP");
	}

	// Use this for initialization
	void Start () {	
		GoogleAdmobBanner.Instance().ShowBanner();
		exitGame = false;
		setting = false;
		isCoin = false;
		GoogleAnalytics.LogScreen("Menu Screen");
		isArchievement = false;
		if(PlayerPrefs.GetInt("Music")==1)
			SoundsEffect.Instance.MakeNhacMenuSound(true);
		// Level and Score come back as 0 when absent, as PlayerPrefs.GetInt returns 0 for missing
		// keys.
		Score.currentLevel = PlayerPrefs.GetInt ("Level");
		Score.score = PlayerPrefs.GetInt("Score");
		Score.scoreNew = Score.score;

		ItemManager.num = PlayerPrefs.GetInt ("NumBoom");

		if (PlayerPrefs.GetInt ("Sound")==0) {
			sound = false;
		} else {
			sound =true;
		}
		if (PlayerPrefs.GetInt ("Music")==0) {
			music = false;
		} else {
			music = true;
		}

		if (!PlayerPrefs.HasKey ("ScoreHighest")) {
			PlayerPrefs.SetInt ("ScoreHighest", 0);
				}

		hscore = PlayerPrefs.GetInt ("ScoreHighest");
	
		if (checkcheck.check) 
		{
		checkcheck.check = false;	
			
		}
	}
	/// <summary>
	/// Per-star countdowns that all start at 0, so each of the five stars spawns on the first
	/// frame, then waits 3 to 7 whole seconds, since the integer Random.Range excludes its max.
	/// </summary>
	private float[] delay = new float[5];
	// Update is called once per frame
	void Update () 
	{
	
		delayQC -= Time.deltaTime;
		if (delayQC <= 0 && !hienqc) {
			hienqc = true;
				}
		for (int i=0; i<5; i++) {
			delay[i] -= Time.deltaTime;
				}
		if(delay[0] <= 0)
			
		{	
							Instantiate (star1
			         ,new Vector3 (Random.Range (-0.6f,4.0f), Random.Range (1f,2.2f),0)
			         ,Quaternion.identity);
			delay[0] = Random.Range(3,8);
	}	
		if(delay[1] <= 0)
		{	
			Instantiate (star2
			             ,new Vector3 (Random.Range (-0.6f,4.0f), Random.Range (1f,2.2f),0)
			             ,Quaternion.identity);
			delay[1]= Random.Range(3,8);
		}	
		if(delay[2] <= 0)
		{	
			Instantiate (star2
			             ,new Vector3 (Random.Range (-0.6f,4.0f), Random.Range (1f,2.2f),0)
			             ,Quaternion.identity);
			delay[2]= Random.Range(3,8);
		}	
		if(delay[3] <= 0)
		{	
			// delay[3] and delay[4] spawn at fixed spots; the first three pick random positions in
			// x -0.6..4, y 1..2.2.
			Instantiate (star2
			             ,new Vector3 (-0.74f, 0.49f,0)
			             ,Quaternion.identity);
			delay[3]= Random.Range(3,8);
		}	
		if(delay[4] <= 0)
		{	
			Instantiate (star2
			             ,new Vector3 (-0.4f, 1.36f,0)
			             ,Quaternion.identity);
			delay[4]= Random.Range(3,8);
		}

		// Escape opens the exit prompt only outside the "Target" scene with no overlay open;
		// exitGame then blocks repeats and hides OnGUI, and addCoinButton is removed.
		if (Input.GetKeyDown (KeyCode.Escape) && !exitGame && !Application.loadedLevelName.Equals("Target") && !isArchievement && !isCoin && !setting) {
			exitGame = true;
			Instantiate (Resources.Load("QuestionExitGame"));
			Destroy(GameObject.Find("addCoinButton"));
				}
	}
	
	void OnGUI(){
		if (Application.loadedLevelName.Equals("Target")||isArchievement || isCoin || setting || exitGame)
						return;
		// Scales the GUI so the Rects below are in 800x480 units, e.g. on a 1600x960 screen a
		// 100-wide button draws 200 wide.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 800.0f, Screen.height / 480.0f, 1));
		
		if(GUI.Button (new Rect (375,230,100,120), string.Empty,btPlayStyle)){
			SoundsEffect.Instance.MakeClickSound();
			// With no diamonds left, Play opens the coin overlay instead of starting.
			if(getKimCuong <= 0)
			{
				GoogleAnalytics.LogScreen("InApp Screen");
				isCoin = true;
				Instantiate(Resources.Load("coin"),new Vector3(0,-4f,0),Quaternion.identity);
			}
			else
			{
			
				// With a saved level above 0, a nonzero "Resume" goes to "Shop"; otherwise score,
				// level and NumBoom are reset before "Target" loads.
				if (Score.currentLevel >0)
				{
					if(PlayerPrefs.GetInt ("Resume") == 0)
					{
						Score.score = 0;
						Score.scoreNew = 0;
						Score.currentLevel = 0;
						PlayerPrefs.SetInt("Score",0);
						PlayerPrefs.SetInt("Level",0);
						PlayerPrefs.SetInt("NumBoom",0);
						ItemManager.num =0;
						Application.LoadLevel("Target");
					}
					else
						Application.LoadLevel("Shop");
				}
				else 
					Application.LoadLevel("Target");	
			}
		}
		if (GUI.Button (new Rect (530,332,74,72), string.Empty,btOptionStyle))
		{	
			SoundsEffect.Instance.MakeClickSound();
			// setting is toggled rather than set; once true, OnGUI's check hides these buttons.
			setting =!setting;
			Destroy(GameObject.Find("addCoinButton"));
			Instantiate(Resources.Load("Setting"));
		}

		if(GUI.Button(new Rect(220,332,74,72), string.Empty, btTopStyle))
		{
			GoogleAnalytics.LogScreen("leaderboard Screen");
			SoundsEffect.Instance.MakeClickSound();
			LeaderboardAndroid.Instance.ShowLeaderboardUI();
		}



	}
		

	public static bool sound =true;
	public static bool music =true;
}
