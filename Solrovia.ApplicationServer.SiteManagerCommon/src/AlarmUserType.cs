namespace Solrovia.ApplicationServer.SiteManagerCommon
{
	/// <summary>
	/// Defines the possible Alarm User Types.
	/// </summary>
	public enum AlarmUserType 
	{
		/// <summary>
		/// No Pin
		/// </summary>
		NoPin = 0,

		/// <summary>
		/// Staff Type 1
		/// </summary>
		StaffType1 = 1,

		/// <summary>
		/// Staff Type 2
		/// </summary>
		StaffType2 = 2,

		/// <summary>
		/// Staff Type 3
		/// </summary>
		StaffType3 = 3,

		/// <summary>
		/// Staff Type 4
		/// </summary>
		StaffType4 = 4,

		/// <summary>
		/// Guard
		/// </summary>
		Guard = 5,

		/// <summary>
		/// Engineer
		/// </summary>
		Engineer = 6,

		/// <summary>
		/// Maintenance
		/// </summary>
		Maintenance = 7,

		/// <summary>
		/// ATM
		/// </summary>
		Atm = 8,

		/// <summary>
		/// Cleaner 1
		/// </summary>
		Cleaner1 = 9,

		/// <summary>
		/// Cleaner 2
		/// </summary>
		Cleaner2 = 10,

		/// <summary>
		/// Aux 1
		/// </summary>
		Aux1 = 11,

		/// <summary>
		/// Aux 2
		/// </summary>
		Aux2 = 12,

		/// <summary>
		/// Duress
		/// </summary>
		Duress = 13,
		// Names the translation configuration (066) uses.
		Auxiliary = 14,
		Auxiliary2 = 15,
		Level1 = 16,
		Level2 = 17,
		Level3 = 18,
		Level4 = 19,
		Staff = 20,
		Contractor = 21,
		Supervisor = 22,
		Manager = 23,
		Cleaner = 24,
		ParkingOperator = 25,
		ManagerInResidence = 26,
		Visitor = 27,
		Exempt = 28,
		EmergencyExempt = 29,
		AuxiliaryGuard = 30,
		AccessPassenger = 31,
		EightAreaDiagnostics = 32,
		ThirtyTwoAreaDiagnostics = 33,
	}
}
