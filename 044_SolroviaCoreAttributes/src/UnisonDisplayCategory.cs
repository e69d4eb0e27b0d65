namespace Solrovia.Core.Attributes
{
	/// <summary> UnisonDisplayCategories</summary>
	public enum UnisonDisplayCategory
	{
		/// <summary> Installation</summary>
		Installation = 0,

		/// <summary> Entry exit </summary>
		EntryAndExit,

		/// <summary> Operation</summary>
		Operation,

		/// <summary> Administration</summary>
		Administration,

		/// <summary> LED settings </summary>
		LEDSettings,

		/// <summary> Buzzer settings </summary>
		BuzzerSettings,

		/// <summary> Areas</summary>
		Areas,

		/// <summary> Door </summary>
		Door,

		/// <summary> Alarms </summary>
		Alarms,

		/// <summary> Floors</summary>
		Floors,

		/// <summary> Reporting</summary>
		Reporting,
		
		/// <summary> Web Server</summary>
		WebServer,
		
		/// <summary> Keypad </summary>
		Keypad,

		/// <summary> ListenInSettings</summary>
		ListenInSettings,

		/// <summary> Advanced </summary>
		Advanced,

		/// <summary> Apartment Mode</summary>
		ApartmentMode,
	}
}
