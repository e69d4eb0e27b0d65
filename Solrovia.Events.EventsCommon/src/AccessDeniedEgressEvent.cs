/*
 * Records a denied egress, with no door or credential fields, only the inherited AreaId.
 */
namespace Solrovia.Events.EventsCommon
{
    public class AccessDeniedEgressEvent : AccessDeniedEvent
    {
        #region Public Properties

        public override string EventName => "AccessDeniedEgress";

        #endregion
    }
}
