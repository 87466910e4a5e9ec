/// <summary>
/// The labels of the stats panel.
/// </summary>
public enum StatText {
	_Multiplier1Run,
	_Max1Run_Score,
	_Max1Run_Distance,
	_Max1Run_Coin,
	_Max1Run_Gem,
	_Total_Login,
	_Total_Distance,
	_Total_Coin,
	_Total_Gem
}
