/*
 * A device event reporting a full alarm queue at AlarmLevel4; its device fields come from
 * DeviceEvent.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Attributes;

    #endregion

    public class AlarmQueueFullEvent : DeviceEvent
    {
        #region Public Properties

        public override string EventName => "AlarmQueueFull";

        public override EventLevel Level => EventLevel.AlarmLevel4;

        #endregion
    }
}
