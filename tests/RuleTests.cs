/*
 * Checks the numbers play depends on (sprint length, coin values, the speed ramp, records, touch
 * gestures and section kinds) by setting saved levels or controller fields directly and reading
 * controller and generator state. "tutorial=6" starts at the value the tutorial counter reaches in
 * SpeedRisesOnlyPastTheTutorialAndStopsAt28, past which speed rises.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that play rests on.</summary>
public class RuleTests : Scene
{
	/// <summary>
	/// Returns every live object that carries a Section, whatever its name.
	/// </summary>
	IEnumerable<GameObject> Sections() { return Engine.Objects.Where(o => o.GetComponent<Section>() != null); }

	[Fact]
	public void SprintLastsByItsLevelAndKeepsWallsHarmlessThreeSecondsMore()
	{
		Start("upgradesLevels=2 0 0 0 0");
		// At sprint level 2 speed is still 36 at 7.9 s after the pickup and 18 by 8.1 s; a wall is
		// survived then, but one hit three seconds later ends the run.
		Do("click Start button", "wait 1.2", "hit Boost", "wait 7.9");
		Assert.Equal(36, runner.speed);
		Do("wait 0.2", "hit Wall");
		Assert.Equal(18, runner.speed);
		Assert.Equal("GameScreen", See("windows"));
		Do("wait 3", "hit Wall");
		Assert.Equal("LoseMenu", See("windows"));
	}

	[Fact]
	public void CoinValuesRiseWithTheMultiCoinLevelPastItsDistances()
	{
		Start("upgradesLevels=0 0 0 0 5;tutorial=6");
		Do("click Start button");
		// Pushes the next difficulty change far out, so that distances set by hand cannot set one
		// off.
		SectionsGenerator.instance.nextDiffChange = 90000;
		runner.distance = 900;
		Do("hit Center", "wait 0.1");
		// At 900 m every coin is worth 1; at 2000 m, after 20 more crossings, some coins are worth
		// 2 and 3 and show the coin2 and coin3 materials on their first child.
		Assert.All(Live("Coin"), c => Assert.Equal(1, c.GetComponent<Coin>().coinValue));
		runner.distance = 2000;
		for (int i = 0; i < 20; i++) Do("hit Center");
		Coin[] coins = Live("Coin").Select(c => c.GetComponent<Coin>()).ToArray();
		Assert.Contains(coins, c => c.coinValue == 2 && c.transform.GetChild(0).renderer.material.name == "coin2");
		Assert.Contains(coins, c => c.coinValue == 3 && c.transform.GetChild(0).renderer.material.name == "coin3");
	}

	[Fact]
	public void SpeedRisesOnlyPastTheTutorialAndStopsAt28()
	{
		Start("tutorial=5");
		// With the tutorial at 5, speed stays at 18 for seven seconds; a crossing raises the
		// tutorial to 6, after which speed reaches 18.5 within five seconds and stops at 28.
		Do("click Start button", "wait 7");
		Assert.Equal(18, runner.speed);
		Do("hit Center", "wait 5");
		Assert.Equal(6, Globals.instance.tutorial);
		Assert.Equal(18.5f, runner.speed);
		Do("wait 130");
		Assert.Equal(28, runner.speed);
	}

	[Fact]
	public void LoseScreenMarksOnlyBeatenRecords()
	{
		Start("statistics=0 1 5 5 1000 1000 1");
		// Saved bests of 5 coins and 1000 m are not beaten by a run of one coin and 12 m, so no
		// record shows, yet the totals grow to 6 and 1012 and the runs to 2.
		Assert.DoesNotContain("record", Do("click Start button", "wait 1", "hit Coin", "fall", "wait 0.1"));
		Assert.Equal("1 1 5 6 1000 1012 2", See("saved statistics"));
	}

	[Fact]
	public void SwipesTurnJumpOrSlideAndADoubleTapFiresTheAbility()
	{
		Start("upgradesLevels=0 0 5 0 0");
		// A 30-pixel swipe left turns the runner to 270 at the next crossing, a swipe up jumps and
		// a swipe down slides.
		Do("click Start button", "touch began 100 100", "touch moved 70 100 -30 0", "hit Center");
		Assert.Equal(270, heading);
		Assert.Contains("played: jump", Do("wait 1", "touch began 100 100", "touch moved 100 130 0 30"));
		Assert.Contains("played: slide", Do("land", "wait 1", "touch began 100 100", "touch moved 100 70 0 -30"));
		Do("hit Boost", "hit Boost", "wait 1", "touch began 1 1");
		Assert.Equal(300, runner.bonusCount);
		// The first tap leaves the 300 from two mega coins, and a second tap fires the ability and
		// empties it.
		Do("touch began 1 1");
		Assert.Equal(0, runner.bonusCount);
	}

	[Fact]
	public void SectionsUnlockWithDifficultyAndResetClearsThem()
	{
		Start("tutorial=6");
		Do("click Start button");
		// At difficulty 0 every stack is a Crossroads; two difficulty changes move nextDiffChange
		// from 500 to 1500, and 30 more stacks then show three different section names.
		for (int i = 0; i < 5; i++) SectionsGenerator.GenStack(0);
		Assert.All(Sections(), s => Assert.Equal("Crossroads(Clone)", s.name));
		SectionsGenerator.instance.ChangeDifficulty();
		SectionsGenerator.instance.ChangeDifficulty();
		Assert.Equal(1500, SectionsGenerator.instance.nextDiffChange);
		for (int i = 0; i < 30; i++) SectionsGenerator.GenStack(0);
		Assert.Equal(3, Sections().Select(s => s.name).Distinct().Count());
		// Losing and restarting clears all but one section and resets the next change to 500.
		Do("fall", "wait 0.1", "click Restart button", "wait 0.1");
		Assert.Single(Sections());
		Assert.Equal(500, SectionsGenerator.instance.nextDiffChange);
		Assert.InRange(runner.distance, 0.5f, 2f);
	}
}
