namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    /// <summary>
    /// Type of limit of the users supported by alarm panel
    /// </summary>
    public enum AlarmPanelUserLimitType
    {
        /// <summary>
        /// No valid type
        /// </summary>
        None = 0, // Do not change this value
        /// <summary>
        /// Supports sixty six users
        /// </summary>
        SixtySixUsers = 66,
        /// <summary>
        /// Supports ninety nine users
        /// </summary>
        NinetyNineUsers = 99,
    }
}
