namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
    public enum BACnetPointType
    {
        /// <summary>
        /// DigitalInput is 0.
        /// </summary>
        DigitalInput,

        AnalogueInput
    }

    /// <summary>
    /// Default entities currently available for the Network Types.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
    public enum BACnetProtocol
    {
        None,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
        BACnetIP
    }
}
