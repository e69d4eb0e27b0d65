/*
 * Describes a restorable "CardAndPinOperation" event at basic level carrying a door, an area and
 * the user, with the same shape as CardOperationEvent.
 */
namespace Solrovia.Events.EventsCommon
{
	using System.ComponentModel;

	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class CardAndPinOperationEvent : RestorableEventMessageBase, IEventContainsDoor, IEventContainsArea, IEventContainsUser
    {
		/// <summary>
		/// A DoorId or AreaId left unset stays at 0; DefaultValue(0) records that starting value
		/// but never assigns it.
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
	            return "CardAndPinOperation";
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
        /// These explicit members pass reads and writes through to the inherited OriginUserType and
        /// UserId, so the user is stored only once.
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
