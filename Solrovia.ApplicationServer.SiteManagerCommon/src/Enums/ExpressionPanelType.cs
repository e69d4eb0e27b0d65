namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	/// <summary>
	/// Expression panel type
	/// </summary>
	public enum ExpressionPanelType
	{
		/// <summary>
		/// Trigger expression panel
		/// </summary>
		Trigger,
		/// <summary>
		/// Target expression panel
		/// </summary>
		Target,
	}
}
