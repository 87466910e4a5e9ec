/// <summary>
/// The bars and labels of the game-over panel.
/// </summary>
public enum FootRun_MultiDerived {
	Score1Run,
	Distance1Run,
	Coin,
	Gem,
	Multiplier
}
