/*
 * Drives runs through Scene commands and direct calls: gem-paid items, the save-me countdown after
 * a crash, the game-over panel's results and badges, stats across a restart, menu badges and back
 * buttons. Hit loads known current-run numbers and then reports a collision, so each later
 * assertion can trace those numbers into the panels and totals.
 */
using UnityEngine;
using Xunit;

public class RunTests {
	static void Hit(Scene scene) {
		scene.Do("set Data._Score1RunCurrent 130000");
		scene.Do("set Data._Distance1RunCurrent 43000");
		scene.Do("set Data._CoinCurrent 2600");
		scene.Do("set Data._GemCurrent 4");
		// The collision ends the run in death and opens the save-me panel, as the next test
		// asserts.
		scene.Do("call GameController.collidedWithObstacle 1");
	}

	[Fact]
	public void AnItemCostsAGemAndIsRefusedWhenDeadOutOfGemsOrCombiningMultipliers() {
		Scene scene = Game.Start();
		PanelItemScipts items = PanelItemScipts.instance;
		GameController.UseItem used = GameController.instance._UseItem;
		Data._GemAll = 3;
		Data._NumUtilities[4] = 1;

		// With 3 gems and one item 4 in stock, the item costs one gem, leaving 2 on the label and
		// playing UseItem.
		items.UseItemMultiplier();
		Assert.Equal(2, Data._GemAll);
		Assert.Equal("2", items._lbNumGem.text);
		Assert.Equal("UseItem", items._ShowUseItem.GetComponent<Animator>().state);
		// Refused while the item multiplier is already on, since the two multipliers don't
		// combine.
		items.UseRunMultiplier();
		Assert.False(used._RunMultiplier);

		items.UseStubleProof();
		Assert.False(used._StubleProof);
		Data._NumUtilities[2] = 1;
		// The first try is refused for lack of stock; with one in stock it takes a gem and the
		// stock label drops to "0".
		items.UseStubleProof();
		Assert.True(used._StubleProof);
		Assert.Equal(1, Data._GemAll);
		Assert.Equal("0", items._ListLbNumItem[2].text);

		Data._GemAll = 0;
		items.UseDoubleCoin();
		Assert.False(used._DoubleCoin);

		Data._GemAll = 5;
		// After death every item is refused and the 5 gems stay untouched.
		scene.Do("call GameController.collidedWithObstacle 1");
		items.UseItemCoinMeter();
		Assert.False(used._CoinMeter);
		Assert.Equal(5, Data._GemAll);
	}

	[Fact]
	public void SaveMeEndsTheRunAfterFiveSecondsAndNotWhilePaused() {
		Scene scene = Game.Start();
		GameController game = GameController.instance;
		Hit(scene);
		Assert.True(game._GameState._IsDie);
		Assert.True(UIManager.instance._PanelSaveMe.activeSelf);

		scene.Do("call PanelSaveMeController.Pause true");
		scene.Do("update 400");
		Assert.True(game._GameState._GameActive);
		scene.Do("call PanelSaveMeController.Pause false");
		// Paused updates don't count: the run survives 290 unpaused updates with the bar near 0.03
		// and ends within 20 more, closing save-me and opening game over.
		scene.Do("update 290");
		Assert.True(game._GameState._GameActive);
		Assert.InRange(PanelSaveMeController.instance._ScrollBar.size, 0.02f, 0.04f);

		scene.Do("update 20");
		Assert.False(game._GameState._GameActive);
		Assert.False(UIManager.instance._PanelSaveMe.activeSelf);
		Assert.True(UIManager.instance._PanelOverGame.activeSelf);
	}

	[Fact]
	public void GameOverPanelShowsTheRunItsMultiplierAndItsBadges() {
		Scene scene = Game.Start();
		PannelGameOverController over = PannelGameOverController.instance;
		// Even with DoubleUp at level 2, the panel below shows "1x".
		Data._ValueAbilities[(int)AbilitieType.DoubleUp] = 2;
		Hit(scene);
		scene.Do("update 400");

		Assert.Equal(new[] { "130000", "43000m", "2600", "0", "1x" }, System.Array.ConvertAll(over._lbText, t => t.text));
		Assert.Equal(1f, over._ScrollBar[0].size);
		// The run's 4 gems set the best and the balance, and its 2600 coins go to both the balance
		// and the lifetime total.
		Assert.Equal((4, 4, 2600, 2600), (Data._GemMax1Run, Data._GemAll, Data._CoinAll, Data._CoinTotal));
		Assert.True(Data._LegendaryActive[(int)LB.VDBigTime] && Data._LegendaryActive[(int)LB.VDRocketChange]);
		Assert.True(over._imgNew[0].activeSelf);
		Assert.True(over._imgNew[1].activeSelf);
		Assert.True(PanelMenuController.instance._IsShowNew);

		GameController.instance._UseItem._Multiplier = true;
		over.Load();
		// The item multiplier shows "3x" and the run multiplier "6x".
		Assert.Equal("3x", over._lbText[4].text);
		GameController.instance._UseItem._Multiplier = false;
		GameController.instance._UseItem._RunMultiplier = true;
		// Zero coins leave nothing affordable for the next store badge refresh.
		Data._CoinAll = 0;
		over.Load();
		Assert.Equal("6x", over._lbText[4].text);

		// The store badge is refreshed on one game-over in five.
		over.Load();
		// Loads so far: the game over after Hit, then those at 241, 246, 250 and here, five in
		// all, so the badge set on the first stays; the sixth refreshes it with zero coins and
		// clears it.
		over.Load();
		Assert.True(over._imgNew[1].activeSelf);
		over.Load();
		Assert.False(over._imgNew[1].activeSelf);
		Assert.False(PanelMenuController.instance._IsShowNew);
	}

	[Fact]
	public void StatsShowTheBestsAndTotalsAfterARunAndAtTheNextStart() {
		Scene scene = Game.Start();
		Hit(scene);
		scene.Do("update 400");
		scene.Do("call PanelStatController.ShowStat");
		string[] expected = { "1x", "130000", "43000", "2600", "4", "1", "43000", "2600", "4" };
		Assert.Equal(expected, System.Array.ConvertAll(PanelStatController.instance._ListText, t => t.text));

		Game.Restart().Do("call PanelStatController.ShowStat");
		// Bests and totals come back unchanged at the next start, while the login count rises from
		// 1 to 2.
		expected[(int)StatText._Total_Login] = "2";
		Assert.Equal(expected, System.Array.ConvertAll(PanelStatController.instance._ListText, t => t.text));
	}

	[Fact]
	public void MenuShowsTheChallengeBadgeAndTheStoreBadgeOnlyWhenAsked() {
		Game.Start();
		PanelMenuController menu = PanelMenuController.instance;
		Data._SumLegendary = 2;
		Data._SumPower = 1;
		Data._SumUtilities = 3;

		menu.ShowNew();
		Assert.Equal("2", menu._ListTextNew[0].text);
		Assert.True(menu._ListImgNew[0].activeSelf);
		Assert.False(menu._ListImgNew[1].activeSelf);
		menu._IsShowNew = true;
		menu.ShowNew();
		// The store badge shows only once _IsShowNew is set; its "4" matches _SumPower plus
		// _SumUtilities.
		Assert.Equal("4", menu._ListTextNew[1].text);
		Assert.True(menu._ListImgNew[1].activeSelf);
	}

	[Fact]
	public void BackButtonsMoveBetweenPanels() {
		Game.Start();
		UIManager ui = UIManager.instance;
		PannelGameOverController.instance._imgNew[0].SetActive(true);
		PanelMenuController.instance._ListImgNew[0].SetActive(true);
		ui._PanelStat.SetActive(true);

		// Stat goes back to menu; challenges back hides the challenge badge; menu back returns to
		// game over and hides its badge.
		PanelStatController.instance.btnBack();
		Assert.True(ui._PanelMenu.activeSelf);
		Assert.False(ui._PanelStat.activeSelf);

		ui._PanelChallenges.SetActive(true);
		ChallengeController.instance.btnBack();
		Assert.False(ui._PanelChallenges.activeSelf);
		Assert.False(PanelMenuController.instance._ListImgNew[0].activeSelf);

		PanelMenuController.instance.btnBack();
		Assert.False(ui._PanelMenu.activeSelf);
		Assert.True(ui._PanelOverGame.activeSelf);
		Assert.False(PannelGameOverController.instance._imgNew[0].activeSelf);
	}
}
