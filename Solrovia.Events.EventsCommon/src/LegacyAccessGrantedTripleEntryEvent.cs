/*
 * Records a legacy triple-entry grant carrying Facility, Issue and Code at AlarmLevel2.
 */
namespace Solrovia.Events.EventsCommon
{
    public class LegacyAccessGrantedTripleEntryEvent : LegacyMultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "LegacyAccessGrantedTripleEntry";

        #endregion
    }
}
