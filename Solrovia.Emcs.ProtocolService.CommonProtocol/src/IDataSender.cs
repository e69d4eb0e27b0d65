/*
 * One send call; moreDataPending signals that further messages follow.
 */
namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public interface IDataSender
    {
        SendResult Send(IProtocolMessage message, bool moreDataPending);
    }
}
