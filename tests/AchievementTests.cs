/*
 * Drives the Achievements and Chap scenes through the host's frame loop and simulated screen
 * clicks, then checks the live scene objects, sprite names and saved prefs. Open and Play.Scene
 * both reset the host first, so each test begins on an empty prefs file. Open also seeds Diamond
 * and LevelHighest before the scene loads. Score.currentLevel is a static that is set before
 * loading, and the scenes read it on their first frame.
 */
using UnityEngine;
using Xunit;

/// <summary>The achievements panel (tabs, milestone rewards, progress labels), the high-score name entry and the chapter intro.</summary>
public class AchievementTests {
	/// <summary>The Achievements scene on a fresh prefs file holding these diamonds and this highest level.</summary>
	static void Open (int levelHighest) {
		Host.Reset ();
		PlayerPrefs.SetInt ("Diamond", 10);
		PlayerPrefs.SetInt ("LevelHighest", levelHighest);
		// The prefs are written before the load so that the scene's startup code reads these
		// values.
		Host.LoadScene ("Achievements");
		Host.Step ();
	}

	/// <summary>The live child of a milestone row with this name (the reward button, its cover or the label).</summary>
	static GameObject Child (string row, string name) {
		// Only direct children of the row are searched. A child that is inactive counts as absent,
		// so a hidden reward button reads as gone.
		foreach (Transform t in Play.Find (row).transform)
			if (t.name == name && t.gameObject.activeSelf) return t.gameObject;
		return null;
	}

	/// <summary>
	/// The tab's sprite name ("spriteActive" or "spriteDeactive") shows which tab is selected.
	/// </summary>
	static string Sprite (string tab) { return Play.Find (tab).GetComponent<SpriteRenderer> ().sprite.name; }

	[Fact]
	public void TabsSwitchTheirViews () {
		Play.Scene ("Achievements");
		Assert.NotNull (Play.Find ("ScrollViewAchievements"));
		Assert.Null (Play.Find ("ScrollViewTop"));

		Play.ClickObject (Play.Find ("top"));
		Assert.NotNull (Play.Find ("ScrollViewTop"));
		Assert.Null (Play.Find ("ScrollViewAchievements"));
		Assert.Equal ("spriteActive", Sprite ("top"));
		Assert.Equal ("spriteDeactive", Sprite ("achi"));

		Play.ClickObject (Play.Find ("gift"));
		Assert.Null (Play.Find ("ScrollViewTop"));
		Assert.Null (Play.Find ("ScrollViewAchievements"));
		Assert.Equal ("spriteActive", Sprite ("gift"));
		// The gift tab has no scroll view of its own and instead lifts giftMain to sorting order
		// 10.
		Assert.Equal (10, Play.Find ("giftMain").GetComponent<SpriteRenderer> ().sortingOrder);

		Play.ClickObject (Play.Find ("achi"));
		Assert.NotNull (Play.Find ("ScrollViewAchievements"));
		Assert.Null (Play.Find ("ScrollViewTop"));
		Assert.Equal ("spriteActive", Sprite ("achi"));
		Assert.Equal ("spriteDeactive", Sprite ("gift"));
	}

	[Fact]
	public void RewardPaysOnceWhenReachedAndLockedOnesRefuse () {
		Open (15);
		// Reached (explorer at 1, bronze at exactly 15): uncovered, each pays its gems once.
		Assert.Null (Play.Find ("bgDisable1"));
		Assert.Null (Play.Find ("bgDisable2"));
		GameObject explorer = Child ("explorer", "reward");
		Vector3 at = explorer.transform.position;
		Play.ClickObject (explorer);
		// Diamonds go from 10 to 13, so the explorer milestone pays 3.
		Assert.Equal (13, PlayerPrefs.GetInt ("Diamond"));
		Assert.True (PlayerPrefs.HasKey ("reward_1"));
		Assert.Null (Child ("explorer", "reward"));
		// This clicks the screen spot where the button stood, using ClickObject's mapping of 100
		// pixels per unit with the camera at the origin. A second payout must not happen.
		Host.Click (400 + at.x * 100, 240 - at.y * 100);
		Assert.Equal (13, PlayerPrefs.GetInt ("Diamond"));
		Play.ClickObject (Child ("bronze claw", "reward"));
		// Diamonds go from 13 to 18, so bronze pays 5.
		Assert.Equal (18, PlayerPrefs.GetInt ("Diamond"));

		// Not reached (iron at 30): covered, a click pays nothing and the button stays.
		Assert.NotNull (Play.Find ("bgDisable3"));
		Play.ClickObject (Child ("iron claw", "reward"));
		Assert.Equal (18, PlayerPrefs.GetInt ("Diamond"));
		Assert.False (PlayerPrefs.HasKey ("reward_3"));
		Assert.NotNull (Child ("iron claw", "reward"));

		// Claimed ones are gone on the next visit; unclaimed ones come back.
		Host.LoadScene ("Achievements");
		Host.Step ();
		Assert.Null (Child ("explorer", "reward"));
		Assert.Null (Child ("bronze claw", "reward"));
		Assert.NotNull (Child ("iron claw", "reward"));
	}

	[Fact]
	public void ProgressLabelsShowTheLevelOverTheMilestone () {
		// The label uses the current level (7), not LevelHighest (15). Milestones already reached
		// show no label at all.
		Score.currentLevel = 7;
		Open (15);
		Assert.Null (Child ("explorer", "label"));
		Assert.Null (Child ("bronze claw", "label"));
		Assert.Equal ("7/30", Child ("iron claw", "label").GetComponent<UILabel> ().text);
		Assert.Equal ("7/100", Child ("diamond claw", "label").GetComponent<UILabel> ().text);
	}

	[Fact]
	public void TypedNameIsSavedAsTop1AndTheEntryCloses () {
		Play.Scene ("Achievements");
		Play.ClickObject (Play.Find ("top"));
		Play.Find ("SaveHighScore").GetComponent<UIInput> ().Submit ("Ann");
		Host.Step ();
		Assert.Equal ("Ann", PlayerPrefs.GetString ("Top1"));
		Assert.Null (Play.Find ("SaveHighScore"));
		Assert.NotNull (Play.Find ("ScrollViewTop"));
	}

	[Fact]
	public void ChapterIntroShowsThenGoesToTargetAfterFiveSeconds () {
		Score.currentLevel = 3;
		Play.Scene ("Chap");
		Assert.NotNull (Play.Find ("chap2(Clone)"));
		// After 4.8 s the scene is still Chap, and after 5.2 s it is Target, so the switch falls
		// between them.
		Host.Run (4.8f);
		Assert.Equal ("Chap", Host.Scene);
		Host.Run (0.4f);
		Assert.Equal ("Target", Host.Scene);
	}

	[Fact]
	public void IntroOnlyAtChapterLevelsAndSkipLeaves () {
		// Levels 0, 30 and 60 each pick one intro. Level 7 picks none, and the loop checks that no
		// other intro is present.
		int[] levels = { 0, 30, 60, 7 };
		string[] intros = { "chap1(Clone)", "chap3(Clone)", "chap4(Clone)", null };
		for (int i = 0; i < levels.Length; i++) {
			Score.currentLevel = levels[i];
			Play.Scene ("Chap");
			foreach (string name in new[] { "chap1(Clone)", "chap2(Clone)", "chap3(Clone)", "chap4(Clone)" })
				Assert.Equal (name == intros[i], Play.Find (name) != null);
		}
		// This runs after the last case (level 7, no intro), so the Skip button is drawn even when
		// no intro shows.
		Play.ClickButton ("Skip");
		Assert.Equal ("Target", Host.Scene);
	}
}
