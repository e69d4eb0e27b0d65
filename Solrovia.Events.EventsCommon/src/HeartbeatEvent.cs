using System;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Event for controller heartbeat
    /// </summary>
    [Event]
    public class HeartbeatEvent : EventMessageBase
    {
        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "Heartbeat";

        /// <summary>
        /// Gets or sets the interval between connections
        /// </summary>
        public TimeSpan? NextConnection { get; set; }

       /// <summary>
       /// Gets or sets the node authentication type
       /// </summary>
        public AuthenticationMode Authentication { get; set; }

        /// <summary>
        /// Gets or sets the MacAddress address
        /// </summary>
        public string PhysicalAddress { get; set; }

        /// <summary>
        /// Gets or sets the node heartbeat priority
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// Gets the level
        /// </summary>
        public override EventLevel Level => EventLevel.Activity;
    }
}
