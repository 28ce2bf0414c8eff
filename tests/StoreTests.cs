/*
 * Tests for the store and car purchase flows. Billing.SetPaidForTest(true) makes purchases
 * succeed; without it every buy and restore leaves stars, ads and cars unchanged. Some tests call
 * Restart to check that purchases persist.
 */
using Xunit;

public class StoreTests : GameTest
{
	/// <summary>
	/// Clicks the right arrow car times, stepping the car tab that many positions; ChooseCar(11)
	/// leads to carIndex 11.
	/// </summary>
	void ChooseCar(int car)
	{
		for (int i = 0; i < car; i++) Run("click homeScreenCarTabRightArrowButton");
	}

	[Fact]
	public void UnpaidBuysAndRestoresChangeNothing()
	{
		Run("click storeTabButton", "click homeScreenStoreBuyStar3Button", "click homeScreenStoreBuyStar8Button",
			"click homeScreenStoreBuyStar15Button", "click homeScreenStoreRemoveAdsButton", "click homeScreenStoreRestoreButton");
		Run("click carTabButton");
		ChooseCar(10);
		// The car is not bought, so Start must leave the game on the Menu screen.
		Run("click homeScreenCarTabBuyButton", "click homeScreenStartButton");

		Assert.Equal(0, Game.starsBought);
		Assert.Equal(0, Game.adsRemoved);
		Assert.False(Game.car1);
		Assert.Equal(GameScreens.Menu, Game.currentScreen);
		// textCanvas[13] shows the star total, still 0 after the unpaid buys.
		Assert.Contains("textCanvas[13]: 0\n", player.Show());
	}

	[Fact]
	public void PaidBuysRaiseTheStarTotalAndRemoveTheAdsButton()
	{
		Billing.SetPaidForTest(true);
		Run("click storeTabButton", "click homeScreenStoreBuyStar8Button", "click homeScreenStoreRemoveAdsButton");

		Assert.Contains("textCanvas[13]: 8\n", player.Show());
		Assert.Equal(1, Game.adsRemoved);
		Assert.False(scene.renderingEngine.homeScreenStoreRemoveAdsButton.gameObject.activeSelf);
		Restart();
		Assert.Contains("textCanvas[13]: 8\n", player.Show());
		Assert.Equal(1, Game.adsRemoved);
	}

	[Fact]
	public void APaidCarBuyUnlocksTheCarForTheStartButtonAndARestoreBringsItBack()
	{
		Billing.SetPaidForTest(true);
		ChooseCar(11);
		Assert.True(scene.renderingEngine.homeScreenCarTabBuyButton.gameObject.activeInHierarchy);
		Run("click homeScreenCarTabBuyButton");
		Assert.True(Game.car2);
		Assert.False(scene.renderingEngine.homeScreenCarTabBuyButton.gameObject.activeSelf);

		// Clearing ownership by hand means only the restore below can set car2 again.
		Game.car2 = false;
		Run("click storeTabButton", "click homeScreenStoreRestoreButton", "click carTabButton", "click homeScreenStartButton");
		Assert.True(Game.car2);
		Assert.Equal(GameScreens.Play, Game.currentScreen);
		Assert.Equal(11, GameController.gameInstance.carIndex);
	}
}
