/*
 * A restorable arm record at AlarmLevel2, marked IEventContainsUser. Unlike the area events, it
 * sets no category in a constructor.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    #endregion

    public class ArmEvent : RestorableEventMessageBase, IEventContainsUser
    {
        #region Public Properties

        public override string EventName => "Arm";

        public override EventLevel Level => EventLevel.AlarmLevel2;

        #endregion
    }
}
