using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The mine's creatures and objects, played through the Level and Monsters scenes.</summary>
public class CreatureTests {
	/// <summary>A scene at a level, with no power-ups, 1 money and the creatures' tips already seen.</summary>
	static void Start (string scene, int level = 1) {
		Score.currentLevel = level;
		Score.score = Score.scoreNew = 1;
		Score.scoreTargetEndless = 900;
		Score.isIncrease = false;
		InstanceItem.resetItem ();
		ItemManager.num = 0;
		BoomController.isNem = false;
		Host.Reset ();
		foreach (string tip in new[] { "tipPhuThuy", "tipTraiTim", "tipQuyAnTrom", "tipQuyNamCham" })
			PlayerPrefs.SetInt (tip, 1);
		Host.LoadScene (scene);
		Host.Step ();
	}

	static bool Out { get { return wagonController.isDragDown || wagonController.isDragUp; } }

	/// <summary>Waits for the swinging hook to point at p, then taps the mine.</summary>
	static void ThrowAt (Vector3 p) {
		Transform hook = Play.Find ("hook").transform, pivot = Play.Find ("Hook_main").transform;
		for (int i = 0; i < 900; i++) {
			Vector3 a = hook.position - pivot.position, b = p - pivot.position;
			if (!Out && ControllerApplication.delay <= 0 && System.Math.Abs (System.Math.Atan2 (a.x, -a.y) - System.Math.Atan2 (b.x, -b.y)) < 0.025) {
				Host.Click (400, 300);
				Assert.True (Out);
				return;
			}
			Host.Step ();
		}
		Assert.Fail ("the hook never pointed there");
	}

	/// <summary>Waits for the hook to come back and its catch to be paid.</summary>
	static void Back () {
		for (int i = 0; i < 300 && Out; i++) Host.Step ();
		Host.Step ();
	}

	/// <summary>Throws the hook and puts g in its way.</summary>
	static void Catch (GameObject g) {
		while (Out || ControllerApplication.delay > 0) Host.Step ();
		Host.Click (400, 300);
		g.transform.position = Play.Find ("hook").transform.position;
		Host.Step ();
	}

	static string State (string name) { return Play.Find (name).GetComponent<Animator> ().state; }

	[Fact]
	public void RockBreaksDropsAGemAndGoesAfterItsAnimation () {
		Start ("Level");
		GameObject rock = Play.Find ("break");
		ThrowAt (rock.transform.position);
		for (int i = 0; i < 60 && wagonController.isDragDown; i++) Host.Step ();
		// The hook turns back empty and the rock plays its break, dropping a gem where it stood.
		Assert.True (Hook.Instance.goldDraged == null);
		Assert.Equal ("break", State ("break"));
		GameObject gem = GameObject.FindGameObjectsWithTag ("diamond").Single (g => g.name.StartsWith ("gem"));
		Assert.Equal (rock.transform.position, gem.transform.position);
		// It is removed once the one-second break clip has moved on to breakIdle.
		Host.Run (0.5f);
		Assert.True (rock != null);
		Host.Run (0.8f);
		Assert.True (rock == null);
		Back ();
		ThrowAt (gem.transform.position);
		Back ();
		// The gem pays 800.
		Assert.Equal (801, Score.scoreNew);
	}

	[Fact]
	public void BatWaitsThenFliesAcross () {
		Start ("Level");
		Transform bat = Play.Find ("bat_diamond").transform;
		float x = bat.position.x;
		Assert.Equal (4.5f, Mathf.Abs (x));
		// Starts at a side, waits 2 to 9 s, then flies 1 unit a second toward the other side.
		int frames = 0;
		for (; frames < 400 && bat.position.x == x; frames++) Host.Step ();
		Assert.InRange (frames, 59, 271);
		Host.Run (2);
		Assert.InRange ((bat.position.x - x) * -System.Math.Sign (x), 1.9f, 2.1f);
	}

	[Fact]
	public void BarrelBlastGrowsFadesDestroysWhatIsNearAndPutsTheCameraBack () {
		Start ("Level");
		int left = ControllerApplication.numberObject;
		ThrowAt (Play.Find ("boom").transform.position);
		for (int i = 0; i < 60 && Play.Find ("exp3") == null; i++) Host.Step ();
		Assert.True (Play.Find ("boom") == null);
		// The blasts grow and fade while the camera shakes; what exp1 covers is destroyed and counted off.
		Host.Run (0.5f);
		Transform exp3 = Play.Find ("exp3").transform;
		Assert.True (exp3.localScale.x > 1.5f && exp3.GetComponent<SpriteRenderer> ().color.a < 1);
		Assert.NotEqual (new Vector3 (0, 0, -10), Camera.main.transform.position);
		Host.Run (1.5f);
		Assert.True (Play.Find ("big-stone") == null);
		Assert.True (Play.Find ("normal-gold") != null);
		Assert.Equal (left - 1, ControllerApplication.numberObject);
		Assert.True (new[] { "exp1", "exp2", "exp3" }.All (n => Play.Find (n) == null));
		Assert.Equal (new Vector3 (0, 0, -10), Camera.main.transform.position);
	}

	/// <summary>Catches the Level's mystery bag on seed s; returns the money it paid.</summary>
	static int Bag (int seed, bool clover = false) {
		Start ("Level");
		InstanceItem.isClover = clover;
		Host.Seed (seed);
		Catch (Play.Find ("mystery-bag"));
		Back ();
		return Score.scoreNew - 1;
	}

	[Fact]
	public void MysteryBagPaysMoneyABombOrSpinachAndCloverNeverGivesTheBomb () {
		// Seeds picked for each roll: money (100..600), spinach (reels faster), a bomb (one more, saved).
		Assert.Equal (449, Bag (3));
		Assert.False (InstanceItem.isSpinach);
		Assert.Equal (0, Bag (5));
		Assert.True (InstanceItem.isSpinach);
		Assert.Equal ("van_noi_cong", State ("wagon"));
		Assert.Equal (0, Bag (0));
		Assert.Equal (1, ItemManager.num);
		Assert.Equal (1, PlayerPrefs.GetInt ("NumBoom"));
		// The prize drifts off and goes; the bomb it gave waits in its place on the winch.
		GameObject prize = Object.FindObjectOfType<mysteryItem> ().gameObject;
		Host.Run (3);
		Assert.True (prize == null);
		Assert.Equal (new Vector3 (2.05f, 2, 0), Object.FindObjectOfType<BoomController> ().transform.position);
		// Clover: money × 1.5, and the bomb roll gives spinach.
		Assert.Equal (673, Bag (3, true));
		Assert.Equal (0, Bag (0, true));
		Assert.True (InstanceItem.isSpinach);
		Assert.Equal (0, ItemManager.num);
	}

	[Fact]
	public void GoldEaterEatsLyingGoldInStagesBeforeAnythingWasCaught () {
		Start ("Monsters");
		GameObject gold = Play.Find ("normal-gold");
		QuyBeo beo = Play.Find ("QuyBeo").GetComponent<QuyBeo> ();
		beo.transform.position = gold.transform.position + new Vector3 (0.3f, 0, 0);
		Host.Step ();
		Assert.True (beo.isEat);
		Assert.Same (gold, beo.o);
		// A second of approach, then 50 less every 2 s; at 150 it turns into a small gold that lasts 5 s.
		int[] worth = { 200, 150, 100, 50 };
		float[] after = { 3.1f, 2, 2, 3 };
		for (int i = 0; i < 4; i++) {
			Host.Run (after[i]);
			Assert.Equal (worth[i], beo.o.GetComponent<StarForGold> ().getMoney ());
		}
		Assert.True (gold == null);
		GameObject small = beo.o;
		int left = ControllerApplication.numberObject;
		Host.Run (2);
		Assert.True (small == null);
		Assert.False (beo.isEat);
		Assert.Equal (left - 1, ControllerApplication.numberObject);
	}

	[Fact]
	public void ThiefStealsAHundredAndTheArmedAngelShootsItBackOrItWalksOut () {
		Start ("Monsters", 4);
		Transform thief = Play.Find ("QuyAnTrom").transform;
		// The caught heart flies to the angel and arms it; the thief waits while the pile holds under 100.
		Catch (Play.Find ("angelItem"));
		Back ();
		for (int i = 0; i < 90 && !ThienThan.heart; i++) Host.Step ();
		Assert.True (ThienThan.heart);
		Assert.Equal (-4.3f, thief.position.x, 3);
		// It walks to the pile and steals 100; the angel's ice ball fells it and its gold pays 100 back.
		Score.score = Score.scoreNew = 500;
		for (int i = 0; i < 600 && Score.score == 500; i++) Host.Step ();
		Assert.Equal (400, Score.scoreNew);
		for (int i = 0; i < 300 && Score.score == 400; i++) Host.Step ();
		Assert.Equal ("QuyBeoChet", thief.GetComponent<Animator> ().state);
		Assert.Equal (500, Score.score);
		Assert.Equal (500, Score.scoreNew);
		Host.Run (2.5f);
		Assert.True (thief == null);
		// A thief that meets no pile walks out at the far edge, and the next one comes.
		Start ("Monsters", 4);
		Object.Destroy (Play.Find ("goldDraged"));
		Score.score = Score.scoreNew = 500;
		thief = Play.Find ("QuyAnTrom").transform;
		Host.Run (24);
		Assert.True (thief == null);
		Assert.NotNull (Play.Find ("QuyAnTrom"));
	}

	[Fact]
	public void MagnetDevilHoldsTheHookFiveSeconds () {
		Start ("Monsters");
		GameObject devil = Play.Find ("quy_nam_cham");
		Transform hook = Play.Find ("hook").transform;
		Catch (devil);
		Assert.True (Hook.isQuyNC);
		Assert.False (devil.GetComponent<QuyNamCham> ().move);
		// The hook stays on the devil 5 s (wagonController.holdQNC), then the devil walks on and the hook comes up empty.
		Vector3 held = hook.position;
		Assert.Equal (devil.transform.position, held);
		Host.Run (4.9f);
		Assert.True (Hook.isQuyNC);
		Assert.Equal (held, hook.position);
		Host.Run (0.2f);
		Assert.False (Hook.isQuyNC);
		Assert.True (devil.GetComponent<QuyNamCham> ().move);
		Assert.False (devil.GetComponent<Collider2D> ().isTrigger);
		Back ();
		Assert.Equal (1, Score.scoreNew);
	}

	[Fact]
	public void DarkWizardsGoldOrbitsAngersHimAndTakingAllMakesHimFall () {
		Start ("Monsters");
		Vector3 orb = Play.Find ("lightningBallBase").transform.position;
		GameObject[] golds = GameObject.FindGameObjectsWithTag ("small-gold_DW");
		Vector3 p = golds[0].transform.position;
		// The gold orbits the orb; each piece taken angers the wizard and pays 100; with none left he falls.
		Host.Run (1);
		// His bolt, fired at (3.5 0.9 10), flies straight at the orb.
		Vector3 fired = new Vector3 (3.5f, 0.9f, 10);
		Assert.Equal (0, Vector3.Cross (Play.Find ("arcaneMissileBase(Clone)").transform.position - fired, orb - fired).magnitude, 3);
		Assert.NotEqual (p, golds[0].transform.position);
		Assert.Equal ((p - orb).magnitude, (golds[0].transform.position - orb).magnitude, 3);
		Catch (golds[0]);
		Assert.Equal ("DW_Angry", State ("Dark_Wizard"));
		Assert.Equal (2, gold.count);
		Back ();
		Assert.Equal (101, Score.scoreNew);
		Catch (golds[1]);
		Back ();
		Catch (golds[2]);
		Host.Step ();
		Assert.False (DWController.isFall);
		Host.Run (2);
		Assert.True (Play.Find ("Dark_Wizard") == null);
		Assert.True (Play.Find ("lightningBallBase") == null);
	}
}
