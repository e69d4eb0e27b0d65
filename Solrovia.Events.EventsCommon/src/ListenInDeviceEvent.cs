/*
 * Reports a basic-level "ListenInDevice" device event that carries a connect status and the user
 * who initiated it, the user being exposed through IEventContainsUser.
 */
namespace Solrovia.Events.EventsCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    public class ListenInDeviceEvent : DeviceEvent, IEventMessage, IEventContainsUser
    {
        #region  IEventMessage Members

        public override string EventName
        {
            get
            {
                return "ListenInDevice";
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

        /// <summary>
        /// ConnectStatus has no default attribute; when it is not set, it holds the default value
        /// of its type.
        /// </summary>
        public ListenInDeviceConnectStatus ConnectStatus { get; set; }

        #region  ISolroviaMessage Members

        /// <summary>
        /// The explicit user members forward to the inherited OriginUserType and UserId, so setting
        /// either one through the interface updates the class's own value.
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
