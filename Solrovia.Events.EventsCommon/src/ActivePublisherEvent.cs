namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using System;
    using System.Collections.Generic;

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    #endregion

    /// <summary>
    /// LastMessageTime stays DateTime.MinValue and LastMessageTopics stays null until assigned.
    /// Nothing here initialises them.
    /// </summary>
    public class ActivePublisherEvent : RestorableEventMessageBase
    {
        #region Public Properties

        /// <summary>
        /// Sets no Category, unlike the area and device events.
        /// </summary>
        public override string EventName => "ActivePublisher";

        /// <summary>
        /// Gets or sets the last message time.
        /// </summary>
        /// <value>The last message time.</value>
        public DateTime LastMessageTime { get; set; }

        /// <summary>
        /// Gets or sets the last message topics.
        /// </summary>
        /// <value>The last message topics.</value>
        public ICollection<string> LastMessageTopics { get; set; }

        public override EventLevel Level => EventLevel.AlarmLevel2;

        #endregion
    }
}
