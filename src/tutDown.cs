/*
 * Moves the menu miner down a ladder toward the chanthang marker picked in Awake, then replaces it
 * with the walking prefab at that marker, with its facing set per ladder. Awake also sets
 * moveMinerMenu2.isDown and resets moveMinerMenu.dem for the next round.
 */
using UnityEngine;

public class tutDown : MonoBehaviour {
	public GameObject walking;
	Vector3 direction;
	int thangthu;
	/// <summary>
	/// Picks the ladder by starting height: above 1.33 is ladder 1, above -0.12 is ladder 2, above
	/// -1.72 is ladder 3. Below that, direction stays zero and the miner does not move.
	/// </summary>
	void Awake () {
		moveMinerMenu2.isDown = true;
		moveMinerMenu.dem=0;
		if(transform.position.y >1.33f)
		{
			direction = GameObject.Find ("chanthang1").transform.position - transform.position;
			thangthu =1;
		}
		else if (transform.position.y >-0.12f)
		{
			direction = GameObject.Find ("chanthang2").transform.position - transform.position;
			thangthu =2;
		}
		else if (transform.position.y >-1.72f)
		{
			direction = GameObject.Find ("chanthang3").transform.position - transform.position;
			thangthu =3;
		}
		direction.Normalize ();


	}

	// Update is called once per frame
	void Update () {
		if (!moveMinerMenu2.isDown|| MenuController.isArchievement || MenuController.isCoin) 
		{
			return;
		}
		// direction is normalized, so the miner descends at 1 unit per second.
		transform.Translate (direction  * Time.deltaTime);

		if (transform.position.y <= 1.33f && thangthu ==1)
		{
			transform.position = GameObject.Find ("chanthang1").transform.position;
			// Ladders 1 and 3 spawn walking unrotated and ladder 2 turned 180 degrees about y,
			// which moveMinerMenu2 reads as rotation.y 1.
			Instantiate(walking, transform.position,Quaternion.Euler (new Vector3(0,0,0)));
			moveMinerMenu2.Instance.last = false;
			Destroy(gameObject);
		}

		if (transform.position.y <= -0.12f && thangthu ==2)
		{
			transform.position = GameObject.Find ("chanthang2").transform.position;
			Instantiate(walking, transform.position,Quaternion.Euler (new Vector3(0,180,0)));

			Destroy(gameObject);
		}

		// This check ignores thangthu, so any instance falling below -1.76 ends at ladder 3 and
		// sets last true.
		if (transform.position.y <= -1.76f)
		{
			transform.position = GameObject.Find ("chanthang3").transform.position;
			Instantiate(walking, transform.position,Quaternion.Euler (new Vector3(0,0,0)));
			moveMinerMenu2.Instance.last = true;
			Destroy(gameObject);
		}
	}
}
