namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    /// <summary>
    /// Elevator device type.
    /// </summary>
    public enum ElevatorDeviceType
    {
        /// <summary>
        /// Unknown type
        /// </summary>
        Unknown = 0, // Do not change this value

        /// <summary>
        /// Solrovia 1065 EC - Elevator Controller
        /// </summary>
        Solrovia1065EC = 1 // Do not change this value
    }
}
