/*
 * A monitor-area notice at AlarmLevel2 saying the alarm-confirmation timer expired. The
 * constructor sets NodeCategory.MonitorArea.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    #endregion

    public class AreaAlarmConfirmationTimerExpiredEvent : EventMessageBase
    {
        #region Constructors and Destructors

        public AreaAlarmConfirmationTimerExpiredEvent()
        {
            this.Category = NodeCategory.MonitorArea;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The name lacks the class's Area prefix, so anything matching events must use this
        /// string, not the class name.
        /// </summary>
        public override string EventName => "AlarmConfirmationTimerExpired";

        public override EventLevel Level => EventLevel.AlarmLevel2;

        #endregion
    }
}
