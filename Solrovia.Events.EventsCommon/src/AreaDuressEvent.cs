/*
 * A restorable duress record at AlarmLevel4, with no area id of its own since it is not
 * IEventContainsArea. The constructor sets NodeCategory.MonitorArea.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    #endregion

    public class AreaDuressEvent : RestorableEventMessageBase
    {
        #region Constructors and Destructors

        public AreaDuressEvent()
        {
            this.Category = NodeCategory.MonitorArea;
        }

        #endregion

        #region Public Properties

        public override string EventName => "Duress";

        public override EventLevel Level => EventLevel.AlarmLevel4;

        #endregion
    }
}
