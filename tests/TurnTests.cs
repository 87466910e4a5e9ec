/*
 * Plays corner turns through trigger enter and exit commands and checks the patch placement, the
 * tutorial hint, the direction reset and deaths. Turn enters the front trigger and then the turn
 * trigger, sets a direction, leaves the turn trigger and runs 5 updates, so the turn is judged on
 * leaving with the direction chosen.
 */
using Xunit;

public class TurnTests {
	static void Turn(Scene scene, string direction) {
		scene.Do("enter CheckTurnFrontControler PlayerFrontCollider");
		scene.Do("enter CheckTurnControler PlayerFrontCollider");
		scene.Do("set PlayerControler._TurnDirection " + direction);
		scene.Do("exit CheckTurnControler PlayerFrontCollider");
		scene.Do("update 5");
	}

	[Fact]
	public void ARightTurnOnRoTRTurnsThePatchNinetyDegreesAboutTheCorner() {
		Scene scene = Game.Start();
		TutorialManager.instance.TutoTurn(true);
		// A right turn moves the corner patch from (0, 0, 20) to (10, 0, 30), turns it -90 degrees
		// about y and shows the next patch, clears the tutorial hint and resets the direction to
		// straight.
		Turn(scene, "right");

		string shown = scene.Do("show MapScripts");
		Assert.Contains("CornerPatch (shown) at (10, 0, 30) turned (0, -90, 0)", shown);
		Assert.Contains("NextPatch (shown)", shown);
		Assert.False(TutorialManager.instance._isTurnActive);
		Assert.False(TutorialManager.instance._TurnHint.activeSelf);
		Assert.Equal(PlayerControler.StrafeDirection.straight, PlayerControler.instance._TurnDirection);
		Assert.False(GameController.instance._GameState._IsDie);
	}

	[Theory]
	[InlineData("left")]
	[InlineData("straight")]
	public void ATurnTheCornerDoesNotAllowIsAHit(string direction) {
		Scene scene = Game.Start();
		// A direction the corner doesn't allow is a hit: the corner patch stays at (0, 0, 20) and
		// the next patch stays hidden.
		Turn(scene, direction);

		Assert.True(GameController.instance._GameState._IsDie);
		Assert.True(UIManager.instance._PanelSaveMe.activeSelf);
		Assert.Contains("CornerPatch (shown) at (0, 0, 20) turned (0, 0, 0)", scene.Do("show MapScripts"));
		Assert.False(PatchesRandomizer.instance.goNextPatch.activeSelf);
	}

	[Fact]
	public void AFlyingRunnerTakesTheCornersDirection() {
		Scene scene = Game.Start();
		Data._GemAll = 1;
		Data._NumUtilities[1] = 1;
		scene.Do("call PanelItemScipts.UseHeadStart");
		Assert.True(PlayerControler.instance._IsFly);

		scene.Do("enter CheckTurnControler PlayerFrontCollider");
		// A flying runner gets its direction from the corner type on entering the trigger: right
		// for the corner in place, left for Ro_TL.
		Assert.Equal(PlayerControler.StrafeDirection.right, PlayerControler.instance._TurnDirection);
		scene.Do("set MapScripts._MapType Ro_TL");
		scene.Do("enter CheckTurnControler PlayerFrontCollider");
		Assert.Equal(PlayerControler.StrafeDirection.left, PlayerControler.instance._TurnDirection);
	}

	[Fact]
	public void LeavingTheFrontTriggerWithADirectionMovesTheRunnerOneLane() {
		Scene scene = Game.Start();
		PlayerControler player = PlayerControler.instance;
		scene.Do("enter CheckTurnFrontControler PlayerFrontCollider");
		Assert.True(PatchesRandomizer.instance.goCurrentPatch.GetComponent<MapScripts>()._CheckTurnCollider.enabled);

		// Each exit with left puts x at -1 and resets the direction, so a second exit leaves x at
		// -1, not -2.
		for(int i = 0; i < 2; i++) {
			scene.Do("set PlayerControler._TurnDirection left");
			scene.Do("exit CheckTurnFrontControler PlayerFrontCollider");
			Assert.Equal(-1f, player.transform.position.x);
			Assert.Equal(PlayerControler.StrafeDirection.straight, player._TurnDirection);
		}
	}
}
