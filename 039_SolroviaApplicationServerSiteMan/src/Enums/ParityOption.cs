namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	/// <summary>
	/// Defines the ParityOption enum.
	/// </summary>
	public enum ParityOption 
	{
		/// <summary>
		/// None
		/// </summary>
		None = 0,

		/// <summary>
		/// Odd
		/// </summary>
		Odd = 1,

		/// <summary>
		/// Even
		/// </summary>
		Even = 2,

		/// <summary>
		/// Space
		/// </summary>
		Space = 3,

		/// <summary>
		/// Mark
		/// </summary>
		Mark = 4
	}
}
