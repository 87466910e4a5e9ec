/// <summary>
/// Kinds of ability; DoubleUp, the only member, has value 0.
/// </summary>
public enum AbilitieType {
	DoubleUp
}
