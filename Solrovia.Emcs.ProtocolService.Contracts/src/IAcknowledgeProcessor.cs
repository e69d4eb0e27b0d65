/*
 * Maps a ResponseMessage to an EventAckData record.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using Solrovia.Messaging;

    public interface IAcknowledgeProcessor
    {
        EventAckData ProcessAcknowledge(ResponseMessage response);
    }
}
