namespace Solrovia.ApplicationServer.SiteManagerCommon
{
	/// <summary>
	/// Defines the RedcareRadix enum.
	/// </summary>
	public enum RedcareRadix 
	{
		/// <summary>
		/// Decimal 
		/// </summary>
		Decimal = 0,

		/// <summary>
		/// Hexadecimal
		/// </summary>
		Hexadecimal = 1
	}
}
