/*
 * Declares the callback through which a component is handed an incoming message.
 */
using Solrovia.Messaging;

namespace Solrovia.Emcs.RulesEngine
{
    public interface IMessageReceiver
    {
        void Notify(IMessage message);
    }
}
