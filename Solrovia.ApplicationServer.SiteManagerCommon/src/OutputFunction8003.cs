namespace Solrovia.ApplicationServer.SiteManagerCommon
{
	/// <summary>
	/// Defines the controller outputs on 8003 unit.
	/// </summary>
	public enum OutputFunction8003
	{
		/// <summary>
		/// None
		/// </summary>
		None = 0,

		/// <summary>
		/// Relay 1
		/// </summary>
		RelayForDoor1 = 1,

		/// <summary>
		/// Relay 2
		/// </summary>
		RelayForDoor2 = 2,

		/// <summary>
		/// Green Led 1
		/// </summary>
		GreenLedForDoor1 = 3,

		/// <summary>
		/// Red Led 1
		/// </summary>
		RedLedForDoor1 = 4,

		/// <summary>
		/// Buzzer 1
		/// </summary>
		BuzzerForDoor1 = 5,

		/// <summary>
		/// Green Led 2
		/// </summary>
		GreenLedForDoor2 = 6,

		/// <summary>
		/// Red Led 2
		/// </summary>
		RedLedForDoor2 = 7,

		/// <summary>
		/// Buzzer 2
		/// </summary>
		BuzzerForDoor2 = 8
	}
}
