using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Third party device schedule event class.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ThirdPartyDeviceScheduleEvent : Messaging.ThirdPartyDeviceEventMessage
    {
        /// <summary>
        /// ScheduleId tag.
        /// </summary>
        public const string ScheduleIdTag = "ScheduleId";

        /// <summary>
        /// Initializes a new instance of the <see cref="ThirdPartyDeviceScheduleEvent"/> class.
        /// </summary>
        public ThirdPartyDeviceScheduleEvent()
            : this(
            null,
            null,
            DateTime.UtcNow,
            0,
            null,
            null,
            CauseType.None,
            null,
            ThirdPartyDeviceEventType.ScheduleExecuted,
            0,
            false,
            MessageFormat.None,
            null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThirdPartyDeviceScheduleEvent"/> class.
        /// </summary>
        /// <param name="eventAddress">Event address.</param>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="utcTimestamp">UTC timestamp.</param>
        /// <param name="objectId">Object Id.</param>
        /// <param name="objectName">Object name.</param>
        /// <param name="objectLocation">Object location.</param>
        /// <param name="cause">Cause.</param>
        /// <param name="linkedEvents">Linked events.</param>
        /// <param name="eventType">Event type.</param>
        /// <param name="scheduleId">Schedule Id.</param>
        /// <param name="restore">Restore flag.</param>
        /// <param name="format">Format.</param>
        /// <param name="payload">Payload.</param>
        public ThirdPartyDeviceScheduleEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            ThirdPartyDeviceEventType eventType,
            int scheduleId,
            bool restore,
            MessageFormat format,
            byte[] payload)
            : base(
                eventAddress,
                logicalSourceAddress,
                utcTimestamp,
                objectId,
                objectName,
                objectLocation,
                cause,
                linkedEvents,
                eventType,
                restore,
                ThirdPartyDeviceHardwareType.Area,
                format,
                payload)
        {
            // The hardware type is fixed to Area for schedule events as well.
            ScheduleId = scheduleId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThirdPartyDeviceScheduleEvent"/> class.
        /// </summary>
        /// <param name="eventMessage">Event message.</param>
        public ThirdPartyDeviceScheduleEvent(IEventMessage eventMessage) : base(eventMessage)
        {            
        }

        /// <summary>
        /// Gets or sets the scheduleId.
        /// </summary>
        /// <value>ScheduleId.</value>
        [PropertyPrivateImplementer(ScheduleIdTag)]
        [DescriptionFormatProperty(false)]
        public int ScheduleId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the default description.
        /// </summary>
        /// <value>The default description.</value>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // Built as "<type>: <schedule>; <object type> <id> [ - <name>][;<cause>]", e.g.
                // "X: 7; Area 4  - Lobby;Manual".
                StringBuilder description = new StringBuilder();

                description.Append(this.EventTypeString);
                description.Append(":");
                description.Append(' ');
                description.Append(ScheduleId);
                description.Append(';');
                description.Append(' ');
                description.Append(this.ObjectType);
                // The trailing space here plus the leading one of " - " leaves two spaces before
                // the name.
                description.AppendFormat(" {0} ", this.ObjectId);
                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    description.Append(" - ");
                    description.Append(this.ObjectName);
                }

                // The cause is shown only when it is not None.
                if (Cause != CauseType.None)
                {
                    description.Append(';');
                    description.Append(Cause);
                }

                return description.ToString();
            }
        }
    }
}
