/*
 * Describes a restorable "Block" event at basic level that can name a door, an area and a user
 * together, through three IEventContains interfaces.
 */
namespace Solrovia.Events.EventsCommon
{
	using System.ComponentModel;

	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

    public class BlockEvent : RestorableEventMessageBase, IEventContainsDoor, IEventContainsArea, IEventContainsUser
    {
		/// <summary>
		/// DoorId and AreaId start at 0 whether or not they are set; the DefaultValue attributes
		/// only describe that starting value.
		/// </summary>
		[DefaultValue(0)]
		public int DoorId { get; set; }

		[DefaultValue(0)]
		public int AreaId { get; set; }

	    #region  IEventMessage Members

	    public override string EventName
	    {
	        get
	        {
	            return "Block";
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
        /// Forwarding to the inherited user members means the interface and the base class share
        /// one value rather than keeping two copies.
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
