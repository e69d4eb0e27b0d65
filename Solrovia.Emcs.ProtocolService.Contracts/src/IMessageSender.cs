/*
 * Sends one outgoing message with a more-pending flag, returning an UpdateResult.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using Solrovia.Emcs.MessageBus;

    public interface IMessageSender
    {
        UpdateResult Send(OutgoingMessage message, bool morePending);
    }
}
