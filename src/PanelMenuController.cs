/*
 * Controls the menu badges: slot 0 shows the pending legendary challenge count, and slot 1 the
 * store total of new abilities, power-ups and utilities.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelMenuController : MonoBehaviour {
	public static PanelMenuController instance;
	public bool _IsShowNew;
	public GameObject[] _ListImgNew;
	public Text[] _ListTextNew;

	void Awake() {
		PanelMenuController.instance = this;
	}

	public void ShowNew() {
		
		if(Data._SumLegendary > 0) {
			_ListImgNew[0].SetActive(true);
			_ListTextNew[0].text = Data._SumLegendary +"";
		} else {
			_ListImgNew[0].SetActive(false);
		}
		// The store badge shows only while _IsShowNew is true. PannelGameOverController sets that
		// flag and PowerUpController.LoadNew clears it.
		if(_IsShowNew) {
			
			if((Data._SumAbilities + Data._SumPower + Data._SumUtilities) > 0) {
				_ListImgNew[1].SetActive(true);
				_ListTextNew[1].text = (Data._SumAbilities + Data._SumPower + Data._SumUtilities) +"";
			} else {
				_ListImgNew[1].SetActive(false);
			}
		} else {
			_ListImgNew[1].SetActive(false);
		}
	}

	public void HideStoreNew() {
		_ListImgNew[1].SetActive(false);
	}

	public void HideChallengeNew() {
		_ListImgNew[0].SetActive(false);
	}

	/// <summary>
	/// Goes back to the game-over panel and clears its challenge badge when nothing is pending.
	/// </summary>
	public void btnBack() {
	    UIManager  UI = UIManager.instance;
	    UI.ShowPopupPanelOverGame();
		if(Data._SumLegendary == 0) {
			PannelGameOverController.instance.HideChallengeNew();
		}
	    UI.HidePopupMenu();
	}

}
