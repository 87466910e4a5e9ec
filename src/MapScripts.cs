/*
 * Per-patch data read by the turn triggers: its type, the turn collider to enable and the rotation
 * centre.
 */
using UnityEngine;

public class MapScripts : MonoBehaviour {

    public BoxCollider _CheckTurnCollider;
    public GameObject _CenterObj;
    public Transform _Finish;
    public MapType _MapType;
    public int Index;
    public enum MapType {
        None,
        Simple,
        Mutil,
        Ro_TT,
        Ro_TL,
        Ro_TR
    }
    public int Frequence;

}
