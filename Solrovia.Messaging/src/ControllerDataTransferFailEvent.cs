/*
 * Controller data-transfer event that adds an identifier string and a transfer kind to the common
 * event fields; only the identifier is tagged and used in description formatting.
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
    public class ControllerDataTransferFailEvent : ControllerEventMessage
    {
        public ControllerDataTransferFailEvent()
            : base()
        {
        }

        /// <summary>
        /// The caller chooses the event type here. Both extra values are stored after the base
        /// constructor has set the common fields.
        /// </summary>
        public ControllerDataTransferFailEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp, uint objectId, string objectName, string objectLocation,
            CauseType cause, int[] linkedEvents, ControllerEventType eventType,
            string identifier, DataTransferType dataTransferType, bool restore,
            MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation,
                cause, linkedEvents, eventType, restore, format, payload)
        {
            this.Identifier = identifier;
            this.DataTransferType = dataTransferType;
        }

        public const string IdentifierTag = "Identifier";
        public const string DataTransferTypeTag = "DataTransferType";

        [PropertyPrivateImplementer(IdentifierTag), DescriptionFormatProperty(false)]
        public string Identifier { get; set; }

        public DataTransferType DataTransferType { get; set; }
    }
}
