/// <summary>
/// The achievements, in ChallengeController's order.
/// </summary>
public enum LB {
	/// <summary>
	/// Nineteen values, 0 to 18, as many as Data's achievement flags and the scene's challenge
	/// icons.
	/// </summary>
	VDMarathonMan,
	VDOztraveler,
	VDBigTime,
	VDAroundTheWorld,
	VDRocketChange,
	VDSteadyBankroll,
	VDWellRound,
	VDMillionMan,
	VDBreakingAMill,
	VDAreYouSerious,
	VDMillionaire,
	VDMillionMMarch,
	VDOzMastery,
	VDReallyImpressive,
	VDMiles_1001000,
	VDAGreatMan,
	VDBillionaire,
	VDTrulyPowerful,
	VDImpossible
}
