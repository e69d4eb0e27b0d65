/*
 * Reports a sealed, restorable "TooManyInvalidLogonAttempts" device event at fault level, carrying
 * an area and a latch status through IEventContainsArea and IEventSourceLatched.
 */
namespace Solrovia.Events.EventsCommon
{
    using System.ComponentModel;

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    public sealed class TooManyInvalidLogonAttemptsEvent : RestorableDeviceEvent, IEventContainsArea, IEventSourceLatched
    {
        #region  IEventMessage Members

        public override string EventName
        {
            get
            {
                return "TooManyInvalidLogonAttempts";
            }
        }

        public EventSourceLatchStatus LatchStatus { get; set; }

        /// <summary>
        /// AreaId stays 0 when it is not set; DefaultValue(0) records that starting value but never
        /// assigns it.
        /// </summary>
        [DefaultValue(0)]
        public int AreaId { get; set; }

        public override EventLevel Level
        {
            get
            {
                return EventLevel.FaultEvent;
            }
        }
        #endregion
    }
}
