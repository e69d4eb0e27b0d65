/*
 * Records an egress denial caused by an interlock. It carries InterlockId but, unlike the door
 * denials, no door or credential data.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Contracts;

    #endregion

    public class AccessDeniedEgressInterlockedEvent : AccessDeniedEvent, IEventContainsInterlock
    {
        #region Public Properties

        public override string EventName => "AccessDeniedEgressInterlocked";

        public int InterlockId { get; set; }

        #endregion
    }
}
