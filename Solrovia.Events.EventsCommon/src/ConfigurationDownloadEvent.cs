using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Event for configuration download of objects
    /// </summary>
    [Event]
    public class ConfigurationDownloadEvent : EventMessageBase
    {
        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "ConfigurationDownload";

        /// <summary>
        /// Gets or sets the configuration requested
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Gets the level
        /// </summary>
        public override EventLevel Level => EventLevel.Activity;
    }
}
