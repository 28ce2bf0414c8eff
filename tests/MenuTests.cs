/*
 * Drives the home menu through the player's text commands. It checks the game's static state and
 * the scene's panels: tab switching, the car and map arrows and their star locks, refusing a start
 * on a locked choice, and progress that survives a restart.
 */
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void TabButtonsSwitchTheTabAndItsPanel()
	{
		Run("click mapTabButton");
		Assert.Equal(2, Game.currentTab);
		Assert.True(scene.renderingEngine.mapTab.activeSelf);
		Assert.False(scene.renderingEngine.carTab.activeSelf);

		Run("click storeTabButton");
		Assert.True(scene.renderingEngine.storeTab.activeSelf);
		Run("click rankTabButton");
		Assert.True(scene.renderingEngine.rankTab.activeSelf);
		// The help button opens tab 5, which is the settings panel, and hides the panel shown
		// before.
		Run("click helpButton");
		Assert.Equal(5, Game.currentTab);
		Assert.True(scene.renderingEngine.settingTab.activeSelf);
		Assert.False(scene.renderingEngine.rankTab.activeSelf);

		Run("click carTabButton");
		// Show lists the screen and tab, then the active panels on the next line.
		Assert.Contains("screen Menu, tab 1\npanels: menuScreen carTab\n", player.Show());
	}

	[Fact]
	public void ArrowsChooseCarAndMapWithinTheirRangeAndShowTheStarsALockNeeds()
	{
		// At car 0 the left arrow stays at 0. Car 0 needs no stars, so no lock count appears in
		// textCanvas[11].
		Run("click homeScreenCarTabLeftArrowButton");
		Assert.Equal(0, Game.currentCar);
		Assert.DoesNotContain("textCanvas[11]", player.Show());
		Run("click homeScreenCarTabRightArrowButton");
		Assert.Equal(1, Game.currentCar);
		Assert.Contains("textCanvas[11]: " + Game.carStarsRequired[1] + "\n", player.Show());
		// Twelve more clicks from car 1 stop at 11 rather than wrapping round, which would give 1.
		for (int i = 0; i < 12; i++) Run("click homeScreenCarTabRightArrowButton");
		Assert.Equal(11, Game.currentCar);

		Run("click mapTabButton", "click homeScreenMapTabRightArrowButton");
		Assert.Equal(1, Game.currentMap);
		Assert.Contains("textCanvas[11]: " + Game.mapStarsRequired[1] + "\n", player.Show());
		// From map 1, two more clicks stay at 2, so 2 is the last map index.
		Run("click homeScreenMapTabRightArrowButton", "click homeScreenMapTabRightArrowButton");
		Assert.Equal(2, Game.currentMap);

		// Giving exactly the stars map 2 needs unlocks it. After one frame the count leaves
		// textCanvas[11] and appears in textCanvas[13].
		Common.flagsTaken[0] = Game.mapStarsRequired[2];
		Run("frames 1");
		Assert.DoesNotContain("textCanvas[11]", player.Show());
		Assert.Contains("textCanvas[13]: " + Game.mapStarsRequired[2] + "\n", player.Show());
	}

	[Fact]
	public void StartIsRefusedWhileTheCarOrMapIsLockedAndStartsARunOtherwise()
	{
		// Car 1 is locked while no stars are held, so the start is refused and the menu stays.
		Run("click homeScreenCarTabRightArrowButton", "click homeScreenStartButton");
		Assert.Equal(GameScreens.Menu, Game.currentScreen);
		Assert.True(Game.isHomeScreenVisible);

		Run("click homeScreenCarTabLeftArrowButton", "click mapTabButton", "click homeScreenMapTabRightArrowButton", "click homeScreenStartButton");
		Assert.Equal(GameScreens.Menu, Game.currentScreen);

		// A start that succeeds replaces the controller, and the old controller lets go of its
		// hero.
		GameController before = GameController.gameInstance;
		Run("click homeScreenMapTabLeftArrowButton", "click homeScreenStartButton");
		Assert.Equal(GameScreens.Play, Game.currentScreen);
		Assert.False(Game.isHomeScreenVisible);
		Assert.NotSame(before, GameController.gameInstance);
		Assert.Null(before.m_hero);
		Assert.Contains("distanceValue: ", player.Show());
		Assert.Contains("starValue: 00\n", player.Show());
	}

	[Fact]
	public void ProgressIsKeptAcrossARestart()
	{
		Game.bestScore = 321.5f;
		Game.gamesPlayed = 4;
		Common.flagsTaken[1] = 2;
		Game.starsBought = 3;
		Game.car2 = true;
		// Save writes these values to the settings file that Restart keeps, and the new start
		// reads them back.
		Game.Save();

		Restart();

		Assert.Equal(321.5f, Game.bestScore);
		Assert.Equal(4, Game.gamesPlayed);
		// The expected 5 is the 2 flags set on map 1 plus the 3 stars bought.
		Assert.Equal(5, Game.total_flag());
		Assert.True(Game.car2);
		Assert.False(Game.car1);
		// textCanvas[12] shows the best score with one decimal, followed by m.
		Assert.Contains("textCanvas[12]: 321.5m\n", player.Show());
	}
}
