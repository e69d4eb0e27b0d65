/*
 * Describes one kind of event by its name, message type and severity level.
 */
using System;
using Solrovia.Core.Attributes;

namespace Solrovia.Core.Contracts
{
    public class EventCapabilities
    {
        public string EventName { get; set; }
        public Type EventType { get; set; }
        public EventLevel Level { get; set; }
    }
}
