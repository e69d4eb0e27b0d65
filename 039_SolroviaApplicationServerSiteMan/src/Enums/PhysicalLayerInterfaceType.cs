namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	/// <summary>
	/// Defines the PhysicalLayerInterface enum.
	/// </summary>
	public enum PhysicalLayerInterfaceType 
	{
		/// <summary>
		/// No interface
		/// </summary>
		NoInterface = 0,

		/// <summary>
		/// Eia RS232C
		/// </summary>
		EiaRS232C = 1,

		/// <summary>
		/// Eia RS422
		/// </summary>
		EiaRS422 = 2,

		/// <summary>
		/// Eia RS485
		/// </summary>
		EiaRS485 = 3,

		/// <summary>
		/// V36
		/// </summary>
		V36 = 4,

		/// <summary>
		/// Eia RS499
		/// </summary>
		EiaRS499 = 5,

		/// <summary>
		/// Eia RS530
		/// </summary>
		EiaRS530 = 6,

		/// <summary>
		/// Eia RS530A
		/// </summary>
		EiaRS530A = 7,

		/// <summary>
		/// V21 Answer
		/// </summary>
		V21Answer = 8,

		/// <summary>
		/// V21 Originate
		/// </summary>
		V21Originate = 9
	}
}
