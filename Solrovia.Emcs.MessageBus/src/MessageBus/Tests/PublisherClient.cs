namespace Solrovia.MessageBus.Tests
{
    using System;

    using Solrovia.Messaging;
    using Solrovia.Emcs.MessageBus;

    /// <summary>
    /// Represents a Publisher for testing purpose.
    /// </summary>
    public class PublisherClient : IPublisher
    {
        /// <summary>
        /// Represents the _eventService.
        /// </summary>
        private IEventService eventService;

        /// <summary>
        /// Represents the _publisherUId.
        /// </summary>
        private string publisherUId;

        /// <summary>
        /// Represents the Publisher name.
        /// </summary>
        private string publisherName;

        /// <summary>
        /// Initializes a new instance of the <see cref="PublisherClient"/> class.
        /// </summary>
        /// <param name="eventService">
        ///     The eventService.
        /// </param>
        /// <param name="publisherUId">
        ///     The publisherUId.
        /// </param>
        public PublisherClient(IEventService eventService, string publisherUId)
        {
            // A null service is rejected here so that Notify can rely on Service without a check;
            // a null publisherUId is accepted and passed on as it stands.
            if (eventService == null)
            {
                throw new ArgumentNullException("eventService");
            }

            this.eventService = eventService;
            // The name is not set by the constructor and stays null until PublisherName is
            // assigned.
            this.publisherUId = publisherUId;
        }

        #region IPublisher Members

        /// <summary>
        /// Gets the message bus service.
        /// </summary>
        /// <value>
        /// The <see cref="IEventService"/> service.
        /// </value>
        public IEventService Service
        {
            get { return eventService; }
        }

        /// <summary>
        /// Gets the PublisherUId.
        /// </summary>
        public string PublisherUId
        {
            get { return publisherUId; }
        }

        /// <summary>
        /// Gets or sets the PublisherName.
        /// </summary>
        public string PublisherName
        {
            get { return publisherName; }
            set { publisherName = value; }
        }

        /// <summary>
        /// Notifies this instance.
        /// </summary>
        /// <param name="message">
        ///     The message.
        /// </param>
        public void Notify(IMessage message)
        {
            // Every message goes out under the UId given at construction, so two clients built
            // with the same UId cannot be told apart by the event service.
            Service.Notify(PublisherUId, message);
        }

        #endregion
    }
}
