/*
 * Records an alarm cancel at AlarmLevel2, with no area, door or credential fields. The constructor
 * files it under NodeCategory.MonitorArea.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    #endregion

    public class AlarmCancelEvent : EventMessageBase
    {
        #region Constructors and Destructors

        public AlarmCancelEvent()
        {
            // Set at construction; an object initializer can still overwrite it.
            this.Category = NodeCategory.MonitorArea;
        }

        #endregion

        #region Public Properties

        public override string EventName => "AlarmCancel";

        public override EventLevel Level => EventLevel.AlarmLevel2;

        #endregion
    }
}
