/// <summary>
/// The sprites of a power-up's button: bought, and in use.
/// </summary>
public enum ActivePower {
	BUY,
	USE
}
