/*
 * Records a legacy triple-entry grant not taken, carrying Facility, Issue and Code at AlarmLevel2.
 */
namespace Solrovia.Events.EventsCommon
{
    public class LegacyAccessNotTakenTripleEntryEvent : LegacyMultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "LegacyAccessNotTakenTripleEntry";

        #endregion
    }
}
