/// <summary>
/// The claimed sprites of the challenges panel.
/// </summary>
public enum Icon {
	MarathonMan,
	Oztraveler,
	BigTime,
	WellRound
}
