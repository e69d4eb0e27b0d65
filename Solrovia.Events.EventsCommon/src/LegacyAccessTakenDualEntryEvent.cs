/*
 * Records a legacy dual-entry grant that was taken, carrying Facility, Issue and Code at
 * AlarmLevel2.
 */
namespace Solrovia.Events.EventsCommon
{
    public class LegacyAccessTakenDualEntryEvent : LegacyMultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "LegacyAccessTakenDualEntry";

        #endregion
    }
}
