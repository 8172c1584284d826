/*
 * Sets up the level's active items when the scene starts. It frees all three cart slots, places a
 * bomb when the static bomb count is positive, and places a magnet when InstanceItem.isMagnet is
 * set. Both placements use the same height rule keyed on Score.currentLevel. When the object is
 * destroyed it calls InstanceItem.resetItem.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {
	public static	Vector3[]	posBomb;
	public static	int			num;
	Vector3 magnetPosition;
	// Use this for initialization
	void Awake ()
	{
		// The three slot flags are static and shared with the shop icons, so each level starts
		// with every slot free.
		itemController.indexCart [0] = false;
		itemController.indexCart [1] = false;
		itemController.indexCart [2] = false;
		if(num>0)
		{
			MakeBomb ();
		}
		if(InstanceItem.isMagnet)
		{
			if(Score.currentLevel > 60){
				// Above level 60 the level number is folded into the range 5 to 59. Level 61 gives
				// 6 and y 2.0, level 101 gives 46 and y 2.14, and level 115 wraps back to 5 and y
				// 2.0.
				if(5 + (Score.currentLevel - 60) % 55 <= 45)
					magnetPosition = new Vector3(1.7f,2.0f ,0);
				else
					magnetPosition = new Vector3(1.7f,2.14f,0);
			}
			else 
			{
				if(Score.currentLevel <= 45)
				{
					magnetPosition = new Vector3(1.7f,2.0f ,0);
				}
				else
					magnetPosition = new Vector3(1.7f,2.14f,0);
			}
			Instantiate(Resources.Load("items/MagnetItemActive"),magnetPosition,Quaternion.identity);
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public static void MakeBomb()
	{
		if(Score.currentLevel > 60){
			if(5 + (Score.currentLevel - 60) % 55 <= 45)
				Instantiate(Resources.Load("items/BoomItemActive"),new Vector3(2.05f,2.0f,0),Quaternion.identity);
			else
				Instantiate(Resources.Load("items/BoomItemActive"),new Vector3(2.05f,2.14f,0),Quaternion.identity);
		}
		else 
		{
			if(Score.currentLevel <= 45)
			{
				Instantiate (Resources.Load ("items/BoomItemActive"), new Vector3(2.05f,2.0f,0), Quaternion.identity);
			}
			else
				Instantiate(Resources.Load("items/BoomItemActive"),new Vector3(2.05f,2.14f,0),Quaternion.identity);
		}
		
	}
	
	void OnDestroy ()
	{
		InstanceItem.resetItem ();
	}
}
