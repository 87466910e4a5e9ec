/*
 * Checks that Data's saved fields survive a restart, that LoadNumNew counts what is ready to claim
 * or buy, and that ChallengeController turns legendary flags and ability levels into buttons,
 * icons, bars and a multiplier raise. Each test opens with Game.Start, which deletes the prefs
 * file and reruns Data's static constructor, so no test sees another's state.
 */
using Xunit;

public class DataTests {
	[Fact]
	public void WalletFlagsAndStockComeBackAtTheNextStart() {
		Scene scene = Game.Start();
		Assert.Equal(1, Data._Multiplier);
		scene.Do("set Data._CoinAll 5000");
		// Power-up 0 costs 1000, so the 5000 set here becomes the 4000 read back after Restart.
		scene.Do("call PowerUpController.btnBuy 0");
		Data._GemAll = 7;
		Data._Multiplier = 3;
		Data.SaveMoney();
		Data._LegendaryActive[2] = true;
		Data.SaveLegendary();
		Data._LegendaryCollect[2] = true;
		Data.SaveLegendaryCollect();
		Data._NumUtilities[4] = 2;
		Data.SaveUtilities();

		// Restart keeps the prefs file, so the constructor reads back what the calls above wrote.
		Game.Restart();
		Assert.Equal(4000, Data._CoinAll);
		Assert.Equal(7, Data._GemAll);
		Assert.Equal(3, Data._Multiplier);
		Assert.True(Data._ActivePowerUp[0]);
		Assert.True(Data._LegendaryActive[2]);
		Assert.True(Data._LegendaryCollect[2]);
		Assert.Equal(2, Data._NumUtilities[4]);
	}

	[Fact]
	public void LoadNumNewCountsWhatTheCoinsPayForAnExactBalanceIncluded() {
		Game.Start();
		Data._CoinAll = 2000;
		Data._ActivePowerUp[0] = true;
		Data._ValueAbilities[1] = 5;
		Data._LegendaryActive[0] = true;
		Data._LegendaryActive[2] = true;
		Data._LegendaryCollect[2] = true;

		// Legendary 0 is earned but unclaimed and legendary 2 is already claimed, so _SumLegendary
		// is 1; a balance of exactly 2000 still counts toward _SumPower.
		Data.LoadNumNew();
		Assert.Equal(1, Data._SumLegendary);
		Assert.Equal(1, Data._SumPower);
		Assert.Equal(3, Data._SumAbilities);
		Assert.Equal(5, Data._SumUtilities);
	}

	[Fact]
	public void ChallengesShowCollectButtonsAndAClaimRaisesTheMultiplierOnce() {
		Game.Start();
		ChallengeController challenge = ChallengeController.instance;
		Data._LegendaryActive[2] = true;
		Data._LegendaryActive[4] = true;
		Data._LegendaryCollect[4] = true;
		Data.LoadNumNew();

		challenge.Load();
		Assert.True(challenge._btnCollect[2].activeSelf);
		Assert.False(challenge._btnCollect[4].activeSelf);
		Assert.Equal("1", challenge._lbSumCollect.text);
		Assert.Same(challenge._Sprite[(int)Icon.Oztraveler], challenge._Icon[4].sprite);
		Assert.False(challenge._Collect[4].enabled);

		// Claiming legendary 2 raises the multiplier from 1 to 2 and writes it to PlayerPrefs at
		// once; with nothing left to claim, the sum badge hides.
		challenge.CollectLegendary(2);
		Assert.Equal(2, Data._Multiplier);
		Assert.Equal(2, UnityEngine.PlayerPrefs.GetInt("Multiplier"));
		Assert.False(challenge._imgSumCollect.activeSelf);
		Assert.False(challenge._btnCollect[2].activeSelf);
		Assert.Same(challenge._Sprite[(int)Icon.BigTime], challenge._Icon[2].sprite);
		Assert.True(challenge._PopupCongation.activeSelf);
	}

	[Fact]
	public void UpgradeEarnsWellRoundOnceEveryAbilityHasALevel() {
		Game.Start();
		ChallengeController challenge = ChallengeController.instance;
		Data._ValueAbilities = new[] { 1, 2, 5, 1, 0 };
		// One ability is still at level 0, so the WellRound bar reads 4 of 5, 0.8, and the flag
		// stays off.
		challenge.Upgrade();
		Assert.False(Data._LegendaryActive[(int)LB.VDWellRound]);
		Assert.Equal(0.8f, challenge._ScrollBar[6].size);

		Data._ValueAbilities[4] = 1;
		challenge.Upgrade();
		Assert.True(Data._LegendaryActive[(int)LB.VDWellRound]);
		Assert.False(Data._LegendaryActive[(int)LB.VDTrulyPowerful]);
	}
}
