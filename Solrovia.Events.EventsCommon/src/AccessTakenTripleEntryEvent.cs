/*
 * Records a triple-entry grant that was taken, at AlarmLevel2.
 */
namespace Solrovia.Events.EventsCommon
{
    public class AccessTakenTripleEntryEvent : MultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "AccessTakenTripleEntry";

        #endregion
    }
}
