/*
 * Records a dual-entry grant that was not taken, at AlarmLevel2.
 */
namespace Solrovia.Events.EventsCommon
{
    public class AccessNotTakenDualEntryEvent : MultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "AccessNotTakenDualEntry";

        #endregion
    }
}
