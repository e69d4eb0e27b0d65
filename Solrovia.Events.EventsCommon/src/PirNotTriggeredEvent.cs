/*
 * Reports a "PirNotTriggered" event at warning level, carrying the originating user and an area.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class PirNotTriggeredEvent : EventMessageBase, IEventContainsUser, IEventContainsArea
	{
		#region  IEventMessage Members

		public override string EventName
		{
			get
			{
				return "PirNotTriggered";
			}
		}

		public override EventLevel Level
		{
			get
			{
				return EventLevel.WarningEvent;
			}
		}

		#endregion

		#region  ISolroviaMessage Members

		/// <summary>
		/// These members forward to the inherited OriginUserType and UserId, so the interface and
		/// the class share one value.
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

		/// <summary>
		/// This AreaId has no DefaultValue attribute, but as an int it still starts at 0.
		/// </summary>
		public int AreaId { get; set; }
	}
}
