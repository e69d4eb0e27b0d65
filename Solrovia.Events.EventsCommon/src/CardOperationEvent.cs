/*
 * Describes a restorable "CardOperation" event at basic level that names a door, an area and a
 * user, exposed through IEventContainsDoor, IEventContainsArea and IEventContainsUser.
 */
namespace Solrovia.Events.EventsCommon
{
    using System.ComponentModel;

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    public class CardOperationEvent : RestorableEventMessageBase, IEventContainsDoor, IEventContainsArea, IEventContainsUser
    {
        /// <summary>
        /// Both ids default to 0; the attribute is metadata that matches this default and does not
        /// set it.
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
                return "CardOperation";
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
        /// Reading or writing the user through IEventContainsUser goes to the inherited
        /// OriginUserType and UserId, so both routes always agree.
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
