/*
 * A restorable Ajar event tied to an area at AlarmLevel4. It declares AreaId itself because it
 * derives from RestorableEventMessageBase, not AccessEvent.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    #endregion

    public class AjarEvent : RestorableEventMessageBase, IEventContainsArea
    {
        #region Public Properties

        public override string EventName => "Ajar";

        [System.ComponentModel.DefaultValue(0)]
        public int AreaId { get; set; }

        public override EventLevel Level => EventLevel.AlarmLevel4;

        #endregion
    }
}
