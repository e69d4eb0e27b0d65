using System;
using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus
{
    /// <summary>
    /// What a publisher hands the message bus to publish: its id and the message. It goes over the
    /// wire ASN.1 encoded with the message types.
    /// </summary>
    [Serializable]
    [CLSCompliant(false)]
    public class NotifyPayload
    {
        public NotifyPayload()
        {
        }

        public NotifyPayload(string publisherUId, IMessage message)
        {
            PublisherUId = publisherUId;
            Message = message;
        }

        public string PublisherUId { get; set; }

        public IMessage Message { get; set; }
    }
}
