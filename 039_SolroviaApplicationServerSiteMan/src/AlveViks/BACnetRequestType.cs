namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
    public enum BACnetRequestType
    {
        /// <summary>
        /// None is 0, so no request is issued by default.
        /// </summary>
        None,

        WriteProperty,

        WritePropertyMultiple,

        ConfirmedEventNotify,

        UnconfirmedEventNotify
    }
}
