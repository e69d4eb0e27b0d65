/*
 * Sends messages to an IEventService under this publisher's id. When the id is null or empty, a
 * GUID string is created on the first Notify call and reused after that. Notify ignores null
 * messages and swallows every exception, so the caller is never told that publishing failed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus
{
    public sealed class Publisher : IPublisher
    {
        private string publisherUId;

        public Publisher(IEventService eventService, string publisherUId)
        {
            // The service is the only required dependency, because Notify has nowhere else to send
            // messages.
            if(eventService == null) throw new ArgumentNullException("eventService");

            this.eventService = eventService;
            this.publisherUId = publisherUId;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void initializePublisherId()
        {
            // An id that is already set is never replaced, so a publisher keeps the same id for
            // its whole lifetime.
            if(string.IsNullOrEmpty(publisherUId))
            {
                try
                {
                    publisherUId = Guid.NewGuid().ToString();
                }
                catch(Exception)
                {}
            }
        }

        public IEventService Service { get { return this.eventService; } }
        public string PublisherUId { get { return this.publisherUId; } }
        public string PublisherName { get { return this.publisherName; } set { this.publisherName = value; } }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void Notify(IMessage message)
        {
            if (message == null) return;

            try
            {
                initializePublisherId();
                // Checked again because a failed GUID creation leaves the id empty, and the
                // service is never called without an id.
                if(!String.IsNullOrEmpty(publisherUId))
                    Service.Notify(this.PublisherUId, message);
            }
            catch(Exception)
            {}
        }

        private readonly IEventService eventService;
        private string publisherName;
    }
}
