/*
 * Records in the static existDW whether an object named "Dark_Wizard" exists when this object
 * wakes.
 */
using UnityEngine;




public class Config : MonoBehaviour {



	public static bool existDW; 



	public bool quyBeo = false;



	void Awake () {



		if (GameObject.Find ("Dark_Wizard") != null) {

				

			existDW = true;

				

		} else {



			existDW = false;

		}



	}



	void Start () {



	}



	void Update () {



	}
}
