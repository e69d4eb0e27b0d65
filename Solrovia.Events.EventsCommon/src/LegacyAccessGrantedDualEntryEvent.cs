/*
 * Records a legacy dual-entry grant built on LegacyAccessGrantedEvent, which supplies its other
 * members.
 */
namespace Solrovia.Events.EventsCommon
{
    public class LegacyAccessGrantedDualEntryEvent : LegacyAccessGrantedEvent
    {
        #region Public Properties

        public override string EventName => "LegacyAccessGrantedDualEntry";

        #endregion
    }
}
