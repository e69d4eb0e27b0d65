namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// None is 0 and the remaining record kinds follow from position.
    /// </summary>
    public enum RecordChangeEventType : int
    {
        None = 0,
        ExternalConnection,
        ProtocolService,
        ProtocolServicePortGroup,
        ProtocolServicePort,
        SiteGroup,
        Region,
    }
}
