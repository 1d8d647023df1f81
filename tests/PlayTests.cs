/*
 * Plays the game through the Scene base, which starts a fresh host from a settings text and feeds
 * it commands such as click, wait, hit and press, each answering with what changed. Each test
 * performs one player action and checks the screen text, the saved settings or the live objects
 * and controller fields. As StatsShowTheSavedTotals and the start test read it, the saved
 * "statistics" value holds seven numbers: coins, costume, best coins, total coins, best distance,
 * total distance and runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each thing a player does, played through the host's scene as a user would.</summary>
public class PlayTests : Scene
{
	[Fact]
	public void StartShowsTheMainMenuWithTheSavedCostumeAndTheLevelLaidOut()
	{
		// The second statistic is the costume, so "0 2 0 0 0 0 0" must bring up exactly one
		// Costume 2 clone.
		string seen = Start("statistics=0 2 0 0 0 0 0");
		Assert.Contains("windows: MainScreen\n", seen);
		Assert.Contains("played: Ambient", seen);
		Assert.Contains("banner 700x187", seen);
		Assert.Equal(350, runner.bonusTarget);
		Assert.Single(Live("Costume 2(Clone)"));
		Assert.Single(Live("Crossroads(Clone)"));
		Assert.Equal(new Vector3(1, 1, 2), CameraFollowing.instance.transform.position);
	}

	[Fact]
	public void SoundToggleSwitchesSoundAndMusicAndIsKept()
	{
		Start();
		// Turning sound off must also turn music off and silence the start sound; after Restart
		// the OFF state must come back from the settings file alone, with no Ambient track played.
		Assert.Contains("Sound label: Sound / OFF", Do("click Sound toggle"));
		Assert.False(SoundController.MusicSwitch);
		Assert.DoesNotContain("played: start", Do("click Start button"));
		string seen = Restart();
		Assert.Contains("Sound label: Sound / OFF", seen);
		Assert.Contains("sound: sounds off, music off", seen);
		Assert.DoesNotContain("Ambient", seen);
		Assert.Contains("Sound label: Sound / ON", Do("click Sound toggle"));
		Assert.True(SoundController.SoundSwitch);
	}

	[Fact]
	public void WindowsLeadToTheStoreAndARunAndBack()
	{
		Start();
		Assert.Contains("windows: Store\n", Do("click Store button"));
		Assert.Contains("windows: MainScreen\n", Do("click Back button"));
		Assert.Contains("windows: GameScreen\n", Do("click Start button"));
	}

	[Fact]
	public void ARunMovesOnShowsMarkersAndGetsHarder()
	{
		Start();
		// A run opens on the first tutorial sprite.
		Assert.Contains("sprite Tutorial 0(Clone): Tutorial 0", Do("click Start button"));
		Do("wait 6");
		// Six seconds in, gravity is on, distance lies between 70 and 71 at the base speed of 18,
		// and the camera sits on the runner model.
		Assert.True(host.player.GetComponent<Rigidbody>().useGravity);
		Assert.InRange(runner.distance, 70f, 71f);
		Assert.Equal(18, runner.speed);
		Assert.Equal(runner.model.position, CameraFollowing.instance.transform.position);
		// Forty seconds later the 500 m marker shows and the next difficulty change has moved on
		// to 1000.
		Do("wait 40");
		Assert.Equal("500m", See("label GameScreen/Distance marker/Distance"));
		Assert.Equal(1000, SectionsGenerator.instance.nextDiffChange);
	}

	[Fact]
	public void TurnsAtACrossingLayTheNextSectionTheWayTaken()
	{
		Start();
		// The turn is pressed two seconds in but takes effect only at the crossing's Center
		// trigger, which also moves the tutorial on to its second sprite.
		Do("click Start button", "wait 2", "press Right");
		Assert.Contains("sprite Tutorial 1(Clone)", Do("hit Center"));
		Assert.Equal(90, heading);
		// The newest crossroads must lie 40 units ahead, turned 90 degrees the way the player
		// went.
		Transform next = Live("Crossroads(Clone)").Last().transform;
		Assert.Equal(new Vector3(0, 0, 40), next.position);
		Assert.Equal(90, Mathf.RoundToInt(next.eulerAngles.y));
		// After ten seconds the passed crossroads is gone and one remains.
		Do("wait 10");
		Assert.Single(Live("Crossroads(Clone)"));
		// A Left press followed by reaching a Center must still leave the heading at 90.
		Do("press Left", "wait 1", "hit Center");
		Assert.Equal(90, heading);
	}

	[Fact]
	public void JumpSlideTiltAndShadow()
	{
		Start();
		Do("click Start button");
		// While airborne, Fire must not jump; after landing it jumps to a height of 1.2, and a
		// second Fire before the next landing does nothing.
		Assert.DoesNotContain("played: jump", Do("leave", "press Fire"));
		Do("land");
		Assert.Contains("played: jump", Do("press Fire"));
		Assert.Equal(1.2f, host.player.transform.position.y, 3);
		Assert.DoesNotContain("played: jump", Do("press Fire"));
		Do("land");
		Assert.Contains("played: slide", Do("press Crouch"));
		Assert.True(runner.crouched);
		// Holding a tilt of 0.2 for three seconds ends the slide and moves the model 1.4 sideways.
		Do("tilt 0.2 0", "wait 3");
		Assert.False(runner.crouched);
		Assert.Equal(1.4f, runner.model.localPosition.x, 2);
		// A heading knocked to 93 degrees must be snapped back to 90 within 0.1 s, and the blob
		// shadow must follow the player lowered by half a unit, to y = -0.5.
		host.player.transform.rotation = Quaternion.Euler(0, 93, 0);
		host.player.transform.position = host.player.transform.position - new Vector3(0, 0.5f, 0);
		Do("wait 0.1");
		Assert.Equal(90, heading);
		Assert.Equal(-0.5f, GameObject.Find("Blob Shadow Projector").transform.position.y, 3);
	}

	[Fact]
	public void CoinsArePickedUpAndPulledByTheMagnet()
	{
		// A level at position 1 of upgradesLevels unlocks the magnet, which is checked below as
		// boost 2.
		Start("upgradesLevels=0 1 0 0 0");
		Do("click Start button");
		string seen = Do("hit Coin");
		Assert.Contains("label GameScreen/Coin count: 1", seen);
		Assert.Contains("sprite GameScreen/Coin icon(Clone): coin1", seen);
		Assert.Equal(1, runner.bonusCount);
		// The magnet is taken at 1.4 s, and 1.25 s after the next crossing at least one coin must
		// have been pulled to within 0.5 of the runner model.
		Do("wait 1.4", "hit Boost", "hit Center", "wait 1.25");
		Assert.True(CharacterController.GetBoost(2));
		Assert.Contains(Live("Coin"), c => (c.transform.position - runner.model.position).magnitude < 0.5f);
	}

	[Fact]
	public void UnlockedPickupsBoostAndLockedOnesStayAway()
	{
		Start("upgradesLevels=1 0 3 0 0");
		Do("click Start button");
		// Levels at positions 0 and 2 must lay exactly pickups of types 1 and 3, in that order.
		Assert.Equal(new[] { 1, 3 }, Live("Boost").Select(b => b.GetComponent<Boost>().type));
		Do("wait 1.2");
		// Sprint doubles the speed from 18 to 36, and a fall during it is bridged instead of
		// ending the run.
		Assert.Contains("effects: Sprint Boost(Clone)", Do("hit Boost"));
		Assert.Equal(36, runner.speed);
		Assert.Contains("the pitfall is bridged", Do("fall"));
		// The type 3 pickup brings the coin count to 100 without leaving the game screen.
		Do("hit Boost");
		Assert.Equal(100, runner.coinCount);
		Assert.Equal("GameScreen", See("windows"));
		// Leaving through the pause menu and starting again must lay the sprint pickup anew; ten
		// seconds after taking it the sprint has worn off and speed is back at 18.
		Do("click Pause button", "click Main button", "click Start button", "wait 1.2");
		Assert.Contains("effects: Sprint Boost(Clone)", Do("hit Boost"));
		Assert.Equal(36, runner.speed);
		Do("wait 10");
		Assert.False(CharacterController.GetBoost(1));
		Assert.Equal(18, runner.speed);
	}

	[Fact]
	public void TheAbilityFillsFromMegaCoinsAndFiresByCostume()
	{
		Start("upgradesLevels=0 0 5 0 0");
		// One mega coin leaves the ability sprite dim; the second brings bonusCount to 300 and
		// lights the sprite with its ready effect.
		Do("click Start button", "hit Boost", "hit Center");
		Assert.Equal("slow (dim)", See("sprite GameScreen/Ability"));
		Do("hit Boost");
		Assert.Equal(300, runner.bonusCount);
		Assert.Equal("slow", See("sprite GameScreen/Ability"));
		Assert.NotNull(See("sprite GameScreen/Ability/Ready effect(Clone)"));
		// Firing the slow ability drops speed from 18 to 17, empties bonusCount and dims the
		// sprite again.
		Do("press Ability");
		Assert.Equal(17, runner.speed);
		Assert.Equal(0, runner.bonusCount);
		Assert.Equal("slow (dim)", See("sprite GameScreen/Ability"));
	}

	[Fact]
	public void FailingBooksTheRunAndOffersARestart()
	{
		// Saved before the run: no coins, costume 1, coin bests and totals of 0, best and total
		// distance of 10, one run.
		Start("statistics=0 1 0 0 10 10 1");
		Do("click Start button", "wait 1", "hit Coin");
		// One coin and a 12 m run must give "1 1 1 1 12 22 2": coins and both coin figures up by
		// one, best distance 12 beating 10 (hence both record sprites), total distance 10 + 12 =
		// 22, and 2 runs.
		string seen = Do("hit Wall", "wait 0.1");
		Assert.Contains("windows: LoseMenu\n", seen);
		Assert.Contains("label LoseMenu/Coins: Coins: 1", seen);
		Assert.Contains("sprite LoseMenu/Distance record", seen);
		Assert.Contains("sprite LoseMenu/Coins record", seen);
		Assert.Contains("shown 1", seen);
		Assert.Equal("1 1 1 1 12 22 2", See("saved statistics"));
		Assert.Contains("windows: GameScreen\n", Do("click Restart button", "wait 0.1"));
		// Restart begins a new run, so 0.1 s later distance is back under 2 m.
		Assert.InRange(runner.distance, 0.5f, 2f);
	}

	[Fact]
	public void PauseFreezesTheRunUntilResumedOrLeft()
	{
		Start();
		Do("click Start button", "wait 1");
		// Pausing hides the game screen under the pause menu, and distance must stay frozen
		// through two seconds of waiting.
		Assert.Contains("windows: GameScreen (hidden), PauseMenu\n", Do("click Pause button"));
		float distance = runner.distance;
		Do("wait 2");
		Assert.Equal(distance, runner.distance);
		Assert.Contains("windows: GameScreen\n", Do("click Resume button", "wait 1"));
		Assert.True(runner.distance > distance);
		// Leaving for the main menu from pause must set time running again, so the next run is not
		// frozen.
		Assert.Contains("windows: MainScreen\n", Do("click Pause button", "click Main button"));
		Assert.Equal("running", See("time"));
		Assert.Contains("windows: GameScreen\n", Do("click Start button"));
	}

	[Fact]
	public void StoreSellsUpgradeLevelsUpToMaxAndKeepsThem()
	{
		Start("statistics=20000 1 0 0 0 0 0");
		Do("click Store button");
		// The first Sprint level costs 100 of the 20000 coins, leaving 19900.
		string seen = Do("click Sprint upgrade");
		Assert.Contains("label Store/Coins: 19900", seen);
		Assert.Contains("Sprint upgrade: 1 on 2 off", seen);
		// Only five levels are bought, since the saved level is 5 after six clicks; they cost
		// 11100 in all, leaving 8900, and the price then reads MAX without its coin.
		Do("click Sprint upgrade", "click Sprint upgrade", "click Sprint upgrade", "click Sprint upgrade", "click Sprint upgrade");
		Assert.Equal("MAX", See("label Store/Items panel/Sprint upgrade/Price"));
		Assert.Null(See("sprite Store/Items panel/Sprint upgrade/Price/Price coin"));
		Assert.Equal("8900", See("label Store/Coins"));
		Do("click Items toggle");
		// Find skips objects that are inactive in the hierarchy, so the hidden Items panel comes
		// back null.
		Assert.NotNull(GameObject.Find("Costumes panel"));
		Assert.Null(GameObject.Find("Items panel"));
		Do("click Back button");
		// Going back writes the level and the coins to the settings.
		Assert.Equal("5 0 0 0 0", See("saved upgradesLevels"));
		Assert.StartsWith("8900 ", See("saved statistics"));
	}

	[Fact]
	public void StatsShowTheSavedTotals()
	{
		Start("statistics=0 1 5 50 100 300 3");
		string seen = Do("click Stats button");
		// Each of the seven saved numbers lands in its own Stats label.
		Assert.Contains("label Stats/Runs: Runs: 3", seen);
		Assert.Contains("label Stats/Best distance: Best distance: 100", seen);
		Assert.Contains("label Stats/Total distance: Total distance: 300", seen);
		Assert.Contains("label Stats/Best coins: Best coins: 5", seen);
		Assert.Contains("label Stats/Total coins: Total coins: 50", seen);
	}

	[Fact]
	public void OptionsOpenAndGoBack()
	{
		Start();
		Assert.Contains("windows: Options\n", Do("click Options button"));
		Assert.Contains("windows: MainScreen\n", Do("click Back button"));
	}

	[Fact]
	public void EscapePressesTheFirstButtonFoundElseQuits()
	{
		Start();
		// The first interstitial is loaded at start, and a second after a run plus sixty seconds
		// on the main menu.
		Assert.StartsWith("interstitials loaded 1", See("ads"));
		Do("click Options button");
		// Escape goes back from Options, pauses a run, resumes it, leaves the lose screen for the
		// main menu, and quits from the main menu.
		Assert.Contains("windows: MainScreen\n", Do("press Escape"));
		Do("click Start button");
		Assert.Contains("windows: GameScreen (hidden), PauseMenu\n", Do("press Escape"));
		Assert.Contains("windows: GameScreen\n", Do("press Escape", "wait 0.1"));
		Do("fall", "wait 0.1");
		Assert.Contains("windows: MainScreen\n", Do("press Escape"));
		Do("wait 60");
		Assert.StartsWith("interstitials loaded 2", See("ads"));
		Do("press Escape");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void DebugOverlayShowsTheTilt()
	{
		Start();
		// The overlay shows both tilt values as given.
		Assert.Contains("overlay: X 0.2 | Y -0.5", Do("tilt 0.2 -0.5"));
	}

	[Fact]
	public void StatsAreKeptAcrossStarts()
	{
		Start();
		// A run with one coin that ends in a fall must be booked, so that a fresh host reads Runs
		// 1 and Total coins 1.
		Do("click Start button", "wait 1", "hit Coin", "fall", "wait 0.1");
		Restart();
		string seen = Do("click Stats button");
		Assert.Contains("Runs: 1", seen);
		Assert.Contains("Total coins: 1", seen);
	}
}
