namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    #region Using Directives

    using System.Diagnostics.CodeAnalysis;

    #endregion

    /// <summary>
    /// Represents the possible third party device types available.
    /// </summary>
    public enum ThirdPartyDeviceType
    {
        /// <summary>
        /// Unknown type
        /// </summary>
        Unknown = 0, // Do not change value

        /// <summary>
        /// Building management system that uses bacnet protocol.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
        BACnet = 1, // Do not change value

        /// <summary>
        /// Building management system that uses modbus protocol.
        /// </summary>
        Modbus = 2, // Do not change value

        /// <summary>
        /// Building management system that does not use any protocol to interface to the outside world.
        /// </summary>
        Virtual = 3, // Do not change value

        // Names the data access (038) checks on hardware uploads.
        HidonAut = 4,
        Ipac4700 = 5,
        // Names the translation configuration (066) uses.
        Host = 6,
        SoftwareEmulatedPad = 7,
    }
}
