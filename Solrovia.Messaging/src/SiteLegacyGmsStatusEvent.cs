using System;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Describes the points and the area that they are in.
    /// </summary>
    public sealed class PointAreaData
    {
        /// <summary>
        /// Id of the point.
        /// </summary>
        public int PointId
        {
            get;
            set;
        }

        /// <summary>
        /// Id of the area that is specified in.
        /// </summary>
        public int AreaId
        {
            get;
            set;
        }

        /// <summary>
        /// String representation.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            // Formats as "point : area", e.g. PointId 12 in AreaId 3 gives "12 : 3".
            return string.Format("{0} : {1}", PointId, AreaId);
        }
    }

    /// <summary>
    /// Legacy GMS backward compatibility node status event message class.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public sealed class SiteLegacyGmsStatusEvent : SiteStatusEvent
    {
        /// <summary>
        /// Session Id tag.
        /// </summary>
        public const string SessionIdTag = "SessionId";

        /// <summary>
        /// Last packet tag.
        /// </summary>
        public const string LastPacketTag = "LastPacket";

        /// <summary>
        /// Packet index tag.
        /// </summary>
        public const string PacketIndexTag = "PacketIndex";

        /// <summary>
        /// Point areas tag.
        /// </summary>
        public const string PointAreasTag = "PointAreas";

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteLegacyGmsStatusEvent"/> class.
        /// </summary>
        public SiteLegacyGmsStatusEvent()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteLegacyGmsStatusEvent"/> class.
        /// </summary>
        /// <param name="eventAddress">Event address.</param>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="utcTimestamp">UTC timestamp.</param>
        /// <param name="objectId">Object ID.</param>
        /// <param name="objectName">Object name.</param>
        /// <param name="objectLocation">Object location.</param>
        /// <param name="cause">Cause.</param>
        /// <param name="linkedEvents">Linked events.</param>
        /// <param name="nodeStates">Node states.</param>
        /// <param name="pointAreas">Point areas.</param>
        /// <param name="format">Format.</param>
        /// <param name="payload">Payload.</param>
        public SiteLegacyGmsStatusEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            ushort objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            NodeStateBase[] nodeStates,
            PointAreaData[] pointAreas,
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
                nodeStates,
                format,
                payload)
        {
            // Stored by reference; null is allowed and kept.
            PointAreas = pointAreas;
            // These status events are marked not to be logged; the parameterless and message-copy
            // constructors leave the flag to the base.
            DoNotLog = true;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SiteLegacyGmsStatusEvent"/> class.
        /// </summary>
        /// <param name="eventMessage">Event message.</param>
        public SiteLegacyGmsStatusEvent(IEventMessage eventMessage) : base(eventMessage)
        {
        }

        /// <summary>
        /// Gets or sets the session id.
        /// </summary>
        /// <value>The session id.</value>
        public int SessionId
        {
            // SessionId, LastPacket and PacketIndex are never set by any constructor here; senders
            // must assign them after construction.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [last packet].
        /// </summary>
        /// <value><c>true</c> if [last packet]; otherwise, <c>false</c>.</value>
        public bool LastPacket
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the index of the packet.
        /// </summary>
        /// <value>The index of the packet.</value>
        public int PacketIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the point areas.
        /// </summary>
        /// <value>The point areas.</value>
        public PointAreaData[] PointAreas
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the status of the communications.
        /// </summary>
        /// <value>The status of the communications.</value>
        public CommunicationsStatusTypeMasks CommunicationsStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the status of the system.
        /// </summary>
        /// <value>The status of the system.</value>
        public SystemStatusMasks SystemStatus
        {
            get;
            set;
        }
    }
}
