/*
 * Records a granted egress at AlarmLevel2, with no door or credential fields.
 */
namespace Solrovia.Events.EventsCommon
{
    public class AccessGrantedEgressEvent : AccessGrantedEventBase
    {
        #region Public Properties

        public override string EventName => "AccessGrantedEgress";

        #endregion
    }
}
