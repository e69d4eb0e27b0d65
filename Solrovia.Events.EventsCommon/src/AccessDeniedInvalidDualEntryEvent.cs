/*
 * Records a rejected dual-entry attempt. Door, credential and AlarmLevel2 come from
 * MultiEntryBaseEvent.
 */
namespace Solrovia.Events.EventsCommon
{
    public class AccessDeniedInvalidDualEntryEvent : MultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "AccessDeniedInvalidDualEntry";

        #endregion
    }
}
