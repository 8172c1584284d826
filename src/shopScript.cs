/*
 * Sets up the shop scene and draws its immediate-mode GUI. Awake resets static flags and creates
 * the sound effects object. Start shows the ad banner, clears the three cart slots, logs the
 * screen, spawns the shop prefabs and resets items. Update opens a back-to-menu question on
 * Escape. OnGUI draws the score and a handbook button, hidden while that question or the handbook
 * is open.
 */
using System;
using UnityEngine;

public class shopScript : MonoBehaviour
{
	private void Awake()
	{
		shopScript.play = false;
		TimeScript.questionGoMenu = false;
		UnityEngine.Object.Instantiate(Resources.Load("prefabs/SoundsEffect"));
	}

	private void Start()
	{
		GoogleAdmobBanner.Instance().ShowBanner();
		itemController.indexCart[0] = false;
		itemController.indexCart[1] = false;
		itemController.indexCart[2] = false;
		GoogleAnalytics.LogScreen("Shop Screen");
		UnityEngine.Object.Instantiate(Resources.Load("matgia"));
		shopScript.NumItemChoose = 0;
		shopScript.handbook = false;
		UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("prefabs/shop"), new Vector3(2.006958f, 4.2f, 0f), Quaternion.identity);
		InstanceItem.resetItem();
	}

	private void Update()
	{
		// questionGoMenu blocks repeated Escape presses from opening more dialogs; Awake clears it
		// when the scene loads.
		if (Input.GetKeyDown(KeyCode.Escape) && !TimeScript.questionGoMenu)
		{
			TimeScript.questionGoMenu = true;
			UnityEngine.Object.Instantiate(Resources.Load("QuestionBackMenu"));
		}
	}

	private void OnDestroy()
	{
	}

	private void OnGUI()
	{
		if (TimeScript.questionGoMenu)
		{
			return;
		}
		if (shopScript.handbook)
		{
			return;
		}
		// The layout uses an 800×480 reference and scales it to the screen; on 1600×960 every Rect
		// is doubled.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 800f, Screen.height / 480f, 1f));
		GUI.Label(new Rect(4f, 11f, 198f, 54f), this.battgold);
		GUI.Label(new Rect(56f, 21f, 123f, 27f), string.Empty + Target.MoneyFomat(Score.score), this.fontStyle);
		if (GUI.Button(new Rect(740f, 8f, 52f, 52f), string.Empty, this.HandStyle))
		{
			SoundsEffect.Instance.MakeClickSound();
			// handbook hides this GUI until other code clears it; Start resets it when the scene
			// loads.
			shopScript.handbook = true;
			UnityEngine.Object.Instantiate(Resources.Load("Handbook"));
		}
	}

	public GUIStyle playStyle;

	public GUIStyle fontStyle;

	public Texture2D battgold;

	public GUIStyle HandStyle;

	public GUIStyle flashStyle;

	public GUIStyle boomStyle;

	public GUIStyle leafStyle;

	public GUIStyle for_goldStyle;

	public GUIStyle for_stoneStyle;

	public static bool handbook;

	public static int NumItemChoose;

	public static bool play;

	public GameObject quangcao;

	private Vector3 Vec;
}
