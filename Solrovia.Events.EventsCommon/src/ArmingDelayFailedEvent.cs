/*
 * Reports an "ArmingDelayFailed" event at basic level that carries the originating user through
 * IEventContainsUser.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class ArmingDelayFailedEvent : EventMessageBase, IEventContainsUser
	{
		public override string EventName
		{
			get
			{
				return "ArmingDelayFailed";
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
		/// Forwarding to the inherited OriginUserType and UserId keeps a single copy of each value,
		/// whichever way callers reach it.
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
