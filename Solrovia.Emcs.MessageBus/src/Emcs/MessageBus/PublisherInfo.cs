using System;
using System.Globalization;

namespace Solrovia.Emcs.MessageBus
{
    /// <summary>A publisher as the message bus registers it: its id and name.</summary>
    [Serializable]
    public class PublisherInfo
    {
        public PublisherInfo(string publisherUId, string publisherName)
        {
            PublisherUId = publisherUId;
            PublisherName = publisherName;
        }

        /// <summary>Registers a publisher under its own id and name.</summary>
        public PublisherInfo(IPublisher publisher)
            : this(publisher.PublisherUId, publisher.PublisherName)
        {
        }

        public string PublisherUId { get; private set; }

        public string PublisherName { get; private set; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} ({1})", PublisherName, PublisherUId);
        }
    }
}
