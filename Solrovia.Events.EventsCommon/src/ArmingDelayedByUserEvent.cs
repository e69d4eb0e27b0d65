/*
 * Reports an "ArmingDelayedByUser" event at basic level, with the user who caused the delay
 * exposed through IEventContainsUser.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class ArmingDelayedByUserEvent : EventMessageBase, IEventContainsUser
	{
		public override string EventName
		{
			get
			{
				return "ArmingDelayedByUser";
			}
		}

        public override EventLevel Level
		{
			get
			{
				return EventLevel.BasicEvent;
			}
		}

		#region  ISolroviaMessage Members

        /// <summary>
        /// The explicit implementations pass straight through to the inherited members, so setting
        /// UserId through the interface changes the class's own UserId.
        /// </summary>
        OriginatingUserType IEventContainsUser.OriginUserType
		{
            get { return OriginUserType; }
            set { OriginUserType = value; }
		}

        int IEventContainsUser.UserId
		{
            get { return UserId; }
            set { UserId = value; }
		}

		#endregion
	}
}
