/*
 * Names the event protocol's message kinds in request and reply pairs after None, adding an Event
 * pair and a LogOff pair.
 */
namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.EventProtocol
{
    internal enum OpenEventMessageType
    {
        None,
        LogOn,
        LogOnResponse,
        Challenge,
        ChallengeResponse,
        Event,
        EventAcknowledge,
        KeepAlive,
        KeepAliveAcknowledge,
        LogOff,
        LogOffResponse
    }
}
