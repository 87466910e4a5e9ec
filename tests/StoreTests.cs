/*
 * Checks the store: power-up prices, purchases that leave the balance unchanged when it falls
 * short, choosing an owned power-up, and the new marks and badges kept in step with the balance.
 * Pressing a power-up buys it when not owned and chooses it when owned, and choosing costs
 * nothing.
 */
using Xunit;

public class StoreTests {
	[Fact]
	public void BuyingChargesThePriceAndAShortBalanceChangesNothing() {
		Scene scene = Game.Start();
		PowerUpController power = PowerUpController.instance;
		scene.Do("set Data._CoinAll 1999");
		// 1999 is one short of power-up 1's price of 2000, so nothing changes and the price label
		// stays.
		scene.Do("call PowerUpController.btnBuy 1");
		Assert.Equal(1999, Data._CoinAll);
		Assert.False(Data._ActivePowerUp[1]);
		Assert.Equal("2000", power._ListTextPrice[1].text);

		// Power-up 0 costs 1000: 1999 becomes 999, the price label blanks, the button shows Bought
		// and the store's coin label follows.
		scene.Do("call PowerUpController.btnBuy 0");
		Assert.Equal(999, Data._CoinAll);
		Assert.True(Data._ActivePowerUp[0]);
		Assert.Equal("", power._ListTextPrice[0].text);
		Assert.Equal("Bought", power._ListImageButton[0].sprite.name);
		Assert.Contains("_lbCoin: \"999\"", scene.Do("show PannelStoreStateManager"));
	}

	[Fact]
	public void PressingAnOwnedPowerUpChoosesItAndTheHudFollows() {
		Scene scene = Game.Start();
		PowerUpController power = PowerUpController.instance;
		Data._CoinAll = 6000;
		power.btnBuy(0);
		power.btnBuy(1);
		power.btnBuy(0);
		power.btnBuy(1);

		// 6000 pays 1000 plus 2000, leaving 3000; the repeat presses only choose, and one power-up
		// is chosen at a time, so 1 ends up InUse and the HUD icon follows.
		Assert.Equal(3000, Data._CoinAll);
		Assert.Equal(new[] { false, true, false, false }, Data._ChoosePowerUp);
		Assert.Equal("Bought", power._ListImageButton[0].sprite.name);
		Assert.Equal("InUse", power._ListImageButton[1].sprite.name);
		scene.Do("call PanelMainController.LoadPowerIcon");
		Assert.Equal("PowerIcon1", PanelMainController.instance._PowerUpIcon.sprite.name);

		Data._CoinAll = 0;
		// With no coins, pressing owned power-up 0 still chooses it.
		power.btnBuy(0);
		Assert.Equal(new[] { true, false, false, false }, Data._ChoosePowerUp);
		Assert.Equal(0, Data._CoinAll);
	}

	[Fact]
	public void NewMarksAndBadgesCountAnExactBalance() {
		Game.Start();
		PowerUpController power = PowerUpController.instance;
		PanelMenuController.instance._IsShowNew = true;
		PanelMenuController.instance._ListImgNew[1].SetActive(true);
		Data._CoinAll = 3000;

		// 3000 less 1000 leaves exactly 2000, which still marks power-up 1 as new; buying also
		// clears the menu's store badge.
		power.btnBuy(0);
		Assert.Equal(new[] { false, true, false, false }, System.Array.ConvertAll(power._listImgBtnNew, m => m.activeSelf));
		Assert.Equal("1", power._lbNew[0].text);
		Assert.True(power._imgNew[0].activeSelf);
		Assert.Equal("4", AbilitiesController.instance._lbNew.text);
		Assert.True(UtilitiesController.instance._imgNew.activeSelf);
		Assert.False(PanelMenuController.instance._IsShowNew);
		Assert.False(PanelMenuController.instance._ListImgNew[1].activeSelf);

		// ReloadNew clears the mark on power-up 1 even though the 2000 balance still covers it.
		power.ReloadNew();
		Assert.False(power._listImgBtnNew[1].activeSelf);
	}

	[Fact]
	public void SwitchingTabsHidesTheMarksOfThePageLeftAndBackWorksBeforeAnyTab() {
		Game.Start();
		PowerUpController power = PowerUpController.instance;
		AbilitiesController abilities = AbilitiesController.instance;
		UtilitiesController utilities = UtilitiesController.instance;
		UIManager.instance._PanelStore.SetActive(true);
		abilities._imgNew.SetActive(true);

		// Back works before any tab was chosen: it hides the abilities mark, closes the store and
		// opens the menu.
		power.btnBack();
		Assert.False(abilities._imgNew.activeSelf);
		Assert.False(UIManager.instance._PanelStore.activeSelf);
		Assert.True(UIManager.instance._PanelMenu.activeSelf);

		abilities._imgNew.SetActive(true);
		// Switching tabs hides the new mark and the tab objects of the page left, and records the
		// page shown in _IndexCurrentPageStore.
		power.setTab(true);
		Assert.False(abilities._imgNew.activeSelf);
		Assert.False(abilities._ListObjTab[0].activeSelf);
		Assert.True(power._ListObjTab[0].activeSelf);

		utilities.setTab(true);
		Assert.Equal((int)PageStore.UNILITI, Data._IndexCurrentPageStore);
		Assert.False(power._ListObjTab[0].activeSelf);
		utilities._imgNew.SetActive(true);
		power.setTab(true);
		Assert.False(utilities._imgNew.activeSelf);
		Assert.Equal((int)PageStore.POWER, Data._IndexCurrentPageStore);
	}
}
