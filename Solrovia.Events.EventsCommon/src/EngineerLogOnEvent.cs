/*
 * Reports a restorable "EngineerLogOn" device event at basic level, carrying a group id, an area
 * and the user who logged on.
 */
namespace Solrovia.Events.EventsCommon
{
	using System.ComponentModel;

	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class EngineerLogOnEvent : RestorableDeviceEvent, IEventContainsUser, IEventContainsArea
    {
        public override string EventName
        {
            get
            {
                return "EngineerLogOn";
            }
        }

		/// <summary>
		/// GroupId and AreaId start at 0, and DefaultValue records that value without setting it.
		/// </summary>
		[DefaultValue(0)]
		public int GroupId { get; set; }

		[DefaultValue(0)]
		public int AreaId { get; set; }

        public override EventLevel Level
        {
            get
            {
                return EventLevel.BasicEvent;
            }
        }

		#region  ISolroviaMessage Members

        /// <summary>
        /// The explicit user members forward to the inherited OriginUserType and UserId, so
        /// interface callers and class callers share one value.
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
