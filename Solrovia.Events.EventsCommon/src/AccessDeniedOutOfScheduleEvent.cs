/*
 * Records an out-of-schedule denial at AlarmLevel3, carrying only the inherited AreaId.
 */
namespace Solrovia.Events.EventsCommon
{
    public class AccessDeniedOutOfScheduleEvent : AccessDeniedEvent
    {
        #region Public Properties

        public override string EventName => "AccessDeniedOutOfSchedule";

        #endregion
    }
}
