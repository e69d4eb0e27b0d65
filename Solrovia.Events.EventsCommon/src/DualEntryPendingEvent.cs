/*
 * Records a pending dual entry, with door and credential data at AlarmLevel2.
 */
namespace Solrovia.Events.EventsCommon
{
    public class DualEntryPendingEvent : MultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "DualEntryPending";

        #endregion
    }
}
