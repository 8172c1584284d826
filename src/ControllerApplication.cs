/*
 * Sets up and runs a play level. Awake spawns the Time, sound-effect and item-manager prefabs, and
 * Start resets shared counters and starts background music when the Music preference is 1. Each
 * frame it counts collectable objects by tag once, spawns a single "bonus" when numberObject falls
 * to zero, and on Escape pauses through TimeScript.paused, freezes the wagon and wizard and spawns
 * the pause board. OnApplicationPause does the same freeze when the app is backgrounded with time
 * left. OnGUI draws two help buttons on a scaled 800x480 grid.
 */
using UnityEngine;





public class ControllerApplication : MonoBehaviour {

	

	public static bool showLeft = true;

	

	public static bool showRight = true;

	

	public GUIStyle fontStyle;

	

	public GUIStyle HelpRight;

	

	public GUIStyle HelpLeft;

	



	enum gamestate {running, pause};

	gamestate state;

	public GameObject quangcao;





	public static bool isEscape;



	bool isLoad;



	public static int numberObject;



	bool bonus = false;



	public static float delay;



	void Awake () {



		quangcao = GameObject.Find ("QuangCao");

		state = gamestate.running;

		Instantiate (Resources.Load ("Time"));

		Instantiate (Resources.Load ("prefabs/SoundsEffect"));

		Instantiate (Resources.Load ("prefabs/ItemManager"));

		

		delay = 1;



	}





	void OnApplicationPause(bool pauseStatus) 

	{



		if (TimeScript.paused) {

			

			return;

		}



		if (pauseStatus) {

			state = gamestate.pause; 

		

		}else



			state = gamestate.running;



		// TimeScript.Instance can be missing; the caught NullReferenceException skips the pause,
		// as does a timer already at zero.
		try {



		if(TimeScript.Instance.getTime() <= 0)



				return;



		

		}catch(System.NullReferenceException){



				return;



		}

		



		if (state == gamestate.pause) {



			TimeScript.paused = true;

		

			if (wagonController.Instance != null) {

			

				wagonController.Instance.setAnimationMan (0);

			

			}

		

			GameObject wizard = GameObject.Find ("Dark_Wizard");

		

			if (wizard != null) {

			

				wizard.GetComponent<Animator> ().enabled = false;

			}



			Instantiate(Resources.Load("prefabs/boadMenu"), new Vector3(0,5,0), Quaternion.identity);

		

		} 



	}



	// Use this for initialization

	void Start () {

		// bumScript decrements this each time it destroys a counted object, so it tracks what is
		// left on the field.
		numberObject = 0;



		Hook.countCombo = 0;



		if (PlayerPrefs.GetInt ("Music") == 1) {



			SoundsEffect.Instance.MakeNhacNenSound(true);

		}



		isEscape = false;



		TimeScript.paused = false;



	}


	void Update () {


		

		// Starts at 1 in Awake, so it reaches zero about one second in.
		if (delay > 0) {

			

			delay -= Time.deltaTime;

			

		}

		



		// isLoad limits the tag count to the first frame with no level loading; counting again
		// would double the total.
		if (!Application.isLoadingLevel && !isLoad) {



			numberObject += GameObject.FindGameObjectsWithTag("small-gold").Length;


			numberObject += GameObject.FindGameObjectsWithTag("big-gold").Length;



			numberObject += GameObject.FindGameObjectsWithTag("normal-gold").Length;



			numberObject += GameObject.FindGameObjectsWithTag("diamond").Length;



			numberObject += GameObject.FindGameObjectsWithTag("mystery-bag").Length;



			numberObject += GameObject.FindGameObjectsWithTag("small-stone").Length;



			numberObject += GameObject.FindGameObjectsWithTag("money2").Length;



			numberObject += GameObject.FindGameObjectsWithTag("big-stone").Length;

			



			numberObject += GameObject.FindGameObjectsWithTag("small-gold_DW").Length;



			isLoad = true;

		}





		// With no tagged objects at all, the bonus appears right after the count; the bonus flag
		// keeps it to one spawn.
		if (!bonus && numberObject <= 0) {



			Instantiate(Resources.Load("bonus"));



			bonus = true;



		}



		if (Input.GetKeyDown(KeyCode.Escape) && !TimeScript.paused) {



			TimeScript.paused = true;



			SoundsEffect.Instance.MakeTimeUpSound(false);



			if (wagonController.Instance != null) {

				

				wagonController.Instance.setAnimationMan (0);

				

			}

			

			GameObject wizard = GameObject.Find ("Dark_Wizard");

			

			if (wizard != null) {

				

				wizard.GetComponent<Animator> ().enabled = false;

			}



			Instantiate(Resources.Load("prefabs/boadMenu"), new Vector3(0,5,0),Quaternion.identity);



		}



	}



	void OnGUI() {

		

		// Scales the 800x480 layout to the screen; on 1600x960 the help button at 580,50 is drawn
		// at 1160,100.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 800.0f, Screen.height / 480.0f, 1.0f));

		

		if (TimeScript.paused) {

			

			return;

		}

		

		if (showRight) {



			GUI.Button(new Rect(580, 50, 56, 47), "", HelpRight);		

		}



		if (showLeft) {



			GUI.Button(new Rect(200, 50, 56, 47), "", HelpLeft);	



		}



	}



}
