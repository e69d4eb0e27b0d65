/*
 * Records a granted triple entry, with door and credential data at AlarmLevel2.
 */
namespace Solrovia.Events.EventsCommon
{
    public class AccessGrantedTripleEntryEvent : MultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "AccessGrantedTripleEntry";

        #endregion
    }
}
