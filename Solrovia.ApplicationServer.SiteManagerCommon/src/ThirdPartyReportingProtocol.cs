namespace Solrovia.ApplicationServer.SiteManagerCommon
{
	/// <summary>
	/// Defines the protocol for third party alarm system.
	/// </summary>
	public enum ThirdPartyReportingProtocol
	{
		/// <summary>
		/// None, no protocol is specified.
		/// </summary>
		None = 0,

		/// <summary>
		/// Contact ID
		/// </summary>
		ContactId = 1,

		/// <summary>
		/// Secured Intelligent Access
		/// </summary>
		SiaFormat = 2,

        /// <summary>
        /// SMS format
        /// </summary>
		SmsFormat = 3,
		// Names the translation configuration (066) uses.
		SIA = 4,
		Contact_ID = ContactId,
		Cid = 6,
		Sia = 7,
	}
}
