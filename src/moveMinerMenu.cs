/*
 * Walks the menu miner left at 0.5 units per second while no overlay is open and
 * moveMinerMenu2.isDown is false; a collision swaps it for the climb prefab.
 */
using UnityEngine;

public class moveMinerMenu : MonoBehaviour {
	GameObject climb;

	public static moveMinerMenu Instance = null;

	public static int dem;

	// Use this for initialization
	void Awake()
	{
		climb =(GameObject)Resources.Load ("prefabs/climb");
		Instance = this;
	}

	void Update()
	{
		if (moveMinerMenu2.isDown|| MenuController.isArchievement|| MenuController.isCoin) 
		{
			return;
		}
		transform.Translate (Vector3.left * 0.5f  * Time.deltaTime);

	}

	void OnCollisionEnter2D (Collision2D coll)
	{
		if (MenuController.isArchievement) {
			return;
		}
		// dem counts collisions since tutDown reset it; on the third, the method returns early and
		// the miner keeps walking.
		dem++;

		if(dem == 3)
			return;
		Instantiate (climb, transform.position , Quaternion.identity);
		Destroy (gameObject);


	}
	
}
