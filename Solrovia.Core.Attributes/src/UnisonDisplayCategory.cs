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

		// Names used by the configuration, contract and event classes.
		/// <summary> Access </summary>
		Access,

		/// <summary> Base </summary>
		Base,

		/// <summary> Basic </summary>
		Basic,

		/// <summary> Behaviour </summary>
		Behaviour,

		/// <summary> Communication </summary>
		Communication,

		/// <summary> Config </summary>
		Config,

		/// <summary> Config Options </summary>
		ConfigOptions,

		/// <summary> Configuration </summary>
		Configuration,

		/// <summary> Connection </summary>
		Connection,

		/// <summary> Controller </summary>
		Controller,

		/// <summary> Defaults </summary>
		Defaults,

		/// <summary> Device </summary>
		Device,

		/// <summary> Device Embedded </summary>
		DeviceEmbedded,

		/// <summary> Diagnostics </summary>
		Diagnostics,

		/// <summary> Dial Up </summary>
		DialUp,

		/// <summary> General </summary>
		General,

		/// <summary> IO </summary>
		IO,

		/// <summary> Input Value </summary>
		InputValue,

		/// <summary> Inputs </summary>
		Inputs,

		/// <summary> Intrusion </summary>
		Intrusion,

		/// <summary> Keypad Language </summary>
		KeypadLanguage,

		/// <summary> LED </summary>
		LED,

		/// <summary> Language Tables </summary>
		LanguageTables,

		/// <summary> Modem </summary>
		Modem,

		/// <summary> Other </summary>
		Other,

		/// <summary> Port Configuration </summary>
		PortConfiguration,

		/// <summary> Reader </summary>
		Reader,

		/// <summary> Settings </summary>
		Settings,

		/// <summary> Sounds </summary>
		Sounds,

		/// <summary> Text </summary>
		Text,

		/// <summary> Timers </summary>
		Timers,

		/// <summary> Unison Device </summary>
		UnisonDevice,

		/// <summary> Unused </summary>
		Unused,
	}
}
