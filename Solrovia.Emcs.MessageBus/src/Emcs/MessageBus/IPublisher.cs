using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus
{
    /// <summary>A publisher of messages on the message bus.</summary>
    public interface IPublisher
    {
        string PublisherUId { get; }

        string PublisherName { get; }

        void Notify(IMessage message);
    }
}
