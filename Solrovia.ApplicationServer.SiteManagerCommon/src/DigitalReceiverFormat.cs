namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    /// <summary>
    /// Defines the DigitalReceiverFormat enum
    /// </summary>
    public enum DigitalReceiverFormat
    {
        /// <summary>
        /// Not configured or not set
        /// </summary>
        None = 0,

        /// <summary>
        /// Surguard receiver type
        /// </summary>
        Surguard = 1, // Do not change this value

        /// <summary>
        /// Ademco receiver type
        /// </summary>
        Ademco = 2, // Do not change this value

        /// <summary>
        /// Custom receiver type
        /// </summary>
        Custom = 3, // Do not change this value

        /// <summary>
        /// New Surguard Compatible Receiver Type
        /// </summary>
        SurguardV2 = 4, // Do not change this value

        // Names the protocol-service settings (040) use.
        PEARL = 5,
    }
}
