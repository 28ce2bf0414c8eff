/*
 * Starts runs and checks play: lane changes, jumps, firing a missile or braking, crashes, pause
 * and resume, reset and home from the pause screen, the end of a run, hits on cars and road
 * objects, distance on a curve, and the zone history. Most tests start a run, clear any traffic
 * that would get in the way, and then either use player commands or send raw mouse input to Update
 * through Touch. Touch lets a gesture be checked partway through, before the button is released.
 */
using System;
using System.Threading;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	/// <summary>Mouse button 0 as the engine hands it to the game in one Update: pressed, held or released at x, y.</summary>
	void Touch(float x, float y, bool down = false, bool up = false)
	{
		// Every call sets all three button flags, so no flag carries over from the call before.
		// Held stays true except on a release.
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mouseButtonDown = down;
		Input.mouseButtonHeld = !up;
		Input.mouseButtonUp = up;
		scene.renderingEngine.SendMessage("Update");
	}

	[Fact]
	public void SwipesLeftAndRightChangeTheHerosLane()
	{
		GameController game = StartRun();
		// Other cars are cleared so that nothing blocks the change. A swipe moves the hero 2 lane
		// units: left subtracts 2 and right adds them back.
		int lane = game.m_hero.lane;
		game.otherCarList.Clear();
		Run("swipe left");
		Assert.Equal(lane - 2, game.m_hero.lane);
		game.otherCarList.Clear();
		Run("swipe right");
		Assert.Equal(lane, game.m_hero.lane);
	}

	[Fact]
	public void ACrashWithACarInTheTargetLaneCostsCoinsAndSnapsBack()
	{
		GameController game = StartRun();
		Hero hero = game.m_hero;
		int lane = hero.lane;
		game.otherCarList.Clear();
		OtherCars car = new OtherCars(lane - 2, 0, 0);
		// The car sits in the lane to the left, level with the hero, half a unit from the centre
		// of the hero's lane.
		car.m_centre[0] = game.virtualPoint[0] + lane - 0.5f;
		car.m_centre[1] = hero.m_centre[1];
		car.m_centre[2] = game.virtualPoint[2];
		game.otherCarList.Add(car);
		game.coinsCollected = 100;

		// Pressing at x 320 and then moving to 280 makes a 40-pixel drag to the left in the second
		// Update, steering into the car.
		Touch(320, 480, down: true);
		Touch(280, 480);

		// The crash takes the car's crash damage off the coins, puts the hero back at the centre
		// of its own lane and sets its speed to 0.6.
		Assert.Equal(100 - (int)Common.carlist[0].carCrashDamage, game.coinsCollected);
		Assert.Equal(game.virtualPoint[0] + lane, hero.m_centre[0], 3);
		Assert.Equal(0.6f, hero.speed);
		Assert.True(AudioManager.instance.crash.isPlaying);
	}

	[Fact]
	public void ASwipeUpJumps()
	{
		GameController game = StartRun();
		Assert.Equal(0, game.m_hero.jumpCounter);
		Run("swipe up");
		Assert.True(game.m_hero.jumpCounter > 0);
	}

	[Fact]
	public void ASwipeDownFiresTheWaitingMissileAndBrakesWhenNoneIsLeft()
	{
		GameController game = StartRun();
		Missile missile = game.missile;
		// A run begins with a missile waiting, and a swipe down launches it.
		Assert.True(missile.missileStatic);
		Run("swipe down");
		Assert.False(missile.missileStatic);

		// With no missiles left, a 40-pixel drag down brakes: speed drops to 0.1 and the speed
		// before is kept in beforeBreakSpeed. The release restores that speed.
		game.missilesLeft = 0;
		float speed = game.m_hero.speed;
		Touch(320, 480, down: true);
		Touch(320, 440);
		Assert.Equal(0.1f, game.m_hero.speed);
		Assert.Equal(speed, game.m_hero.beforeBreakSpeed);
		Touch(320, 440, up: true);
		Assert.Equal(speed, game.m_hero.speed);
	}

	[Fact]
	public void PauseAndResumeBankThePlayedTimeAndLeaveOutThePause()
	{
		GameController game = StartRun();
		// The start is backdated by 5 seconds, so the played time banked when back pauses the run
		// is about 5 seconds.
		game.GameStartTime = DateTime.Now.AddSeconds(-5);
		Run("back");
		Assert.Equal(GameScreens.Pause, Game.currentScreen);
		Assert.True(scene.renderingEngine.pauseScreen.activeSelf);
		Assert.InRange(game.pausedTimeElapsed.TotalSeconds, 5, 6);
		float distance = game.distanceCovered;
		// A second spent paused, followed by frames, must not add any distance.
		Thread.Sleep(1100);
		Run("frames 5");
		Assert.Equal(distance, game.distanceCovered);

		Run("click pauseScreenResumeButton");
		Assert.Equal(GameScreens.Play, Game.currentScreen);
		Assert.False(GameController.gamePaused);
		// After resuming, the time elapsed is the banked 5 seconds, and the paused second is not
		// counted.
		Assert.Equal(5, game.timeElapsed.TotalSeconds);
	}

	[Fact]
	public void ThePauseScreenResetsTheRunOrGoesHome()
	{
		// Giving map 1 the stars it needs lets the run start there. The reset must keep location
		// index 1.
		Common.flagsTaken[0] = Game.mapStarsRequired[1];
		Run("click mapTabButton", "click homeScreenMapTabRightArrowButton");
		GameController first = StartRun();
		Run("back", "click pauseScreenResetButton");
		GameController second = GameController.gameInstance;
		Assert.NotSame(first, second);
		// The reset builds a new controller, and the old one lets go of its hero.
		Assert.Null(first.m_hero);
		Assert.Equal(1, GameController.locationIndex);
		Assert.Equal(GameScreens.Play, Game.currentScreen);

		Run("back", "click pauseScreenHomeButton");
		Assert.Null(second.m_hero);
		Assert.Equal(GameScreens.Menu, Game.currentScreen);
		Assert.True(Game.isHomeScreenVisible);
		Assert.True(scene.renderingEngine.menuScreen.activeSelf);
	}

	[Fact]
	public void TheRunEndsWhenTheCoinBudgetRunsOutAndTheMenuShowsTheNewBest()
	{
		// A best of 10 is low enough for the run's distance to beat it.
		Game.bestScore = 10;
		GameController game = StartRun();
		// Frames run until the run leaves Play, up to 20000 of them.
		for (int i = 0; i < 20000 && Game.currentScreen == GameScreens.Play; i++) scene.Frame();

		Assert.Equal(GameScreens.Menu, Game.currentScreen);
		Assert.True(game.gameOver);
		Assert.Equal(1, Game.gamesPlayed);
		Assert.True(game.distanceCovered > 10);
		Assert.Equal(game.distanceCovered, Game.bestScore);
		Run("frames 1");
		Assert.Contains("textCanvas[12]: " + Game.bestScore.ToString("0.0") + "m\n", player.Show());
		// After a restart the best is read back from the settings file.
		Restart();
		Assert.Equal(game.distanceCovered, Game.bestScore);
	}

	[Fact]
	public void AMissileHitOnACarExplodesAtAnAudiblePitch()
	{
		GameController game = StartRun();
		game.otherCarList.Clear();
		Run("swipe down");
		Missile missile = game.missile;
		// The target car sits in the missile's lane, one road segment ahead of the hero.
		OtherCars car = new OtherCars(missile.lane, game.roadIndexOfHero + 1, 0);
		game.otherCarList.Add(car);
		// From here every random draw is 0, so the pitch the game picks for the explosion is
		// fixed.
		DrawZero();
		FramesUntil(() => car.destroyed, 100);
		Assert.Equal(0.8f, AudioManager.instance.missile_explode.pitch);
	}

	[Fact]
	public void AHitCarAndAHitRoadObjectLandAndAreRemoved()
	{
		GameController game = StartRun();
		int ahead = game.roadIndexOfHero + 2;
		OtherCars car = new OtherCars(game.m_hero.lane, ahead, 0);
		staticObjects rock = new staticObjects(game.m_hero.lane, ahead, 0, 0);
		game.otherCarList.Add(car);
		game.staticBaracadesList.Add(rock);
		// Both objects sit two segments ahead in the hero's lane. Once contact starts, each should
		// land and leave its list within 10 frames.
		car.startContact();
		rock.startContact();
		Run("frames 10");
		Assert.DoesNotContain(car, game.otherCarList);
		Assert.DoesNotContain(rock, game.staticBaracadesList);
	}

	[Fact]
	public void OnALeftCurveTheCarCoversHalfItsSpeedAsOnAStraight()
	{
		GameController game = StartRun();
		game.otherCarList.Clear();
		// Every list is cleared so that nothing touches the hero while it moves.
		game.coinsList.Clear();
		game.powerList.Clear();
		game.staticBaracadesList.Clear();
		game.staticVlcList.Clear();
		RoadSegment straight = game.roadSegmentList[game.roadIndexOfHero];
		float[,] entry = new float[2, 3];
		for (int i = 0; i < 3; i++)
		{
			entry[0, i] = straight.outerSquareVertices[0, i];
			entry[1, i] = straight.outerSquareVertices[1, i];
		}
		// The hero's segment is replaced by one built from the same two entry vertices and the
		// value -29.
		game.roadSegmentList[game.roadIndexOfHero] = new RoadSegment(entry, -29);
		float distance = game.distanceCovered;
		game.m_hero.AdjustPositions();
		// One AdjustPositions step on this segment adds half the hero's speed to the distance,
		// checked to three decimals.
		Assert.Equal(game.m_hero.speed / 2, game.distanceCovered - distance, 3);
	}

	[Fact]
	public void TheZoneHistoryTakesTheNewZone()
	{
		// No run is started here, so the controller made at the menu start is used.
		GameController game = GameController.gameInstance;
		int[] before = (int[])game.last5Zone.Clone();
		game.selectZoneAndRoadSegment();
		// The last five zones shift left by one and the new zone, expected to be 2, goes at the
		// end.
		Assert.Equal(new[] { before[1], before[2], before[3], before[4], 2 }, game.last5Zone);
	}
}
