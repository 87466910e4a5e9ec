/*
 * A trigger placed ahead of a corner. When the player's front collider enters while running
 * straight, it arms player._CheckTurn and enables the current patch's turn collider if the patch
 * is a turning type. On exit, a player who has already picked a direction and is not flying is
 * slid that way.
 */
using UnityEngine;

public class CheckTurnFrontControler : MonoBehaviour {

    public static CheckTurnFrontControler instance;

    PlayerControler player;
    PatchesRandomizer _PatchRandom;


    private void Awake () {
        instance = this;
    }

    void Start () {
        player = PlayerControler.instance;
        _PatchRandom = PatchesRandomizer.instance;
    }

    void OnTriggerEnter (Collider other) {
        if (other.name == "PlayerFrontCollider" && player._TurnDirection == PlayerControler.StrafeDirection.straight) {
            player._CheckTurn = true;
        }


        // Runs for any collider that enters, not only the player's front collider.
        MapScripts mapscript = _PatchRandom.goCurrentPatch.GetComponent<MapScripts>();
        if (mapscript._MapType == MapScripts.MapType.Ro_TL || mapscript._MapType == MapScripts.MapType.Ro_TR || mapscript._MapType == MapScripts.MapType.Ro_TT) {
            mapscript._CheckTurnCollider.enabled = true;
        }


    }

    private void OnTriggerExit (Collider other) {

        if (other.name == "PlayerFrontCollider" && player._TurnDirection != PlayerControler.StrafeDirection.straight && !player._IsFly) {
            player.SlidePlayer(player._TurnDirection);
        }

    }
}
