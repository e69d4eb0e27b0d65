using System;
using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus.Subscriptions
{
    /// <summary>
    /// Connects this cluster's message bus with its parent cluster's: it subscribes on both and
    /// passes commands down and responses and events up.
    /// </summary>
    public interface IInterLayerController : ISubscriber, IPublisher, IDisposable
    {
        void PublishToParent(IMessage imessage);

        void Start();

        void Stop();
    }
}
