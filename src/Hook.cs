/*
 * Drives the claw hook: a collision picks the touched object, clones it under the hook with a
 * sound and often an effect, records its kind in static flags, and tells the wagon to reel up.
 * Once the wagon is neither dragging down nor up, Update cashes in the carried clone. addScore
 * adds its value to Score.scoreNew and sets moneyAdded; Update then spawns the floating amount,
 * praise popups, any combo bonus and a wagon animation, destroys the clone and calls clear. Many
 * static fields (state, countCombo, the is* flags, quync, trigger) are shared with other scripts.
 * A LineRenderer running from the wagon is stretched toward the hook while the super claw item is
 * active.
 */
using System;
using UnityEngine;

public class Hook : MonoBehaviour {

	public Sprite hookDraged;
	public Sprite hookIdle;

	private GameObject money600;
	private GameObject money500;
	private GameObject money250;
	private GameObject money100;
	private GameObject money2;
	private GameObject MoneySmallStone;
	private GameObject MoneyBigStone;
	private GameObject createMoney;

	/// <summary>
	/// The object just touched. While it is non-null, later collisions skip the pickup switch.
	/// Destroy(goldTemp) makes it compare equal to null under Unity's overloaded equality, which
	/// lets the next pickup through.
	/// </summary>
	private GameObject goldTemp;
	/// <summary>
	/// The clone the hook carries, parented to the hook. While it is non-null, Update has a cash-in
	/// pending for when the wagon stops.
	/// </summary>
	public  GameObject goldDraged;
    
	private GameObject effectGoldBig;
	private GameObject effectGoldNormal;
    private GameObject effectGoldSmall;
    private GameObject effectGoldGemLove;
    private GameObject effectGoldGemGreen;
    private GameObject effectGoldGemPink;
    private GameObject effectGoldGem;
    
    
	private GameObject bad;
	private GameObject combo;
	private GameObject great;
	private GameObject perfect;

	private gold scriptGold;

	BatController bat;

    /// <summary>
    /// Amount shown by createMon. addScore sets it per catch and it is not reset between catches,
    /// so cases that leave it alone reuse the previous value.
    /// </summary>
    private int moneyAdded = 1;
    /// <summary>
    /// Rolled over 100..600 inclusive, because the upper bound of the int Random.Range is
    /// exclusive.
    /// </summary>
    private int moneyMysteryBag;
    /// <summary>
    /// Set by addScore to 4, 5 or 6. Update turns 6 into a bomb item and 5 into spinach; any other
    /// value pays money.
    /// </summary>
    public static int indexBag;
	public static Hook Instance;
	/// <summary>
	/// Count of praised catches in a row. Update pays a bonus from 3 upward, and some cash-ins
	/// reset it to 0.
	/// </summary>
	public static int countCombo = 0;
	public static bool is500 = false;
	public static bool is250 = false;
	public static bool is100 = false;
	public static bool isBag = false;
	public static bool is2 = false;
	public static bool isBigStone = false;
	public static bool isSmallStone = false;
	public static bool isDiamond = false;
	public static bool isCombo = false;
	/// <summary>
	/// addScore sets this to 1, and to 2 for big gold and stones. The pickup switch also sets 2 for
	/// big gold and stones.
	/// </summary>
	public static int checkDrag = 0;
	public static Vector3 posQuyNC;
	public static bool isQuyNC = false;
	public static bool trigger;
	public static GameObject quync;
    /// <summary>
    /// Chooses the wagon animation at cash-in: 1 plays "crazy", 2 plays "sad", and other values
    /// play nothing. It is set at pickup and may be overwritten at cash-in.
    /// </summary>
    public static int state=0;
	private QuyBeo[] quybeo;
	private LineRenderer render;
	private GameObject thienthan;
    /// <summary>
    /// Cleared on any counted collision, which makes ItemLight collapse the light back to the
    /// wagon.
    /// </summary>
    public static bool openLight = true;

	/// <summary>
	/// moneyMysteryBag gets a first roll here. addScore rolls it again for each money-paying bag.
	/// </summary>
	void LoadResources(){
		moneyMysteryBag = UnityEngine.Random.Range(100, 601);
		effectGoldBig = (GameObject)Resources.Load("prefabs/effectGoldBig");
		effectGoldNormal = (GameObject)Resources.Load("prefabs/effectGoldNormal");
		effectGoldSmall = (GameObject)Resources.Load("prefabs/effectGoldSmall");
        effectGoldGemLove = (GameObject)Resources.Load ("prefabs/effectGoldGemLove");
        effectGoldGemGreen = (GameObject)Resources.Load("prefabs/effectGoldGemGreen");
        effectGoldGemPink = (GameObject)Resources.Load("prefabs/effectGoldGemPink");
        effectGoldGem = (GameObject)Resources.Load("prefabs/effectGoldGem");
		MoneySmallStone = (GameObject)Resources.Load("prefabs/MoneySmallStone");
		MoneyBigStone = (GameObject)Resources.Load("prefabs/MoneyBigStone");
		money600 = (GameObject)Resources.Load("prefabs/600");
		money500 = (GameObject)Resources.Load("prefabs/500");
		money250 = (GameObject)Resources.Load("prefabs/250");
		money100 = (GameObject)Resources.Load("prefabs/100");
		money2 = (GameObject)Resources.Load("prefabs/2");
		bad = (GameObject)Resources.Load("bad");
		combo = (GameObject)Resources.Load("combo");
		great = (GameObject)Resources.Load("great");
		perfect = (GameObject)Resources.Load("perfect");
	}

	/// <summary>
	/// render is fetched here so that Start, which runs after every Awake, can position it.
	/// </summary>
	void Awake(){
		LoadResources();
		render = GetComponent<LineRenderer> ();
	}

	public GameObject getQuyNC(){
		return quync;
	}

	/// <summary>
	/// Called statically before Instance exists or after it has been destroyed; the null or
	/// destroyed-object error is swallowed so callers need no check.
	/// </summary>
	public static void setIsTrigger(bool ok){
		try{
			Hook.Instance.gameObject.GetComponent<Collider2D>().isTrigger = ok;
		}catch(System.NullReferenceException){
		}catch(MissingReferenceException){
		}
	}
		

	/// <summary>
	/// Instance is assigned here, not in Awake, so setIsTrigger calls made before Start reach its
	/// swallowed-exception path.
	/// </summary>
	void Start(){
		quybeo = (QuyBeo[])UnityEngine.Object.FindObjectsOfType (typeof(QuyBeo));
		// Both ends sit at the wagon, giving a zero-length line until ItemLight stretches point 1.
		render.SetPosition(0,wagonController.Instance.transform.position);
		render.SetPosition(1,wagonController.Instance.transform.position);
		render.sortingLayerName = "man";
		render.sortingOrder = 2;
		isQuyNC = false;
		Instance = this;
		// Resets every is* flag, so stale flags from earlier play are not read.
		clear();
	}
	/// <summary>
	/// Point 0 keeps the wagon position written in Start. When b is true, point 1 is placed 5 units
	/// past the hook along the wagon-to-hook direction. Example: wagon at (0,0) and hook at (0,-3)
	/// gives direction (0,-1) and an end point of (0,-8). If the hook sits on the wagon, Normalize
	/// yields a zero vector and the end lands on the hook.
	/// </summary>
	public void ItemLight(bool b){
		if (b) {
			Vector3 lightPos = transform.position - wagonController.Instance.transform.position;
			lightPos.Normalize ();
			lightPos *= 5f;
			render.SetPosition(1, transform.position + lightPos);
		} else {
			render.SetPosition (1, wagonController.Instance.transform.position);
		}
	}

	void Update () {
		// Runs before the pause check, so the light keeps following the hook while paused.
		if(InstanceItem.isSuperClawItem){
			ItemLight (openLight);
		}
		if(TimeScript.paused || ControllerApplication.isEscape){
			return;
		}
		// Neither flag set means the reel has finished. Only then is a carried object cashed in.
		if(!wagonController.isDragDown && !wagonController.isDragUp){
			if(goldDraged ==null){
				return;
			}
			SoundsEffect.Instance.MakeKeoNgoamSound(false);
			// The angel item earns nothing. restartHook respawns it and releases the wagon instead
			// of scoring it.
			if(goldDraged.name.Equals("angelItem")){
				restartHook();
				return;
			}
				
			// Makes the hook solid again. Trigger colliders raise trigger callbacks, not
			// OnCollisionEnter2D, so the hook could not pick anything up otherwise.
			setIsTrigger(false);
			// Must run before the branches below, because it sets isBag, indexBag, moneyAdded and
			// the is* flags that they read.
			addScore ();
			if(isBag == true){
				// Bomb and spinach results add no score in addScore. They spawn an item and return
				// early, skipping the combo bonus and the animation.
				if(indexBag==6){
					GameObject item = Instantiate (Resources.Load("items/BoomItemActive"), transform.position, Quaternion.identity) as GameObject;
					item.GetComponent<Collider2D>().isTrigger = true;
					item.AddComponent (typeof(mysteryItem));
					Destroy (goldDraged);
					setSprite(false);
					clear();
					return;
				}
				if(indexBag==5){
					GameObject item = Instantiate (Resources.Load("items/SpinachItem"), transform.position, Quaternion.identity) as GameObject;
					item.GetComponent<Collider2D>().isTrigger = true;
					item.AddComponent (typeof(mysteryItem));
					InstanceItem.isSpinach = true;
					wagonController.Instance.animator.Play ("van_noi_cong");
					Destroy (goldDraged);
					setSprite(false);
					clear();
					return;
				}
				// Repeats the clover factor used in addScore, so the praise thresholds compare the
				// amount actually paid.
				float x;
				if (InstanceItem.isClover) {
					x = 1.5f;
				} else {
					x = 1f;
				}
				createMon (moneyAdded);
				// The bag's base roll is 100..600 and the clover factor is 1.5, so no roll pays
				// exactly 800: without clover a roll is at most 600, and with clover 533 pays 799
				// (799.5 truncated) and 534 pays 801.
				if((int)(x*moneyMysteryBag)==800){
					Instantiate (perfect, wagonController.Instance.transform.position + new Vector3(0.8f,0f,0f),Quaternion.identity);
					countCombo++;
					SoundsEffect.Instance.MakeOngGiaCuoiSound();
                    state = 1;
                    wagonController.Instance.animator.Play ("crazy");
				}else if((int)(x*moneyMysteryBag)>=250){
					Instantiate (great, wagonController.Instance.transform.position + new Vector3(0.8f,0f,0f),Quaternion.identity);
					countCombo++;
					state = 1;
                }else{
					state = 0;
					countCombo = 0;
				}
			}else if(isBigStone == true || isSmallStone == true || is2 == true){
				createMon (moneyAdded);
				Instantiate (bad, wagonController.Instance.transform.position + new Vector3(0.8f,0f,0f),Quaternion.identity);
            }else if(goldDraged.name.Equals("QuyBeo")){
				// Shows 20 and adds 20 to the score directly in this branch.
				createMon(20);
				Score.scoreNew+= 20;
				countCombo = 0;
			}else{
				// The bat diamond shows 902 with the diamond item active, otherwise 602.
				if(goldDraged.name.Equals("bat_diamond")){
					if(InstanceItem.isDiamond){
						createMon (902);
					}else{
						createMon(602);
					}
				}else{
					createMon (moneyAdded);
				}
        		// The difference is the gain not yet committed to Score.score. Example: a 600 gain
        		// shows "perfect" and sets state 1; a 300 gain shows "great" and sets state 0.
        		// Below 250 neither popup appears and countCombo is unchanged here.
        		if (Score.scoreNew - Score.score >= 500) {
	                Instantiate (perfect, wagonController.Instance.transform.position + new Vector3(0.8f,0f,0f),Quaternion.identity);
	                SoundsEffect.Instance.MakeOngGiaCuoiSound();
	                countCombo++;
	                state = 1;
	            }else if(Score.scoreNew - Score.score >=250){
	                Instantiate (great, wagonController.Instance.transform.position + new Vector3(0.8f,0f,0f),Quaternion.identity);
					countCombo++;
					state = 0;
				}
			}
			// Bonus is (countCombo-2)*100: 3 in a row pays 100 and 4 pays 200. It is added to the
			// score and shown to the left of the wagon.
			if(countCombo >= 3){
				Instantiate (combo, wagonController.Instance.transform.position - new Vector3(0.8f,0f,0f),Quaternion.identity);
				CreateMoney.create ((countCombo-2) * 100,wagonController.Instance.transform.position - new Vector3(0.8f,0.2f,0f)).AddComponent(typeof(EmotionalWordScript));
				Score.scoreNew += (countCombo-2)*100;
			}
			// state holds the pickup's value unless a praise branch above replaced it.
			if (state == 1) {
				wagonController.Instance.animator.Play("crazy");
			}else if(state ==2){
				wagonController.Instance.animator.Play ("sad");
			}
			// The clone is destroyed before clear, so the next Update sees goldDraged as null and
			// returns early.
			Destroy (goldDraged);
			setSprite(false);
			clear();
		}
	}

	/// <summary>
	/// Leaves a fresh copy of the angel item flagged as dragged and linked to the "thienthan"
	/// object, then drops the carried clone. Clearing DelayDraged undoes the hold set when the
	/// angel was picked up.
	/// </summary>
	public void restartHook(){
		if(this.goldDraged.name.Equals("angelItem")){
			GameObject angelItem = Instantiate (goldDraged, goldDraged.transform.position, Quaternion.identity) as GameObject;
			angelItem.GetComponent<HeartAngel>().isDrag = true;
			angelItem.GetComponent<HeartAngel>().thienthan = GameObject.Find("thienthan");
		}
		Destroy (goldDraged);
		setSprite(false);
		wagonController.DelayDraged = false;
	}

	/// <summary>
	/// Zero or negative amounts show nothing. goldDraged must still exist because its position is
	/// read. The amount object starts at zero scale with a Money component attached.
	/// </summary>
	private void createMon(int number){
		if(number<=0){
			return;
		}
		GameObject goldGoOut = CreateMoney.createforGold (number, this.goldDraged.transform.position);
		goldGoOut.transform.localScale = new Vector3(0f,0f,1f);
		goldGoOut.transform.position = goldDraged.transform.position;
		goldGoOut.AddComponent (typeof(Money));
	}

	/// <summary>
	/// True gives the carrying sprite, false the idle one.
	/// </summary>
	public void setSprite(bool a){
		if (a) {
			GetComponent<SpriteRenderer>().sprite = hookDraged;
		}else{
			GetComponent<SpriteRenderer>().sprite = hookIdle;
		}
	}

	private void OnCollisionEnter2D(Collision2D coll){
		// These two names return before trigger is set, so they pass through without any effect on
		// the hook.
		if(coll.gameObject.name.Equals("QuyAnTrom")){
			return;
		}
		if(coll.gameObject.name.Equals("gold_an_trom(Clone)")){
			return;
		}else{
			trigger = true;
		}
		openLight = false;
		// Both colliders become triggers, so no further collision callbacks fire between them
		// while the catch is handled.
		GetComponent<Collider2D>().isTrigger = true;
		coll.gameObject.GetComponent<Collider2D>().isTrigger = true;
		// A bomb explodes and is destroyed, and the hook reels up empty.
		if(coll.gameObject.name.Equals("boom") || coll.gameObject.name.Equals("bat_bom") ){
			Instantiate (Resources.Load("prefabs/bum"),coll.transform.position,Quaternion.identity);
			Destroy (coll.gameObject);
			wagonController.isDragDown = false;
			wagonController.isDragUp = true;
			return;
		}	
		// Touching either wizard reels the hook up empty and angers that wizard.
		if(coll.gameObject.name.Equals("Dark_WizardLeft")){
			wagonController.isDragDown = false;
			wagonController.isDragUp = true;
			SoundsEffect.Instance.MakeQuyXoayKeuSound();
			DWControllerLeft.Instance.GetComponent<Animator>().Play("DW_Angry_Left");
			return;
		}
		if(coll.gameObject.name.Equals("Dark_Wizard")){
			wagonController.isDragDown = false;
			wagonController.isDragUp = true;
			SoundsEffect.Instance.MakeQuyXoayKeuSound();
			DWController.Instance.GetComponent<Animator>().Play("DW_Angry");
			return;
		}
		// The magnet creature stops and turns toward the hook, and the hook snaps onto it. isQuyNC
		// then blocks the reel-up step at the end of later pickups.
		if(coll.gameObject.name.Equals("quy_nam_cham")){
			coll.gameObject.GetComponent<QuyNamCham>().move = false;
			SoundsEffect.Instance.MakeQNCSound(true);
			coll.gameObject.GetComponent<Animator>().Play("QNC_Hut");
			if(transform.position.x < coll.transform.position.x){
				// rotation.y here is the quaternion's y component, not an angle: it is 0 for no
				// turn and 1 for Euler(0,180,0).
				if(coll.transform.rotation.y == 0f){
					coll.transform.rotation = Quaternion.Euler(new Vector3(0f,180f,0f));
				}
			}
			if(transform.position.x > coll.transform.position.x){
				if(coll.transform.rotation.y == 1f){
					coll.transform.rotation = Quaternion.Euler(new Vector3(0f,0f,0f));
				}
			}
			quync = coll.gameObject;
			isQuyNC = true;
			this.transform.position = quync.transform.position;
			// Leaves the wagon's next direction to wagonController.
			wagonController.Instance.setDirAfterQNC();
			return;
		}
		if(goldTemp == null){
			goldTemp = coll.gameObject;
			setSprite (true);
			// Matches by name. Each clone is renamed because Instantiate appends "(Clone)", while
			// Update and restartHook compare exact names. The localPosition offsets hang each
			// object below the hook.
			switch(goldTemp.name){
			case "big-gold":
				ControllerApplication.numberObject--;
				state = 1;
				checkDrag = 2;
				goldDraged = Instantiate (goldTemp, this.transform.position, this.transform.rotation) as GameObject;
				goldDraged.name = "big-gold";
				// The original's money is copied onto the clone explicitly, and addScore reads it
				// back from the clone.
				goldDraged.GetComponent<StarForGold>().setMoney (goldTemp.GetComponent<StarForGold>().getMoney ());
				Instantiate (effectGoldBig, this.transform.position, this.transform.rotation).transform.parent = goldDraged.transform;
				goldDraged.transform.parent = this.transform;
				goldDraged.transform.localPosition -= new Vector3 (0, 0.35f, 0);
				SoundsEffect.Instance.MakeThaTrungVatSound();
				is500 = true;
				break;
			case "normal-gold":
				ControllerApplication.numberObject--;
				state = 0;
				goldDraged = Instantiate (goldTemp, this.transform.position, this.transform.rotation) as GameObject;
				goldDraged.name = "normal-gold";
				goldDraged.GetComponent<StarForGold>().setMoney (goldTemp.GetComponent<StarForGold>().getMoney ());
				Instantiate (effectGoldNormal, this.transform.position, this.transform.rotation).transform.parent = goldDraged.transform;
				goldDraged.transform.parent = this.transform;
				goldDraged.transform.localPosition -= new Vector3 (0, 0.29f, 0);
				SoundsEffect.Instance.MakeThaTrungVatSound();
				is250 = true;
				break;
			case "small-gold":
				ControllerApplication.numberObject--;
				goldDraged = Instantiate (goldTemp, this.transform.position, this.transform.rotation) as GameObject;
				goldDraged.name = "small-gold";
				goldDraged.GetComponent<StarForGold>().setMoney (goldTemp.GetComponent<StarForGold>().getMoney ());
				Instantiate (effectGoldSmall, this.transform.position, this.transform.rotation).transform.parent = goldDraged.transform;
				goldDraged.transform.parent = this.transform;
				goldDraged.transform.localPosition -= new Vector3 (0, 0.2f, 0);
				SoundsEffect.Instance.MakeThaTrungVatSound();
				state = 0;
				is100 = true;
				break;
			case "small-gold_DW":
				// A wizard's gold notifies whichever of gold or gold_left it carries, decrements
				// that type's count, and angers the matching wizard.
				if(goldTemp.GetComponent(typeof(gold))!= null){
					goldTemp.GetComponent<gold>().isDrag = true;
					gold.count--;
					SoundsEffect.Instance.MakeQuyXoayKeuSound();
					DWController.Instance.GetComponent<Animator>().Play("DW_Angry");
				}
				if(goldTemp.GetComponent(typeof(gold_left))!= null){
					goldTemp.GetComponent<gold_left>().isDrag = true;
					gold_left.count--;
					SoundsEffect.Instance.MakeQuyXoayKeuSound();
					DWControllerLeft.Instance.GetComponent<Animator>().Play("DW_Angry_Left");
				}
				ControllerApplication.numberObject--;
				state = 0;
				goldDraged = Instantiate (goldTemp, this.transform.position, this.transform.rotation) as GameObject;
				goldDraged.name = "small-gold_DW";
				Instantiate (effectGoldSmall, this.transform.position, this.transform.rotation).transform.parent = goldDraged.transform;
				goldDraged.transform.parent = this.transform;
				goldDraged.transform.localPosition -= new Vector3 (0, 0.2f, 0);
				SoundsEffect.Instance.MakeThaTrungVatSound();
				is100 = true;
				break;
			case "big-stone":
				ControllerApplication.numberObject--;
			    state = 2;
				checkDrag = 2;
				goldDraged = Instantiate (goldTemp,this.transform.position,this.transform.rotation) as GameObject;
				goldDraged.name = "big-stone";
				goldDraged.transform.parent = this.transform;
				goldDraged.transform.localPosition -= new Vector3 (-0.039f, 0.27f, 0f);
				SoundsEffect.Instance.MakeGapTrungDaSound();
				isBigStone = true;
				break;
			case "small-stone":
				ControllerApplication.numberObject--;
				state = 2;
				checkDrag = 2;
				goldDraged = Instantiate (goldTemp,this.transform.position,Quaternion.identity) as GameObject;
				goldDraged.name = "small-stone";
				goldDraged.transform.parent = this.transform;
				goldDraged.transform.localPosition -= new Vector3 (0f, 0.303f, 0f);
				SoundsEffect.Instance.MakeGapTrungDaSound();
				isSmallStone = true;
				break;
			case "mystery-bag":
				ControllerApplication.numberObject--;
				goldDraged = Instantiate (goldTemp, this.transform.position, this.transform.rotation) as GameObject;
				goldDraged.name = "mystery-bag";
				goldDraged.transform.parent = this.transform;
				goldDraged.transform.localPosition -= new Vector3 (0, 0.2187f, 0);
				SoundsEffect.Instance.MakeThaTrungVatSound();
				isBag = true;
				break;
			case "bat":
				state = 0;
				ControllerApplication.numberObject--;
				goldDraged = Instantiate (goldTemp, this.transform.position, this.transform.rotation) as GameObject;
				goldDraged.transform.parent = this.transform;
				goldDraged.transform.localPosition -= new Vector3 (0, 0.153f, 0);
				SoundsEffect.Instance.MakeGapTrungDaSound();
				is2 = true;
				break;
			case "bat_diamond":
				state = 1;
				ControllerApplication.numberObject--;
				goldDraged = Instantiate (goldTemp, this.transform.position, this.transform.rotation) as GameObject;
				goldDraged.name = "bat_diamond";
				goldDraged.transform.parent = this.transform;
				goldDraged.transform.localPosition -= new Vector3 (0, 0.153f, 0);
				SoundsEffect.Instance.MakeGapTrungDaSound();
				isDiamond = true;
				// The bat diamond adds 2 to the score at pickup, before cash-in.
				Score.scoreNew += 2;
				break;
            case "gem_love":
                ControllerApplication.numberObject--;
                state = 1;
				goldDraged = Instantiate (goldTemp, this.transform.position, this.transform.rotation) as GameObject;
                goldDraged.name = "gem_love";
                Instantiate (effectGoldGemLove, this.transform.position, this.transform.rotation).transform.parent = goldDraged.transform;
				goldDraged.transform.parent = this.transform;
				goldDraged.transform.localPosition -= new Vector3 (0, 0.224f, 0);
				SoundsEffect.Instance.MakeThaTrungVatSound();
				isDiamond = true;
				break;
            case "gem2":
                ControllerApplication.numberObject--;
                state = 1;
				goldDraged = Instantiate (goldTemp, this.transform.position, this.transform.rotation) as GameObject;
                goldDraged.name = "gem2";
                Instantiate (effectGoldGem, this.transform.position, this.transform.rotation).transform.parent = goldDraged.transform;
				goldDraged.transform.parent = this.transform;
				goldDraged.transform.localPosition -= new Vector3 (0, 0.237f, 0);
				SoundsEffect.Instance.MakeThaTrungVatSound();
				isDiamond = true;
				break;
			case "pink-gem":
				ControllerApplication.numberObject--;
				state = 1;
				if(goldTemp.GetComponent(typeof(gold))!= null){
					goldTemp.GetComponent<gold>().isDrag = true;
					gold.count--;
					SoundsEffect.Instance.MakeQuyXoayKeuSound();
					DWController.Instance.GetComponent<Animator>().Play("DW_Angry");
				}
				goldDraged = Instantiate (goldTemp, this.transform.position, this.transform.rotation) as GameObject;
				goldDraged.name = "pink-gem";
				Instantiate (effectGoldGemPink, this.transform.position, this.transform.rotation).transform.parent = goldDraged.transform;
				goldDraged.transform.parent = this.transform;
				goldDraged.transform.localPosition -= new Vector3 (0.02f, 0.205f, 0);
				SoundsEffect.Instance.MakeThaTrungVatSound();
				isDiamond = true;
				break;
			case "green-gem":
				ControllerApplication.numberObject--;
				state = 1;
				if(goldTemp.GetComponent(typeof(gold))!= null){
					goldTemp.GetComponent<gold>().isDrag = true;
					gold.count--;
					SoundsEffect.Instance.MakeQuyXoayKeuSound();
					DWController.Instance.GetComponent<Animator>().Play("DW_Angry");
				}
				goldDraged = Instantiate (goldTemp, this.transform.position, this.transform.rotation) as GameObject;
				goldDraged.name = "green-gem";
				Instantiate (effectGoldGemGreen, this.transform.position, this.transform.rotation).transform.parent = goldDraged.transform;
				goldDraged.transform.parent = this.transform;
				goldDraged.transform.localPosition -= new Vector3 (0, 0.192f, 0);
				SoundsEffect.Instance.MakeThaTrungVatSound();
				isDiamond = true;
				break;
            case "skull-dinosaurs":
                ControllerApplication.numberObject--;
				goldDraged = Instantiate (goldTemp, this.transform.position, this.transform.rotation) as GameObject;
                goldDraged.name = "skull-dinosaurs";
                goldDraged.transform.parent = this.transform;
				goldDraged.transform.localPosition -= new Vector3 (0.073f, 0.354f, 0);
				SoundsEffect.Instance.MakeGapTrungDaSound();
                state = 0;
                is2 = true;
                break;
            case "bone":
                ControllerApplication.numberObject--;
				goldDraged = Instantiate (goldTemp, this.transform.position, this.transform.rotation) as GameObject;
                goldDraged.name = "bone";
                goldDraged.transform.parent = this.transform;
				goldDraged.transform.localPosition -= new Vector3 (0, 0.205f, 0);
				SoundsEffect.Instance.MakeGapTrungDaSound();
                state = 0;
                is2 = true;
                break;
			case "QuyBeo":
				goldDraged = Instantiate (goldTemp, this.transform.position, this.transform.rotation) as GameObject;
				goldDraged.name = "QuyBeo";
				goldDraged.transform.parent = this.transform;
				goldDraged.transform.localPosition -= new Vector3 (0, 0.205f, 0);
				state = 0;
                // Removes the QuyBeo behaviour from the clone so it only hangs under the hook.
                // numberObject is not decremented for it.
                Destroy (goldDraged.GetComponent(typeof(QuyBeo)));
				break;
			// Reels up at once and holds the wagon with DelayDraged. It returns before the shared
			// step below, so the original is destroyed here.
			case "angelItem":
				goldDraged = Instantiate (goldTemp, this.transform.position, this.transform.rotation) as GameObject;
				goldDraged.name = "angelItem";
				GameObject angelHitGoldParticle = (GameObject) Instantiate (Resources.Load("Particles/holyExplosionBase"),new Vector3(goldDraged.transform.position.x,goldDraged.transform.position.y,10f),Quaternion.identity);
				GameObject angelHitGoldParticleLight = (GameObject) Instantiate (Resources.Load("Particles/pointOfInterestBase"),new Vector3(goldDraged.transform.position.x,goldDraged.transform.position.y,10f),Quaternion.identity);
				angelHitGoldParticleLight.transform.parent = goldDraged.transform;
				is250 = true;
				goldDraged.transform.parent = this.transform;
				goldDraged.transform.localPosition -= new Vector3 (0, 0.205f, 0);
				state = 0;
				wagonController.isDragDown = false;
				wagonController.isDragUp = true;
				wagonController.DelayDraged = true;
				Destroy (goldTemp);
				return;
			}

			// While the magnet creature holds the hook, the reel-up, the collider switch and
			// destroying the original are skipped.
			if(!isQuyNC){
				if(goldTemp.name.Equals("bat") || goldTemp.name.Equals("bat_diamond")){
					// The clone of a bat has its animation stopped when it carries a
					// BatController.
					bat = goldDraged.GetComponent<BatController>();
					if(bat != null){
						bat.setAnimation(false);
					}
				}
				wagonController.isDragDown = false;
				wagonController.isDragUp = true;
				// Only a MissingReferenceException from a destroyed clone is swallowed.
				try{
					goldDraged.GetComponent<Collider2D>().isTrigger = true;
				}catch(MissingReferenceException){
				}
				setIsTrigger (true);
				Destroy (goldTemp);
            }
		}
	}


	/// <summary>
	/// Switches on tag, not name. Each case calls clear before setting its own flag, so at most one
	/// of those flags is left set.
	/// </summary>
	private void addScore(){
		checkDrag = 1;
		switch (goldDraged.gameObject.tag){
		case "big-gold":
			Score.scoreNew += goldDraged.GetComponent<StarForGold>().getMoney();
			clear ();
			is500 = true;
			moneyAdded = goldDraged.GetComponent<StarForGold>().getMoney();
			checkDrag = 2;
			break;
		case "normal-gold":
			Score.scoreNew += goldDraged.GetComponent<StarForGold>().getMoney();
			clear ();
			is250 = true;
			moneyAdded = goldDraged.GetComponent<StarForGold>().getMoney();
			break;
		case "small-gold":
			Score.scoreNew += goldDraged.GetComponent<StarForGold>().getMoney();
			clear ();
			countCombo = 0;
			moneyAdded = goldDraged.GetComponent<StarForGold>().getMoney();
			is100 = true;
			break;
		case "small-gold_DW":
			Score.scoreNew += 100;
			moneyAdded = 100;
			clear ();
			is100 = true;
			countCombo = 0;
			break;
		case "diamond":
			// When a Money object exists, the score so far is committed first. The gap that Update
			// measures for praise is then only this catch.
			if(FindObjectOfType (typeof(Money))){
				Score.score = Score.scoreNew;
			}
            // gem2 and gem_love pay 800. Other diamonds pay 900 with the diamond item, else 600.
            if(goldDraged.gameObject.name.Equals("gem2")||goldDraged.gameObject.name.Equals("gem_love")){
                Score.scoreNew += 800;
                moneyAdded = 800;
            }else if (InstanceItem.isDiamond) {
				Score.scoreNew += 900;
				moneyAdded = 900;
			}else {
				Score.scoreNew += 600;
				moneyAdded = 600;
			}
			clear ();
			isDiamond = true;
			break;
		case "mystery-bag":
			// Random.Range(4, 7) yields 4, 5 or 6. With clover a 6 becomes 5, so the bag gives
			// spinach instead of a bomb.
			indexBag = UnityEngine.Random.Range (4, 7);
			if(indexBag == 6 || indexBag ==5){
				if(InstanceItem.isClover){
					indexBag = 5;
				}
			}else{
				moneyMysteryBag = UnityEngine.Random.Range(100, 601);
				if (InstanceItem.isClover) {
					// Clover pays 1.5 times the roll, truncated: a roll of 333 pays 499.
					Score.scoreNew += (int)(1.5f*moneyMysteryBag);
					moneyAdded = (int)(1.5f*moneyMysteryBag);
				} else {
					Score.scoreNew += moneyMysteryBag;
					moneyAdded = moneyMysteryBag;
				}
			}
			clear ();
			isBag = true;
			break;
		case "big-stone":
			// The stone item triples stone payouts: big 20 to 60, small 10 to 30.
			if(InstanceItem.isStone){
				Score.scoreNew+=60;
				moneyAdded = 60;
			}else{
				Score.scoreNew+=20;
				moneyAdded = 20;
			}			
			clear ();
			isBigStone = true;
			countCombo = 0;
			checkDrag = 2;
			break;
		case "small-stone":
			if(InstanceItem.isStone){
				Score.scoreNew+=30;
				moneyAdded = 30;
			}else{
				moneyAdded = 10;
				Score.scoreNew+=10;
			}			
			clear ();
			isSmallStone = true;
			countCombo = 0;
			checkDrag = 2;
			break;
		case "money2":
			Score.scoreNew += 2;
			moneyAdded = 2;
			clear ();
			countCombo = 0;
			is2 = true;
			break;
		}
	}

	/// <summary>
	/// Only the eight kind flags are reset. countCombo, state, checkDrag and indexBag keep their
	/// values.
	/// </summary>
	public void clear(){
		is500 = false;
		is250 = false;
		is100 = false;
		isBag = false;
		is2 = false;
		isBigStone = false;
		isSmallStone = false;
		isDiamond = false;
	}
}
