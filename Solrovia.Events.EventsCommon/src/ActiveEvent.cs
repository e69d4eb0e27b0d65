/*
 * A restorable Active event tied to an area at AlarmLevel2. It declares AreaId itself because it
 * derives from RestorableEventMessageBase, not AccessEvent.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    #endregion

    public class ActiveEvent : RestorableEventMessageBase, IEventContainsArea
    {
        #region Public Properties

        public override string EventName => "Active";

        [System.ComponentModel.DefaultValue(0)]
        public int AreaId { get; set; }

        public override EventLevel Level => EventLevel.AlarmLevel2;

        #endregion
    }
}
