/*
 * Describes a restorable "Test" event at basic level that records the originating user through
 * IEventContainsUser.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

    public class TestEvent : RestorableEventMessageBase, IEventContainsUser
    {
        #region  IEventMessage Members

        public override string EventName
        {
            get
            {
                return "Test";
            }
        }

        public override EventLevel Level
        {
            get
            {
                return EventLevel.BasicEvent;
            }
        }
        #endregion

		#region  ISolroviaMessage Members

		/// <summary>
		/// These explicit interface members delegate to the inherited OriginUserType and UserId, so
		/// a value set through the interface is the same value the class exposes. No second copy is
		/// kept, and the two can never differ.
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
