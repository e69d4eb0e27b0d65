/*
 * Exception that carries a Cause value and an optional EventId; its Message shows the cause name,
 * with the numeric event id in front when one is given.
 */
using System;

namespace Solrovia.Diagnostics
{
    public class LogException : Exception
    {
        public enum Cause
        {
            None,
            XmlConfiguratorAttributeNotFound,
            NoAppenderWithLevelRangeFilter,
            NoLevelRangeFilterWithLevelMin,
            MultipleLevelMinValues,
            InvalidLevelStringValue
        };

        readonly EventId eventId;

        public LogException(Cause cause, EventId eventId=EventId.Unspecified) {TheCause = cause; this.eventId = eventId;}
        public Cause TheCause { get; private set; }
        public override string Message
        {
            get
            {
                // With EventId.Unspecified the text is only the enum name, such as
                // "MultipleLevelMinValues"; otherwise it reads "[ID=n] MultipleLevelMinValues".
                return eventId == EventId.Unspecified ? TheCause.ToString() : "[ID=" + ((int)eventId) + "] " + TheCause;
            }
        }
    }
}
