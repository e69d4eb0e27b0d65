/*
 * Records an egress that was granted and taken, at AlarmLevel2. As an AccessEvent it carries only
 * AreaId, with no door or credential.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    #endregion

    public class EgressAccessTakenEvent : AccessEvent
    {
        #region Public Properties

        public override string EventName => "EgressAccessTaken";

        public override EventLevel Level => EventLevel.AlarmLevel2;

        #endregion
    }
}
