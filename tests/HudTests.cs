/*
 * Checks the HUD: score and coin labels shift left by their digit count, 7 units a digit here (4
 * digits give -28, 2 give -14), and the distance notice gets dot separators, a "(m)" suffix and
 * the ScoreNoti animation at half speed.
 */
using UnityEngine;
using Xunit;

public class HudTests {
	[Fact]
	public void PlacesScoreAndCoinByTheirDigitsAndDotsTheDistance() {
		Scene scene = Game.Start();
		scene.Do("call PanelMainController.ShowScore 1234");
		scene.Do("call PanelMainController.ShowCoin 56");
		scene.Do("call PanelMainController.ShowDistanceNoti 1005000");

		string shown = scene.Do("show PanelMainController");
		Assert.Contains("_lbScore: \"1234\"", shown);
		Assert.Contains("_tfScore: at (-28, -30)", shown);
		Assert.Contains("_tfCoin: at (-14, -94)", shown);
		Assert.Contains("_lbDestanceNoti: \"1.005.000 (m)\"", shown);
		Animator noti = PanelMainController.instance._lbDestanceNoti.GetComponentInParent<Animator>();
		Assert.Equal("ScoreNoti", noti.state);
		Assert.Equal(0.5f, noti.speed);
	}
}
