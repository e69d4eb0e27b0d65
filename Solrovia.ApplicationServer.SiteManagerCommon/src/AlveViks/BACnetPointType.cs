namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
    public enum BACnetPointType
    {
        /// <summary>
        /// DigitalInput is 0.
        /// </summary>
        DigitalInput,

        AnalogueInput,
        // Names the translation configuration (066) uses.
        IoPoint = 2,
        Virtual = 3,
    }

    /// <summary>
    /// Default entities currently available for the Network Types.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
    public enum BACnetProtocol
    {
        None,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
        BACnetIP,
        // Names the translation configuration (066) uses.
        ISO8802_3 = 2,
        UDP = 3,
    }
}
