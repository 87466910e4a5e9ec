/*
 * Runs the in-run item panel, where gems buy abilities and utilities during an active run. Each
 * use method checks that a run is active and the player is alive, that a gem remains and that its
 * flag on _GameController._UseItem is not yet set. It then sets the flag, takes one gem, saves and
 * plays the use animation. Utility uses also take one unit of stock from Data._NumUtilities and
 * save it. ItemSort lays out buttons for owned items, and ShowUseItem hides a button once its item
 * is used.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelItemScipts : MonoBehaviour {
	public static PanelItemScipts instance;
	public Text _lbNumGem;
	public GameObject _ShowUseItem;
	public Image _ImgUseItem;
	public Sprite[] _ImgItem;
	public Text[] _ListLbNumItem;
	public GameObject[] _ListItemAbilities;
	public GameObject[] _ListItemUtilities;


	/// <summary>
	/// Cached in Start, so the use methods need Start to have run first.
	/// </summary>
	private GameController _GameController;
	private PlayerControler _PlayerController;

	void Awake () {
		PanelItemScipts.instance = this;
	}

	void Start() {
		_GameController = GameController.instance;
		_PlayerController = PlayerControler.instance;
	}

	public void ShowNumGem() {
		_lbNumGem.text = Data._GemAll + "";
		for(int i = 0; i < Data._NumUtilities.Length; i++) {
			_ListLbNumItem[i].text = Data._NumUtilities[i] + "";
		}
	}

	/// <summary>
	/// Hides every button, then stacks the shown ones upward in two columns from a fixed start, one
	/// button height apart. Ability i in Data._ValueAbilities, counted from 1, uses button i-1, so
	/// entry 0 has no button. If abilities 1 and 3 are owned, button 0 sits at y -423.9 and button
	/// 2 at -423.9 plus one height.
	/// </summary>
	public void ItemSort() {
		for(int i = 0; i < _ListItemAbilities.Length; i++) {
			_ListItemAbilities[i].SetActive(false);
		}
		
		for(int i = 0; i < _ListItemUtilities.Length; i++) {
			_ListItemUtilities[i].SetActive(false);
		}

		Vector3 first = new Vector3(-323.7f, -423.9f, 0);
		// The first ability button's height sets the spacing for both columns.
		Vector2 Size = _ListItemAbilities[0].GetComponent<RectTransform>().sizeDelta;
		for(int i = 1; i < Data._ValueAbilities.Length; i++) {
			
			if(Data._ValueAbilities[i] > 0) {
				_ListItemAbilities[i-1].SetActive(true);
				_ListItemAbilities[i-1].GetComponent<RectTransform>().anchoredPosition = first;
				first.y += Size.y;
			}
		}
		// The utilities column mirrors the abilities column on the right, and utility i uses
		// button i.
		first = new Vector3(323.7f, -423.9f, 0);

		for(int i = 0; i < Data._NumUtilities.Length; i++) {
			if(Data._NumUtilities[i] > 0) {
				_ListItemUtilities[i].SetActive(true);
				_ListItemUtilities[i].GetComponent<RectTransform>().anchoredPosition = first;
				first.y += Size.y;
			}
		}

	}

	//------------------
	// UseItem Abilities
	//------------------

	public void UseItemMultiplier() {
		// Items can be used only during a live run.
		if(!_GameController._GameState._GameActive || _GameController._GameState._IsDie) {
			return;
		}
		// The multiplier item and the run multiplier item exclude each other: either flag blocks
		// this use.
		if(Data._GemAll <= 0 || _GameController._UseItem._Multiplier || _GameController._UseItem._RunMultiplier) {
			return;
		}
		_GameController._UseItem._Multiplier = true;
		Data._GemAll -= 1;
		// Ability uses refresh only the gem label, while utility uses refresh gems and stock
		// through ShowNumGem.
		_lbNumGem.text = Data._GemAll + "";
		Data.SaveMoney();
		ShowUseItem(0);
	}

	public void UseItemCoinMeter() {
		if(!_GameController._GameState._GameActive || _GameController._GameState._IsDie) {
			return;
		}
		if(Data._GemAll <= 0  || _GameController._UseItem._CoinMeter) {
			return;
		}
		_GameController._UseItem._CoinMeter = true;
		Data._GemAll -= 1;
		_lbNumGem.text = Data._GemAll + "";
		Data.SaveMoney();
		ShowUseItem(1);
	}

	public void UseDoubleCoin() {
		if(!_GameController._GameState._GameActive || _GameController._GameState._IsDie) {
			return;
		}
		if(Data._GemAll <= 0 || _GameController._UseItem._DoubleCoin) {
			return;
		}
		_GameController._UseItem._DoubleCoin = true;
		Data._GemAll -= 1;
		_lbNumGem.text = Data._GemAll + "";
		Data.SaveMoney();
		ShowUseItem(2);
	}

	public void UsePowerUp() {
		if(!_GameController._GameState._GameActive || _GameController._GameState._IsDie) {
			return;
		}
		if(Data._GemAll <= 0 || _GameController._UseItem._PowerUp) {
			return;
		}
		_GameController._UseItem._PowerUp = true;
		Data._GemAll -= 1;
		_lbNumGem.text = Data._GemAll + "";
		Data.SaveMoney();
		ShowUseItem(3);
	}
	//------------------
	// UseItem Utilities
	//------------------

	public void UseMegaHeadStart() {
		if(!_GameController._GameState._GameActive || _GameController._GameState._IsDie) {
			return;
		}
		if(Data._GemAll <= 0  || _GameController._UseItem._MegaHeadStart || Data._NumUtilities[0] <= 0) {
			return;
		}

			_GameController._UseItem._MegaHeadStart = true;
			// Both head-start kinds turn on flight the same way.
			_PlayerController.ActiveFly(true);
			_PlayerController.setEvict(false);
			Data._GemAll -= 1;
			Data.SaveMoney();
			Data._NumUtilities[0] -= 1;
			Data.SaveUtilities();
			ShowNumGem();
			// Both head-start buttons are hidden, so neither can be used after the other. The last
			// ShowUseItem call decides the shown sprite: index 4 here and 5 in UseHeadStart.
			ShowUseItem(5);
			ShowUseItem(4);
	}

	public void UseHeadStart() {
		if(!_GameController._GameState._GameActive || _GameController._GameState._IsDie) {
			return;
		}
		if(Data._GemAll <= 0  || _GameController._UseItem._HeadStart || Data._NumUtilities[1] <= 0) {
			return;
		}

			_GameController._UseItem._HeadStart = true;
			_PlayerController.ActiveFly(true);
			_PlayerController.setEvict(false);
			Data._GemAll -= 1;
			Data.SaveMoney();
			Data._NumUtilities[1] -= 1;
			Data.SaveUtilities();
			ShowNumGem();
			ShowUseItem(4);
			ShowUseItem(5);
	}

	public void UseStubleProof() {
		if(!_GameController._GameState._GameActive || _GameController._GameState._IsDie) {
			return;
		}
		if(Data._GemAll <= 0  || _GameController._UseItem._StubleProof || Data._NumUtilities[2] <= 0) {
			return;
		}

			_GameController._UseItem._StubleProof = true;
			Data._GemAll -= 1;
			Data.SaveMoney();
			Data._NumUtilities[2] -= 1;
			Data.SaveUtilities();
			ShowNumGem();
			ShowUseItem(6);
	}

	public void UseShowPickups() {
		if(!_GameController._GameState._GameActive || _GameController._GameState._IsDie) {
			return;
		}
		if(Data._GemAll <= 0  || _GameController._UseItem._ShowPickups || Data._NumUtilities[3] <= 0) {
			return;
		}

			_GameController._UseItem._ShowPickups = true;
			Data._GemAll -= 1;
			Data.SaveMoney();
			Data._NumUtilities[3] -= 1;
			Data.SaveUtilities();
			ShowNumGem();
			ShowUseItem(7);
	}

	public void UseRunMultiplier() {
		if(!_GameController._GameState._GameActive || _GameController._GameState._IsDie) {
			return;
		}
		// Mirrors the exclusion in UseItemMultiplier.
		if(Data._GemAll <= 0  || _GameController._UseItem._RunMultiplier || _GameController._UseItem._Multiplier||  Data._NumUtilities[4] <= 0) {
			return;
		}

			_GameController._UseItem._RunMultiplier = true;
			Data._GemAll -= 1;
			Data.SaveMoney();
			Data._NumUtilities[4] -= 1;
			Data.SaveUtilities();
			ShowNumGem();
			ShowUseItem(8);
	}

	/// <summary>
	/// Indices 0 to 3 are ability buttons, and higher indices map to utility button index minus 4,
	/// so 6 hides _ListItemUtilities[2].
	/// </summary>
	private void ShowUseItem(int index) {
		_ImgUseItem.sprite = _ImgItem[index];
		if(index < 4) {
			_ListItemAbilities[index].SetActive(false);
		} else {
			_ListItemUtilities[index-4].SetActive(false);
		}
		// Rebind resets the animator so the UseItem animation restarts even while an earlier one
		// is still playing.
		_ShowUseItem.GetComponent<Animator>().Rebind();
		_ShowUseItem.GetComponent<Animator>().CrossFade("UseItem", 0.1f);
	}

}
