using UnityEngine;

/// <summary>
/// Keeps the state of the run and the items used in it, and ends the run.
/// </summary>
public class GameController : MonoBehaviour {
	public static GameController instance;
	public GameState _GameState = new GameState();
	public UseItem _UseItem = new UseItem();

	[System.Serializable]
	public class GameState {
		public bool _GameActive;
		public bool _IsDie;
	}

	[System.Serializable]
	public class UseItem {
		public bool _Multiplier;
		public bool _RunMultiplier;
		public bool _CoinMeter;
		public bool _DoubleCoin;
		public bool _PowerUp;
		public bool _MegaHeadStart;
		public bool _HeadStart;
		public bool _StubleProof;
		public bool _ShowPickups;
	}

	void Awake () {
		GameController.instance = this;
	}

	void Start () {
		Data._LoginTotal++;
		Data.SaveStat();
		_GameState._GameActive = true;
		PanelItemScipts.instance.ShowNumGem();
		PanelItemScipts.instance.ItemSort();
		PanelMainController.instance.LoadPowerIcon();
	}

	/// <summary>
	/// Every kind of hit ends the runner's life once and opens the save-me panel. The run's gems
	/// count towards the best before Reset moves them into the wallet.
	/// </summary>
	public void collidedWithObstacle(int type) {
		if(_GameState._IsDie) {
			return;
		}
		_GameState._IsDie = true;
		if(Data._GemCurrent > Data._GemMax1Run) {
			Data._GemMax1Run = Data._GemCurrent;
		}
		UIManager.instance.ShowPaneSaveMe();
		PanelSaveMeController.instance.Reset();
	}

	/// <summary>
	/// Ends the run: its distance and coins go into the totals and the wallet, its figures into the
	/// bests where they beat them, and the game-over panel shows it.
	/// </summary>
	public void OverGame() {
		_GameState._GameActive = false;
		Data._DistanceTotal += Data._Distance1RunCurrent;
		Data._CoinTotal += Data._CoinCurrent;
		Data._CoinAll += Data._CoinCurrent;
		if(Data._Score1RunCurrent > Data._ScoreMax1Run) {
			Data._ScoreMax1Run = Data._Score1RunCurrent;
		}
		if(Data._Distance1RunCurrent > Data._DistanceMax1Run) {
			Data._DistanceMax1Run = Data._Distance1RunCurrent;
		}
		if(Data._CoinCurrent > Data._CoinMax1Run) {
			Data._CoinMax1Run = Data._CoinCurrent;
		}
		Data.SaveMoney();
		Data.SaveStat();
		ChallengeController.instance.OverGame();
		PannelGameOverController.instance.Load();
		UIManager.instance.ShowPopupPanelOverGame();
	}
}
