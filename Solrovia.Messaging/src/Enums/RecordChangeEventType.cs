/*
 * Defines record change codes: None to Region count implicitly from 0 to 6, so the explicit block
 * starting at 7 follows without overlap.
 */
namespace Solrovia.Messaging.Enums
{
    public enum RecordChangeEventType : int
    {
        None = 0,
        ExternalConnection,
        ProtocolService,
        ProtocolServicePortGroup,
        ProtocolServicePort,
        SiteGroup,
        Region,

        // Names the status cache (048) uses.
        CommunicationHardwareChanged = 7,
        PortChanged = 8,
        PortGroupChanged = 9,
        ProtocolServiceChanged = 10,
        SiteGroupHardwareMapChanged = 11,
        // Name the protocol service (054) uses.
        Updated = 12,
    }
}
