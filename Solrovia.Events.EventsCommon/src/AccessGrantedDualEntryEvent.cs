/*
 * Records a granted dual entry, with door and credential data at AlarmLevel2.
 */
namespace Solrovia.Events.EventsCommon
{
    public class AccessGrantedDualEntryEvent : MultiEntryBaseEvent
    {
        #region Public Properties

        public override string EventName => "AccessGrantedDualEntry";

        #endregion
    }
}
