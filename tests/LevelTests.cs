using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The level target, playing a level, walking the miner and the number helpers.</summary>
public class LevelTests {
	/// <summary>
	/// The Level scene's object names that Level looks up into mine; Catch can only place an item
	/// through this map, which is why the gem is added later, once the rock has dropped it.
	/// </summary>
	static readonly string[] kinds = { "big-gold", "normal-gold", "small-gold", "big-stone", "small-stone", "mystery-bag", "bat_diamond", "break", "boom" };
	static Dictionary<string, GameObject> mine;
	/// <summary>
	/// The change in Score.score over one Catch, so it counts only money that reached the bar, not
	/// Score.scoreNew.
	/// </summary>
	static int paid;
	/// <summary>
	/// World units per game second that Hook_main's end travelled while reeling up; for example 1.5
	/// units in 0.5 s gives 3.
	/// </summary>
	static float reel;
	/// <summary>
	/// Object names one frame after the reel-up ends, when the praise and combo pop-ups for that
	/// catch exist.
	/// </summary>
	static string[] seen;

	/// <summary>The Level scene with no power-ups, money 1 against a target of 900, the bat held still.</summary>
	static void Level () {
		// The power-up flags live in statics and survive earlier tests; the pay and reel checks
		// below assume all of them are off.
		InstanceItem.isSpinach = InstanceItem.isClover = InstanceItem.isStone = InstanceItem.isDiamond = false;
		InstanceItem.isClock = InstanceItem.isSnow = InstanceItem.isSuperClawItem = false;
		// Money 1 against a target of 900 keeps the level from being won early, and the bar check
		// below rests on these two numbers.
		Score.score = Score.scoreNew = 1;
		Score.scoreTargetEndless = 900;
		Score.isIncrease = false;
		MenuController.isCoin = false;
		Play.Scene ("Level");
		mine = kinds.ToDictionary (k => k, Play.Find);
		// With isFly off, the bat stays where Catch puts it instead of flying out of the hook's
		// path.
		mine["bat_diamond"].GetComponent<Animator> ().SetBool ("isFly", false);
	}

	/// <summary>Puts the item on the hook's line (null: nothing, a miss), taps the mine, and runs until the
	/// hook is back (seen: what is on screen then; reel: its speed coming up) and the money is in the bar (paid).</summary>
	static void Catch (string item) {
		Until (() => ControllerApplication.delay <= 0);
		Transform main = Play.Find ("Hook_main").transform;
		Vector3 pivot = main.position;
		if (item != null) {
			mine[item].SetActive (true);
			// 1.5 units from the pivot along the hook's current direction; with the pivot at 0 2
			// and the hook at 0.5 1.5, the item goes to about 1.06 0.94.
			mine[item].transform.position = pivot + (Play.Find ("hook").transform.position - pivot).normalized * 1.5f;
		}
		// Taken before the tap, so paid holds only this catch's money.
		int before = Score.score;
		// Screen y 400 is in the lower part of the screen, on the mine; a tap in the top band at y
		// 50 walks the miner instead.
		Host.Click (400, 400);
		Until (() => wagonController.isDragUp);
		// d is the hook's distance out when reeling starts, and t is the game time at that moment.
		float d = Vector3.Distance (main.position, pivot), t = Host.GameTime;
		Until (() => !wagonController.isDragUp);
		reel = d / (Host.GameTime - t);
		// One more frame lets the finished catch create its pop-ups before seen is taken.
		Host.Step ();
		seen = Host.Objects.Select (o => o.name).ToArray ();
		// Score.score only rises once the Money pop-ups have reached the bar and gone, so Catch
		// waits for the last of them.
		Until (() => Object.FindObjectOfType (typeof (Money)) == null);
		Host.Step ();
		paid = Score.score - before;
	}

	/// <summary>
	/// Checks done before each step and fails after 600 frames; at 30 frames a second that is the
	/// 20 s the message names.
	/// </summary>
	static void Until (System.Func<bool> done) {
		for (int i = 0; !done (); i++) {
			Assert.True (i < 600, "not within 20 s");
			Host.Step ();
		}
	}

	[Fact]
	public void TargetMovesOnALevelAndDrawsItsTarget () {
		// Loading Target raises the level, so level 0 becomes 1 and its target is drawn with a
		// thousands comma.
		Score.currentLevel = 0;
		Play.Scene ("Target");
		Assert.Equal (1, Score.currentLevel);
		Assert.Equal (1992, Score.scoreTargetEndless);
		Assert.Equal ("1,992 $", Play.Drawn ("fontStyle").Text);
	}

	[Fact]
	public void Level80ReadsTheTableLaterTargetsGrowBy5000To10000AndAreSaved () {
		// Level 79 becomes 80, whose target comes from the table and is not written to
		// ScoreEndless.
		Score.currentLevel = 79;
		Play.Scene ("Target");
		Assert.Equal (275912, Score.scoreTargetEndless);
		Assert.False (PlayerPrefs.HasKey ("ScoreEndless"));
		int last = Score.scoreTargetEndless;
		// Each reload of Target without Host.Reset raises the level by one; from 81 the target
		// grows by a random 5000 to 10000 and is saved.
		for (int level = 81; level <= 82; level++) {
			Host.LoadScene ("Target");
			Host.Step ();
			Assert.Equal (level, Score.currentLevel);
			Assert.InRange (Score.scoreTargetEndless - last, 5000, 10000);
			Assert.Equal (Score.scoreTargetEndless, PlayerPrefs.GetInt ("ScoreEndless"));
			last = Score.scoreTargetEndless;
		}
	}

	[Fact]
	public void TimePrefabCountsTheClockDownOneASecond () {
		// The clock's statics are set by hand because no scene start resets them here.
		Host.Reset ();
		ControllerApplication.delay = 0;
		TimeScript.paused = false;
		InstanceItem.isClock = false;
		TimeScript time = Play.Prefab ("Time").GetComponent<TimeScript> ();
		Host.Run (3.5f);
		// The clock starts at 60 and loses one per whole second, so 3.5 s gives 60 - 3 = 57.
		Assert.Equal (57, time.getTime ());
	}

	[Fact]
	public void TappingTheMineThrowsTheHookWhichGrabsGoldAndPaysWhenThePopUpReachesTheBar () {
		Level ();
		Assert.Equal ("01 : 00", Play.Drawn ("fontStyleTime").Text);
		Transform main = Play.Find ("Hook_main").transform;
		Host.Run (1);
		// The gold goes five hook-lengths out along the hook's line, where the throw is sure to
		// meet it.
		mine["small-gold"].transform.position = main.position + (Play.Find ("hook").transform.position - main.position) * 5;
		Host.Click (400, 400);
		Until (() => Hook.Instance.goldDraged != null);
		Assert.Equal ("small-gold", Hook.Instance.goldDraged.name);
		Assert.Equal ("hookDraged", Hook.Instance.GetComponent<SpriteRenderer> ().sprite.name);
		Until (() => !wagonController.isDragUp && Hook.Instance.goldDraged == null);
		Assert.Null (Play.Find ("small-gold"));
		// Score.scoreNew jumps at once while the bar still draws the old 1 until the "100" pop-up
		// arrives.
		Assert.Equal (101, Score.scoreNew);
		Assert.Equal ("1", Play.Drawn ("fontStyle").Text);
		Assert.NotNull (Play.Find ("100").GetComponent<Money> ());
		Host.Run (1.5f);
		Assert.Equal ("101", Play.Drawn ("fontStyle").Text);
		// The group's width is score × 181 / 900 in integers: 101 × 181 = 18281, / 900 = 20.
		Assert.Equal (101 * 181 / 900, (int)Host.Drawn.First (d => d.Kind == "Group").Rect.width);
		Assert.InRange (TimeScript.Instance.getTime (), 54, 58);
	}

	[Fact]
	public void ThrowsWaitOutTheFirstSecondMissesComeBackEmptyAndHeavyCatchesReelSlowest () {
		Level ();
		// A tap on the first frame is ignored, as the delay has not run out yet.
		Host.Click (400, 400);
		Assert.False (wagonController.isDragDown);
		// With every item hidden, the first Catch is a miss.
		foreach (GameObject g in mine.Values) g.SetActive (false);
		Vector3 pivot = Play.Find ("Hook_main").transform.position;
		Catch (null);
		Assert.Equal (0, paid);
		Assert.Null (Hook.Instance.goldDraged);
		Assert.Equal (pivot, Play.Find ("Hook_main").transform.position);
		float empty = reel;
		Catch ("small-gold");
		Assert.Equal (100, paid);
		float light = reel;
		Catch ("big-gold");
		Assert.Equal (500, paid);
		// An empty hook reels fastest, then small gold, then big gold.
		Assert.True (reel < light && light < empty, reel + " " + light + " " + empty);
	}

	[Fact]
	public void EachKindPaysWithItsPraiseAThirdGoodCatchAddsTheComboAndAnEmptiedMineWithTheRocksGemPaysTheBonusAndEndsTheLevel () {
		Level ();
		Catch ("big-gold");
		Assert.Equal (500, paid);
		// Big gold pays 500 with "perfect", normal gold 250 with "great".
		Assert.Contains ("perfect(Clone)", seen);
		Catch ("normal-gold");
		Assert.Equal (250, paid);
		Assert.Contains ("great(Clone)", seen);
		Catch ("bat_diamond");
		// The bat pays 602; as the third good catch in a row, it also adds the combo's 100.
		Assert.Equal (602 + 100, paid);
		Assert.Contains ("combo(Clone)", seen);
		Catch ("big-stone");
		Assert.Equal (20, paid);
		Assert.Contains ("bad(Clone)", seen);
		// A stone counts as bad and sets the combo count back to 0.
		Assert.Equal (0, Hook.countCombo);
		Catch ("small-stone");
		Assert.Equal (10, paid);
		Catch ("mystery-bag");
		// The bag's roll is random here, so any of its three outcomes passes.
		Assert.True (paid >= 100 && paid <= 600 || seen.Contains ("SpinachItem(Clone)") || seen.Contains ("BoomItemActive(Clone)"), "bag " + paid);
		Assert.False (TimeScript.paused);
		Catch ("small-gold");
		Assert.Equal (100, paid);
		// Catching the rock pays nothing from the mine yet, because it leaves a gem behind, so the
		// level does not end.
		Catch ("break");   // the rock holds a diamond: the mine isn't empty yet
		Assert.DoesNotContain ("bonus(Clone)", seen);
		Assert.False (TimeScript.paused);
		mine["gem"] = GameObject.FindGameObjectsWithTag ("diamond").Single (g => g.name.StartsWith ("gem"));
		Catch ("gem");
		Assert.Contains ("bonus(Clone)", seen);
		// After the gem's 800, the emptied mine pays a bonus between 500 and 1200.
		Assert.InRange (paid - 800, 500, 1200);
		// The level ends a few frames later: the clock is paused at 0 and the win screen shows.
		Host.Run (0.2f);
		Assert.True (TimeScript.paused);
		Assert.Equal (0, TimeScript.Instance.getTime ());
		Assert.NotNull (Play.Find ("win(Clone)"));
	}

	[Fact]
	public void AWonLevelIsSavedAndContinuesToTheShop () {
		Score.currentLevel = 1;
		Level ();
		Host.Run (1);
		Score.score = Score.scoreNew = 1453;
		// Time running out with 1453 against a target of 900 wins the level.
		TimeScript.Instance.setTime (0);
		Host.Run (0.1f);
		Assert.True (TimeScript.paused);
		Assert.NotNull (Play.Find ("win(Clone)"));
		Assert.Equal ("$ 1,453", Play.Drawn ("fontStyleScoreTime").Text);
		// A win saves the money, the level, the new best and Resume 1, which the menu's Play reads
		// to go to the Shop.
		Assert.Equal (1453, PlayerPrefs.GetInt ("Score"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (1453, PlayerPrefs.GetInt ("ScoreHighest"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Resume"));
		// No one is signed in, so the leaderboard button only logs.
		Play.ClickButton ("faceStyle");
		Assert.Contains (Host.Log, l => l.Contains ("not signed in"));
		Play.ClickButton ("moreStyle");
		Assert.NotNull (Play.Find ("QuestionBackMenu(Clone)"));
		// The question's close button is a world object, so it is clicked through its position.
		Play.ClickObject (Play.Find ("close"));
		Play.ClickButton ("continueStyle");
		Assert.Equal ("Shop", Host.Scene);
	}

	[Fact]
	public void ALostLevelStepsBackSavesTheHighestAndItsButtonsOpenTheirQuestions () {
		Score.currentLevel = 5;
		Level ();
		Host.Run (1);
		PlayerPrefs.SetInt ("ScoreHighest", 5000);
		TimeScript.Instance.setTime (0);
		Host.Step ();
		Assert.True (TimeScript.paused);
		Assert.NotNull (Play.Find ("lose(Clone)"));
		// A loss moves the level back by one and saves it with Resume 0; the lower money leaves
		// the saved best of 5000 as it is.
		Assert.Equal (4, Score.currentLevel);
		Assert.Equal (0, PlayerPrefs.GetInt ("Resume"));
		Assert.Equal (4, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelHighest"));
		Assert.Equal (5000, PlayerPrefs.GetInt ("ScoreHighest"));
		// The lose screen still names the level that was played, 5.
		Assert.Equal ("Level : 5", Host.Drawn.Last (d => d.Style == "fontStyleTime").Text);
		Play.ClickButton ("faceStyle");
		Assert.Contains (Host.Log, l => l.Contains ("not signed in"));
		Play.ClickButton ("moreStyle");
		Assert.NotNull (Play.Find ("QuestionTryAgain(Clone)"));
		Play.ClickObject (Play.Find ("close"));
		Play.ClickButton ("replayStyle");
		Assert.NotNull (Play.Find ("TryAgain(Clone)"));
	}

	[Fact]
	public void HoldingTheTopBandWalksTheMinerAndTheWinchTogetherToTheBoundAndLettingGoStandsHim () {
		Level ();
		Transform wagon = Play.Find ("wagon").transform;
		// y 50 is the top band; a short tap there does not walk the miner.
		Host.Click (700, 50);
		Host.Run (0.5f);
		Assert.Equal (0f, wagon.position.x);   // a tap walks nothing
		// Screen x 400 is world x 0, the miner's own place, so there is no direction to walk in.
		Host.MouseDown (400, 50);   // a hold exactly on the miner walks nothing and keeps the throw
		Host.Run (0.5f);
		Host.MouseUp ();
		Host.Step ();
		Assert.Equal (0f, wagon.position.x);
		Assert.Null (Play.Find ("manWalk(Clone)"));
		Assert.False (wagonController.isMove);
		// Holding at screen x 50, which is world -3.5, walks left; after 2 s the walker has
		// stopped at about -1.9, and the winch has stayed within 0.15 of him.
		Host.MouseDown (50, 50);
		Host.Run (2);
		float man = Play.Find ("manWalk(Clone)").transform.position.x;
		Assert.InRange (man, -1.95f, -1.85f);
		Assert.InRange (wagon.position.x - man, 0f, 0.15f);
		// Holding the band does not throw the hook.
		Assert.False (wagonController.isDragDown);
		Host.MouseUp ();
		Host.Step ();
		Vector3 at = wagon.position;
		Host.Run (0.5f);
		Assert.Equal (at, wagon.position);
		Assert.Null (Play.Find ("manWalk(Clone)"));
		// Letting go swaps the walker for a standing man tagged "man", and the winch stays where
		// it was.
		Assert.Equal ("man", Play.Find ("man(Clone)").tag);
		Host.MouseDown (700, 50);
		Host.Run (1);
		Assert.True (wagon.position.x > at.x + 0.5f);
		Assert.True (Play.Find ("manWalk(Clone)").transform.position.x > at.x + 0.5f);
	}

	[Fact]
	public void NumberHelpersFormatAndCheck () {
		// Invariant culture fixes the "," and "." separators that the expected strings use.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Assert.Equal ("12,345", MPHelper.FormatMoney (12345));
		// From some size on, amounts are shortened: 250000 gives "250K" and 1500000 gives "1.5M",
		// while 12345 keeps every digit.
		Assert.Equal ("250K", MPHelper.FormatMoney (250000));
		Assert.Equal ("1.5M", MPHelper.FormatMoney (1500000));
		Assert.Equal ("25K", MPHelper.FormatPotBet (25000));
		Assert.Equal ("9,999", MPHelper.FormatPotBet (9999));
		Assert.Equal ("1,234,567", MPHelper.FormatGameMoney (1234567));
		Assert.Equal ("05", MPHelper.ForMatTimeCounter (5));
		// 125 s is 2 min 5 s; 3725 s is 1 h 2 min 5 s, with hours shown only when needed.
		Assert.Equal ("02:05", MPHelper.ForMatTimeCounter (125));
		Assert.Equal ("01:02:05", MPHelper.ForMatTimeCounter (3725));
		Assert.Equal ("+1,234", MPHelper.FormatMoney2 (1234));
		Assert.Equal ("-1,234", MPHelper.FormatMoney2 (-1234));
		Assert.True (MPHelper.CheckWeakPass ("123456"));
		Assert.False (MPHelper.CheckWeakPass ("1234S6"));
		Assert.Equal ("abcd", MPHelper.RemoveUnusedChar ("a-b_c d"));
		Assert.True (MPHelper.isEmptyString (" ") && MPHelper.isEmptyString (null) && !MPHelper.isEmptyString ("a"));
		// There is no network under the Host, so this returns false.
		Assert.False (MPHelper.checkInternetAvail ());
		Assert.Equal ("999", Target.MoneyFomat (999));
		Assert.Equal ("1,005", Target.MoneyFomat (1005));
		Assert.Equal ("1,000,000", Target.MoneyFomat (1000000));
	}

	[Fact]
	public void CreateMoneyLaysOutDigitSpritesForANumber () {
		Host.Reset ();
		GameObject plain = CreateMoney.create (305, new Vector3 (1, 2, 0));
		Assert.Equal ("305", plain.name);
		// The digits are placed 0.18 apart, starting at the given x of 1.
		Assert.Equal (new[] { "number_3@1", "number_0@1.18", "number_5@1.36" }, Layout (plain));
		// The gap after each digit depends on it and on the one before: all seven cases, last digit first.
		string[] gold = { "0@2.48", "5@2.13", "0@1.8", "0@1.4", "1@1.1", "1@0.85", "2@0.57", "3@0.25", "@0", "10@2.8" };
		// The names are stripped of "moneyGold" so that only each digit's suffix and its x remain.
		Assert.Equal (gold, Layout (CreateMoney.createforGold (32110050, Vector3.zero)).Select (s => s.Replace ("moneyGold ", "").Replace ("moneyGold", "")));
		// createMoneySub has "sub" as its ninth child, at x 0, where createforGold's ninth child
		// has an empty suffix.
		Assert.Equal ("sub@0", Layout (CreateMoney.createMoneySub (32110050, Vector3.zero))[8]);
	}

	/// <summary>
	/// Lists the children in order as name without "(Clone)", then "@", then world x with up to two
	/// decimals.
	/// </summary>
	static string[] Layout (GameObject money) {
		return money.transform.Cast<Transform> ().Select (t => t.name.Replace ("(Clone)", "") + "@" + t.position.x.ToString ("0.##", CultureInfo.InvariantCulture)).ToArray ();
	}
}
