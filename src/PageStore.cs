/// <summary>
/// Store pages; an opening tab stores its value in Data._IndexCurrentPageStore.
/// </summary>
public enum PageStore {
	ABILITIES,
	UNILITI,
	POWER
}
