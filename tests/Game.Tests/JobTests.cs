/*
 * Drives the game through a Player that reads newline-separated commands (click, drag, wait, show,
 * key, tap) and checks the lines it prints. Each test builds its commands from the prefixes below,
 * so a later job first replays every earlier job to reach its screen. Run redirects Console.Out
 * around each call and keeps one Player per test-class instance, so successive Run calls in a test
 * continue the same play. Parallel runs are disabled because Run swaps the process-wide
 * Console.Out, and the tests also read static state such as GameManager.Instance.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test a job of shared/jobs.md, each playing a new run of the player with typed commands.
/// </summary>
public class JobTests
{
	/// <summary>
	/// The five base items are dragged in turn to the same point, with 8 seconds for each; an item
	/// dragged out of turn only reports "nothing to press", as the base-making test checks.
	/// </summary>
	private const string Pouring = @"drag Jug -1.5 1
wait 8
drag FlourBag -1.5 1
wait 8
drag Salt -1.5 1
wait 8
drag Suger -1.5 1
wait 8
drag OilBottle -1.5 1
wait 8
";
	/// <summary>
	/// After the spoon, clicking Nextbutton and waiting 2.5 seconds gives the slide to RollingScene
	/// time to finish before any rolling command runs.
	/// </summary>
	private const string BaseMaking = Pouring + "drag Spoon -1.5 1\nwait 8\nclick Nextbutton\nwait 2.5\n";
	/// <summary>
	/// RollingY is the stretch that leaves the dough at rotation 90 and y scale near 1.8; RollingX
	/// then brings the x scale to the same range.
	/// </summary>
	private const string RollingY = "drag Roller 0 0\ndrag Roller 0.5 0 100\nwait 1\n";
	private const string RollingX = "drag Roller 0 0 85\nwait 3\n";
	/// <summary>
	/// The sauce ingredients are added in this order with these waits; the sauce test expects six
	/// YeahSound lines for them.
	/// </summary>
	private const string SauceMaking = @"drag WaterJug -1 0.5
wait 8
drag Salt -1 0.5
wait 8
drag OilBottle -1 0.5
wait 9
drag Tomato-Slice -1 0.5
wait 2
drag Garlic-Slice -1 0.5
wait 2
drag Green-Slice -1 0.5
wait 2
drag Spoon -1 0.5
wait 8
";
	/// <summary>
	/// Spreading takes the paste spoon to the drop point and then drags it to (-1.5, 1), where the
	/// mask ends at full scale.
	/// </summary>
	private const string Spreading = "drag SpoonPaste -1 0.5\ndrag SpoonPaste -1.5 1 210\nwait 1\n";
	/// <summary>
	/// Each prefix extends the one before it, so ToEating replays the whole game from the menu
	/// through the oven.
	/// </summary>
	private const string ToRolled = "click PlayBtn\n" + BaseMaking + RollingY + RollingX;
	private const string ToLevel2 = ToRolled + "click NextLevel\n";
	private const string ToLevel3 = ToLevel2 + SauceMaking + "click NextLevel\nwait 1\n" + Spreading + "click NextLevelBtn\n";
	private const string ToOven = ToLevel3 + "click BackBtn\nwait 1\nclick MBackBtn\nwait 0.5\n";
	private const string ToEating = ToOven + "wait 1.5\nclick Switch-1\nwait 6\nclick TabEatBtn\nwait 0.5\n";

	/// <summary>
	/// Null until the first Run; xUnit creates a new JobTests for each test, so each test gets its
	/// own player unless it assigns one.
	/// </summary>
	private Player player;

	/// <summary>
	/// Runs the commands on this test's player, started by the first call, and returns what it printed.
	/// </summary>
	private string Run (string commands)
	{
		// Only the text printed during this call is returned, so asserts on one call's output
		// ignore earlier calls.
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try {
			// Created only on the first call, so later calls go on from where the last one
			// stopped.
			player = player ?? new Player ();
			player.Run (commands);
		} finally {
			// Restored in finally so that a throwing command does not leave later output captured
			// in a discarded writer.
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	private static int Count (string output, string line)
	{
		// Whole-line match after trimming trailing whitespace, so "scene 1" is not counted inside
		// "scene 10" or as a line that merely contains it.
		return output.Split ('\n').Count (l => l.TrimEnd () == line);
	}

	/// <summary>
	/// The position, rotation and scale of the last `show` of the object: x, y, z angle, scale x, y.
	/// </summary>
	private static float[] Shown (string output, string name)
	{
		// The last match wins, so the latest show of the name is read; with no match, Last throws
		// and the test fails.
		Match match = Regex.Matches (output, Regex.Escape (name) + @" position \((.+), (.+)\) rotation (.+) scale \((.+), (.+)\)").Last ();
		// Group 0 is the whole match and is skipped; invariant parsing reads "1.80" as 1.8 in any
		// culture. For "Dough position (0.00, 0.00) rotation 90.00 scale (1.80, 1.80)" this gives
		// [0, 0, 90, 1.8, 1.8].
		return match.Groups.Cast<Group> ().Skip (1).Select (g => float.Parse (g.Value, CultureInfo.InvariantCulture)).ToArray ();
	}

	[Fact]
	public void MenuStartsTheMusicOnceAndItsButtonsWork ()
	{
		string output = Run ("show PlayBtn\nwait 0.25\nshow PlayBtn\nclick MoreGamesBtn\nclick PlayBtn\nwait 0.1\nkey Escape\nwait 0.1");
		string[] rocking = Regex.Matches (output, @"PlayBtn position .*").Select (m => m.Value).ToArray ();
		// Two shows 0.25 seconds apart must differ, so the play button is moving.
		Assert.NotEqual (rocking [0], rocking [1]);
		Assert.Contains ("url https://play.google.com/store/apps/developer?id=Example+Games", output);
		Assert.Equal (1, Count (output, "scene 1"));
		Assert.Equal (2, Count (output, "scene 0"));
		Assert.Equal (1, Count (output, "sound MainSound"));
	}

	[Fact]
	public void ExitDialogSlidesInAndOutAndQuits ()
	{
		// The first NoBtn click comes before Escape opens the dialog and must be refused.
		string output = Run ("click NoBtn\nkey Escape\nwait 1\nshow ExitDialog\nclick NoBtn\nwait 1\nshow ExitDialog\nkey Escape\nwait 1\nclick YesBtn");
		Assert.Contains ("NoBtn: nothing to press", output);
		Assert.Contains ("ExitDialog position (0.00, 0.00)", output);
		Assert.Contains ("ExitDialog position (-10.00, 0.00)", output);
		// Output ends with a newline, so the last split element is empty and [^2] is the final
		// printed line: quit must come last.
		Assert.Equal ("quit", output.Split ('\n') [^2]);
	}

	[Fact]
	public void AdTimerLoadsAnInterstitialAndCountsAgainOnceItIsShown ()
	{
		Run ("wait 61");
		Assert.True (GameManager.Instance.isAdReady);
		// The same player continues from the 61 seconds already waited.
		string output = Run ("click PlayBtn\n" + BaseMaking + "show MainSound\nwait 61");
		Assert.Contains ("MainSound position", output);
		int shown = output.IndexOf ("ad: AdMob interstitial\n");
		Assert.True (shown >= 0);
		// The load message must come after the shown message.
		Assert.True (output.IndexOf ("ad: AdMob interstitial loaded", shown) > shown);
	}

	[Fact]
	public void BaseMakingPoursEachItemInTurnThenSlidesToRolling ()
	{
		// FlourBag before Jug is out of turn.
		Assert.Contains ("FlourBag: nothing to press", Run ("click PlayBtn\ndrag FlourBag -1.5 1"));
		string output = Run (Pouring + "drag Spoon -1.5 1\nwait 3\nshow Spoon");
		// Mid-stir, three seconds in, the spoon must be near the drop point (-1.5, 1).
		float[] stirring = Shown (output, "Spoon");
		Assert.InRange (stirring [0], -2.6f, -1f);
		Assert.InRange (stirring [1], 0.5f, 1.5f);
		output += Run ("wait 5\nshow Jug\nshow FlourBag\nshow Salt\nshow Suger\nshow OilBottle\nshow Spoon\nshow Nextbutton\nclick Nextbutton\nwait 2.5\nshow BaseMakingScreen\nshow RollingScene");
		Assert.Equal (6, Count (output, "sound YeahSound"));
		Assert.Equal (6, Count (output, "particles PizzaParticel1 30"));
		// Exactly six shown positions have x 7.00: the five items and the spoon after they leave.
		Assert.Equal (6, Regex.Matches (output, @"position \(7\.00, ").Count);
		Assert.Contains ("Nextbutton position (3.00, -2.50)", output);
		Assert.Contains ("BaseMakingScreen position (9.60, 0.00)", output);
		Assert.Contains ("RollingScene position (0.00, 0.00)", output);
	}

	[Fact]
	public void RollingStretchesTheDoughBothWaysAndShowsNextLevelOnce ()
	{
		Run ("click PlayBtn\n" + BaseMaking);
		float[] dough = Shown (Run (RollingY + "show Dough"), "Dough");
		Assert.Equal (90f, dough [2]);
		Assert.InRange (dough [4], 1.75f, 1.85f);
		string output = Run (RollingX + "show Dough\nshow NextLevel\nclick NextLevel\nwait 0.1");
		Assert.InRange (Shown (output, "Dough") [3], 1.75f, 1.85f);
		Assert.Equal (1, Count (output, "sound YeahSound"));
		Assert.Contains ("NextLevel position (-2.00, -2.50)", output);
		Assert.Contains ("scene 2", output);
	}

	[Fact]
	public void SauceMakingAddsEachIngredientInTurnThenSlidesToSpreading ()
	{
		Run (ToRolled);
		// Salt is clicked before its turn, and Green-Slice is clicked after its use; both must be
		// refused.
		string output = Run ("click NextLevel\nclick Salt\n" + SauceMaking + "click Green-Slice\nshow NextLevel\nclick NextLevel\nwait 1\nshow Pastmaking\nshow PasteMasking");
		Assert.Contains ("ad: Chartboost", output);
		Assert.Contains ("analytics: Pizza Paste Making Screen", output);
		Assert.Contains ("Salt: nothing to press", output);
		Assert.Equal (6, Count (output, "sound YeahSound"));
		Assert.Contains ("Green-Slice: nothing to press", output);
		Assert.Contains ("NextLevel position (3.50, -2.50)", output);
		Assert.Contains ("Pastmaking position (9.60, 0.00)", output);
		Assert.Contains ("PasteMasking position (0.00, 0.00)", output);
	}

	[Fact]
	public void SpreadingGrowsTheMaskThenLocksTheSpoon ()
	{
		Run (ToLevel2 + SauceMaking + "click NextLevel\nwait 1");
		// Partway through spreading the mask's x scale has grown but is not yet full.
		Assert.InRange (Shown (Run ("drag SpoonPaste -1 0.5\nwait 1\nshow PizzaMask"), "PizzaMask") [3], 0.01f, 0.5f);
		string output = Run ("drag SpoonPaste -1.5 1 210\nwait 1\nshow PizzaMask\nclick SpoonPaste\nshow NextLevelBtn\nclick NextLevelBtn\nwait 0.1");
		Assert.Contains ("PizzaMask position (-1.50, 1.00) rotation 0.00 scale (1.00, 1.00)", output);
		Assert.Contains ("SpoonPaste: nothing to press", output);
		Assert.Equal (1, Count (output, "sound YeahSound"));
		Assert.Contains ("NextLevelBtn position (-3.50, -2.50)", output);
		Assert.Contains ("scene 3", output);
	}

	[Fact]
	public void ToppingsArePlacedInsideTheBoxThenLockedForTheOven ()
	{
		Run (ToLevel3);
		// The seven buttons add seven children to ColneObject; dragging a clone to (4, 3) must
		// leave it inside the range checked below.
		string output = Run ("click BtnOne\nclick BtnTwo\nclick BtnThree\nclick BtnFour\nclick BtnFive\nclick BtnSix\nclick BtnSeven\nshow ColneObject\ndrag Mashrom(Clone) 4 3\nshow Mashrom(Clone)");
		Assert.Contains ("ColneObject position (0.00, 0.00) rotation 0.00 scale (1.00, 1.00) children 7", output);
		float[] placed = Shown (output, "Mashrom(Clone)");
		Assert.InRange (placed [0], -1.45f, 1.93f);
		Assert.InRange (placed [1], -1.71f, 1.26f);
		// Seven meat buttons add seven more children, giving 14; placed toppings no longer respond
		// to clicks.
		output = Run ("click BackBtn\nwait 1\nshow MeatBtn\nclick MBtnOne\nclick MBtnTwo\nclick MBtnThree\nclick MBtnFour\nclick MBtnFive\nclick MBtnSix\nclick MBtnSeven\nshow ColneObject\nclick MBackBtn\nwait 2\nshow Base\nclick Mashrom(Clone)\nclick YellowCheez(Clone)");
		tk2dSprite bg = GameObject.Find ("Bg").GetComponent<tk2dSprite> ();
		Assert.Equal ("bg 1", bg.Collection.spriteNames [bg.spriteId]);
		Assert.Contains ("MeatBtn position (0.00, 0.00)", output);
		Assert.Contains ("children 14", output);
		Assert.Contains ("Base position (0.00, 10.00)", output);
		Assert.Contains ("Mashrom(Clone): nothing to press", output);
		Assert.Contains ("YellowCheez(Clone): nothing to press", output);
		Assert.True (GameObject.Find ("Switch-1").GetComponent<tk2dButton> ().enabled);
		// The switch's x scale changes over 0.2 seconds.
		Assert.NotEqual (Shown (Run ("show Switch-1"), "Switch-1") [3], Shown (Run ("wait 0.2\nshow Switch-1"), "Switch-1") [3]);
	}

	[Fact]
	public void BakingRunsFromTheSwitchToTheEatButton ()
	{
		Run (ToOven);
		// Straight after reaching the oven, a click on the switch prints nothing; after a 1.5
		// second wait it starts baking.
		Assert.Equal ("", Run ("click Switch-1"));
		Run ("wait 1.5");
		string output = Run ("click Switch-1\nwait 0.5\nshow Handle-1");
		Assert.Contains ("sound TimerSound", output);
		Assert.Contains ("sound BunBakeSound", output);
		Assert.Contains ("Handle-1 position (3.00, 0.00) rotation 90.00", output);
		Assert.True (GameObject.Find ("smallflames").particleEmitter.emit);
		Assert.True (GameObject.Find ("GrillCool").GetComponent<tk2dSpriteAnimator> ().Playing);
		output = Run ("wait 6\nshow smallflames\nshow TabEatBtn");
		Assert.Contains ("sound TimerSound stop", output);
		Assert.Contains ("sound BunBakeSound stop", output);
		Assert.Contains ("sound YeahSound", output);
		Assert.Contains ("smallflames not found", output);
		Assert.False (GameObject.Find ("GrillCool").GetComponent<tk2dSpriteAnimator> ().Playing);
		Assert.Contains ("TabEatBtn position (2.50, -2.50)", output);
	}

	[Fact]
	public void EatingLeavesABiteForEachTapInsideThePizza ()
	{
		Run (ToOven + "wait 1.5\nclick Switch-1\nwait 6");
		// The shown clone sits at (1, 1), the point of the second tap.
		string output = Run ("click TabEatBtn\nwait 0.5\nshow TabToEat\nshow Baking\ntap 0 0\ntap 1 1\ntap 3 3\nshow DepthMask(Clone)");
		Assert.Contains ("analytics: Final Screeen", output);
		Assert.Contains ("ad: Unity Ads video", output);
		Assert.Contains ("TabToEat position (0.00, 0.00)", output);
		Assert.Contains ("Baking position (0.00, -6.40)", output);
		Assert.Equal (2, Regex.Matches (output, "DepthMask\\(Clone\\) position").Count);
		Assert.Contains ("DepthMask(Clone) position (1.00, 1.00)", output);
	}

	[Fact]
	public void EndButtonsGoHomeReplayAndRate ()
	{
		Run (ToEating);
		string output = Run ("click Rate\nclick Home\nwait 0.1");
		Assert.StartsWith ("url https://play.google.com/store/apps/details?id=", output);
		Assert.Contains ("scene 0", output);
		// A fresh player, since Home left the first run at the menu.
		player = new Player ();
		Run (ToEating);
		Assert.Contains ("scene 1", Run ("click Replay\nwait 0.1"));
	}

	[Fact]
	public void EscapeGoesBackOneLevel ()
	{
		Run (ToLevel3 + "wait 0.1");
		string output = Run ("key Escape\nwait 0.1\nkey Escape\nwait 0.1\nkey Escape\nwait 0.1");
		// Each Escape goes back one scene, checked in order: 2, then 1, then 0.
		Assert.Equal (new[] { "scene 2", "scene 1", "scene 0" }, output.Split ('\n').Where (l => l.StartsWith ("scene")).ToArray ());
	}
}
