/*
 * Checks game rules by calling game statics directly, mostly after Play.fresh() with no scene
 * loaded: prices, buying, attribute points, money formatting and how shorter cloud saves load.
 * Touch classification is reached through reflection on the manager's private getTouchType. Cloud
 * loading is driven by passing raw text to OnStateLoaded. The last two tests spawn guides and
 * events many times over until a rare outcome shows.
 */
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void buyingAToolPaysItsPriceOnlyWhenAffordable ()
	{
		// No scene is loaded, so only the rule methods run and no frames mine or spend anything.
		Play.fresh ();
		CsGameMgr.score = 200;
		Assert.True (CsGameMgr.pickaxe.buy ());
		Assert.Equal (80, CsGameMgr.score, 3);
		// consumedScore adds up what was spent: the 120 paid for the first pickaxe.
		Assert.Equal (120, CsGameMgr.consumedScore, 3);
		Assert.Equal (1, CsGameMgr.pickaxe.getAmount ());
		// The next pickaxe costs 132 and only 80 is left, so buy fails and changes nothing.
		Assert.False (CsGameMgr.pickaxe.buy ());
		Assert.Equal (80, CsGameMgr.score, 3);
		Assert.Equal (1, CsGameMgr.pickaxe.getAmount ());
	}

	[Fact]
	public void anAttributePointNeedsAStatPointAndItsPrice ()
	{
		Play.fresh ();
		CsGameMgr.score = 1000;
		// With minerals but no stat point, add fails and keeps the score.
		Assert.False (CsGameMgr.str.add ());
		Assert.Equal (1000, CsGameMgr.score, 3);
		CsGameMgr.statPoint = 1;
		Assert.True (CsGameMgr.str.add ());
		Assert.Equal (0, CsGameMgr.statPoint);
		Assert.Equal (900, CsGameMgr.score, 3);
		Assert.Equal (100, CsGameMgr.consumedScore, 3);
		Assert.Equal (1, CsGameMgr.str.getAmount ());
		CsGameMgr.statPoint = 1;
		CsGameMgr.score = 100;
		// The second str point costs 110, so 100 is not enough and the stat point is kept.
		Assert.False (CsGameMgr.str.add ());
		Assert.Equal (1, CsGameMgr.statPoint);
		Assert.Equal (1, CsGameMgr.str.getAmount ());
	}

	[Fact]
	public void pricesGrowTenPercentAPointAndToolsWithTheGeneration ()
	{
		Play.fresh ();
		CsGameMgr.pickaxe.setAmount (3);
		// Each owned point raises the price 10%: three pickaxes give 120 × 1.1³ = 120 × 1.331.
		Assert.Equal (120 * 1.331f, CsGameMgr.pickaxe.getPrice (), 2);
		CsGameMgr.generation = 2;
		// At generation 2 tool prices are five times higher. Attribute prices have no such factor:
		// str at 2 costs 100 × 1.1² = 121.
		Assert.Equal (120 * 1.331f * 5, CsGameMgr.pickaxe.getPrice (), 1);
		Assert.Equal (4.5f, CsGameMgr.pickaxe.getProduction (), 3);
		CsGameMgr.str.setAmount (2);
		Assert.Equal (121, CsGameMgr.str.getPrice (), 2);
	}

	[Fact]
	public void moneyIsShownOneSuffixBelowItsMagnitude ()
	{
		Play.fresh ();
		// Below a million no suffix is used. 2,500,000 is shown as 2,500.0k, one suffix below its
		// magnitude, and each later suffix follows the same pattern.
		Assert.Equal ("999,999.0", CsGameMgr.floatToMoneyString (999999, 1));
		Assert.Equal ("2,500.0k", CsGameMgr.floatToMoneyString (2500000, 1));
		Assert.Equal ("1,000M", CsGameMgr.floatToMoneyString (1e9f, 0));
		Assert.Equal ("1,000G", CsGameMgr.floatToMoneyString (1e12f, 0));
		Assert.Equal ("1,000T", CsGameMgr.floatToMoneyString (1e15f, 0));
		Assert.Equal ("1,000P", CsGameMgr.floatToMoneyString (1e18f, 0));
		Assert.Equal ("1,000E", CsGameMgr.floatToMoneyString (1e21f, 0));
		Assert.Equal ("1,000Z", CsGameMgr.floatToMoneyString (1e24f, 0));
		Assert.Equal ("1,000Y", CsGameMgr.floatToMoneyString (1e27f, 0));
	}

	static int touchType (CsGameMgr mgr, float x, float y, TouchPhase phase)
	{
		// Each call classifies one phase of one touch. The manager keeps the start point between
		// calls, so Began must come before Moved and Ended.
		return (int)typeof(CsGameMgr).GetMethod ("getTouchType", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (mgr, new object[] { new Touch (new Vector2 (x, y), phase) });
	}

	[Fact]
	public void touchesAreTapsSwipesOrLongPresses ()
	{
		Play.fresh ("main");
		Play.run ("wait 0.1");
		CsGameMgr mgr = Play.mgr;
		// These constants match the codes getTouchType returns for the cases tested here.
		const int TAP = 0, SWIPE_RIGHT = 4, NULL = 5, LONG = 6;
		// A move of 15% to 20% of the width is a swipe; up to 15% a tap; an exact diagonal over 20%
		// is neither.
		foreach (var (x, kind) in new (float, int)[] { (100, TAP), (130, SWIPE_RIGHT) }) {
			touchType (mgr, 100, 100, TouchPhase.Began);
			touchType (mgr, 100 + x, 100, TouchPhase.Moved);
			Assert.Equal (kind, touchType (mgr, 100 + x, 100, TouchPhase.Ended));
		}
		touchType (mgr, 100, 100, TouchPhase.Began);
		touchType (mgr, 300, 300, TouchPhase.Moved);
		Assert.Equal (NULL, touchType (mgr, 300, 300, TouchPhase.Ended));
		// A long press fires at 1.5 s, then again every 1.5 s, not every frame.
		touchType (mgr, 100, 100, TouchPhase.Began);
		// After 1.4 s of frames a still touch is not yet a long press. At 1.6 s it is, and the
		// call right after returns NULL because the next long press waits another 1.5 s.
		Engine.frames (1.4f);
		Assert.Equal (NULL, touchType (mgr, 100, 100, TouchPhase.Stationary));
		Engine.frames (0.2f);
		Assert.Equal (LONG, touchType (mgr, 100, 100, TouchPhase.Stationary));
		Assert.Equal (NULL, touchType (mgr, 100, 100, TouchPhase.Stationary));
	}

	static void load (string fields)
	{
		// Passes a space-separated save to the cloud load handler as a successful load.
		new CloudManager ().OnStateLoaded (true, 1, Encoding.UTF8.GetBytes (fields));
	}

	[Fact]
	public void olderShorterCloudSavesLoadTheFieldsTheyHold ()
	{
		Play.fresh ();
		// A save of 23 fields. A three-field save is ignored and leaves the score at 0.
		string first23 = "500 10 20 30 40 50 7 1 2 3 0 0 0 0 0 0 0 4 0 0 0 0 99";
		load ("500 10 20");
		Assert.Equal (0, CsGameMgr.score);
		// Essence is set before loading to show that a 23-field save leaves fields past its length
		// unchanged.
		CsGameMgr.essence.setAmount (8);
		load (first23);
		Assert.Equal (500, CsGameMgr.score);
		Assert.Equal (7, CsGameMgr.level);
		Assert.Equal (3, CsGameMgr.pickaxe.getAmount ());
		Assert.Equal (4, CsGameMgr.str.getAmount ());
		Assert.Equal (99, CsGameMgr.tap);
		Assert.Equal (8, CsGameMgr.essence.getAmount ());
		// Five more fields (28 in all) set essence, generation and accumulated level, while
		// cooldowns stay 0. Eight more (36) set the five skill cooldowns, planet hp, max hp and
		// destructions.
		load (first23 + " 5 6 2 1.4.3 250");
		Assert.Equal (5, CsGameMgr.essence.getAmount ());
		Assert.Equal (2, CsGameMgr.generation);
		Assert.Equal (250, CsGameMgr.accumulatedLevel);
		Assert.Equal (0, CsSkillStr.cooldownLeft);
		load (first23 + " 5 6 2 1.4.3 250 11 12 13 14 15 777 20000 3");
		Assert.Equal (11, CsSkillStr.cooldownLeft);
		Assert.Equal (15, CsSkillLuk.cooldownLeft);
		Assert.Equal (777, CsGameMgr.planetHpCur);
		Assert.Equal (20000, CsGameMgr.planetHpMax);
		Assert.Equal (3, CsGameMgr.destruction);
	}

	[Fact]
	public void everyGuideCanBeShown ()
	{
		Play.fresh ("main");
		Play.run ("wait 0.1");
		// Spawning 300 guides is enough for the last entry of the English guide list to be among
		// them.
		for (int i = 0; i < 300; i++) {
			Object.Instantiate (Play.mgr.guideText);
		}
		Play.run ("wait 0.1");
		Assert.Contains (Engine.components.OfType<CsGuide> (), g => g.GetComponent<TextMesh> ().text == Language.guidesEN [Language.guidesEN.Length - 1]);
	}

	[Fact]
	public void theRandomOwnedToolsBonusGivesThreeTools ()
	{
		Play.fresh ("main");
		Play.run ("wait 0.1");
		CsGameMgr.pickaxe.setAmount (1);
		string text = null;
		// With one pickaxe owned, each round spawns an event, taps it and reads its text, stopping
		// after 300 rounds or at the three-tool bonus. When that bonus shows, the total tool count
		// must have grown by exactly 3. The 3.1 s wait lets the event leave before the next round.
		for (int i = 0; i < 300 && text != Language.randomOwnedTools [0] + " +3"; i++) {
			Object.Instantiate (Play.mgr.eventCube);
			Play.run ("wait 0.1");
			int before = CsGameMgr.itemList.Sum (it => it.getAmount ());
			Play.run ("tap 360 1000");
			text = Play.find<CsEvent> ().transform.Find ("Event Text").GetComponent<TextMesh> ().text;
			if (text == Language.randomOwnedTools [0] + " +3") {
				Assert.Equal (before + 3, CsGameMgr.itemList.Sum (it => it.getAmount ()));
			}
			Play.run ("wait 3.1");
		}
		Assert.Equal (Language.randomOwnedTools [0] + " +3", text);
	}
}
