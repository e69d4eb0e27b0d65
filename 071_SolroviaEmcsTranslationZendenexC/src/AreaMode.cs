namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	/// <summary>
	/// Values are protocol codes sent to the panel, so gaps are deliberate and existing numbers
	/// must not be renumbered.
	/// </summary>
	public enum AreaMode {
		LogOnOnly = 0,
		DayMode = 1,
		TestMode = 2,
		EngineeringMode = 8,
		RestrictedMode = 9,
		MaintenanceMode = 10,
		CleanerMode = 11,
		AtmMode = 14,
		DuressMode = 20,
		ManagementMode = 21,
		NightMode = 22,
		CourierMode = 27,
		GuardMode = 32,
		Aux1Mode = 33,
		Aux2Mode = 34,
	}
}
