/*
 * Updates the in-run HUD: score and coin labels that shift left as they grow, the chosen power-up
 * icon, and a distance popup with thousands grouped by dots.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelMainController : MonoBehaviour {
	public static PanelMainController instance;
	public Image _PowerUpIcon;
	public Sprite[] _ListSpritePower;
	public Text _lbScore;
	public Text _lbDestanceNoti;
	public Text _lbCoin;
	public RectTransform _tfScore, _tfCoin;

	void Awake () {
		PanelMainController.instance = this;
	}

	public void ShowScore(int score) {
		if(score < 0) {
			return;
		}
		_lbScore.text = score + "";
		// Shifts the label 22 units left per digit from a base of 60, so "1234" lands at x -28.
		// Negative values return early and leave the previous text.
		float x = 60 - 22 * _lbScore.text.Length;
		_tfScore.anchoredPosition = new Vector3(x, -30, 0);
	}

	public void ShowCoin(int coin) {
		if(coin < 0) {
			return;
		}
		_lbCoin.text = coin + "";
		float x = 30 - 22 * _lbCoin.text.Length;
		_tfCoin.anchoredPosition = new Vector3(x, -94, 0);
	}

	public void LoadPowerIcon() {
		for(int i =0; i < Data._ChoosePowerUp.Length; i++) {
			if (Data._ChoosePowerUp[i]) {
				// The first chosen power-up wins; with none chosen, the icon stays as it was.
				_PowerUpIcon.sprite = _ListSpritePower[i];
				break;
			}
		}
	}

	public void ShowDistanceNoti(int distance) {
		string _distance = string.Empty;
		// Builds groups from the right: 1234567 gives ".567", then ".234.567", and the remaining 1
		// makes "1.234.567".
		while(distance/1000 > 0) {
			string _dis = distance%1000 == 0 ? "000" : (distance%1000).ToString("000");
			 _distance = "."+_dis+ _distance;
			distance /= 1000;
		}
		_distance = distance+""+_distance;
		_lbDestanceNoti.text = _distance + " (m)";
		Animator _ani = _lbDestanceNoti.GetComponentInParent<Animator>();
		_ani.Rebind();
		_ani.Play("ScoreNoti");
		// Set after Play, so the popup runs at half speed.
		_ani.speed = 0.5f;
	}

}
