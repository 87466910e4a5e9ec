/*
 * Fills the game-over panel with this run's score, distance, coins, gems and effective multiplier,
 * plus challenge and store badges. On every fifth load it also decides whether the menu's store
 * badge may show, through PanelMenuController._IsShowNew.
 */
using UnityEngine;
using UnityEngine.UI;

public class PannelGameOverController : MonoBehaviour {
	public static PannelGameOverController instance;
	public Scrollbar[] _ScrollBar;
	public Text[] _lbText;
	public GameObject[] _imgNew;
	GameController _GameController;
	private int count;

	void Awake () {
		PannelGameOverController.instance = this;
	}

	public void Start () {
		_GameController = GameController.instance;
	}

	/// <summary>
	/// Fills the game-over bars relative to the best run. A best of 0 leaves the bar empty.
	/// </summary>
	public void Load() {

		_ScrollBar[(int)FootRun_MultiDerived.Score1Run].size = Data._ScoreMax1Run > 0 ? Mathf.Clamp((float)Data._Score1RunCurrent/Data._ScoreMax1Run, 0f, 1f) : 0f;
		_lbText[(int)FootRun_MultiDerived.Score1Run].text = Data._Score1RunCurrent + "";

		_ScrollBar[(int)FootRun_MultiDerived.Distance1Run].size = Data._DistanceMax1Run > 0 ? Mathf.Clamp((float)Data._Distance1RunCurrent/Data._DistanceMax1Run, 0f, 1f) : 0f;
		_lbText[(int)FootRun_MultiDerived.Distance1Run].text = Data._Distance1RunCurrent +"m";

		_lbText[(int)FootRun_MultiDerived.Coin].text = Data._CoinCurrent + "";
		_lbText[(int)FootRun_MultiDerived.Gem].text = Data._GemCurrent + "";
		int multiplier;

		// The shown multiplier adds any item bonus: a base of 3 with DoubleUp at level 2 shows
		// "5x", and the run multiplier item adds a fixed 5.
		if (_GameController._UseItem._Multiplier)
			multiplier = Data._Multiplier + Data._ValueAbilities[(int)AbilitieType.DoubleUp];
		else if (_GameController._UseItem._RunMultiplier)
			multiplier = Data._Multiplier + 5;
		else 
			multiplier = Data._Multiplier;

		_lbText[(int)FootRun_MultiDerived.Multiplier].text = multiplier + "x";

		// Refreshes the new-item counts before the badges read them.
		Data.LoadNumNew();

		if(Data._SumLegendary > 0) {
			_imgNew[0].SetActive(true);
		} else {
			_imgNew[0].SetActive(false);
		}

		// count cycles 1, 2, 3, 4, 0 over five loads, so the store check runs on the first load
		// and every fifth after. On the other loads, _imgNew[1] and _IsShowNew keep their last
		// state.
		count++;
		if(count >= 5) {
			count = 0;
		}
		PanelMenuController p = PanelMenuController.instance;
		if(count == 1) {
			if((Data._SumAbilities + Data._SumPower + Data._SumUtilities) > 0) {
				_imgNew[1].SetActive(true);
				p._IsShowNew = true;
			} else {
				_imgNew[1].SetActive(false);
				p.HideStoreNew();
				p._IsShowNew = false;
			}
		}

	}

	public void HideStoreNew() {
		_imgNew[1].SetActive(false);
	}

	public void HideChallengeNew() {
		_imgNew[0].SetActive(false);
	}
}
