/*
 * Shows or hides the turn hint and records whether a turn lesson is active; switching it off also
 * clears both direction flags.
 */
using UnityEngine;

/// <summary>
/// Shows the turn hint of the tutorial.
/// </summary>
public class TutorialManager : MonoBehaviour {
	public static TutorialManager instance;
	public bool _isTurnActive;
	public bool _isTurnLeftActive;
	public bool _isTurnRightActive;
	public GameObject _TurnHint;

	void Awake () {
		TutorialManager.instance = this;
	}

	public void TutoTurn(bool _isOn) {
		_TurnHint.SetActive(_isOn);
		_isTurnActive = _isOn;
		if(!_isOn) {
			_isTurnLeftActive = false;
			_isTurnRightActive = false;
		}
	}
}
