/*
 * Records a pending triple entry, with door and credential data at AlarmLevel2.
 */
namespace Solrovia.Events.EventsCommon
{
    public class TripleEntryPendingEvent : MultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "TripleEntryPending";

        #endregion
    }
}
