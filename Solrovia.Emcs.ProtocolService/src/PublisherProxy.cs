/*
 * Forwards messages to an event service under a publisher id. Start registers this proxy with the
 * service once and replaces the constructor's id with a new GUID. Notify then tags each message
 * with whatever id is current.
 */
using System;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.ProtocolService
{
    [Serializable]
    internal class PublisherProxy : IPublisher
    {
        [NonSerialized]
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);
        /// <summary>
        /// Excluded from serialization, so a serialized copy carries only the id, the flag and the
        /// name.
        /// </summary>
        [NonSerialized]
        readonly IEventService messageBus;
        string publisherUId;
        bool initialised;

        public PublisherProxy(IEventService bus, string publisherUId)
        {
            this.publisherUId = publisherUId;
            messageBus = bus;
        }

        public void Start()
        {
            if (!initialised)
            {
                // The initialised flag turns repeat calls into no-ops, so the id and the
                // registration are set only once.
                this.publisherUId = Guid.NewGuid().ToString();
                this.messageBus.RegisterPublisher(new PublisherInfo(this));
                this.initialised = true;
            }
        }

        internal IEventService Service
        {
            get { return messageBus; }
        }

        public string PublisherUId
        {
            get
            {
                return publisherUId;
            }
        }

        public string PublisherName
        {
            get;
            set;
        }

        public void Notify(IMessage message)
        {
            // If Start has not run yet, the message goes out under the id passed to the
            // constructor.
            messageBus.Notify(this.PublisherUId, message);
        }
    }
}
