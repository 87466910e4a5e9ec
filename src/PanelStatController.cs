/*
 * Fills the stats screen: ShowStat copies the stored bests and totals from Data into labels
 * indexed by the StatText enum, and btnBack returns to the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelStatController : MonoBehaviour {
	public static PanelStatController instance;
	public Text[]  _ListText;

	void Awake () {
		PanelStatController.instance = this;
	}

	public void ShowStat() {
		// Only the multiplier gets a suffix, so 3 shows as "3x"; every other value is a bare
		// number.
		_ListText[(int)StatText._Multiplier1Run].text = Data._Multiplier + "x";
		_ListText[(int)StatText._Max1Run_Score].text = Data._ScoreMax1Run + "";
		_ListText[(int)StatText._Max1Run_Distance].text = Data._DistanceMax1Run + "";
		_ListText[(int)StatText._Max1Run_Coin].text = Data._CoinMax1Run + "";
		_ListText[(int)StatText._Max1Run_Gem].text = Data._GemMax1Run + "";
		_ListText[(int)StatText._Total_Login].text = Data._LoginTotal + "";
		_ListText[(int)StatText._Total_Distance].text = Data._DistanceTotal + "";
		_ListText[(int)StatText._Total_Coin].text = Data._CoinTotal + "";
		_ListText[(int)StatText._Total_Gem].text = Data._GemTotal + "";
	}

	public void btnBack() {
	    UIManager  UI = UIManager.instance;
	    UI.ShowPopupMenu();
	    UI.HidePopupPanelStat();
	}
}
