/*
 * A serializable record of a publisher's id, its name and a LocalPublisher flag. Every property
 * has a public setter, so a holder can change any of them after construction.
 */
using System;

namespace Solrovia.Emcs.MessageBus
{
    /// <summary>
    /// Serialization includes the private fields and the compiler-made field behind PublisherName.
    /// </summary>
    [Serializable]
    public sealed class PublisherHandler
    {
        public PublisherHandler(String publisherUId, String publisherName, bool localPublisher)
        {
            this.publisherUId = publisherUId;
            this.PublisherName = publisherName;
            this.localPublisher = localPublisher;
        }

        public String PublisherUId { get { return publisherUId; } set { publisherUId = value; } }
        public String PublisherName { get; set; }
        
        public bool LocalPublisher { get { return localPublisher; } set { localPublisher = value; } }

        private String publisherUId;
        private bool localPublisher;
    }
}
