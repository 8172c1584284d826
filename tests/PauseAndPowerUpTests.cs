/*
 * Drives level scenes through the Host and Play helpers and checks pause and resume, the in-level
 * power-ups, catch pay and the first-time tips against the game's static state. Every test calls
 * Fresh first because that state lives in statics such as TimeScript.paused, Score and the
 * InstanceItem flags. Power-up flags and counts are set after Fresh, either before Play.Scene or,
 * in Catch, after it. Throws go through ThrowAt, and RunUntil or the loop in Catch steps frames
 * until the reel ends, capped at 300 so a stuck state reaches the assertions instead of looping.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Pause and resume, the power-ups in a level and the first-time tips.</summary>
public class PauseAndPowerUpTests {
	/// <summary>The statics these tests rest on; the old scene goes first, so its ItemManager's reset of the power-ups is behind us.</summary>
	static void Fresh () {
		// Host.Reset runs before the statics below are written, so nothing it does can overwrite
		// them.
		Host.Reset ();
		InstanceItem.resetItem ();
		TimeScript.paused = TimeScript.questionGoMenu = false;
		// No bombs in stock by default; the bomb test raises this to 2 after Fresh and before
		// loading the scene.
		ItemManager.num = 0;
		BoomController.isNem = false;
		Hook.openLight = true;
		Score.score = Score.scoreNew = 0;
		Score.isIncrease = false;
		Score.currentLevel = 1;
		Score.scoreTargetEndless = 900;
	}

	/// <summary>Puts the target on the rope's line, this far from the winch's pivot, and taps the mine.</summary>
	static void ThrowAt (GameObject target, float distance) {
		// The pivot sits 0.1 units below the wagon, and the rope's line runs from it through the
		// hook's current position.
		Vector3 pivot = wagonController.Instance.transform.position - new Vector3 (0, 0.1f, 0);
		// The unit vector from pivot to hook is scaled by distance, so distances such as 1.6 or
		// 3.5 are measured from the pivot, not from the hook.
		target.transform.position = pivot + (Hook.Instance.transform.position - pivot).normalized * distance;
		// The tap is what starts the throw; the pause test shows the same click does nothing in
		// the first second or while paused.
		Host.Click (400, 400);
	}

	static void RunUntil (Func<bool> done) {
		// Returns quietly if done never turns true within 300 steps, so the caller's asserts
		// report the failure.
		for (int i = 0; i < 300 && !done (); i++) Host.Step ();
	}

	[Fact]
	public void PauseButtonEscapeAndBackgroundDropTheBoardAndBackResumes () {
		Fresh ();
		Play.Scene ("Level");
		Host.Click (400, 400);
		Assert.False (wagonController.isDragDown);   // no throw in the first second
		Host.Run (1);
		// Three routes into pause (the button, Escape and the app going to the background), each
		// checked with the same resume steps; the background route needs a Step to be handled.
		Action[] pauses = {
			() => Play.ClickButton ("PauseStyle"),
			() => Host.Key (KeyCode.Escape),
			() => { Host.ApplicationPause (true); Host.Step (); },
		};
		foreach (Action pause in pauses) {
			pause ();
			Assert.True (TimeScript.paused);
			// The remaining time is read at the moment of pausing; after 1.5 s of running it must
			// be unchanged.
			int time = TimeScript.Instance.getTime ();
			Host.Run (1.5f);
			// By 1.5 s the board has come to rest at this height, compared to 3 decimal places.
			Assert.Equal (0.2288681f, Play.Find ("boadMenu(Clone)").transform.position.y, 3);
			Assert.Equal (time, TimeScript.Instance.getTime ());
			Host.Click (400, 400);
			Assert.False (wagonController.isDragDown);   // no throw while paused
			// The back control resumes; half a second is allowed for the board to leave before
			// checking it is gone.
			Play.ClickObject (Play.Find ("back"));
			Host.Run (0.5f);
			Assert.False (TimeScript.paused);
			Assert.Null (Play.Find ("boadMenu(Clone)"));
		}
	}

	[Fact]
	public void BoardButtonsToggleAndSaveAndOpenAndCloseTheQuestions () {
		Fresh ();
		Play.Scene ("Level");
		Host.Run (1);
		Host.Key (KeyCode.Escape);
		Host.ApplicationPause (true);   // already paused: no second board
		Host.Run (1);
		// Escape followed by the background event leaves exactly one board.
		Assert.Single (Host.Objects, g => g.name == "boadMenu(Clone)");

		// The first AudioSource on SoundsEffect is taken as the music source.
		AudioSource music = SoundsEffect.Instance.GetComponents<AudioSource> ()[0];
		// From a fresh state, one press of each toggle stores 1 for both; a second press of
		// MusicOnOff stores 0, stops the music and swaps the sprite to musicOff.
		Play.ClickObject (Play.Find ("MusicOnOff"));
		Play.ClickObject (Play.Find ("SoundOnOff"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.True (music.isPlaying);
		Assert.True (SoundsEffect.enable);
		Play.ClickObject (Play.Find ("MusicOnOff"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
		Assert.False (music.isPlaying);
		Assert.Equal ("musicOff", Play.Find ("MusicOnOff").GetComponent<SpriteRenderer> ().sprite.name);

		Play.ClickObject (Play.Find ("MainMenu"));
		Assert.NotNull (Play.Find ("QuestionBackMenu(Clone)"));
		Play.ClickObject (Play.Find ("Restart"));   // one question at a time
		Play.ClickObject (Play.Find ("back"));      // and no resume under it
		Host.Run (0.5f);
		Assert.Null (Play.Find ("QuestionRestart(Clone)"));
		Assert.True (TimeScript.paused);
		// Closing the question removes it and clears questionGoMenu, while the game stays paused.
		Play.ClickObject (Play.Find ("close"));
		Assert.Null (Play.Find ("QuestionBackMenu(Clone)"));
		Assert.False (TimeScript.questionGoMenu);
		Play.ClickObject (Play.Find ("Restart"));
		Assert.NotNull (Play.Find ("QuestionRestart(Clone)"));
		Play.ClickObject (Play.Find ("close"));
		Assert.Null (Play.Find ("QuestionRestart(Clone)"));
	}

	[Fact]
	public void BombBlowsUpTheCatchBeingReeledAndSavesTheCount () {
		Fresh ();
		// Two bombs in stock before the level loads, so the counter reads x2.
		ItemManager.num = 2;
		Play.Scene ("Level");
		Host.Run (2);
		GameObject bomb = Play.Find ("BoomItemActive(Clone)");
		Assert.Equal ("x2", Play.Drawn ("font").Text);
		Play.ClickObject (bomb);   // nothing on the hook: no throw
		Assert.False (BoomController.isNem);

		ThrowAt (Play.Find ("big-gold"), 3.5f);
		// Waits until big-gold, placed 3.5 from the pivot, is on the hook.
		RunUntil (() => Hook.Instance.goldDraged != null);
		Play.ClickObject (bomb);
		Assert.True (BoomController.isNem);
		int bums = 0;
		// Keeps the most explosion objects seen at any one time during the reel and stops when the
		// reel ends.
		RunUntil (() => { bums = Math.Max (bums, Host.Objects.Count (g => g.name == "bum(Clone)")); return !wagonController.isDragUp; });
		// One more frame lets the end of the reel settle before the checks.
		Host.Step ();
		Assert.Equal (1, bums);
		// Unity's == reports a destroyed object as null, so this checks the bomb button is gone
		// and the catch was dropped.
		Assert.True (bomb == null && Hook.Instance.goldDraged == null);
		Assert.Equal (0, Score.scoreNew);
		// One bomb used: 2 becomes 1 in memory and under NumBoom, and a new button shows x1.
		Assert.Equal (1, ItemManager.num);
		Assert.Equal (1, PlayerPrefs.GetInt ("NumBoom"));
		Assert.NotNull (Play.Find ("BoomItemActive(Clone)"));
		Assert.Equal ("x1", Play.Drawn ("font").Text);
	}

	[Fact]
	public void MagnetFreesTheDevilThatHoldsTheHook () {
		Fresh ();
		// The magnet flag must be set before the scene loads for its button to appear.
		InstanceItem.isMagnet = true;
		Play.Scene ("Monsters");
		Host.Run (6);   // the first tips fade
		GameObject devil = Play.Find ("quy_nam_cham");
		ThrowAt (devil, 1.6f);
		// isQuyNC is true while the devil, placed 1.6 from the pivot, holds the hook.
		RunUntil (() => Hook.isQuyNC);
		Assert.True (Hook.isQuyNC);
		Play.ClickObject (Play.Find ("MagnetItemActive(Clone)"));
		Host.Run (2.5f);   // well inside the devil's own 5 s hold
		Assert.False (Hook.isQuyNC);
		// Freed, the devil moves again and its collider stops being a trigger.
		Assert.True (devil.GetComponent<QuyNamCham> ().move);
		Assert.False (devil.GetComponent<Collider2D> ().isTrigger);
		RunUntil (() => !wagonController.isDragUp);
		// The reel comes back empty.
		Assert.True (Hook.Instance.goldDraged == null);
		Host.Run (1);
		Assert.Equal (new Vector3 (1.7f, 2f, 0), Play.Find ("MagnetItemActive(Clone)").transform.position);
	}

	[Fact]
	public void ClockSnowAndSuperClawSetUpTheLevel () {
		Fresh ();
		Play.Scene ("Level");
		LineRenderer light = Hook.Instance.GetComponent<LineRenderer> ();
		Assert.Equal (60, TimeScript.Instance.getTime ());
		// Without SuperClaw the far end of the hook's light is the wagon position.
		Assert.Equal (wagonController.Instance.transform.position, light.positions[1]);

		// A second Fresh clears the first scene before the flags are set.
		Fresh ();
		InstanceItem.isClock = InstanceItem.isSnow = InstanceItem.isSuperClawItem = true;
		Play.Scene ("Level");
		// The clock turns the plain 60 into 75.
		Assert.Equal (75, TimeScript.Instance.getTime ());
		Host.Run (3);
		GameObject bat = Play.Find ("bat_diamond");
		// Snow removes the bat's controller, stops its animator and parents an ice object to it.
		Assert.Null (bat.GetComponent<BatController> ());
		Assert.False (bat.GetComponent<Animator> ().enabled);
		Assert.Equal (new Vector3 (-2.7f, -0.9f, 0), bat.transform.position);   // frozen where it was
		Assert.Equal (bat.transform, Play.Find ("ice(Clone)").transform.parent);
		light = Hook.Instance.GetComponent<LineRenderer> ();
		Vector3 hook = Hook.Instance.transform.position;
		// With SuperClaw the light ends 5 units from the hook, to 2 decimal places.
		Assert.Equal (5f, (light.positions[1] - hook).magnitude, 2);
		// A positive dot product with the wagon-to-hook direction puts that end past the hook, not
		// back toward the wagon.
		Assert.True (Vector3.Dot (light.positions[1] - hook, hook - wagonController.Instance.transform.position) > 0);   // beyond the hook
	}

	/// <summary>A fresh level; the hook is thrown at the named catch; the pay and the frames until it is back.</summary>
	static int Catch (string name, Action setUp, out int frames) {
		Fresh ();
		Play.Scene ("Level");
		setUp ();
		Host.Run (1);
		ThrowAt (Play.Find (name), 1.6f);
		// Counts frames while the hook goes down or up, stopping at 300.
		for (frames = 0; frames < 300 && (wagonController.isDragDown || wagonController.isDragUp); frames++) Host.Step ();
		// One more frame so scoreNew holds the pay for this catch.
		Host.Step ();
		return Score.scoreNew;
	}

	[Fact]
	public void PolishesCloverAndSpinachRaiseThePayAndTheReel () {
		int plain, spinach;
		// Plain pay 10; the frame count is kept as the baseline.
		Assert.Equal (10, Catch ("small-stone", () => { }, out plain));
		// The stone power-up triples it to 30.
		Assert.Equal (30, Catch ("small-stone", () => InstanceItem.isStone = true, out _));
		Assert.Equal (10, Catch ("small-stone", () => InstanceItem.isSpinach = true, out spinach));
		// Spinach keeps the pay at 10 but must bring the hook back at least 5 frames sooner.
		Assert.InRange (spinach, 1, plain - 5);
		Assert.Equal (602, Catch ("bat_diamond", () => { }, out _));
		// The diamond power-up raises 602 to 902.
		Assert.Equal (902, Catch ("bat_diamond", () => InstanceItem.isDiamond = true, out _));
		int bag = Catch ("mystery-bag", () => Host.Seed (1), out _);
		Assert.InRange (bag, 100, 600);   // the money bag
		// Clover pays 1.5 times the same seeded bag, truncated by the int cast: a bag of 333 gives
		// 499.
		Assert.Equal ((int)(1.5f * bag), Catch ("mystery-bag", () => { Host.Seed (1); InstanceItem.isClover = true; }, out _));
		// Seed 2 opens the bag as a bomb: no pay, and a bomb button appears.
		Assert.Equal (0, Catch ("mystery-bag", () => Host.Seed (2), out _));
		Assert.NotNull (Play.Find ("BoomItemActive(Clone)"));   // the bomb bag
		Catch ("mystery-bag", () => { Host.Seed (2); InstanceItem.isClover = true; }, out _);
		// With clover the same seed gives spinach instead of the bomb.
		Assert.True (InstanceItem.isSpinach && Play.Find ("SpinachItem(Clone)") != null);   // clover: spinach instead
	}

	[Fact]
	public void FirstTipsPauseUntilTheyFadeAndShowOnce () {
		Fresh ();
		Score.currentLevel = 4;   // a thief comes
		Play.Scene ("Monsters");
		string[] tips = { "tipPhuThuy(Clone)", "tipTraiTim(Clone)", "tipQuyAnTrom(Clone)", "tipQuyNamCham(Clone)" };
		Host.Run (3);
		Assert.All (tips, t => Assert.NotNull (Play.Find (t)));
		// While the tips show the game is paused and the clock stays at 60.
		Assert.True (TimeScript.paused);
		Assert.Equal (60, TimeScript.Instance.getTime ());
		// By 5 s all four tips are gone and the clock runs again.
		Host.Run (2);
		Assert.All (tips, t => Assert.Null (Play.Find (t)));
		Assert.False (TimeScript.paused);
		Host.Run (2);
		Assert.True (TimeScript.Instance.getTime () < 60);

		// The scene is loaded again without Fresh, and no tip object appears.
		Host.LoadScene ("Monsters");
		Host.Run (1);
		Assert.DoesNotContain (Host.Objects, g => g.GetComponent<tip> () != null);
		Assert.False (TimeScript.paused);
	}
}
