/*
 * Message receiver that also accepts a whole collection of bus messages in one call.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using System.Collections.Generic;

    public interface IIncomingMessageProcessor : IMessageReceiver
    {
        void ReceiveCommandSequence(ICollection<IMessageBusMessage> commandList);
    }
}
