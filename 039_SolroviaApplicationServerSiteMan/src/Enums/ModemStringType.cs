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
		Default = 3
	}
}
