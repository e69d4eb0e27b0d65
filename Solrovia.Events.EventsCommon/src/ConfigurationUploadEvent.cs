using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Event for configuration uploads of objects to controller
    /// </summary>
    [Event]
    public class ConfigurationUploadEvent : EventMessageBase
    {
        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "ConfigurationUpload";

        /// <summary>
        /// Gets or sets the configuration identifier
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets the configuration referencing a base configuration class or type
        /// </summary>
        public NodeConfiguration[] Data { get; set; }

        /// <summary>
        /// Gets the level
        /// </summary>
        public override EventLevel Level => EventLevel.Activity;
    }
}
