using UnityEngine;

/// <summary>
/// Holds the patch the runner is on and the one that follows it.
/// </summary>
public class PatchesRandomizer : MonoBehaviour {
	public static PatchesRandomizer instance;
	public GameObject goCurrentPatch;
	public GameObject goNextPatch;

	void Awake () {
		PatchesRandomizer.instance = this;
	}
}
