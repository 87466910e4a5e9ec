/*
 * Keeps the game's prices, owned items, wallet, lifetime totals, per-run bests and current-run
 * figures as static fields. Each saved value has its own PlayerPrefs key, and each array element
 * uses the key plus its index, as in LegendaryActive0 to LegendaryActive18. The field initialisers
 * read the flags and stats first; the static constructor then loads the wallet and power-up flags
 * and counts the badges. Callers change the fields directly, so a change lasts only through the
 * matching Save method, and the badges only follow a new LoadNumNew.
 */
using UnityEngine;

/// <summary>
/// The saved progress and this run's figures. What is saved is kept through PlayerPrefs and read
/// back when the program starts. A new player has multiplier 1, nothing owned and no achievement.
/// </summary>
public static class Data {
	/// <summary>
	/// These lengths size the arrays that depend on them, such as the four power-up flags.
	/// </summary>
	public static int[] _PricePowerUp = { 1000, 2000, 3000, 4000 };
	public static int[] _PriceAbilities = { 500, 1000, 1500, 2000, 2500 };
	public static int[] _PriceUtilities = { 2000, 1000, 500, 750, 1500 };

	public static bool[] _LegendaryActive = LoadFlags("LegendaryActive", 19);
	public static bool[] _LegendaryCollect = LoadFlags("LegendaryCollect", 19);
	/// <summary>
	/// Null until LoadPowerUpActive runs in the static constructor.
	/// </summary>
	public static bool[] _ActivePowerUp;
	public static bool[] _ChoosePowerUp;
	public static int _SumLegendary;
	public static int _SumAbilities;
	public static int _SumPower;
	public static int _SumUtilities;
	public static int _Multiplier;
	/// <summary>
	/// The spendable wallet; _CoinTotal counts every coin ever collected and is never spent.
	/// </summary>
	public static int _CoinAll;
	public static int _GemAll;
	public static int _CoinTotal = PlayerPrefs.GetInt("CoinTotal");
	public static int _GemTotal = PlayerPrefs.GetInt("GemTotal");
	public static int _DistanceTotal = PlayerPrefs.GetInt("DistanceTotal");
	public static int _LoginTotal = PlayerPrefs.GetInt("LoginTotal");
	public static int _ScoreMax1Run = PlayerPrefs.GetInt("ScoreMax1Run");
	public static int _DistanceMax1Run = PlayerPrefs.GetInt("DistanceMax1Run");
	public static int _CoinMax1Run = PlayerPrefs.GetInt("CoinMax1Run");
	public static int _GemMax1Run = PlayerPrefs.GetInt("GemMax1Run");
	public static int _Score1RunCurrent;
	public static int _Distance1RunCurrent;
	public static int _CoinCurrent;
	public static int _GemCurrent;
	// Ability levels, 0 to 5.
	public static int[] _ValueAbilities = new int[5];
	public static int[] _NumUtilities = LoadCounts("NumUtilities", 5);
	public static int _IndexCurrentPageStore;

	/// <summary>
	/// LoadNumNew reads _ActivePowerUp and _CoinAll, so it must run after the two loads before it,
	/// or it would read a null array.
	/// </summary>
	static Data() {
		LoadMoney();
		LoadPowerUpActive();
		LoadNumNew();
	}

	public static void SaveLegendary() {
		SaveFlags("LegendaryActive", _LegendaryActive);
	}

	public static void SaveLegendaryCollect() {
		SaveFlags("LegendaryCollect", _LegendaryCollect);
	}

	public static void SaveMoney() {
		PlayerPrefs.SetInt("CoinAll", _CoinAll);
		PlayerPrefs.SetInt("GemAll", _GemAll);
		PlayerPrefs.SetInt("Multiplier", _Multiplier);
	}

	public static void LoadMoney() {
		_CoinAll = PlayerPrefs.GetInt("CoinAll");
		_GemAll = PlayerPrefs.GetInt("GemAll");
		// The 1 applies only when the key is absent; a saved 0 stays 0.
		_Multiplier = PlayerPrefs.GetInt("Multiplier", 1);
	}

	/// <summary>
	/// Saves the totals and the bests of one run, as the stats panel shows them.
	/// </summary>
	public static void SaveStat() {
		PlayerPrefs.SetInt("CoinTotal", _CoinTotal);
		PlayerPrefs.SetInt("GemTotal", _GemTotal);
		PlayerPrefs.SetInt("DistanceTotal", _DistanceTotal);
		PlayerPrefs.SetInt("LoginTotal", _LoginTotal);
		PlayerPrefs.SetInt("ScoreMax1Run", _ScoreMax1Run);
		PlayerPrefs.SetInt("DistanceMax1Run", _DistanceMax1Run);
		PlayerPrefs.SetInt("CoinMax1Run", _CoinMax1Run);
		PlayerPrefs.SetInt("GemMax1Run", _GemMax1Run);
	}

	public static void SaveUtilities() {
		SaveCounts("NumUtilities", _NumUtilities);
	}

	public static void LoadPowerUpActive() {
		_ActivePowerUp = LoadFlags("ActivePowerUp", _PricePowerUp.Length);
		_ChoosePowerUp = LoadFlags("ChoosePowerUp", _PricePowerUp.Length);
	}

	public static void SavePowerUpActive() {
		SaveFlags("ActivePowerUp", _ActivePowerUp);
		SaveFlags("ChoosePowerUp", _ChoosePowerUp);
	}

	/// <summary>
	/// Counts what the badges show: achievements earned and not yet claimed, and the power-ups not
	/// owned, abilities below level 5 and utilities whose price the coins pay for.
	/// </summary>
	public static void LoadNumNew() {
		// Example, with 1600 coins and nothing owned: the 1000 power-up gives _SumPower 1, the
		// abilities at 500, 1000 and 1500 give 3, and the utilities at 1000, 500, 750 and 1500
		// give 4.
		_SumLegendary = 0;
		for(int i = 0; i < _LegendaryActive.Length; i++) {
			if(_LegendaryActive[i] && !_LegendaryCollect[i]) {
				_SumLegendary++;
			}
		}
		_SumPower = 0;
		for(int i = 0; i < _PricePowerUp.Length; i++) {
			if(!_ActivePowerUp[i] && _PricePowerUp[i] <= _CoinAll) {
				_SumPower++;
			}
		}
		_SumAbilities = 0;
		for(int i = 0; i < _PriceAbilities.Length; i++) {
			if(_ValueAbilities[i] < 5 && _PriceAbilities[i] <= _CoinAll) {
				_SumAbilities++;
			}
		}
		_SumUtilities = 0;
		for(int i = 0; i < _PriceUtilities.Length; i++) {
			if(_PriceUtilities[i] <= _CoinAll) {
				_SumUtilities++;
			}
		}
	}

	static bool[] LoadFlags(string key, int length) {
		bool[] flags = new bool[length];
		for(int i = 0; i < length; i++) {
			// An absent key reads as 0, so a new player starts with every flag false; any saved
			// value but 1 is false.
			flags[i] = PlayerPrefs.GetInt(key + i) == 1;
		}
		return flags;
	}

	static void SaveFlags(string key, bool[] flags) {
		for(int i = 0; i < flags.Length; i++) {
			PlayerPrefs.SetInt(key + i, flags[i] ? 1 : 0);
		}
	}

	static int[] LoadCounts(string key, int length) {
		int[] counts = new int[length];
		for(int i = 0; i < length; i++) {
			counts[i] = PlayerPrefs.GetInt(key + i);
		}
		return counts;
	}

	static void SaveCounts(string key, int[] counts) {
		for(int i = 0; i < counts.Length; i++) {
			PlayerPrefs.SetInt(key + i, counts[i]);
		}
	}
}
