/*
 * Flies a bat sideways across the screen while its Animator's "isFly" flag is on, wrapping it from
 * edge to edge at random heights with random pauses. In snow mode a diamond-tagged object instead
 * gets an ice child, drops this script and stops animating. Start puts a flying bat at a random
 * side, Update moves and wraps it, and setAnimation switches flight.
 */
using UnityEngine;




public class BatController : MonoBehaviour {

	float axit_y_bat;

	private float delay;

	Animator animator;



	void Awake()

	{

		// Each pass uses a height between -1.4 and 0.5.
		axit_y_bat = Random.Range (-1.4f, 0.5f); 



		// Integer overload: a whole 2 to 9 seconds, since the maximum is exclusive.
		delay = Random.Range (2, 10);

	

		animator = gameObject.GetComponent<Animator> ();



		if (InstanceItem.isSnow && gameObject.tag.Equals("diamond")) {

	

			GameObject g = Instantiate(Resources.Load("items/ice"), transform.position, Quaternion.identity) as GameObject;

			g.transform.parent = transform;



			Destroy(GetComponent(typeof(BatController)));

			animator.enabled = false;



		}



	}





	void Start () {



		if (animator.GetBool ("isFly")) {

			if (Random.Range (0, 2) == 0) {

				transform.position = new Vector3 (4.5f, axit_y_bat, 0);

				transform.rotation = Quaternion.Euler(new Vector3(0,0,0));



			} else {



				transform.rotation = Quaternion.Euler(new Vector3(0,180,0));



				transform.position = new Vector3 (-4.5f, axit_y_bat, 0);

			}

		}

	}



	void Update () {



		if (TimeScript.paused) {



			return;

		}



		if (animator.GetBool ("isFly")) {



			if (delay > 0) {

	

				delay -= Time.deltaTime;



				return;

			}



			// Translate works in local space, so at Y rotation 180 the same left step moves the
			// bat right.
			transform.Translate(Vector3.left * Time.deltaTime);



			// At the right edge the bat is reset facing left and waits 4 to 9 seconds.
			if (transform.position.x >= 4.5f) {



				axit_y_bat = Random.Range (-1.4f, 0.5f); 



				transform.position = new Vector3 (4.5f, axit_y_bat, 0);

				transform.rotation = Quaternion.Euler(new Vector3(0,0,0));



				delay = Random.Range (4, 10);



			}





			// In the Menu scene the bat turns at x -0.71 instead of flying on to -4.5.
			if(Application.loadedLevelName.Equals("Menu"))

			{



				if (transform.position.x <= -0.71f) {



					axit_y_bat = Random.Range (-1.4f, 0.5f); 



					transform.position = new Vector3 (-0.71f, axit_y_bat, 0);

					transform.rotation = Quaternion.Euler(new Vector3(0,180,0));



					delay = Random.Range (4, 6);



				}



			}



			// At the left edge the bat is flipped to face right and waits 4 or 5 seconds.
			if(transform.position.x <= -4.5f)

			{						



				axit_y_bat = Random.Range (-1.4f, 0.5f); 



				transform.position = new Vector3 (-4.5f, axit_y_bat, 0);



				transform.rotation = Quaternion.Euler(new Vector3(0,180,0));



				delay = Random.Range (4, 6);



			}



		}



	}



	public void setAnimation(bool fly){



		animator.SetBool ("isFly", fly);

	}



}
