/*
 * Controller event that records which communication path, by priority and connection type, it
 * concerns; both values are set after the base constructor stores the common event fields.
 */
using System;

using Solrovia.Core;
using Solrovia.Attributes;

using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// correct event format
    /// </summary>
    [Serializable, SimulateMessage]
    [FormatMessageDescriptionAttribute]
    public class ControllerCommunicationPathEvent : ControllerEventMessage
    {
        public ControllerCommunicationPathEvent()
            : base()
        {
        }

        public ControllerCommunicationPathEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress,
                DateTime utcTimestamp, uint objectId, string objectName, string objectLocation,
                CauseType cause, int[] linkedEvents, ControllerEventType eventType, CommunicationPathPriority pathPriority,
                ControllerConnectionType pathType,
                bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation,
                cause, linkedEvents, eventType, restore, format, payload)
        {
            this.PathPriority = pathPriority;
            this.PathType = pathType;
        }

        public const string PathPriorityTag = "PathPriority";
        public const string PathTypeTag = "PathType";

        /// <summary>
        /// Only PathPriority is tagged and marked for description formatting; PathType has no
        /// attributes.
        /// </summary>
        [PropertyPrivateImplementer(PathPriorityTag), DescriptionFormatProperty(false)]
        public CommunicationPathPriority PathPriority { get; set; }

        public ControllerConnectionType PathType { get; set; }
    }
}
