/*
 * Xunit tests that drive a running game through the GameTest helpers and check its audio and
 * settings state. Scripted clicks go through Run, Restart reloads the game, and player.Show
 * returns a text dump of the visible screen for the Contains checks. The tests cover the coin
 * sound pool, the mute button and its persistence, the tutorial switch, and the rate buttons.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
	[Fact]
	public void ACoinPickedUpPlaysACoinSourceAndASecondOneTakesTheNextFree()
	{
		GameController game = StartRun();
		int coins = game.coinsCollected;
		// Removing existing coins leaves only the two placed below to be collected in this frame.
		game.coinsList.Clear();
		AudioSource[] pool = AudioManager.instance.coin;
		// Stopping every source frees the whole pool, so the two pickups must take sources 0 and
		// 1.
		foreach (AudioSource source in pool) source.Stop();
		for (int i = 0; i < 2; i++)
		{
			Coin coin = new Coin(game.m_hero.lane, 0, 0);
			// Copying the hero's centre into the coin puts it on top of the hero so the next frame
			// collects it.
			game.m_hero.m_centre.CopyTo(coin.m_centre, 0);
			game.coinsList.Add(coin);
		}

		Run("frames 1");

		Assert.Equal(coins + 2, game.coinsCollected);
		Assert.True(pool[0].isPlaying && pool[1].isPlaying);
		Assert.False(pool[2].isPlaying);
		// Sources 0 and 1 are playing, so the first free index is 2.
		Assert.Equal(2, AudioManager.instance.freeCoinSoundIndex());
	}

	[Fact]
	public void TheSoundButtonMutesSoundAndMusicAndTheChoiceSurvivesARestart()
	{
		Assert.Contains("homeScreenSettingSoundButtonOn\n", player.Show());
		Run("click soundButton");

		// Here 0 means muted; clicking the Off button below sets it back to 1.
		Assert.Equal(0, Game.musicMuted);
		Assert.Contains(" homeScreenSettingSoundButtonOff\n", player.Show());
		Assert.DoesNotContain("homeScreenSettingSoundButtonOn", player.Show());
		Assert.True(AudioManager.instance.skid.mute && AudioManager.instance.coin[3].mute && AudioManager.instance.gameplaySTK.mute);

		Restart();
		Assert.Equal(0, Game.musicMuted);
		Assert.Contains(" homeScreenSettingSoundButtonOff\n", player.Show());
		Assert.True(AudioManager.instance.hit[0].mute && AudioManager.instance.powerSTK.mute);

		Run("click homeScreenSettingSoundButtonOff");
		Assert.Equal(1, Game.musicMuted);
		Assert.False(AudioManager.instance.horn1.mute || AudioManager.instance.gameplaySTK.mute);
	}

	[Fact]
	public void TheTutorialSwitchFlipsSwapsItsIconsAndIsKept()
	{
		Run("click helpButton");
		Assert.True(Game.tutorialOn);
		Assert.True(scene.renderingEngine.homeScreenSettingTutorialButtonOn.gameObject.activeInHierarchy);
		Run("click homeScreenSettingTutorialButtonOn");
		Assert.False(Game.tutorialOn);
		Assert.False(scene.renderingEngine.homeScreenSettingTutorialButtonOn.gameObject.activeSelf);
		Assert.True(scene.renderingEngine.homeScreenSettingTutorialButtonOFF.gameObject.activeInHierarchy);
		Restart();
		Assert.False(Game.tutorialOn);
	}

	[Fact]
	public void TheRateButtonsOpenTheStorePage()
	{
		StringWriter output = new StringWriter();
		TextWriter console = System.Console.Out;
		// Redirecting Console.Out captures each "open" line; the finally block restores it even if
		// Run throws.
		System.Console.SetOut(output);
		try
		{
			Run("click rateButton", "click helpButton", "click homeScreenSettingRateNowButton");
		}
		finally
		{
			System.Console.SetOut(console);
		}
		// Only rateButton and homeScreenSettingRateNowButton open the page, so two lines are
		// expected; helpButton adds none.
		Assert.Equal("open " + StoreVariables.gameURL + "\nopen " + StoreVariables.gameURL + "\n", output.ToString());
	}
}
