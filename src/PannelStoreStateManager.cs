/*
 * On Start, loads balances from Data and shows coins and gems; other controllers call the setters
 * after spending.
 */
using UnityEngine;
using UnityEngine.UI;

public class PannelStoreStateManager : MonoBehaviour {
	public Text _lbCoin;
	public Text _lbGem;

	void  Start () {
		Data.LoadMoney();
		setlbCoin(Data._CoinAll);
		setlbGem(Data._GemAll);
	}

	public void setlbCoin(int numCoin) {
		_lbCoin.text = numCoin+"";
	}

	public void setlbGem(int numGem) {
		_lbGem.text = numGem+"";
	}

}
