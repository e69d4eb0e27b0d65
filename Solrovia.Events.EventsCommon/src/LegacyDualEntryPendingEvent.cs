/*
 * Records a legacy pending dual entry, carrying Facility, Issue and Code at AlarmLevel2.
 */
namespace Solrovia.Events.EventsCommon
{
    public class LegacyDualEntryPendingEvent : LegacyMultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "LegacyDualEntryPending";

        #endregion
    }
}
