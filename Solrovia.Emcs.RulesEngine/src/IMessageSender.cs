/*
 * Declares the outlet a component uses to publish an outgoing message.
 */
using Solrovia.Messaging;

namespace Solrovia.Emcs.RulesEngine
{
    public interface IMessageSender
    {
        void SendMessage(Message message);
    }
}
