/*
 * Tracks the legendary challenges. After a run or an upgrade it tests each challenge that is not
 * yet active against the totals and bests stored in Data, fills that challenge's progress bar and
 * marks it active. The player can then collect an active challenge for one permanent multiplier
 * step. Each check method both writes its bar and returns whether the goal is passed, so calling
 * one always updates the UI as a side effect. Load rebuilds the screen from the Data flags.
 * CollectLegendary changes those flags and the pending count together, and index i names the same
 * challenge in _LegendaryActive, _LegendaryCollect, _btnCollect, _Icon and _Collect.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengeController : MonoBehaviour {

	/// <summary>
	/// Set in Awake so other controllers can reach this one without holding a reference; if several
	/// instances wake, the last one wins.
	/// </summary>
	public static ChallengeController instance;
	/// <summary>
	/// Sprite pool for collected icons, indexed through the Icon enum in ShowIconCollect.
	/// </summary>
	public Sprite[] _Sprite;
	public Image[] _Icon;
	public GameObject _imgSumCollect;
	public Text _lbSumCollect;
	public GameObject _PopupCongation;
	/// <summary>
	/// Per-challenge collect buttons: Load only turns them on and CollectLegendary only turns them
	/// off.
	/// </summary>
	public GameObject[] _btnCollect;
	/// <summary>
	/// Per-challenge images that ShowIconCollect disables once that challenge is collected.
	/// </summary>
	public Image[] _Collect;
	/// <summary>
	/// Progress bars; each check method writes its own fixed slot.
	/// </summary>
	public Scrollbar[] _ScrollBar;

	void Awake () {
		ChallengeController.instance = this;
	}

	public void Load() {
		// With a pending count of 0 no collect button is switched on here, even if an active,
		// uncollected entry exists. Buttons left on from earlier are never switched off by this
		// method.
		if (Data._SumLegendary > 0) {
			_imgSumCollect.SetActive(true);
			_lbSumCollect.text = Data._SumLegendary + "";
		 	for(int i = 0; i < Data._LegendaryActive.Length; i++) {
		 		if (Data._LegendaryActive[i] && !Data._LegendaryCollect[i]) {
		 			_btnCollect[i].SetActive(true);
		 		}
		 	}
		} else {
			_imgSumCollect.SetActive(false);
		}
		// Runs whatever the pending count is, so collected icons are restored on every load.
		for(int i = 0; i < Data._LegendaryActive.Length; i++) {
	 		if (Data._LegendaryCollect[i]) {
	 			ShowIconCollect(i);
	 		}
	 	}
	}

	/// <summary>
	/// Each check is gated with &amp;&amp;, so a challenge that is already active is skipped
	/// without calling its method, and its bar keeps whatever was last drawn.
	/// </summary>
	public void OverGame() {
		//---MarathonMan----
		if(!Data._LegendaryActive[(int)LB.VDMarathonMan] && MarathonMan()) {
			Data._LegendaryActive[(int)LB.VDMarathonMan] = true;
		}

		//-----BigTime-----
		if(!Data._LegendaryActive[(int)LB.VDBigTime] && BigTime()) {
			Data._LegendaryActive[(int)LB.VDBigTime] = true;
		}

		//-----RocketChange-----
		if(!Data._LegendaryActive[(int)LB.VDRocketChange] && RocketChange()) {
			Data._LegendaryActive[(int)LB.VDRocketChange] = true;
		}

		//-----SteadyBankroll-----
		if(!Data._LegendaryActive[(int)LB.VDSteadyBankroll] && SteadyBankroll()) {
			Data._LegendaryActive[(int)LB.VDSteadyBankroll] = true;
		}

		//-----MillionMan-----
		if(!Data._LegendaryActive[(int)LB.VDMillionMan] && MillionMan()) {
			Data._LegendaryActive[(int)LB.VDMillionMan] = true;
		}

		//-----BreakingAMill-----
		if(!Data._LegendaryActive[(int)LB.VDBreakingAMill] && BreakingAMill()) {
			Data._LegendaryActive[(int)LB.VDBreakingAMill] = true;
		}

		//-----AreYouSerious-----
		if(!Data._LegendaryActive[(int)LB.VDAreYouSerious] && AreYouSerious()) {
			Data._LegendaryActive[(int)LB.VDAreYouSerious] = true;
		}

		//-----Millionaire-----
		if(!Data._LegendaryActive[(int)LB.VDMillionaire] && Millionaire()) {
			Data._LegendaryActive[(int)LB.VDMillionaire] = true;
		}

		//-----MillionMMarch-----
		if(!Data._LegendaryActive[(int)LB.VDMillionMMarch] && MillionMMarch()) {
			Data._LegendaryActive[(int)LB.VDMillionMMarch] = true;
		}

		//-----ReallyImpressive-----
		if(!Data._LegendaryActive[(int)LB.VDReallyImpressive] && ReallyImpressive()) {
			Data._LegendaryActive[(int)LB.VDReallyImpressive] = true;
		}

		//-----Miles_1001000-----
		if(!Data._LegendaryActive[(int)LB.VDMiles_1001000] && Miles_1001000()) {
			Data._LegendaryActive[(int)LB.VDMiles_1001000] = true;
		}

		//-----Billionaire-----
		if(!Data._LegendaryActive[(int)LB.VDBillionaire] && Billionaire()) {
			Data._LegendaryActive[(int)LB.VDBillionaire] = true;
		}

		//-----Impossible-----

		if(!Data._LegendaryActive[(int)LB.VDImpossible] && Impossible()) {
			Data._LegendaryActive[(int)LB.VDImpossible] = true;
		}

		// Saves the active flags once, after every check has run.
		Data.SaveLegendary();
	}

	/// <summary>
	/// Checks the two ability-based challenges, gated the same way as OverGame.
	/// </summary>
	public void Upgrade() {
		//-----WellRound-----
		if(!Data._LegendaryActive[(int)LB.VDWellRound] && WellRound()) {
			Data._LegendaryActive[(int)LB.VDWellRound] = true;
		}

		//-----TrulyPowerful-----

		if(!Data._LegendaryActive[(int)LB.VDTrulyPowerful] && TrulyPowerful()) {
			Data._LegendaryActive[(int)LB.VDTrulyPowerful] = true;
		}

	}

	public bool MarathonMan() {
		// The bar is the fraction of the goal, clamped to 1, so a total of 21082.5 gives 0.5. The
		// goal needs strictly more than 42165, so exactly 42165 fills the bar but returns false.
		_ScrollBar[0].size = Mathf.Clamp(Data._DistanceTotal/42165f, 0f, 1f);
		if(Data._DistanceTotal > 42165) {
			return true;
		}
		return false;
	}

	public bool Oztraveler() {
		return false;
	}

	public bool BigTime() {
		_ScrollBar[2].size = Mathf.Clamp(Data._ScoreMax1Run/125000f, 0f, 1f);
		if(Data._ScoreMax1Run > 125000) {
			return true;
		}
		return false;
	}

	public bool AroundTheWorld() {
		return false;
	}

	public bool RocketChange() {
		// RocketChange, SteadyBankroll, Millionaire and Billionaire all read Data._CoinTotal
		// against different goals. For example, 12500 coins caps this bar at 1 while
		// SteadyBankroll's bar shows 0.5.
		_ScrollBar[4].size = Mathf.Clamp(Data._CoinTotal/2500f, 0f, 1f);
		if(Data._CoinTotal > 2500) {
			return true;
		}
		return false;
	}

	public bool SteadyBankroll() {
		_ScrollBar[5].size = Mathf.Clamp(Data._CoinTotal/25000f, 0f, 1f);
		if(Data._CoinTotal > 25000) {
			return true;
		}
		return false;
	}

	public bool WellRound() {
		// Counts abilities with any level above 0; with 3 of 4 bought the bar reads 0.75, and the
		// goal needs every one.
		int BuyTotal = 0;
		for(int i = 0; i < Data._ValueAbilities.Length; i++) {
			if (Data._ValueAbilities[i] > 0) {
				BuyTotal++;
			}
		}
		// The float cast matters: integer division would give 0 until every ability was bought.
		_ScrollBar[6].size = Mathf.Clamp((float)BuyTotal/Data._ValueAbilities.Length, 0f, 1f);
		if(BuyTotal == Data._ValueAbilities.Length) {
			return true;
		}
		return false;
	}

	public bool MillionMan() {
		_ScrollBar[7].size = Mathf.Clamp(Data._DistanceTotal/250000f, 0f, 1f);
		if(Data._DistanceTotal > 250000) {
			return true;
		}
		return false;
	}

	public bool BreakingAMill() {
		_ScrollBar[8].size = Mathf.Clamp(Data._ScoreMax1Run/1000000f, 0f, 1f);
		if(Data._ScoreMax1Run > 1000000) {
			return true;
		}
		return false;
	}

	public bool AreYouSerious() {
		_ScrollBar[9].size = Mathf.Clamp(Data._ScoreMax1Run/5000000f, 0f, 1f);
		if(Data._ScoreMax1Run > 5000000) {
			return true;
		}
		return false;
	}

	public bool Millionaire() {
		_ScrollBar[10].size = Mathf.Clamp(Data._CoinTotal/1000000f, 0f, 1f);
		if(Data._CoinTotal > 1000000) {
			return true;
		}
		return false;
	}

	public bool MillionMMarch() {
		_ScrollBar[11].size = Mathf.Clamp(Data._DistanceTotal/1000000f, 0f, 1f);
		if(Data._DistanceTotal > 1000000) {
			return true;
		}
		return false;
	}

	public bool OzMastery() {
		return false;
	}

	public bool ReallyImpressive() {
		_ScrollBar[13].size = Mathf.Clamp(Data._ScoreMax1Run/25000000f, 0f, 1f);
		if(Data._ScoreMax1Run > 25000000) {
			return true;
		}
		return false;
	}

	public bool Miles_1001000() {
		_ScrollBar[14].size = Mathf.Clamp(Data._DistanceTotal/160934000f, 0f, 1f);
		if(Data._DistanceTotal > 160934000) {
			return true;
		}
		return false;
	}

	public bool AGreatMan() {
		return false;
	}

	public bool Billionaire() {
		_ScrollBar[16].size = Mathf.Clamp(Data._CoinTotal/10000000f, 0f, 1f);
		if(Data._CoinTotal > 10000000) {
			return true;
		}
		return false;
	}

	public bool TrulyPowerful() {
		int BuyTotal = 0;
		for(int i = 0; i < Data._ValueAbilities.Length; i++) {
			// Only a level of exactly 5 counts toward the goal, which needs every ability at 5.
			if (Data._ValueAbilities[i] == 5) {
				BuyTotal++;
			}
		}
		_ScrollBar[17].size = Mathf.Clamp((float)BuyTotal/Data._ValueAbilities.Length, 0f, 1f);
		if(BuyTotal == Data._ValueAbilities.Length) {
			return true;
		}
		return false;
	}

	public bool Impossible() {
		_ScrollBar[18].size = Mathf.Clamp(Data._ScoreMax1Run/100000000f, 0f, 1f);
		if(Data._ScoreMax1Run > 100000000) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Steps run in this order: set the icon, raise the multiplier and save money, set the
	/// collected flag and save it, then lower the pending count and update its badge. Nothing here
	/// checks that the index is active or uncollected; that rests on Load showing the button only
	/// for such entries.
	/// </summary>
	public void CollectLegendary(int index) {
		ShowIconCollect(index);
		Data._Multiplier++;
		Data.SaveMoney();
		Data._LegendaryCollect[index] = true;
		Data.SaveLegendaryCollect();
		Data._SumLegendary--;
		// The badge hides once the count reaches 0 or below.
		if (Data._SumLegendary > 0 ) {
			_imgSumCollect.SetActive(true);
			_lbSumCollect.text = Data._SumLegendary + "";
		} else {
			_imgSumCollect.SetActive(false);
		}

		_btnCollect[index].SetActive(false);
		// The popup stays up until HidePopupCongation is called.
		_PopupCongation.SetActive(true);
	}

	/// <summary>
	/// Chooses the collected sprite through the Icon enum, and several indices share one sprite. An
	/// index outside 0 to 18 leaves the sprite unchanged but still disables _Collect[index].
	/// </summary>
	private void ShowIconCollect(int index) {
		switch (index) {
		 	case 0:
		 		_Icon[index].sprite = _Sprite[(int)Icon.MarathonMan];
		 		break;
		 	case 1:
		 		_Icon[index].sprite = _Sprite[(int)Icon.Oztraveler];
		 		break;
		 	case 2:
		 		_Icon[index].sprite = _Sprite[(int)Icon.BigTime];
		 		break;
		 	case 3:
		 		_Icon[index].sprite = _Sprite[(int)Icon.Oztraveler];
		 		break;
		 	case 4:
		 		_Icon[index].sprite = _Sprite[(int)Icon.Oztraveler];
		 		break;
		 	case 5:
		 		_Icon[index].sprite = _Sprite[(int)Icon.Oztraveler];
		 		break;
		 	case 6:
		 		_Icon[index].sprite = _Sprite[(int)Icon.WellRound];
		 		break;
		 	case 7:
		 		_Icon[index].sprite = _Sprite[(int)Icon.MarathonMan];
		 		break;
		 	case 8:
		 		_Icon[index].sprite = _Sprite[(int)Icon.BigTime];
		 		break;
		 	case 9:
		 		_Icon[index].sprite = _Sprite[(int)Icon.BigTime];
		 		break;
		 	case 10:
		 		_Icon[index].sprite = _Sprite[(int)Icon.Oztraveler];
		 		break;
		 	case 11:
		 		_Icon[index].sprite = _Sprite[(int)Icon.MarathonMan];
		 		break;
		 	case 12:
		 		_Icon[index].sprite = _Sprite[(int)Icon.WellRound];
		 		break;
		 	case 13:
		 		_Icon[index].sprite = _Sprite[(int)Icon.BigTime];
		 		break;
		 	case 14:
		 		_Icon[index].sprite = _Sprite[(int)Icon.MarathonMan];
		 		break;
		 	case 15:
		 		_Icon[index].sprite = _Sprite[(int)Icon.WellRound];
		 		break;
		 	case 16:
		 		_Icon[index].sprite = _Sprite[(int)Icon.Oztraveler];
		 		break;
		 	case 17:
		 		_Icon[index].sprite = _Sprite[(int)Icon.WellRound];
		 		break;
		 	case 18:
		 		_Icon[index].sprite = _Sprite[(int)Icon.BigTime];
		 		break;
		 	default:
		 		break;
		 }
		_Collect[index].enabled = false;
	}

	public void HidePopupCongation() {
		_PopupCongation.SetActive(false);
	}

	/// <summary>
	/// Returns to the menu and clears the menu's challenge badge only when nothing is left to
	/// collect.
	/// </summary>
	public void btnBack() {
		UIManager UI = UIManager.instance;
		UI.ShowPopupMenu();
		if(Data._SumLegendary == 0) {
			PanelMenuController.instance.HideChallengeNew();
		}
		UI.HidePopupPaneChallenges();
	}
}
