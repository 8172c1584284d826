/*
 * Drifts a cloud left at a random slow speed, and once it passes x -1.69 spawns a copy at x 5.29
 * and destroys itself.
 */
using UnityEngine;




public class CloudFly : MonoBehaviour {



	float speed;



	void Start () {



		speed = Random.Range (0.01f, 0.2f);

		

		if (gameObject.name.Equals ("clound4")) {

			

			speed = 0.01f;

		}



	}



	void Update () {

	

		transform.Translate (Vector3.left * speed * Time.deltaTime);





		if (transform.position.x < -1.69f) {

		

			Instantiate (this, new Vector3 (5.29f, transform.position.y, 0), Quaternion.identity);

		

			Destroy (gameObject);

		}

	}



}
