/*
 * Runs an explosion. Start plays the boom sound, sets growth speed by name (exp1, exp2, exp3) and
 * picks a target scale of 0.5 when BoomController.isNem is set and 1.2 otherwise. Update shakes
 * the camera, grows the sprite, then slows its growth, fades it out and destroys it. The trigger
 * destroys overlapped objects by name and keeps ControllerApplication.numberObject in step. A hit
 * bomb spawns another explosion, so blasts can chain.
 */
using UnityEngine;


using System.Collections.Generic;



public class bumScript : MonoBehaviour {



	private float speed = 4;



	SpriteRenderer render;

	float scale;



	/// <summary>
	/// Counts up from 1, not down; the shake stops when it passes 2, about one second later, and is
	/// then set to 0.
	/// </summary>
	private float delay = 1;





	static Dictionary<string,int> fy;



	void Start()

	{



			SoundsEffect.Instance.MakeBoomSound();



		if (gameObject.name.Equals("exp1")) {



			speed = 5;

		}

		

		if (gameObject.name.Equals("exp2")) {

			

			speed = 4.5f;

		}

		

		if (gameObject.name.Equals("exp3")) {

			

			speed = 4;

		}
		render = gameObject.GetComponent<SpriteRenderer> ();



		if (!BoomController.isNem) {

			scale = 1.2f;



		} else {

			scale = 0.5f;

		}

	}



	// Update is called once per frame



	void Update () {



		if (TimeScript.paused) {



			return;

		}



		if (delay > 0) {



			// Overwrites the camera's x and y with a jitter of up to 0.02 around the origin each
			// frame.
			Camera.main.transform.position = new Vector3 (Random.Range (-0.02f, 0.02f),Random.Range (-0.02f, 0.02f), -10);



			delay += Time.deltaTime;



			if(delay > 2){



				delay = 0;

			}



		}



		// Width and height grow at the same rate; z is set to 0.
		transform.localScale = new Vector3 (transform.localScale.x + speed * Time.deltaTime, transform.localScale.y + speed * Time.deltaTime, 0);



		// After reaching the target, growth slows and alpha drops by one unit per second until the
		// object is destroyed.
		if (transform.localScale.x >= scale && gameObject.name.Equals("exp2")) {

			

			speed = 0.3f;



			render.color -= new Color(0,0,0,Time.deltaTime);

			

			if(render.color.a <= 0){



				Destroy(gameObject);



			}

		}





		if (transform.localScale.x >= scale && gameObject.name.Equals("exp1")) {

			

			speed = 0.5f;



			render.color -= new Color(0,0,0,Time.deltaTime);

			

			if(render.color.a <= 0){



				Destroy(gameObject);



			}

		}



		if (transform.localScale.x >= scale && gameObject.name.Equals("exp3")) {

			

			speed = 2f;



			render.color -= new Color(0,0,0,Time.deltaTime);

			



			// Only exp3 puts the camera back: y 0.13 for levels 46 to 60, 0 otherwise.
			if(render.color.a <= 0){

				

				if (Score.currentLevel > 45 && Score.currentLevel <= 60 ) {

					

					Camera.main.transform.position = new Vector3(0,0.13f,-10);

					

				} else {

					Camera.main.transform.position = new Vector3(0,0,-10);

				}

				



				Destroy(gameObject);



			}



		}



	}



	void OnTriggerEnter2D(Collider2D other)

	{



		if (TimeScript.paused) {



			return;

		}



		// While isNem is set, overlaps are ignored.
		if (BoomController.isNem) {



			return;



		}



		// Matches by object name, while ControllerApplication counts by tag.
		switch (other.name) {



				

				// A hit bomb is replaced by a new explosion at its position; numberObject is not
				// decremented for it.
				case "boom":



				BoomController.isNem = false;

				Instantiate (Resources.Load ("prefabs/bum"), other.transform.position, Quaternion.identity);



				Destroy (other.gameObject);



				break;



				case "bat_bom":



				BoomController.isNem = false;



				Instantiate (Resources.Load ("prefabs/bum"), other.transform.position, Quaternion.identity);



				Destroy (other.gameObject);



				break;



				case "big-gold":



				Destroy(other.gameObject);



				ControllerApplication.numberObject--;



				break;



				case "small-gold":



				Destroy(other.gameObject);



				ControllerApplication.numberObject--;



				break;



				case "normal-gold":



				Destroy(other.gameObject);



				ControllerApplication.numberObject--;



				break;

			



				case "bat_diamond":



				Destroy(other.gameObject);



				ControllerApplication.numberObject--;



				break;





				case "bat":



				ControllerApplication.numberObject--;

			

				Destroy(other.gameObject);





				break;



				case "break":

			

				Destroy(other.gameObject);



				ControllerApplication.numberObject--;



				break;





				case "small-stone":

				

				Destroy(other.gameObject);



				ControllerApplication.numberObject--;



				break;



				case "big-stone":



				Destroy(other.gameObject);



				ControllerApplication.numberObject--;



				break;



				case "mystery-bag":



				Destroy(other.gameObject);



				ControllerApplication.numberObject--;



				break;



				// Only objects with a gold component lower gold.count and trigger the wizard's
				// anger, which needs DWController.Instance to be set.
				case "pink-gem":



			if (other.GetComponent (typeof(gold)) != null) {
				
				gold.count--;
				
				SoundsEffect.Instance.MakeQuyXoayKeuSound ();
				
				DWController.Instance.GetComponent<Animator> ().Play ("DW_Angry");
				
			}



				Destroy(other.gameObject);



				ControllerApplication.numberObject--;



				break;





				case "gem2":



				Destroy(other.gameObject);



				ControllerApplication.numberObject--;



				break;



				case "green-gem":



			if (other.GetComponent (typeof(gold)) != null) {
				
				gold.count--;
				
				SoundsEffect.Instance.MakeQuyXoayKeuSound ();
				
				DWController.Instance.GetComponent<Animator> ().Play ("DW_Angry");
				
			}



				Destroy(other.gameObject);



				ControllerApplication.numberObject--;



				break;



			case "gem_love":



			Destroy(other.gameObject);



			ControllerApplication.numberObject--;



				break;



				case "bone":



				Destroy(other.gameObject);



				ControllerApplication.numberObject--;



				break;



					

				case "skull-dinosaurs":



				Destroy(other.gameObject);



				ControllerApplication.numberObject--;



				break;

			



				// Unlike the gem cases, this lowers gold.count and plays DW_Angry without checking
				// for a gold component.
				case "small-gold_DW":



				gold.count --;

			DWController.Instance.GetComponent<Animator>().Play("DW_Angry");

			SoundsEffect.Instance.MakeQuyXoayKeuSound();

				Destroy(other.gameObject);



				ControllerApplication.numberObject--;



				break;



		}



	}





	/// <summary>
	/// Clearing isNem lets later explosions handle overlaps again.
	/// </summary>
	void OnDestroy()

	{



		BoomController.isNem = false;

	}





}
