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
		Mark = 4,
		// Names the translation configuration (066) uses.
		NoneParity = 5,
		EvenParity = 6,
		OddParity = 7,
		MarkParity = 8,
		SpaceParity = 9,
	}
}
