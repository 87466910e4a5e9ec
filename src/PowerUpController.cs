/*
 * Runs the store's power-up tab. A power-up is first bought with coins, and a later press on an
 * owned one makes it the single chosen power-up. Ownership and choice live in Data._ActivePowerUp
 * and Data._ChoosePowerUp, indexed like the buttons and price labels. It also shows "new" badges
 * for affordable unowned power-ups and works with AbilitiesController and UtilitiesController for
 * the other tabs.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerUpController : MonoBehaviour  {
	public static PowerUpController instance;
	public GameObject[] _ListObjTab; 
	public Sprite[] _ListPriteButton;
	public Image[] _ListImageButton;
	public Text[] _ListTextPrice;
	public GameObject[] _imgNew;
	public Text[] _lbNew;
	public GameObject[] _listImgBtnNew;

	AbilitiesController Abi;
	UtilitiesController Uti;

	void Awake () {
		PowerUpController.instance = this;
	}

	void Start () {
		Abi = AbilitiesController.instance;
		Uti = UtilitiesController.instance;
		ShowPowerUp();
	}

	public void LoadNew () {
		PanelMenuController p = PanelMenuController.instance;
		// Badges show only while the menu flag is set. The flag and the menu and game-over store
		// badges are then cleared, so later calls, such as ReloadNew after a purchase, hide the
		// badges until PannelGameOverController sets the flag again.
		if(p._IsShowNew) {
			if(Data._SumPower > 0) {
				_imgNew[0].SetActive(true);
				_imgNew[1].SetActive(true);
				_lbNew[0].text = Data._SumPower +"";
				_lbNew[1].text = Data._SumPower +"";
			} else {
				_imgNew[0].SetActive(false);
				_imgNew[1].SetActive(false);
			}

			for(int i = 0; i < Data._ActivePowerUp.Length; i++) {
				// Marks unowned power-ups that the player can afford, an exact balance included.
				if(!Data._ActivePowerUp[i] && Data._PricePowerUp[i] <= Data._CoinAll) {
					_listImgBtnNew[i].SetActive(true);
				} else {
					_listImgBtnNew[i].SetActive(false);
				}
			}
		} else {
			HideNew();
		}
		p._IsShowNew = false;
		p.HideStoreNew();
		PannelGameOverController.instance.HideStoreNew();
	}

	public void HideNew() {
		_imgNew[0].SetActive(false);
		_imgNew[1].SetActive(false);
		for(int i = 0; i < _listImgBtnNew.Length; i++) {
			_listImgBtnNew[i].SetActive(false);
		}
	}

	public void ReloadNew() {
		Data.LoadNumNew();
		LoadNew();
		Abi.LoadNew();
		Uti.LoadNew();
	}

	void ShowPowerUp() {
		Data.LoadPowerUpActive();
		
		// Owned power-ups lose their price label and get the BUY sprite. The chosen loop runs
		// second, so the USE sprite wins for the chosen one.
		for(int i = 0; i < Data._ActivePowerUp.Length; i++) {
			if(Data._ActivePowerUp[i]) {
				_ListTextPrice[i].text = "";
				_ListImageButton[i].sprite = _ListPriteButton[(int)ActivePower.BUY];
			}
		}

		for(int i = 0; i < Data._ChoosePowerUp.Length; i++) {
			if(Data._ChoosePowerUp[i]) {
				_ListImageButton[i].sprite = _ListPriteButton[(int)ActivePower.USE];
			}
		}
	}

	public void setTab(bool _isOn) {

		if(_isOn) {
			_ListObjTab[0].SetActive(true);
			_ListObjTab[1].SetActive(false);
			// Fetched again here instead of relying on the references cached in Start.
			Abi = AbilitiesController.instance;
			Abi.setTab(false);
			Uti = UtilitiesController.instance;
			Uti.setTab(false);
			// Hides the badges of whichever tab was open before.
			switch (Data._IndexCurrentPageStore) {
				case (int)PageStore.ABILITIES:
					Abi.HideNew();
					break;
				case (int)PageStore.UNILITI:
					Uti.HideNew();
					break;
			}
			Data._IndexCurrentPageStore = (int)PageStore.POWER;

		} else {
			_ListObjTab[0].SetActive(false);
			_ListObjTab[1].SetActive(true);
		}
	}

	public void btnBuy(int index) {

		// At a price of 500, a balance of 499 does nothing, while 500 buys the power-up and leaves
		// 0.
		if(!Data._ActivePowerUp[index] && Data._CoinAll < Data._PricePowerUp[index]) {
			return;
		}

		// Buying an unowned power-up charges its price and marks it owned. Pressing an owned one
		// selects it instead, whatever the balance.
		if(!Data._ActivePowerUp[index]) {
			Data._CoinAll -= Data._PricePowerUp[index];
		}
		if (!Data._ActivePowerUp[index]) {		
			Data._ActivePowerUp[index] = true;
			_ListTextPrice[index].text = "";
			_ListImageButton[index].sprite = _ListPriteButton[(int)ActivePower.BUY];
		} else {
			// Resets every owned button to BUY and clears every choice, so exactly one power-up is
			// chosen afterward. A newly bought one is not chosen until it is pressed again.
			for(int i = 0; i < Data._ChoosePowerUp.Length; i++) {
				if(Data._ActivePowerUp[i]) {
					_ListImageButton[i].sprite = _ListPriteButton[(int)ActivePower.BUY];
				}
				Data._ChoosePowerUp[i] = false;
			}
			Data._ChoosePowerUp[index] = true;
			_ListImageButton[index].sprite = _ListPriteButton[(int)ActivePower.USE];
		}	
		// Needs an object named PanelStoreState carrying a PannelStoreStateManager in the scene.
		GameObject.Find("PanelStoreState").GetComponent<PannelStoreStateManager>().setlbCoin(Data._CoinAll);
		Data.SavePowerUpActive();
		Data.SaveMoney();
		ReloadNew();
	}

	public void btnBack() {
	    UIManager  UI = UIManager.instance;
	    UI.ShowPopupMenu();
	    // Clears the badges on all three store tabs before leaving.
	    HideNew();
	    Abi.HideNew();
	    Uti.HideNew();
	    UI.HidePopupStore();
	}

}
