/*
 * Turns the current patch at a corner once the player's front collider has passed through this
 * trigger. OnTriggerEnter arms player._CheckTurn. OnTriggerExit turns that into _IsRotation and
 * disables this object's BoxCollider, so the trigger fires once. Update then rotates the patch by
 * _angleChange per frame and strafes the player the same way until the count passes 90. At that
 * point it shows the next patch and closes any turn tutorial. A turn direction the patch type does
 * not allow is treated as an obstacle hit.
 */
using UnityEngine;

public class CheckTurnControler : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so if several exist, the last one to wake is the one reached through it.
    /// </summary>
    public static CheckTurnControler instance;

    PatchesRandomizer _PatchRandom;
    PlayerControler player;
    private bool _IsRotation;
    /// <summary>
    /// Degrees per frame. Values that do not divide 90 stop short: with 40, the patch turns at
    /// counts 40 and 80 and ends at 120, so it turns 80 degrees in all.
    /// </summary>
    public float _angleChange = 30f;
    /// <summary>
    /// Running total of _angleChange for the current turn, reset to 0 when the turn ends.
    /// </summary>
    private float _angleCount;
    private GameController _GameController;
    private TutorialManager _Tuto;

    private void Awake () {
        instance = this;
    }


    /// <summary>
    /// Read in Start rather than Awake, so the other singletons have set their instance fields in
    /// their own Awake.
    /// </summary>
    void Start () {
        _GameController = GameController.instance;
        _PatchRandom = PatchesRandomizer.instance;
        player = PlayerControler.instance;
        _Tuto = TutorialManager.instance;
    }

    void Update () {

        // While the game is inactive nothing advances, so a turn in progress pauses with the game.
        if (_GameController._GameState._GameActive) {

            if (_IsRotation) {
                if (player._TurnDirection == PlayerControler.StrafeDirection.right) {
                    MapScripts mapscript = _PatchRandom.goCurrentPatch.GetComponent<MapScripts>();
                    // Ro_TT allows either direction. A right turn on a Ro_TL patch goes to the
                    // else branch and counts as a collision.
                    if (mapscript._MapType == MapScripts.MapType.Ro_TR || mapscript._MapType == MapScripts.MapType.Ro_TT) {
                        Vector3 centerobj = mapscript._CenterObj.transform.position;
                        _angleCount += _angleChange;
                        // With the default 30, the patch turns at counts 30, 60 and 90, 90 degrees
                        // in all; the fourth frame reaches 120 and ends the turn without rotating.
                        if (_angleCount > 90f) {
                            player._TurnDirection = PlayerControler.StrafeDirection.straight;
                            _angleCount = 0f;
                            _IsRotation = false;
                            // The next patch is shown only after the rotation has finished.
                            _PatchRandom.goNextPatch.SetActive(true);
                            if (_Tuto._isTurnActive || _Tuto._isTurnLeftActive || _Tuto._isTurnRightActive)
                            {
                                _Tuto.TutoTurn(false);
                            }

                        } else {
                            // Right turns rotate by -_angleChange and left turns by +_angleChange,
                            // so the patch swings the opposite way for each side.
                            _PatchRandom.goCurrentPatch.transform.RotateAround(centerobj, Vector3.up, -_angleChange);
                        }

                        // Runs on every frame of the turn, including the frame that ends it.
                        player.strafePlayer(PlayerControler.StrafeDirection.right);
                    } else {
                        // Clearing _IsRotation first stops the collision from repeating every
                        // frame. The trigger stays disabled, so the turn cannot restart on this
                        // patch.
                        _IsRotation = false;
                        _GameController.collidedWithObstacle(1);
                    }


                } else if (player._TurnDirection == PlayerControler.StrafeDirection.left) {
                    MapScripts mapscript = _PatchRandom.goCurrentPatch.GetComponent<MapScripts>();
                    if (mapscript._MapType == MapScripts.MapType.Ro_TL || mapscript._MapType == MapScripts.MapType.Ro_TT) {
                        Vector3 centerobj = mapscript._CenterObj.transform.position;
                        _angleCount += _angleChange;
                        if (_angleCount > 90f) {
                            player._TurnDirection = PlayerControler.StrafeDirection.straight;
                            _angleCount = 0f;
                            _IsRotation = false;
                            _PatchRandom.goNextPatch.SetActive(true);
                            if (_Tuto._isTurnActive || _Tuto._isTurnRightActive || _Tuto._isTurnLeftActive)
                            {
                                _Tuto.TutoTurn(false);
                            }

                        } else {
                            _PatchRandom.goCurrentPatch.transform.RotateAround(centerobj, Vector3.up, _angleChange);
                        }
                        player.strafePlayer(PlayerControler.StrafeDirection.left);
                    } else {
                        _IsRotation = false;
                        _GameController.collidedWithObstacle(1);
                    }

                } else {
                    // Rotation was armed but no turn was chosen, for example the player kept
                    // running straight past the corner.
                    _IsRotation = false;
                    _GameController.collidedWithObstacle(1);
                }

            }
        }
    }

    /// <summary>
    /// A flying player gets a direction picked for them. Random.Range(0, 2) on ints returns 0 or 1,
    /// a coin flip for Ro_TT and other types.
    /// </summary>
    void OnTriggerEnter (Collider other) {
        if (player._IsFly) {
            MapScripts mapscript = _PatchRandom.goCurrentPatch.GetComponent<MapScripts>();

            if (mapscript._MapType == MapScripts.MapType.Ro_TL) {
                player._TurnDirection = PlayerControler.StrafeDirection.left;
            } else if (mapscript._MapType == MapScripts.MapType.Ro_TR) {
                player._TurnDirection = PlayerControler.StrafeDirection.right;
            } else {
                if (Random.Range(0, 2) == 0) {
                    player._TurnDirection = PlayerControler.StrafeDirection.left;
                } else {
                    player._TurnDirection = PlayerControler.StrafeDirection.right;
                }
            }
        }

        // Because a flying player's direction was just set above, this check fails for them, and
        // _CheckTurn must already be set, such as by the front trigger.
        if (other.name == "PlayerFrontCollider" && player._TurnDirection == PlayerControler.StrafeDirection.straight) {
            player._CheckTurn = true;
        }

    }

    private void OnTriggerExit (Collider other) {


        // Rotation starts only if an enter event armed it. Disabling the collider keeps the turn
        // from starting twice.
        if (other.name == "PlayerFrontCollider" && player._CheckTurn) {
            player._CheckTurn = false;
            _IsRotation = true;
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
