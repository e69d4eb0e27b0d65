/*
 * Records a legacy triple-entry grant that was taken, carrying Facility, Issue and Code at
 * AlarmLevel2.
 */
namespace Solrovia.Events.EventsCommon
{
    public class LegacyAccessTakenTripleEntryEvent : LegacyMultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "LegacyAccessTakenTripleEntry";

        #endregion
    }
}
