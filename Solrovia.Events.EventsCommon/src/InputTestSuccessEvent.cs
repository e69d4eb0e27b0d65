/*
 * Reports a passed input test at basic level under the name "TestOk", carrying the input type, an
 * area and the originating user.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class InputTestSuccessEvent : EventMessageBase, IEventContainsUser, IEventContainsArea
	{
		public override string EventName
		{
			get
			{
				return "TestOk";
			}
		}

		public InputCategory InputType {get; set;}

		public override EventLevel Level
		{
			get
			{
				return EventLevel.BasicEvent;
			}
		}


		#region  ISolroviaMessage Members

	    /// <summary>
	    /// Forwarding to the inherited OriginUserType and UserId keeps one stored value behind both
	    /// access paths.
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
		/// Unlike most area events here, AreaId has no DefaultValue attribute, yet it still starts
		/// at 0.
		/// </summary>
		public int AreaId { get; set; }
	}
}
