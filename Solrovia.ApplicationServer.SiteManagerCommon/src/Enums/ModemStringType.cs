namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	/// <summary>
	/// Defines the ModemStringType enum.
	/// </summary>
	public enum ModemStringType
	{
		/// <summary>
		/// None
		/// </summary>
		None = 0,

		/// <summary>
		/// One
		/// </summary>
		One = 1,

		/// <summary>
		/// Two
		/// </summary>
		Two = 2,

		/// <summary>
		/// Default
		/// </summary>
		Default = 3,
		// Names the translation configuration (066) uses.
		PagingModemString = 4,
		ResponsePagingModemString = 5,
		StandardModemString = 6,
		Custom1 = 7,
		Modem1 = 8,
		Modem2 = 9,
		Custom2 = 10,
		Type_1 = 11,
		Type_2 = 12,
		Type_3 = 13,
		Type_4 = 14,
		ModemString1 = One,
		ModemString2 = Two,
		ModemString3 = Default,
	}
}
