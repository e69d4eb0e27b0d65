using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Event for failed configuration of objects
    /// </summary>
    [Event]
    public class ConfigurationFailEvent : EventMessageBase
    {
        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "ConfigurationFail";

        /// <summary>
        /// Gets or sets the configuration identifier
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets the configuration propertyname
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Gets the level
        /// </summary>
        public override EventLevel Level => EventLevel.Trouble;
    }
}
