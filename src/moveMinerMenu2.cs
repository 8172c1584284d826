/*
 * Walks a miner left while isDown is true, and swaps it for the tut prefab at turn points chosen
 * by x and facing.
 */
using UnityEngine;

public class moveMinerMenu2 : MonoBehaviour {
	public GameObject tut;

	public static moveMinerMenu2 Instance;
	public bool last;
	// Use this for initialization
	void Awake()
	{
		isDown = true;
		Instance = this;
	}
	public static bool isDown;
	// Update is called once per frame
	void Update () {
		if (!isDown|| MenuController.isArchievement || MenuController.isCoin) 
		{
			return;
		}
		transform.Translate (Vector3.left * 0.5f  * Time.deltaTime);

		if (transform.position.x <= -3.5f)
		{
			// Facing is read from the quaternion's y: 0 when unrotated, 1 for the 180-degree turn
			// about y that tutDown spawns.
			if(transform.rotation.y == 0 && !last)
			{
				Instantiate(tut, transform.position,Quaternion.identity);
				Destroy(gameObject);
			}
			
		}
		if (transform.position.x >= -1.69f)
		{
			if(transform.rotation.y == 1)
			{
				Instantiate(tut, transform.position,Quaternion.identity);
				Destroy(gameObject);
			}	
		}
		// Past x = -5, it respawns tut at a fixed point and clears isDown.
		if (transform.position.x <= -5f)
		{
			Instantiate(tut,new Vector3(-1.717f,2.6386f,0),Quaternion.identity);
			isDown =false;
			Destroy(gameObject);
		}

	}
}
