/*
 * Reports an "ArmFail" event at error level that carries the user behind it, exposed through
 * IEventContainsUser.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class ArmFailEvent : EventMessageBase, IEventContainsUser
	{
		public override string EventName
		{
			get
			{
				return "ArmFail";
			}
		}

        public override EventLevel Level
		{
			get
			{
				return EventLevel.ErrorEvent;
			}
		}

		#region  ISolroviaMessage Members

	    /// <summary>
	    /// These explicit interface members forward to the inherited OriginUserType and UserId, so
	    /// the interface and the class read and write one shared value.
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
