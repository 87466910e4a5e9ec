using UnityEngine;

/// <summary>
/// The runner: its lane, its chosen turn and its flight.
/// </summary>
public class PlayerControler : MonoBehaviour {
	public static PlayerControler instance;
	public enum StrafeDirection {
		straight,
		left,
		right
	}
	public StrafeDirection _TurnDirection;
	public bool _IsFly;
	public bool _CheckTurn;
	bool _IsEvict;

	void Awake () {
		PlayerControler.instance = this;
	}

	/// <summary>
	/// Moves one lane toward dir, within the three lanes at x = -1, 0 and 1.
	/// </summary>
	public void strafePlayer(StrafeDirection dir) {
		Vector3 position = transform.position;
		if(dir == StrafeDirection.left) {
			position.x -= 1;
		} else if(dir == StrafeDirection.right) {
			position.x += 1;
		}
		position.x = Mathf.Clamp(position.x, -1, 1);
		transform.position = position;
	}

	/// <summary>
	/// The lane change at a corner's front trigger. It uses up the chosen direction, so a corner is
	/// turned only by a fresh choice.
	/// </summary>
	public void SlidePlayer(StrafeDirection dir) {
		strafePlayer(dir);
		_TurnDirection = StrafeDirection.straight;
	}

	public void ActiveFly(bool _isOn) {
		_IsFly = _isOn;
	}

	public void setEvict(bool _isOn) {
		_IsEvict = _isOn;
	}
}
