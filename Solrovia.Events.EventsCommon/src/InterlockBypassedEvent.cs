/*
 * Reports a restorable "InterlockBypassed" event at basic level that carries the user behind the
 * bypass through IEventContainsUser.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class InterlockBypassedEvent : RestorableEventMessageBase, IEventContainsUser
	{
		public override string EventName
		{
			get
			{
				return "InterlockBypassed";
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
		/// Both explicit members pass straight through to the inherited OriginUserType and UserId,
		/// so there is no separate copy.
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
