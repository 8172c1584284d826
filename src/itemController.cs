/*
 * Handles clicks on shop item icons, where the clone's object name selects one of eight items.
 * Clicking an item not yet owned charges its PlayerPrefs price, flags it in InstanceItem, saves
 * where the icon sat, takes the first free of three cart slots and spawns a scaled copy there,
 * then destroys the icon. Clicking that copy refunds half the price, rebuilds the icon at its
 * saved spot with a price label, and frees the slot. The slot flags are static, so every icon
 * shares them, and a refused purchase shows a two-second message through Update and OnGUI.
 */
using UnityEngine;
using System.Collections.Generic;

public class itemController : MonoBehaviour {
	
	/// <summary>
	/// These are fixed world positions of the three cart slots. A slot is freed only when a cart
	/// copy sits exactly on one of them.
	/// </summary>
	public	static	Vector3[] 	posItemCart = new Vector3[]{new Vector3(-1.74f,1.745f,0),new Vector3(-1.2f,1.745f,0),new Vector3(-0.74f,1.745f,0)};
	/// <summary>
	/// True where a cart slot holds a bought item, indexed like posItemCart. It is static, so all
	/// icons and ItemManager.Awake see the same flags.
	/// </summary>
	public	static	bool[] 		indexCart = new bool[3];
	/// <summary>
	/// Style used by OnGUI for the not-enough-money label.
	/// </summary>
	public GUIStyle 			fontStyle;
	
	/// <summary>
	/// Seconds left to show the not-enough-money label. It is set to 2 on a refused purchase and
	/// counted down in Update.
	/// </summary>
	float delay;
	float delay2;
	
	static Dictionary<string,int> rw;
	
	
	#region MouseEvent
	void OnMouseDown()
	{
		// Clicks are ignored while the menu question, play or handbook state of the shop is
		// active.
		if(TimeScript.questionGoMenu || shopScript.play || shopScript.handbook)
			return;
		
		SoundsEffect.Instance.MakeClickSound ();
		// The object name picks the case, and Instantiate appends (Clone) to spawned objects.
		// Every case follows the same pattern with its own InstanceItem flag and PlayerPrefs keys.
		switch (name) 
		{
		case "BoomItem(Clone)":
			// When the item is already owned, this click is on the cart copy, so the item is
			// returned.
			if(InstanceItem.isBoom)
			{
				InstanceItem.isBoom = false;
				
				// Half the stored price is refunded using integer division, so a price of 25
				// refunds 12.
				Score.score += (PlayerPrefs.GetInt ("BoomItem") / 2);
				Score.scoreNew+= (PlayerPrefs.GetInt ("BoomItem") / 2);	
				// The position was saved as x;y when the item was bought, so index 0 is x and
				// index 1 is y.
				string[] pos = PlayerPrefs.GetString ("BombItemPos").Split(new char[]{';'});
				GameObject item = (GameObject)Instantiate(Resources.Load ("items/BoomItem"),new Vector3 (float.Parse(pos[0]),float.Parse(pos[1]),0), Quaternion.identity);
				// The price label is parented to the rebuilt icon so it moves and is destroyed
				// with it.
				CreateMoney.create(PlayerPrefs.GetInt("BoomItem"),item.transform.position).transform.parent = item.transform;
				
				shopScript.NumItemChoose--;
				// Only the bomb keeps a count. It is saved under NumBoom, and ItemManager.Awake
				// places a bomb only while this count is positive.
				ItemManager.num--;
				PlayerPrefs.SetInt ("NumBoom", ItemManager.num);
				// The slot is freed only when this copy sits exactly on a slot position. If
				// nothing matches, every flag stays as it was.
				for(int i = 0 ; i <  3; i++)
				{
					if(transform.position == posItemCart[i])
					{
						indexCart[i] = false;
						break;
					}
					
				}
				// Returning here skips the Destroy after the switch, which only the purchase path
				// reaches.
				Destroy (gameObject);
				return;
				
			}
			else
			{
				// The purchase is refused when the price exceeds the score. The icon stays and the
				// label shows for 2 seconds. A price equal to the score is allowed and leaves 0.
				if(PlayerPrefs.GetInt("BoomItem") > Score.score)
				{
					delay = 2;
					return;
				}
				else 
				{
					// This check uses the shared chosen count rather than the slot flags. A full
					// cart spawns the fullslot prefab and keeps the icon.
					if(shopScript.NumItemChoose >= 3){
						Instantiate(Resources.Load("fullslot"));
						return;
					}
					// Score and scoreNew move by the same amount on every purchase and refund, so
					// the two stay in step.
					Score.score -= PlayerPrefs.GetInt("BoomItem");
					Score.scoreNew-= PlayerPrefs.GetInt("BoomItem");
					
					
					ItemManager.num++;
					PlayerPrefs.SetInt ("NumBoom", ItemManager.num);
					
					InstanceItem.isBoom = true;
					// The icon's own shop position is stored so a later refund can rebuild it in
					// the same place.
					PlayerPrefs.SetString("BombItemPos",transform.position.x + ";" + transform.position.y);
					shopScript.NumItemChoose++;

					int i;
					// First-fit scan: slot 0 is taken before 1 and 2. For example, after buying
					// two items and returning the first, the next purchase reuses slot 0.
					for(i = 0 ;i < 3; i ++)
					{
						if(!indexCart[i])
						{
							indexCart[i] = true;
							break;
						}
					}
					
					// The cart copy is made at 0.6 scale. Being a clone of the same prefab, it
					// carries the same name, so clicking it later enters the owned branch above.
					GameObject item = (GameObject)Instantiate(Resources.Load ("items/BoomItem"), posItemCart[i], Quaternion.identity);
					item.transform.localScale = new Vector3(0.6f,0.6f,0);
				}
				
			}
			
			// Unlike the returns, break falls through to the Destroy after the switch, so the shop
			// icon disappears once it is bought.
			break;



		// Same steps as the bomb case, keyed by SuperClawItem and SuperClawItemPos, but without a
		// count.
		case "SuperClawItem(Clone)":
			if(InstanceItem.isSuperClawItem)
			{
				InstanceItem.isSuperClawItem = false;
				
				Score.score += (PlayerPrefs.GetInt ("SuperClawItem") / 2);
				Score.scoreNew+= (PlayerPrefs.GetInt ("SuperClawItem") / 2);	
				string[] pos = PlayerPrefs.GetString ("SuperClawItemPos").Split(new char[]{';'});
				GameObject item = (GameObject)Instantiate(Resources.Load ("items/SuperClawItem"),new Vector3 (float.Parse(pos[0]),float.Parse(pos[1]),0), Quaternion.identity);
				CreateMoney.create(PlayerPrefs.GetInt("SuperClawItem"),item.transform.position).transform.parent = item.transform;
				
				shopScript.NumItemChoose--;
				
				for(int i = 0 ; i <  3; i++)
				{
					if(transform.position == posItemCart[i])
					{
						indexCart[i] = false;
						break;
					}
					
				}
				Destroy (gameObject);
				return;
				
			}
			else
			{
				
				// A refused purchase changes no state other than the message timer.
				if(PlayerPrefs.GetInt("SuperClawItem") > Score.score)
				{
					delay = 2;
					return;
					
				}
				else 
				{
                    if (shopScript.NumItemChoose >= 3) { 
                        Instantiate(Resources.Load("fullslot")); 
						return;
					}
					Score.score -= PlayerPrefs.GetInt("SuperClawItem");
					Score.scoreNew-= PlayerPrefs.GetInt("SuperClawItem");
					

					
					InstanceItem.isSuperClawItem = true;
					PlayerPrefs.SetString("SuperClawItemPos",transform.position.x + ";" + transform.position.y);
					shopScript.NumItemChoose++;

					int i;
					for(i = 0 ;i < 3; i ++)
					{
						if(!indexCart[i])
						{
							indexCart[i] = true;
							break;
						}
					}
					
					GameObject item = (GameObject)Instantiate(Resources.Load ("items/SuperClawItem"), posItemCart[i], Quaternion.identity);
					item.transform.localScale = new Vector3(0.6f,0.6f,0);
				}
				
			}
			
			
			break;
			
			
			
		// Same steps keyed by StoneItem and StoneItemPos.
		case "StoneItem(Clone)":
			if(InstanceItem.isStone)
			{
				InstanceItem.isStone = false;
				
				Score.score += (PlayerPrefs.GetInt ("StoneItem") / 2);
				Score.scoreNew+= (PlayerPrefs.GetInt ("StoneItem") / 2);	
				string[] pos = PlayerPrefs.GetString ("StoneItemPos").Split(new char[]{';'});
				GameObject item = (GameObject)Instantiate(Resources.Load ("items/StoneItem"),new Vector3 (float.Parse(pos[0]),float.Parse(pos[1]),0), Quaternion.identity);
				CreateMoney.create(PlayerPrefs.GetInt("StoneItem"),item.transform.position).transform.parent = item.transform;
				
				shopScript.NumItemChoose--;
				
				for(int i = 0 ; i <  3; i++)
				{
					if(transform.position == posItemCart[i])
					{
						indexCart[i] = false;
						break;
					}
					
				}
				Destroy (gameObject);
				return;
				
			}
			else
			{
				
				if(PlayerPrefs.GetInt("StoneItem") > Score.score)
				{
					delay = 2;
					return;
				}
				else 
				{
                    if (shopScript.NumItemChoose >= 3) { 
                        Instantiate(Resources.Load("fullslot")); 
						return;
					}
					Score.score -= PlayerPrefs.GetInt("StoneItem");
					Score.scoreNew-= PlayerPrefs.GetInt("StoneItem");
				

					
					InstanceItem.isStone = true;
					PlayerPrefs.SetString("StoneItemPos",transform.position.x + ";" + transform.position.y);
					shopScript.NumItemChoose++;

					int i;
					for(i = 0 ;i < 3; i ++)
					{
						if(!indexCart[i])
						{
							indexCart[i] = true;
							break;
						}
					}
					
					GameObject item = (GameObject)Instantiate(Resources.Load ("items/StoneItem"), posItemCart[i], Quaternion.identity);
					item.transform.localScale = new Vector3(0.6f,0.6f,0);
				}
				
			}
			
			break;
			
			
			
		// Same steps keyed by CloverItem and CloverItemPos.
		case "CloverItem(Clone)":
			if(InstanceItem.isClover)
			{
				InstanceItem.isClover = false;
				
				Score.score += (PlayerPrefs.GetInt ("CloverItem") / 2);
				Score.scoreNew+= (PlayerPrefs.GetInt ("CloverItem") / 2);	
				string[] pos = PlayerPrefs.GetString ("CloverItemPos").Split(new char[]{';'});
				GameObject item = (GameObject)Instantiate(Resources.Load ("items/CloverItem"),new Vector3 (float.Parse(pos[0]),float.Parse(pos[1]),0), Quaternion.identity);
				CreateMoney.create(PlayerPrefs.GetInt("CloverItem"),item.transform.position).transform.parent = item.transform;
				
				
				shopScript.NumItemChoose--;
				for(int i = 0 ; i <  3; i++)
				{
					if(transform.position == posItemCart[i])
					{
						indexCart[i] = false;
						break;
					}
					
				}
				Destroy (gameObject);
				return;
				
			}
			else
			{
				
				if(PlayerPrefs.GetInt("CloverItem") > Score.score)
				{
					delay = 2;
					return;
				}
				else 
				{
                    if (shopScript.NumItemChoose >= 3){ 
                        Instantiate(Resources.Load("fullslot")); 
						return;
					}
					Score.score -= PlayerPrefs.GetInt("CloverItem");
					Score.scoreNew-= PlayerPrefs.GetInt("CloverItem");
			
					
					InstanceItem.isClover = true;
					PlayerPrefs.SetString("CloverItemPos",transform.position.x + ";" + transform.position.y);
					shopScript.NumItemChoose++;

					int i;
					for(i = 0 ;i < 3; i ++)
					{
						if(!indexCart[i])
						{
							indexCart[i] = true;
							break;
						}
					}
					
					GameObject item = (GameObject)Instantiate(Resources.Load ("items/CloverItem"), posItemCart[i], Quaternion.identity);
					item.transform.localScale = new Vector3(0.6f,0.6f,0);
				}
				
			}
			
			break;
			
			
			
		// Same steps keyed by ClockItem and ClockItemPos.
		case "ClockItem(Clone)":
			if(InstanceItem.isClock)
			{
				InstanceItem.isClock = false;
				
				Score.score += (PlayerPrefs.GetInt ("ClockItem") / 2);
				Score.scoreNew+= (PlayerPrefs.GetInt ("ClockItem") / 2);	
				string[] pos = PlayerPrefs.GetString ("ClockItemPos").Split(new char[]{';'});
				GameObject item = (GameObject)Instantiate(Resources.Load ("items/ClockItem"),new Vector3 (float.Parse(pos[0]),float.Parse(pos[1]),0), Quaternion.identity);
				CreateMoney.create(PlayerPrefs.GetInt("ClockItem"),item.transform.position).transform.parent = item.transform;
				
				
				shopScript.NumItemChoose--;
				for(int i = 0 ; i <  3; i++)
				{
					if(transform.position == posItemCart[i])
					{
						indexCart[i] = false;
						break;
					}
					
				}
				Destroy (gameObject);
				return;
				
			}
			else
			{
				
				if(PlayerPrefs.GetInt("ClockItem") > Score.score)
				{
					delay = 2;
					return;
				}
				else 
				{
                    if (shopScript.NumItemChoose >= 3) { 
                        Instantiate(Resources.Load("fullslot")); 
						return;
					}
					Score.score -= PlayerPrefs.GetInt("ClockItem");
					Score.scoreNew-= PlayerPrefs.GetInt("ClockItem");
			
					
					InstanceItem.isClock = true;
					PlayerPrefs.SetString("ClockItemPos",transform.position.x + ";" + transform.position.y);
					shopScript.NumItemChoose++;

					int i;
					for(i = 0 ;i < 3; i ++)
					{
						if(!indexCart[i])
						{
							indexCart[i] = true;
							break;
						}
					}
					
					GameObject item = (GameObject)Instantiate(Resources.Load ("items/ClockItem"), posItemCart[i], Quaternion.identity);
					item.transform.localScale = new Vector3(0.6f,0.6f,0);
				}
				
			}
			
			break;
			
			
		// Same steps keyed by DiamondItem and DiamondItemPos.
		case "DiamondItem(Clone)":
			if(InstanceItem.isDiamond)
			{
				InstanceItem.isDiamond = false;
				
				Score.score += (PlayerPrefs.GetInt ("DiamondItem") / 2);
				Score.scoreNew+= (PlayerPrefs.GetInt ("DiamondItem") / 2);	
				string[] pos = PlayerPrefs.GetString ("DiamondItemPos").Split(new char[]{';'});
				GameObject item = (GameObject)Instantiate(Resources.Load ("items/DiamondItem"),new Vector3 (float.Parse(pos[0]),float.Parse(pos[1]),0), Quaternion.identity);
				CreateMoney.create(PlayerPrefs.GetInt("DiamondItem"),item.transform.position).transform.parent = item.transform;
				
				shopScript.NumItemChoose--;
				for(int i = 0 ; i <  3; i++)
				{
					if(transform.position == posItemCart[i])
					{
						indexCart[i] = false;
						break;
					}
					
				}
				Destroy (gameObject);
				return;
				
			}
			else
			{
				
				if(PlayerPrefs.GetInt("DiamondItem") > Score.score)
				{
					delay = 2;
					return;
				}
				else 
				{
                    if (shopScript.NumItemChoose >= 3) { 
                        Instantiate(Resources.Load("fullslot"));
						return;
					}
					Score.score -= PlayerPrefs.GetInt("DiamondItem");
					Score.scoreNew-= PlayerPrefs.GetInt("DiamondItem");
					

					
					InstanceItem.isDiamond = true;
					PlayerPrefs.SetString("DiamondItemPos",transform.position.x + ";" + transform.position.y);
					shopScript.NumItemChoose++;

					int i;
					for(i = 0 ;i < 3; i ++)
					{
						if(!indexCart[i])
						{
							indexCart[i] = true;
							break;
						}
					}
					
					GameObject item = (GameObject)Instantiate(Resources.Load ("items/DiamondItem"), posItemCart[i], Quaternion.identity);
					item.transform.localScale = new Vector3(0.6f,0.6f,0);
				}
				
			}
			
			break;
			
			
		// The isMagnet flag set or cleared here is what ItemManager.Awake reads to decide whether
		// to place the active magnet in a level.
		case "MagnetItem(Clone)":
			if(InstanceItem.isMagnet)
			{
				InstanceItem.isMagnet = false;
				
				Score.score += (PlayerPrefs.GetInt ("MagnetItem") / 2);
				Score.scoreNew+= (PlayerPrefs.GetInt ("MagnetItem") / 2);	
				string[] pos = PlayerPrefs.GetString ("MagnetItemPos").Split(new char[]{';'});
				GameObject item = (GameObject)Instantiate(Resources.Load ("items/MagnetItem"),new Vector3 (float.Parse(pos[0]),float.Parse(pos[1]),0), Quaternion.identity);
				CreateMoney.create(PlayerPrefs.GetInt("MagnetItem"),item.transform.position).transform.parent = item.transform;
				
				shopScript.NumItemChoose--;
				for(int i = 0 ; i <  3; i++)
				{
					if(transform.position == posItemCart[i])
					{
						indexCart[i] = false;
						break;
					}
					
				}
				Destroy (gameObject);
				return;
				
			}
			else
			{
				
				if(PlayerPrefs.GetInt("MagnetItem") > Score.score)
				{
					delay = 2;
					return;
				}
				else 
				{
                    if (shopScript.NumItemChoose >= 3) { 
                        Instantiate(Resources.Load("fullslot"));
						return;
					}
					Score.score -= PlayerPrefs.GetInt("MagnetItem");
					Score.scoreNew-= PlayerPrefs.GetInt("MagnetItem");
					

					
					InstanceItem.isMagnet = true;
					PlayerPrefs.SetString("MagnetItemPos",transform.position.x + ";" + transform.position.y);
					shopScript.NumItemChoose++;

					int i;
					for(i = 0 ;i < 3; i ++)
					{
						if(!indexCart[i])
						{
							indexCart[i] = true;
							break;
						}
					}
					
					GameObject item = (GameObject)Instantiate(Resources.Load ("items/MagnetItem"), posItemCart[i], Quaternion.identity);
					item.transform.localScale = new Vector3(0.6f,0.6f,0);
				}
				
			}
			
			break;

        // Same buy and return steps, keyed by SnowItem and SnowItemPos.
        case "SnowItem(Clone)":
            if (InstanceItem.isSnow)
            {
                InstanceItem.isSnow = false;

                Score.score += (PlayerPrefs.GetInt("SnowItem") / 2);
                Score.scoreNew += (PlayerPrefs.GetInt("SnowItem") / 2);
                string[] pos = PlayerPrefs.GetString("SnowItemPos").Split(new char[] { ';' });
                GameObject item = (GameObject)Instantiate(Resources.Load("items/SnowItem"), new Vector3(float.Parse(pos[0]), float.Parse(pos[1]), 0), Quaternion.identity);
                CreateMoney.create(PlayerPrefs.GetInt("SnowItem"), item.transform.position).transform.parent = item.transform;

                shopScript.NumItemChoose--;
                for (int i = 0; i < 3; i++)
                {
                    if (transform.position == posItemCart[i])
                    {
                        indexCart[i] = false;
                        break;
                    }

                }
                Destroy(gameObject);
                return;

            }
            else
            {

                if (PlayerPrefs.GetInt("SnowItem") > Score.score)
                {
                    delay = 2;
                    return;
                }
                else
                {
                    if (shopScript.NumItemChoose >= 3){
                        Instantiate(Resources.Load("fullslot")); 
                        return;
                    }
                    Score.score -= PlayerPrefs.GetInt("SnowItem");
                    Score.scoreNew -= PlayerPrefs.GetInt("SnowItem");



                    InstanceItem.isSnow = true;
                    PlayerPrefs.SetString("SnowItemPos", transform.position.x + ";" + transform.position.y);
                    shopScript.NumItemChoose++;

                    int i;
                    for (i = 0; i < 3; i++)
                    {
                        if (!indexCart[i])
                        {
                            indexCart[i] = true;
                            break;
                        }
                    }

                    GameObject item = (GameObject)Instantiate(Resources.Load("items/SnowItem"), posItemCart[i], Quaternion.identity);
                    item.transform.localScale = new Vector3(0.6f, 0.6f, 0);
                }

            }

            break;
            // Same buy and return steps, keyed by SpinachItem and SpinachItemPos.
            case "SpinachItem(Clone)":
            if (InstanceItem.isSpinach)
            {
                InstanceItem.isSpinach = false;

                Score.score += (PlayerPrefs.GetInt("SpinachItem") / 2);
                Score.scoreNew += (PlayerPrefs.GetInt("SpinachItem") / 2);
                string[] pos = PlayerPrefs.GetString("SpinachItemPos").Split(new char[] { ';' });
                GameObject item = (GameObject)Instantiate(Resources.Load("items/SpinachItem"), new Vector3(float.Parse(pos[0]), float.Parse(pos[1]), 0), Quaternion.identity);
                CreateMoney.create(PlayerPrefs.GetInt("SpinachItem"), item.transform.position).transform.parent = item.transform;

                shopScript.NumItemChoose--;
                for (int i = 0; i < 3; i++)
                {
                    if (transform.position == posItemCart[i])
                    {
                        indexCart[i] = false;
                        break;
                    }

                }
                Destroy(gameObject);
                return;

            }
            else
            {

                if (PlayerPrefs.GetInt("SpinachItem") > Score.score)
                {
                    delay = 2;
                    return;
                }
                else
                {
                    if (shopScript.NumItemChoose >= 3){ 
                        Instantiate(Resources.Load("fullslot")); 
                        return;
                    }
                    Score.score -= PlayerPrefs.GetInt("SpinachItem");
                    Score.scoreNew -= PlayerPrefs.GetInt("SpinachItem");



                    InstanceItem.isSpinach = true;
                    PlayerPrefs.SetString("SpinachItemPos", transform.position.x + ";" + transform.position.y);
                    shopScript.NumItemChoose++;

                    int i;
                    for (i = 0; i < 3; i++)
                    {
                        if (!indexCart[i])
                        {
                            indexCart[i] = true;
                            break;
                        }
                    }

                    GameObject item = (GameObject)Instantiate(Resources.Load("items/SpinachItem"), posItemCart[i], Quaternion.identity);
                    item.transform.localScale = new Vector3(0.6f, 0.6f, 0);
                }

            }

            break;
		}
		
		// This line is reached after a purchase, or when no case matches the name, in which case
		// the clicked object is simply removed.
		Destroy (gameObject);
		
		
	}
	#endregion
	
	void Update()
	{
		// The timer counts down by frame time, so a delay of 2 hides the label after about two
		// seconds and may end slightly below zero.
		if (delay > 0)
			delay -= Time.deltaTime;
		
		if (delay2 > 0)
			delay2 -= Time.deltaTime;
	}
	void OnGUI()
	{
        // No label is drawn while the handbook is open.
        if (shopScript.handbook)
            return;
		// GUI drawing is scaled from an 800 by 480 layout to the current screen, so the rect below
		// is in those units. At 1600 by 960 the label draws at twice the size.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 800.0f, Screen.height / 480.0f, 1.0f));
		if (delay > 0) {
			GUI.Label (new Rect (200f, 300f, 100, 100), "Not enough money", fontStyle);
		}
	}
}
