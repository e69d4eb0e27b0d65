/*
 * Records a legacy pending triple entry, carrying Facility, Issue and Code at AlarmLevel2.
 */
namespace Solrovia.Events.EventsCommon
{
    public class LegacyTripleEntryPendingEvent : LegacyMultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "LegacyTripleEntryPending";

        #endregion
    }
}
