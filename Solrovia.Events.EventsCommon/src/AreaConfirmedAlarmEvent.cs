/*
 * A restorable confirmed-alarm record for a monitored area at AlarmLevel4, tagged MonitorArea in
 * its constructor. It carries LatchStatus for IEventSourceLatched and is marked
 * IEventContainsUser.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    #endregion

    public class AreaConfirmedAlarmEvent : RestorableEventMessageBase, IEventSourceLatched, IEventContainsUser
    {
        #region Constructors and Destructors

        public AreaConfirmedAlarmEvent()
        {
            this.Category = NodeCategory.MonitorArea;
        }

        #endregion

        #region Public Properties

        public override string EventName => "ConfirmedAlarm";

        public EventSourceLatchStatus LatchStatus { get; set; }

        public override EventLevel Level => EventLevel.AlarmLevel4;

        #endregion
    }
}
