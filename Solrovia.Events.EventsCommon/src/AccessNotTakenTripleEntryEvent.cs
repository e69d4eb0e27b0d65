/*
 * Records a triple-entry grant that was not taken, at AlarmLevel2.
 */
namespace Solrovia.Events.EventsCommon
{
    public class AccessNotTakenTripleEntryEvent : MultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "AccessNotTakenTripleEntry";

        #endregion
    }
}
