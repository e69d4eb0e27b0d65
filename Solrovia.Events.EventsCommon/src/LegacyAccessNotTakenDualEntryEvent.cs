/*
 * Records a legacy dual-entry grant not taken, carrying Facility, Issue and Code at AlarmLevel2.
 */
namespace Solrovia.Events.EventsCommon
{
    public class LegacyAccessNotTakenDualEntryEvent : LegacyMultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "LegacyAccessNotTakenDualEntry";

        #endregion
    }
}
