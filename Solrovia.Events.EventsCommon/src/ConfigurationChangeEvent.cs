using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Event class for configuration change
    /// </summary>
    [Event]
    public class ConfigurationChangeEvent : EventMessageBase , IEventContainsUser
    {
        /// <summary>
        /// Runs after the EventMessageBase constructor, so Server replaces any Category set there;
        /// a derived constructor could still change it.
        /// </summary>
        public ConfigurationChangeEvent()
        {
            Category = NodeCategory.Server;
        }

        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "ConfigurationChange";

        public string Identifier { get; set; }
        /// <summary>
        /// Gets the event level
        /// </summary>
        public override EventLevel Level => EventLevel.Activity;
    }
}
