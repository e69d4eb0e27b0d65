/*
 * Records a rejected triple-entry attempt. Door, credential and AlarmLevel2 come from
 * MultiEntryBaseEvent.
 */
namespace Solrovia.Events.EventsCommon
{
    public class AccessDeniedInvalidTripleEntryEvent : MultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "AccessDeniedInvalidTripleEntry";

        #endregion
    }
}
