/*
 * A warning-level event named "ValueChange", built on the plain message base, that carries an area
 * id marked with a default of 0.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    public class ValueChangeEvent : EventMessageBase, IEventContainsArea
    {
        public override string EventName => "ValueChange";

        [DefaultValue(0)]
        public int AreaId { get; set; }

        public override EventLevel Level => EventLevel.Warning;
    }
}
