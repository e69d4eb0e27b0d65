namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	/// <summary>
	/// Filter applied to an expression
	/// </summary>
	public enum ExpressionFilter
	{
		/// <summary>
		/// All
		/// </summary>
		All,
		/// <summary>
		/// Hardware controller
		/// </summary>
		Controller,
		/// <summary>
		/// Group controller
		/// </summary>
		Group,
	}
}
