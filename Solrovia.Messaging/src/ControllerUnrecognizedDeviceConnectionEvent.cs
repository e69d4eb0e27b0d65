/*
 * A controller event with event type UnrecognizedConnect that describes a connection from a
 * device, carrying its port group, controller address and serial number. It also exposes
 * HardwareType and ProtocolType. The full constructor sets only the first three, so HardwareType
 * and ProtocolType stay at their enum defaults unless assigned afterwards through their setters.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;

using Solrovia.Messaging.Enums;
using Solrovia.Emcs.MessageBus;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage, FormatMessageDescription]
    public sealed class ControllerUnrecognizedDeviceConnectionEvent : ControllerEventMessage
    {
        public const string PortGroupIdTag = "PortGroupId";
        public const string ControllerAddressTag = "ControllerAddress";
        public const string SerialNumberTag = "SerialNumber";
        public const string HardwareTypeTag = "HardwareType";
        public const string ProtocolTypeTag = "ProtocolType";

        public ControllerUnrecognizedDeviceConnectionEvent() :
            base(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, ControllerEventType.UnrecognizedConnect, false, MessageFormat.None, null)
        {

        }

        /// <summary>
        /// objectId is uint, as on ControllerConnectedEvent. The event type is fixed, and false is
        /// always passed as the restore flag.
        /// </summary>
        public ControllerUnrecognizedDeviceConnectionEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            [CustomArgumentType(CollectionArgumentType.Integers)] int[] linkedEvents,
            CompoundId portGroupId,
            string controllerAddress,
            string serialNumber,
            MessageFormat format,
            byte[] payload) :
            base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ControllerEventType.UnrecognizedConnect, false, format, payload)
        {
            // Unlike ControllerConnectedEvent.PortGroupId, this auto-property has no lazy
            // fallback, so a null argument still reads as null later.
            PortGroupId = portGroupId;
            ControllerAddress = controllerAddress;
            SerialNumber = serialNumber;
        }

        [PropertyPrivateImplementer(PortGroupIdTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public CompoundId PortGroupId { get; set; }

        [PropertyPrivateImplementer(ControllerAddressTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public string ControllerAddress { get; set; }

        [PropertyPrivateImplementer(SerialNumberTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public string SerialNumber { get; set; }

        [PropertyPrivateImplementer(HardwareTypeTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public ControllerType HardwareType { get; set; }

        [PropertyPrivateImplementer(ProtocolTypeTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public ControllerProtocolType ProtocolType { get; set; }
    }
}
