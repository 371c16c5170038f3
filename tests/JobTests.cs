/*
 * Runs the game's start through whole user journeys with typed commands such as tap, swipe, hold,
 * wait, pause, back and show, then checks the game's statics, scene objects, saved files and
 * captured console output. Each test begins from Play.fresh, which puts every static back to its
 * first value and points GAME_DATA at a new temporary folder. Play.restart reuses the same folder,
 * so tests that restart check what a real relaunch would keep. Some tests change process-wide
 * settings such as culture, console error or platform flags, and they put these back or rely on
 * the next Play.fresh to do so.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>
/// One short test a job, played through the start's scenes and typed commands.
/// </summary>
public class JobTests
{
	const string planet = "tap 360 660", openMenu = "swipe 360 80 360 700", turnLeft = "swipe 600 640 100 640", turnRight = "swipe 100 640 600 640";

	[Fact]
	public void loadingGoesToTheTutorialFirstThenToTheSavedSceneInTheDevicesLanguage ()
	{
		// The UI culture is process-wide, so it is saved here and put back in the finally block
		// even when an assert fails.
		CultureInfo culture = CultureInfo.CurrentUICulture;
		try {
			CultureInfo.CurrentUICulture = new CultureInfo ("fr-FR");
			// A fresh data folder has no levelToLoad, so the loading scene goes to the tutorial
			// rather than the main scene.
			Play.fresh ("loading");
			Play.run ("wait 1.1");
			// The French UI culture is expected to select language index 2, and the tutorial's
			// first page then uses the French text.
			Assert.Equal (2, Language.selected);
			Assert.Equal (Language.tutorialFR [0], Play.find<CsTutorial> ().txt.text);
			// With levelToLoad now set, loading the same scene again must reach the main scene
			// instead of the tutorial.
			PlayerPrefs.SetString ("levelToLoad", "main");
			Engine.loadScene ("loading");
			Play.run ("wait 1.1");
			Assert.NotNull (Play.find<CsGameMgr> ());
		} finally {
			CultureInfo.CurrentUICulture = culture;
		}
	}

	[Fact]
	public void theTutorialShowsAPageATapThenLoadsTheMainScene ()
	{
		Play.fresh ("tutorial");
		TextMesh txt = Play.find<CsTutorial> ().txt;
		// Page 0 is already shown, so each tap from index 1 on must show the next English page.
		for (int i = 1; i < Language.tutorialEN.Length; i++) {
			Play.run ("tap 360 640");
			Assert.Equal (Language.tutorialEN [i], txt.text);
		}
		// A tap past the last page, plus a wait for loading, records "main" as the scene to load
		// next and opens it.
		Play.run ("tap 360 640", "wait 1.1");
		Assert.Equal ("main", PlayerPrefs.GetString ("levelToLoad"));
		Assert.NotNull (Play.find<CsGameMgr> ());
	}

	[Fact]
	public void aTapDropsAnAsteroidThatPaysWhenItHitsThePlanet ()
	{
		Play.fresh ("main");
		Play.run ("wait 0.1");
		// With str at 20, one asteroid is expected to give 101 minerals, 10 experience and 3
		// damage to the 10000 hp planet.
		CsGameMgr.str.setAmount (20);
		Play.run (planet);
		Assert.NotNull (Play.find<CsAsteroid> ());
		Play.run ("wait 1.5");
		Assert.Null (Play.find<CsAsteroid> ());
		Assert.Equal (101, CsGameMgr.score, 1);
		Assert.Equal (10, CsGameMgr.exp, 1);
		Assert.Equal (1, CsGameMgr.tap);
		Assert.Equal (10000 - 3, CsGameMgr.planetHpCur);
		// Play.start sets the invariant culture, so the hp label is grouped with commas: 9997 of
		// 10000 reads "9,997/10,000".
		Assert.Equal ("9,997/10,000", Play.mgr.txtHpA.text);
		Assert.StartsWith ("Minerals +101.0\nExp. +10\nDamage +3", Play.find<CsTap> ().GetComponent<TextMesh> ().text);
		// The tap text is gone after 2.1 s, and the count of live tap texts drops back to 0.
		Play.run ("wait 2.1");
		Assert.Null (Play.find<CsTap> ());
		Assert.Equal (0, CsGameMgr.numOfTapTexts);
	}

	[Fact]
	public void toolsMineWhileTimePasses ()
	{
		Play.fresh ("main");
		Play.run ("wait 0.1");
		// 120 minerals is exactly the first pickaxe's price, so buy() spends it all. Score then
		// comes only from mining: about 1 per second for 10 s.
		CsGameMgr.score = 120;
		CsGameMgr.pickaxe.buy ();
		Play.run ("wait 10");
		Assert.Equal (1, CsGameMgr.pps, 3);
		Assert.InRange (CsGameMgr.score, 9.5f, 10.5f);
		Assert.Equal ("1.0", Play.mgr.txtPps.text);
	}

	[Fact]
	public void experienceLevelsUpAndAPlanetAtZeroHpIsReplaced ()
	{
		Play.fresh ("main");
		Play.run ("wait 0.1");
		// 110 experience is past the level-2 threshold. The 0.1 s wait lets frames run so the
		// level-up is applied, leaving 110 - 106.4 = 3.6 experience and 2 stat points.
		CsGameMgr.exp = 110;
		Play.run ("wait 0.1");
		Assert.Equal (2, CsGameMgr.level);
		Assert.Equal (2, CsGameMgr.statPoint);
		Assert.Equal (110 - 106.4f, CsGameMgr.exp, 2);
		Assert.NotNull (Play.find<CsLevelUp> ());
		// A planet at 1 hp is destroyed by one asteroid. The assertions expect one more level (3),
		// two more stat points (4), one destruction, skin 2 and a full 10000 hp.
		CsGameMgr.planetHpCur = 1;
		Play.run (planet, "wait 1.5");
		Assert.Equal (3, CsGameMgr.level);
		Assert.Equal (4, CsGameMgr.statPoint);
		Assert.Equal (1, CsGameMgr.destruction);
		Assert.Equal (2, CsGameMgr.planetSkin);
		Assert.Equal (10000, CsGameMgr.planetHpCur);
		Assert.Equal ("Planet 2", Play.mgr.planetRenderer.material.name);
		Assert.Equal ("Planet(Clone)", Play.mgr.planet.name);
		// The new planet first appears as a clone. After 4 s it is expected under its plain name
		// at height 0, with only one planet collider left.
		Play.run ("wait 4");
		Assert.Equal ("Planet", Play.mgr.planet.name);
		Assert.Equal (0, Play.mgr.planet.transform.position.y, 3);
		Assert.Single (Engine.components.OfType<SphereCollider> (), c => c.name == "Planet");
	}

	[Fact]
	public void theMenuOpensTurnsAndClosesBySwipesATapOnNothingAndTheBackKey ()
	{
		Play.fresh ("main");
		Play.run ("wait 0.1", openMenu, "wait 1");
		Assert.True (CsGameMgr.menuOpened);
		// An open menu cube is expected at height 0 and a closed one at -1280. Turning is checked
		// through the y component of the rotation quaternion.
		Assert.Equal (0, Play.mgr.menuCube.transform.position.y, 1);
		Play.run (turnLeft, "wait 1");
		Assert.Equal (Quaternion.Euler (0, 90, 0).y, Play.mgr.interactive.transform.rotation.y, 3);
		Play.run (turnRight, "wait 1");
		Assert.Equal (0, Play.mgr.interactive.transform.rotation.y, 3);
		Play.run ("swipe 360 900 360 300", "wait 1");
		Assert.False (CsGameMgr.menuOpened);
		Assert.Equal (-1280, Play.mgr.menuCube.transform.position.y, 1);
		Play.run (openMenu, "wait 1", "tap 360 600", "wait 1");
		Assert.False (CsGameMgr.menuOpened);
		Play.run (openMenu, "wait 1", "back", "wait 1");
		Assert.False (CsGameMgr.menuOpened);
		Assert.False (Engine.quit);
	}

	[Fact]
	public void aToolIsBoughtWhenAffordableAndNotWhenTooDear ()
	{
		Play.fresh ("main");
		Play.run ("wait 0.1", openMenu, "wait 1");
		CsGameMgr.score = 200;
		// The pickaxe cell on page 1 costs 120, so 200 leaves about 80.
		Play.run ("tap 600 1040");
		Assert.Equal (1, CsGameMgr.pickaxe.getAmount ());
		Assert.InRange (CsGameMgr.score, 80, 80.2f);
		CsGameMgr.score = 100;
		// The second pickaxe costs 132, which is 120 × 1.1, so 100 minerals cannot pay for it. The
		// price label shows "132".
		Play.run ("tap 600 1040", "wait 0.1");
		Assert.Equal (1, CsGameMgr.pickaxe.getAmount ());
		Assert.Equal ("132", Play.mgr.menuCube.transform.Find ("Interactive/Page 1/Cell pickaxe/Text/Price").GetComponent<TextMesh> ().text);
	}

	[Fact]
	public void anAttributeIsRaisedWithAStatPointAndNotWithout ()
	{
		Play.fresh ("main");
		// Two left turns bring the menu to page 3, where the attributes are.
		Play.run ("wait 0.1", openMenu, "wait 1", turnLeft, "wait 1", turnLeft, "wait 1");
		CsGameMgr.score = 1000;
		CsGameMgr.statPoint = 1;
		// The first str point costs 100 minerals and a stat point. The second tap has minerals but
		// no stat point, so nothing changes.
		Play.run ("tap 620 1125");
		Assert.Equal (1, CsGameMgr.str.getAmount ());
		Assert.Equal (900, CsGameMgr.score, 1);
		Play.run ("tap 620 1125", "wait 0.1");
		Assert.Equal (1, CsGameMgr.str.getAmount ());
		Assert.Equal (900, CsGameMgr.score, 1);
		Assert.Equal ("Mnrl +1 Dmg +1", Play.mgr.menuCube.transform.Find ("Interactive/Page 3/Cell str/Text/Stat Guide").GetComponent<TextMesh> ().text);
		// Minerals enough but no stat point: the cost shows as unaffordable.
		Assert.Equal ("FONT_3D_TICK_DISABLED", Play.mgr.menuCube.transform.Find ("Interactive/Page 3/Cell str/Text/Cost").GetComponent<TextMesh> ().renderer.material.name);
	}

	[Fact]
	public void anAttributesHelpShowsItsDescriptionUntilTheNextTap ()
	{
		Play.fresh ("main");
		// Tapping at 70 940 on page 3 opens the dex help popup.
		Play.run ("wait 0.1", openMenu, "wait 1", turnLeft, "wait 1", turnLeft, "wait 1", "tap 70 940", "wait 0.1");
		CsStatDescription popup = Play.find<CsStatDescription> ();
		Assert.Equal (Language.dexDescription [0], popup.transform.Find ("Description").GetComponent<TextMesh> ().text);
		Assert.Equal (485 - 185, popup.transform.position.y, 1);
		// Any later tap removes the popup.
		Play.run ("tap 360 600", "wait 0.1");
		Assert.Null (Play.find<CsStatDescription> ());
	}

	[Fact]
	public void transmuteBuysALevelForMinerals ()
	{
		Play.fresh ("main");
		Play.run ("wait 0.1", openMenu, "wait 1", turnLeft, "wait 1", turnLeft, "wait 1");
		// One transmute costs 10,000,000 minerals: 10,000,500 leaves 500 and gives level 2. A
		// second tap with only 500 leaves the level unchanged.
		CsGameMgr.score = 10000500;
		Play.run ("tap 360 230", "wait 0.1");
		Assert.Equal (500, CsGameMgr.score, 1);
		Assert.Equal (2, CsGameMgr.level);
		Play.run ("tap 360 230", "wait 0.1");
		Assert.Equal (2, CsGameMgr.level);
	}

	[Fact]
	public void ascendingFromLevel200StartsTheNextGeneration ()
	{
		Play.fresh ("main");
		Play.run ("wait 0.1", openMenu, "wait 1", turnRight, "wait 1");
		CsGameMgr.level = 199;
		// Page 4 (one right turn) has the ascend button. At level 199 it does nothing.
		Play.run ("tap 600 300");
		Assert.Equal (0, CsGameMgr.generation);
		CsGameMgr.level = 200;
		CsGameMgr.score = 3000000000;
		CsGameMgr.statPoint = 17;
		CsGameMgr.str.setAmount (10);
		CsGameMgr.pickaxe.setAmount (5);
		// After ascending from level 200, the assertions expect generation 1, level 1, 200
		// accumulated levels, 5 stat points, str 3, pickaxes 0 and a score of 2. The forfeited
		// time range covers the roughly 12.1 s of waits before the tap plus the 1.1 s after it.
		// The pickaxe price becomes 360, three times the generation-0 price of 120.
		Play.run ("wait 10", "tap 600 300", "wait 1.1");
		Assert.NotNull (Play.find<CsGameMgr> ());
		Assert.Equal (1, CsGameMgr.generation);
		Assert.Equal (1, CsGameMgr.level);
		Assert.Equal (200, CsGameMgr.accumulatedLevel);
		Assert.Equal (5, CsGameMgr.statPoint);
		Assert.Equal (3, CsGameMgr.str.getAmount ());
		Assert.Equal (0, CsGameMgr.pickaxe.getAmount ());
		Assert.Equal (2, CsGameMgr.score, 1);
		Assert.InRange (CsGameMgr.forfeittedTime, 12, 13.5f);
		Assert.Equal (360, CsGameMgr.pickaxe.getPrice (), 1);
		Assert.Equal ("00: 00: 00", Play.mgr.txtPlayedTimeCurrentMain.text);
	}

	[Fact]
	public void settingsToggleAndAreKeptAfterARestart ()
	{
		Play.fresh ("main");
		// These four taps on the settings page are expected, together, to stop the music, turn off
		// sound effects and vibration, and switch the planet skin to 2.
		Play.run ("wait 0.1", openMenu, "wait 1", turnRight, "wait 1", "tap 360 440", "tap 600 440", "tap 120 300", "tap 120 440");
		Assert.Contains ("stop bgm", Play.output.ToString ());
		Assert.False (CsGameMgr.sfxOn);
		Assert.False (CsGameMgr.vibrationOn);
		Assert.Equal (2, CsGameMgr.planetSkin);
		// Restart keeps the same data folder and gives a new output writer. The relaunch must
		// therefore restore each setting and print only this run's music start followed by its
		// stop.
		Play.restart ("main");
		Play.run ("wait 0.1");
		Assert.False (CsGameMgr.sfxOn);
		Assert.False (CsGameMgr.vibrationOn);
		Assert.False ((bool)Play.field (Play.mgr, "bgmOn"));
		Assert.Equal ("play bgm\nstop bgm\n", Play.output.ToString ().Replace ("\r", ""));
		Assert.Equal ("Planet 2", Play.mgr.planetRenderer.material.name);
		// With sound effects off, the sfx icon is expected at half alpha. A later asteroid hit
		// must not print a vibrate line.
		Assert.Equal (0.5f, Play.mgr.sfx.color.a);
		Play.run (planet, "wait 2");
		Assert.DoesNotContain ("vibrate", Play.output.ToString ());
	}

	[Fact]
	public void helpReturnsToTheTutorial ()
	{
		Play.fresh ("main");
		Play.run ("wait 0.1", openMenu, "wait 1", turnRight, "wait 1", "tap 360 300", "wait 1.1");
		Assert.NotNull (Play.find<CsTutorial> ());
	}

	[Fact]
	public void aLongPressOnResetWipesProgressAndCountsTheReset ()
	{
		Play.fresh ("main");
		Play.run ("wait 0.1");
		CsGameMgr.score = 5000;
		CsGameMgr.pickaxe.setAmount (4);
		// A short tap on reset does nothing. Only a hold longer than the 1.5 s long-press
		// threshold wipes score and tools and adds 1 to the reset count, both in memory and in
		// prefs.
		Play.run (openMenu, "wait 1", turnRight, "wait 1", "tap 600 160");
		Assert.Equal (4, CsGameMgr.pickaxe.getAmount ());
		Play.run ("hold 600 160 1.6", "wait 1.1");
		Assert.NotNull (Play.find<CsGameMgr> ());
		Assert.Equal (0, CsGameMgr.score);
		Assert.Equal (0, CsGameMgr.pickaxe.getAmount ());
		Assert.Equal (1, CsGameMgr.reset);
		Assert.Equal (1, PlayerPrefs.GetInt ("reset"));
	}

	[Fact]
	public void playAuthSignsInAndOutAndARefusedSignInCountsTowardNope ()
	{
		Play.fresh ("main");
		// A 0.6 s wait is long enough for the automatic sign-in at start to finish.
		Play.run ("wait 0.6");
		Assert.True ((bool)Play.field (Play.mgr, "signedIn"));
		// While signed in, the sign-in button signs out and writes "false" to prefs.
		Play.run (openMenu, "wait 1", turnRight, "wait 1", "tap 120 580");
		Assert.False ((bool)Play.field (Play.mgr, "signedIn"));
		Assert.Equal ("false", PlayerPrefs.GetString ("signedIn"));
		// refuseSignIn makes the next sign-in fail. Online, that failure raises the nope count to
		// 1.
		PlayGamesPlatform.refuseSignIn = true;
		Play.run ("tap 120 580");
		Assert.False ((bool)Play.field (Play.mgr, "signedIn"));
		Assert.Equal (1, (int)Play.field (Play.mgr, "nope"));
		// Offline, a refused sign-in is not counted.
		Application.internetReachability = NetworkReachability.NotReachable;
		Play.run ("tap 120 580");
		Assert.Equal (1, (int)Play.field (Play.mgr, "nope"));
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		PlayGamesPlatform.refuseSignIn = false;
		// A successful sign-in clears nope back to 0.
		Play.run ("tap 120 580");
		Assert.True ((bool)Play.field (Play.mgr, "signedIn"));
		Assert.Equal (0, (int)Play.field (Play.mgr, "nope"));
	}

	[Fact]
	public void achievementsAndLeaderboardsAreShownAfterTheyAreReported ()
	{
		Play.fresh ("main");
		// One asteroid while signed in reports the first-asteroid achievement, 1 tap and level 1.
		// The two menu buttons then show the achievements and the leaderboards.
		Play.run ("wait 0.6", planet, "wait 4", openMenu, "wait 1", turnRight, "wait 1", "tap 360 580", "tap 600 580");
		string shown = Play.output.ToString ();
		Assert.Contains ("achievements: ACHIEVEMENT_FIRST_ASTEROID", shown);
		Assert.Contains ("LEADERBOARD_TAPS 1", shown);
		Assert.Contains ("LEADERBOARD_LEVEL 1", shown);
	}

	[Fact]
	public void aCloudSaveIsLoadedBackInALaterRunAndAConflictKeepsTheDevicesCopy ()
	{
		Play.fresh ("main");
		Play.run ("wait 0.6");
		CsGameMgr.score = 5000;
		CsGameMgr.statPoint = 3;
		CsGameMgr.luk.setAmount (7);
		Play.run (openMenu, "wait 1", turnRight, "wait 1", "tap 120 160");
		// GAME_DATA is the data folder Play.start chose for this run. The cloud save is stored
		// there, and its first field is the score.
		string file = Path.Combine (Environment.GetEnvironmentVariable ("GAME_DATA"), "cloud-1.bin");
		Assert.StartsWith ("5000 ", File.ReadAllText (file));
		// Deleting prefs.txt wipes local progress, so after the restart the score is 0 and only
		// the cloud load can bring 5000 back.
		File.Delete (Path.Combine (Environment.GetEnvironmentVariable ("GAME_DATA"), "prefs.txt"));
		Play.restart ("main");
		Play.run ("wait 0.6");
		Assert.Equal (0, CsGameMgr.score);
		// A long press on the cloud button loads the save, restoring score, stat points and luk.
		Play.run (openMenu, "wait 1", turnRight, "wait 1", "hold 360 160 1.6");
		Assert.Equal (5000, CsGameMgr.score);
		Assert.Equal (3, CsGameMgr.statPoint);
		Assert.Equal (7, CsGameMgr.luk.getAmount ());
		// A different copy is written to the cloud file. The next save must overwrite it with the
		// device's score of 6000.
		File.WriteAllText (file, "1 2 3");
		CsGameMgr.score = 6000;
		Play.run ("tap 120 160");
		Assert.StartsWith ("6000 ", File.ReadAllText (file));
	}

	[Fact]
	public void progressIsSavedEveryMinuteAndOnTheBackKeyAndRestored ()
	{
		Play.fresh ("main");
		Play.run ("wait 0.1");
		CsGameMgr.score = 300;
		// Sixty seconds of play triggers the periodic save, which writes the score to prefs.txt as
		// a tab-separated line.
		Play.run ("wait 60");
		Assert.Contains ("score\tf300", File.ReadAllText (Path.Combine (Environment.GetEnvironmentVariable ("GAME_DATA"), "prefs.txt")));
		CsGameMgr.pickaxe.setAmount (2);
		CsGameMgr.score = 400;
		// Back with the menu closed saves and quits. After a restart, the pickaxes and the score
		// of 400 are restored.
		Play.run ("back");
		Assert.True (Engine.quit);
		Play.restart ("main");
		Play.run ("wait 0.1");
		Assert.Equal (2, CsGameMgr.pickaxe.getAmount ());
		Assert.InRange (CsGameMgr.score, 400, 401);
	}

	[Fact]
	public void timeAwayPaysTheMineralsOfThatTime ()
	{
		Play.fresh ("main");
		Play.run ("wait 0.1");
		CsGameMgr.pickaxe.setAmount (2);
		Play.run ("wait 0.1");
		float before = CsGameMgr.score;
		// Pausing for 100 s with 2 pickaxes at 1 mineral per second each is expected to pay 200 on
		// resume. The session clock also counts the away time.
		Play.run ("pause 100");
		Assert.Equal (before + 200, CsGameMgr.score, 1);
		Assert.InRange (CsGameMgr.playedTimeThisSectionSoFar, 100, 100.1f);
	}

	[Fact]
	public void aBonusEventIsClaimedByATap ()
	{
		Play.fresh ("main");
		// Luk is written to prefs before any frame runs. After 61 s a bonus event is expected on
		// screen.
		PlayerPrefs.SetInt ("luk", 105);
		Play.run ("wait 61");
		CsEvent bonus = Play.find<CsEvent> ();
		TextMesh txt = bonus.transform.Find ("Event Text").GetComponent<TextMesh> ();
		Assert.Equal ("!!! BONUS !!!", txt.text);
		Assert.True (CsGameMgr.eventUp);
		// A tap on the event claims it: the text changes and a coin sound plays. About 3 s later
		// the event is gone and eventUp is false.
		Play.run ("tap 360 1000");
		Assert.NotEqual ("!!! BONUS !!!", txt.text);
		Assert.Contains ("play coin", Play.output.ToString ());
		Play.run ("wait 3.1");
		Assert.False (CsGameMgr.eventUp);
		Assert.Null (Play.find<CsEvent> ());
	}

	[Fact]
	public void eachSkillWorksAt50InItsAttribute ()
	{
		Play.fresh ("main");
		foreach (string stat in new string[] { "str", "dex", "ing", "con", "luk" }) {
			// Every attribute is written as 50 before frames run, so each of the five skill
			// buttons works.
			PlayerPrefs.SetInt (stat, 50);
		}
		Play.run ("wait 0.1");
		CsGameMgr.pickaxe.setAmount (100);
		Play.run ("wait 0.1");
		float pps = CsGameMgr.pps;
		// The str skill is expected to pay 50 to 54 seconds of mining, deal 250 damage, spawn a
		// crash effect and start a cooldown of about 160 s.
		Play.run ("tap 120 330", "wait 2");
		Assert.InRange (CsGameMgr.score, pps * 50, pps * 54);
		Assert.Equal (10000 - 250, CsGameMgr.planetHpCur);
		Assert.NotNull (Play.find<CsCrash> ());
		Assert.InRange (CsSkillStr.cooldownLeft, 157, 160);
		// The dex skill speeds time to 2.5×, the int skill gives a stat point, and the con skill
		// multiplies rewards by 100. After 30 s both the buff and the time scale are back to 1.
		Play.run ("tap 240 330", "wait 0.1");
		Assert.Equal (2.5f, Time.timeScale);
		Play.run ("tap 360 330");
		Assert.Equal (1, CsGameMgr.statPoint);
		Play.run ("tap 480 330", "wait 0.1");
		Assert.True (CsSkillCon.activated);
		Assert.Equal (100, CsGameMgr.buffRatio);
		Play.run ("wait 30");
		Assert.Equal (1, CsGameMgr.buffRatio);
		Assert.Equal (1, Time.timeScale);
		// The Luck skill, blocked while another event is up, raises one with a 5% chance.
		int tries = 0;
		// Each try waits 4.1 s so any earlier event has left before the luk skill is tapped again.
		// At 5% per try, the chance that all 400 tries fail is about 1e-9.
		do {
			Play.run ("wait 4.1", "tap 600 330");
		} while (++tries < 400 && !(CsSkillLuk.cooldownLeft > 0 && Play.find<CsEvent> () != null));
		Assert.True (tries < 400);
	}

	[Fact]
	public void theGuideTheLevelUpBannerAndTheSaveMessageAppearAndGo ()
	{
		Play.fresh ("main");
		// The guide text is expected to be one of the English guides by 100.1 s and gone 45 s
		// later.
		Play.run ("wait 100.1");
		Assert.Contains (Play.find<CsGuide> ().GetComponent<TextMesh> ().text, Language.guidesEN);
		Play.run ("wait 45");
		Assert.Null (Play.find<CsGuide> ());
		// 200 experience triggers a level-up banner that lasts under 10 s.
		CsGameMgr.exp = 200;
		Play.run ("wait 0.1");
		Assert.NotNull (Play.find<CsLevelUp> ());
		Play.run ("wait 10");
		Assert.Null (Play.find<CsLevelUp> ());
		// A pause and resume is expected to show "Game Saved", which is gone after 2.5 s.
		Play.run ("pause 1", "wait 0.1");
		Assert.Equal ("Game Saved", Play.find<CsComplete> ().GetComponent<TextMesh> ().text);
		Play.run ("wait 2.5");
		Assert.Null (Play.find<CsComplete> ());
	}

	[Fact]
	public void theCursorShowsACircleThenAnArrowOnASwipe ()
	{
		Play.fresh ("main");
		Play.run ("wait 0.1");
		SpriteRenderer sr = Play.find<CsCursor> ().GetComponent<SpriteRenderer> ();
		// Engine.frame feeds one raw touch per frame, so each phase can be checked on its own.
		Engine.frame (new Touch (new Vector2 (200, 900), TouchPhase.Began));
		Assert.True (sr.enabled);
		// It faces the sub camera from the first touch.
		Play.run ("show");
		Assert.Contains ("(200, 900) sprite Cursor: circle", Play.output.ToString ());
		// A 200 px move to the right ends as a swipe. The circle sprite is hidden and an arrow is
		// expected at the start point.
		Engine.frame (new Touch (new Vector2 (400, 900), TouchPhase.Moved));
		Engine.frame (new Touch (new Vector2 (400, 900), TouchPhase.Ended));
		Assert.False (sr.enabled);
		Play.run ("show");
		Assert.Contains ("(200, 900) sprite New Game Object: arrow", Play.output.ToString ());
		Play.run ("wait 0.6");
		// The output is cleared so the last show checks only the current screen, where no sprite
		// is left after 0.6 s.
		Play.output.GetStringBuilder ().Clear ();
		Play.run ("show");
		Assert.DoesNotContain (" sprite ", Play.output.ToString ());
	}

	[Fact]
	public void theStudioLineOpensItsAddress ()
	{
		Play.fresh ("main");
		Play.run ("wait 0.1", "tap 360 230");
		Assert.Contains ("open https://www.facebook.com/ExampleStudio", Play.output.ToString ());
		Assert.Equal (1, (int)Play.field (Play.mgr, "visit"));
	}

	[Fact]
	public void theMiniSceneTurnsLandscapeAndTracesATapOnThePlanet ()
	{
		// Console.Error is process-wide, so it is saved and put back in the finally block. Tests
		// do not run in parallel, so the captured text belongs to this test alone.
		TextWriter error = Console.Error;
		StringWriter traced = new StringWriter ();
		try {
			Console.SetError (traced);
			Play.fresh ("mini");
			// In the landscape mini scene, 640 360 is the planet and 360 640 misses it. Splitting
			// the traced text on "ray " gives one more piece than there are rays, so 3 pieces
			// means two rays.
			Play.run ("tap 640 360", "tap 360 640");
			Assert.Equal (ScreenOrientation.LandscapeLeft, Screen.orientation);
			Assert.Equal ((1280, 720), (Screen.width, Screen.height));
			// A ray in each frame of the tap that touches the planet, none for the other.
			Assert.Equal (3, traced.ToString ().Split ("ray ").Length);
		} finally {
			Console.SetError (error);
		}
	}
}
