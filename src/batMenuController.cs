/*
 * Moves a menu bat at half speed in local space and, at x -0.71 or 4.5, puts it back at that edge
 * with a new random height and a flipped rotation, so it shuttles back and forth.
 */
using UnityEngine;




public class batMenuController : MonoBehaviour {



	float axit_y_bat;



	private float delay;



	void Start () {



		delay = Random.Range (1, 4);



	}



	// Update is called once per frame



	void Update () {



		transform.Translate(0.5f * Vector3.left * Time.deltaTime);

	

		

		if (transform.position.x >= 4.5f) {

		

			axit_y_bat = Random.Range (-1.4f, 0.5f); 

		

			transform.position = new Vector3 (4.5f, axit_y_bat, 0);

			transform.rotation = Quaternion.Euler(new Vector3(0,0,0));

		

			delay = Random.Range (1, 4);

		

		}

		

		

		if (transform.position.x <= -0.71f) {

		

			axit_y_bat = Random.Range (-1.4f, 0.5f); 

		

			transform.position = new Vector3 (-0.71f, axit_y_bat, 0);

			transform.rotation = Quaternion.Euler(new Vector3(0,180,0));

		

			delay = Random.Range (1, 4);

		}



	}



}
