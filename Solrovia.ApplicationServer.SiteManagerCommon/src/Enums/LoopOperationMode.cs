namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	/// <summary>
	/// Defines the LoopOperationMode enum.
	/// </summary>
	public enum LoopOperationMode
	{
		/// <summary>
		/// None
		/// </summary>
		None = 0,

		/// <summary>
		/// Enable slave
		/// </summary>
		EnableSlave = 1,

		/// <summary>
		/// Enable master
		/// </summary>
		EnableMaster = 2,
		// Names the translation configuration (066) uses.
		Circuit_1 = 3,
		CircuitAData_CircuitBAlarms = 4,
		Data = 5,
		ClassA = 6,
		ClassBElectrical = 7,
		ClassBOptical = 8,
	}
}
