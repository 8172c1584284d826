/*
 * Drives the Menu scene through the Host and checks its saved settings, the Play routes, panels
 * and questions, the diamonds label, the leaderboard button and the moving scenery. Menu writes
 * PlayerPrefs between Host.Reset and LoadScene, so the scene's first frame reads them; Play.Scene
 * starts from an empty prefs file instead. The small helpers read a sprite name, the diamonds
 * label after one more frame, the menu music source and the Host log. Shared statics such as
 * Localization.language, checkcheck.check and the Score values are set before a scene loads,
 * because scene starts read them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The main menu, its settings, diamonds, leaderboard, menu life, and help and info.</summary>
public class MenuTests {
	/// <summary>The menu on these saved values (name, value pairs), its first frame run.</summary>
	static void Menu (params object[] prefs) {
		Host.Reset ();
		// The arguments come in name, value pairs; each value must be a boxed int, or the cast
		// throws.
		for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetInt ((string)prefs[i], (int)prefs[i + 1]);
		Host.LoadScene ("Menu");
		Host.Step ();
	}

	static string Sprite (string name) { return Play.Find (name).GetComponent<SpriteRenderer> ().sprite.name; }
	/// <summary>The menu's own button of this name (the Setting panel has its own sound and music).</summary>
	static GameObject Own (string name) { return Host.Objects.First (g => g.name == name && g.transform.parent == null); }
	/// <summary>
	/// One frame is stepped first so the label shows a change made by the last click.
	/// </summary>
	static string Label () { Host.Step (); return Play.Find ("diamonds").GetComponent<UILabel> ().text; }
	/// <summary>
	/// The sixteenth of the SoundsEffect's AudioSources, the one that plays and loops on the menu.
	/// </summary>
	static AudioSource MenuMusic () { return SoundsEffect.Instance.GetComponents<AudioSource> ()[15]; }
	static bool Logged (string text) { return Host.Log.Any (l => l.Contains (text)); }

	[Fact]
	public void FirstRunSavesDefaultsPlaysMusicPopsStarsAndPlayLoadsTarget () {
		// The test checks that the first run sets this static back to false.
		checkcheck.check = true;
		Play.Scene ("Menu");
		// GetInt's default of -1 would show a key that was never saved; a first run writes all
		// four keys.
		Assert.Equal (new[] { 1, 1, 1, 10 }, new[] { "Music", "Sound", "Language", "Diamond" }.Select (k => PlayerPrefs.GetInt (k, -1)));
		Assert.False (checkcheck.check);
		Assert.Equal (25, SoundsEffect.Instance.GetComponents<AudioSource> ().Length);
		Assert.True (MenuMusic ().isPlaying && MenuMusic ().loop);
		// The sparkle effects: one star1 and four star2 are created on the first frame.
		Assert.Single (Host.Objects, g => g.name == "star1(Clone)");
		Assert.Equal (4, Host.Objects.Count (g => g.name == "star2(Clone)"));
		Assert.Equal ("10", Label ());

		Play.ClickButton ("btPlayStyle");
		Assert.Equal ("Target", Host.Scene);
		Assert.Equal (1, Score.currentLevel);
	}

	[Fact]
	public void PlayResumesASavedGameInTheShopAndRestartsALostOne () {
		// With Resume 1, Play goes to the Shop with the saved level and money.
		Menu ("Level", 3, "Score", 1500, "Resume", 1);
		Play.ClickButton ("btPlayStyle");
		Assert.Equal ("Shop", Host.Scene);
		Assert.Equal (3, Score.currentLevel);
		Assert.Equal (1500, Score.score);

		// With Resume 0, Play starts over at level 1 with no money, and it clears the bombs that
		// were loaded from NumBoom at start.
		Menu ("Level", 3, "Score", 1500, "Resume", 0, "NumBoom", 2);
		Assert.Equal (2, ItemManager.num);
		Play.ClickButton ("btPlayStyle");
		Assert.Equal ("Target", Host.Scene);
		Assert.Equal (1, Score.currentLevel);
		Assert.Equal (0, Score.score);
		Assert.Equal (0, ItemManager.num);
		Assert.Equal (0, PlayerPrefs.GetInt ("NumBoom"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Score"));
	}

	[Fact]
	public void SavedSettingsAndDiamondsAreKeptAndMusicStaysOff () {
		Menu ("Music", 0, "Sound", 0, "Language", 0, "Diamond", 5);
		// One frame more, so any writes from the menu's start have happened before the checks.
		Host.Step ();
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Language"));
		Assert.False (MenuMusic ().isPlaying);
		Assert.False (SoundsEffect.enable);
		Assert.False (Language.language);
		Assert.Equal ("SoundOff", Sprite ("sound"));
		Assert.Equal ("musicOff", Sprite ("music"));
		Assert.Equal ("5", Label ());
	}

	[Fact]
	public void OptionsOpensSettingAndEscapeOpensTheExitQuestionOnceAndTheirClosesGiveTheMenuBack () {
		Play.Scene ("Menu");
		Play.ClickButton ("btOptionStyle");
		// While Setting is open, the diamonds button is gone and, a frame later, no IMGUI buttons
		// are drawn.
		Assert.Single (Host.Objects, g => g.name == "Setting(Clone)");
		Assert.Null (Play.Find ("addCoinButton"));
		Host.Step ();
		Assert.Empty (Host.Drawn);
		// Escape does nothing while Setting is open; once it is closed, Escape opens the exit
		// question.
		Host.Key (KeyCode.Escape);
		Assert.Null (Play.Find ("QuestionExitGame(Clone)"));
		Play.ClickObject (Play.Find ("close"));
		Assert.Null (Play.Find ("Setting(Clone)"));
		Host.Key (KeyCode.Escape);
		Assert.Single (Host.Objects, g => g.name == "QuestionExitGame(Clone)");

		Play.Scene ("Menu");
		Host.Key (KeyCode.Escape);
		// A second Escape does not open a second question.
		Host.Key (KeyCode.Escape);
		Assert.Single (Host.Objects, g => g.name == "QuestionExitGame(Clone)");
		Assert.Null (Play.Find ("addCoinButton"));
		Assert.Empty (Host.Drawn);
		Play.ClickObject (Play.Find ("close"));
		Assert.Null (Play.Find ("QuestionExitGame(Clone)"));
		Play.ClickButton ("btPlayStyle");
		Assert.Equal ("Target", Host.Scene);
	}

	[Fact]
	public void SoundMusicAndLanguageButtonsToggleAndSaveAndThePopupSetsTheLanguage () {
		// Localization.language is static, so it is set first and put back at the end.
		Localization.language = "English";
		Play.Scene ("Menu");
		Play.ClickButton ("btOptionStyle");
		Assert.True (MenuController.setting);
		// The seventeenth AudioSource plays on a button click; the sound toggle below stops it.
		AudioSource click = SoundsEffect.Instance.GetComponents<AudioSource> ()[19];
		Assert.True (click.isPlaying);

		Play.ClickObject (Own ("sound"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.False (SoundsEffect.enable);
		Assert.False (click.isPlaying);
		// Turning sound off leaves the menu music playing.
		Assert.True (MenuMusic ().isPlaying);   // music is not a sound
		Assert.Equal ("SoundOff", Own ("sound").GetComponent<SpriteRenderer> ().sprite.name);
		Play.ClickObject (Own ("sound"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.True (SoundsEffect.enable);

		Transform panel = Play.Find ("Setting(Clone)").transform;
		// The panel's own music button, reached through its children.
		GameObject music = panel.Cast<Transform> ().Single (t => t.name == "music").gameObject;
		Play.ClickObject (music);
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
		Assert.False (MenuMusic ().isPlaying);
		Play.ClickObject (music);
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		Assert.True (MenuMusic ().isPlaying);

		Play.ClickObject (Play.Find ("Language"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Language"));
		Assert.False (Language.language);
		// Turning the language off saves 0 and shows the "NormalV" sprite.
		Assert.Equal ("NormalV", Sprite ("Language"));
		Play.ClickObject (Play.Find ("Language"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Language"));
		Assert.True (Language.language);

		UIPopupList popup = Play.Find ("languages").GetComponent<UIPopupList> ();
		// The popup lists every known language, and picking one sets Localization.language.
		Assert.Equal (Localization.knownLanguages, popup.items.ToArray ());
		Assert.Equal ("English", popup.value);
		popup.Select ("Vietnamese");
		Assert.Equal ("Vietnamese", Localization.language);
		Localization.language = "English";
	}

	[Fact]
	public void CoinButtonPaysThreeAndPacksPayNothingOnTheDiamondsPanelAndItsCloseGivesTheMenuBack () {
		Play.Scene ("Menu");
		Play.ClickObject (Play.Find ("addCoinButton"));
		// With the default of 10 diamonds, the coin button adds 3.
		Assert.Equal (13, PlayerPrefs.GetInt ("Diamond"));
		Assert.Equal ("13", Label ());

		Menu ("Diamond", 0);
		// With no diamonds, Play stays on the Menu and opens the coin panel instead.
		Play.ClickButton ("btPlayStyle");
		Assert.Equal ("Menu", Host.Scene);
		GameObject coin = Play.Find ("coin(Clone)");
		Assert.Equal (new Vector3 (0, -4, 0), coin.transform.position);
		Assert.True (MenuController.isCoin);
		// While the panel is open, the label is empty and no IMGUI buttons are drawn.
		Assert.Equal ("", Label ());
		Assert.Empty (Host.Drawn);
		foreach (string pack in new[] { "1", "2", "3" }) Play.ClickObject (Play.Find (pack));
		// Each of the three packs only logs "not completed" and adds nothing.
		Assert.Equal (3, Host.Log.Count (l => l.Contains ("not completed")));
		Assert.Equal (0, PlayerPrefs.GetInt ("Diamond"));
		// The panel's own coin button adds 3, which getKimCuong also reports.
		Play.ClickObject (coin.transform.Cast<Transform> ().Single (t => t.name == "coinButton").gameObject);
		Assert.Equal (3, PlayerPrefs.GetInt ("Diamond"));
		Assert.Equal (3, MenuController.getKimCuong);
		Play.ClickObject (Play.Find ("close"));
		// A destroyed UnityEngine.Object converts to false, so this shows that close destroyed the
		// panel.
		Assert.False (coin);
		Assert.Equal ("3", Label ());
		Play.ClickButton ("btPlayStyle");
		Assert.Equal ("Target", Host.Scene);
	}

	[Fact]
	public void TopButtonsOnTheMenuAndTheLoseScreenFindNoOneSignedIn () {
		Play.Scene ("Menu");
		Play.ClickButton ("btTopStyle");
		// No one is signed in, so the top button only logs and the scene stays on Menu.
		Assert.True (Logged ("LeaderboardAndroid: not signed in"));
		Assert.Equal ("Menu", Host.Scene);

		// The pause and question flags from earlier tests are cleared, and money 0 against a
		// target of 900 makes the level lost.
		TimeScript.paused = TimeScript.questionGoMenu = TimeScript.questionTryAgain = false;
		Score.score = Score.scoreNew = 0;
		Score.isIncrease = false;
		Score.currentLevel = 2;
		Score.scoreTargetEndless = 900;
		Play.Scene ("Level");
		TimeScript.Instance.setTime (1);
		// The clock runs out after 1 s; 2.5 s leaves time for the lose screen to appear.
		Host.Run (2.5f);
		Assert.NotNull (Play.Find ("lose(Clone)"));
		Play.ClickButton ("faceStyle");
		Assert.True (Logged ("LeaderboardAndroid: not signed in"));
		Assert.False (Logged ("posted"));
		// Unlike moreStyle, faceStyle opens no question and posts nothing.
		Assert.Null (Play.Find ("QuestionTryAgain(Clone)"));
	}

	[Fact]
	public void BatCloudsLightAndTheMinerMoveAndSparklesPop () {
		Play.Scene ("Menu");
		Vector3[] start = new[] { "bat", "clound1", "light" }.Select (n => Play.Find (n).transform.position).ToArray ();
		Host.Run (1.5f);
		Assert.Null (Play.Find ("star1(Clone)"));   // popped and gone
		// After 1.5 s the bat has moved 0.75 to the left, 0.5 units a second.
		Assert.Equal (start[0].x - 0.75f, Play.Find ("bat").transform.position.x, 1);
		Assert.True (Play.Find ("clound1").transform.position.x < start[1].x);
		Assert.True (Play.Find ("light").transform.position.x > start[2].x);

		Host.Run (2.4f);   // walked to the ladder's top: climbs down ladder 2
		Assert.Null (Play.Find ("minerWalk"));
		Assert.Equal (-3.5f, Play.Find ("climb(Clone)").transform.position.x, 1);
		Host.Run (1.5f);   // at its foot, walks back right
		GameObject walker = Play.Find ("minerWalk(Clone)");
		Assert.Equal (-0.15f, walker.transform.position.y, 2);
		// A rotation with y equal to 1 is the quaternion for a half turn about y, so the walker
		// faces the other way.
		Assert.Equal (1f, walker.transform.rotation.y, 3);
		Host.Run (2f);
		Assert.True (walker.transform.position.x > -3f);
		Assert.True (Play.Find ("bat").transform.rotation.y == 1f);   // turned at the left end
		Host.Run (3.5f);   // down ladder 3, then left to the edge, then back on top
		Assert.True (moveMinerMenu2.Instance.last);
		Host.Run (7f);
		// After the whole round, the miner climbs again from this fixed spot.
		Assert.Equal (new Vector3 (-1.717f, 2.6386f, 0), Play.Find ("climb(Clone)").transform.position);
	}

	[Fact]
	public void HelpAndInfoOpenOneAtATimeBlockTheSoundButtonsAndClose () {
		Play.Scene ("Menu");
		Play.ClickObject (Play.Find ("help"));
		Play.ClickObject (Play.Find ("info"));
		// Help and Info replace each other instead of stacking, so clicking Help after Info shows
		// only Help.
		Play.ClickObject (Play.Find ("help"));
		Assert.Single (Host.Objects, g => g.name == "Help(Clone)");
		Assert.Null (Play.Find ("Info(Clone)"));
		Play.ClickObject (Play.Find ("sound"));
		Play.ClickObject (Play.Find ("music"));
		// While Help is open, the sound and music buttons do nothing.
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		Play.ClickObject (Play.Find ("close"));
		Assert.Null (Play.Find ("Help(Clone)"));
		// After Help is closed, the sound button works again.
		Play.ClickObject (Play.Find ("sound"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));

		Play.Scene ("Menu");
		Play.ClickObject (Play.Find ("info"));
		Play.ClickObject (Play.Find ("help"));
		Assert.Single (Host.Objects, g => g.name == "Info(Clone)");
		Assert.Null (Play.Find ("Help(Clone)"));
		Play.ClickObject (Play.Find ("close"));
		Play.ClickObject (Play.Find ("help"));
		Assert.Single (Host.Objects, g => g.name == "Help(Clone)");
	}
}
