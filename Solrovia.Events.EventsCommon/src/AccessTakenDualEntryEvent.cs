/*
 * Records a dual-entry grant that was taken, at AlarmLevel2.
 */
namespace Solrovia.Events.EventsCommon
{
    public class AccessTakenDualEntryEvent : MultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "AccessTakenDualEntry";

        #endregion
    }
}
