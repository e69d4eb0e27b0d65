namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	/// <summary>
	/// Defines the RijndaelDataEncryptionMethod enum.
	/// </summary>
	public enum RijndaelDataEncryptionMethod 
	{
		/// <summary>
		/// None
		/// </summary>
		None = 0,

		/// <summary>
		/// Method 1
		/// </summary>
		Method1 = 1,

		/// <summary>
		/// Method 2
		/// </summary>
		Method2 = 2,

		/// <summary>
		/// Method 3
		/// </summary>
		Method3 = 3
	}
}
