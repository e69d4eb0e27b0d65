/*
 * A controller event announcing that a controller has connected, with event type Connected. It
 * carries link details: port group, port id, controller type, physical address, priority,
 * protocol, idle time, and the authentication and commissioning modes. The obsolete constructor
 * forwards to the full one with fixed defaults for the newer fields. The full constructor stores
 * the dial-up flag only as ConnectionType. IsDialupType reads that value back, and
 * DefaultDescription combines it with the base Restore flag to pick its leading text. Both
 * non-empty constructors set DoNotLog; the parameterless one does not.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage, FormatMessageDescription]
    public sealed class ControllerConnectedEvent : ControllerEventMessage
    {
        public const string NextConnectionTag = "NextConnection";
        public const string PortGroupIdTag = "PortGroupId";
        public const string AuthenticationTag = "Authentication";
        public const string ControllerPortIdTag = "ControllerPortId";
        public const string RtuTypeTag = "RtuType";
        public const string PhysicalAddressTag = "PhysicalAddress";
        public const string PriorityTag = "Priority";
        public const string ConnectionTypeTag = "ConnectionType";
        public const string ProtocolTypeTag = "ProtocolType";
        public const string IdleTimeTag = "IdleTime";
        public const string HardwareDescriptionTag = "HardwareDescription";
        public const string CommissionedTag = "Commissioned";

        /// <summary>
        /// Backing field for PortGroupId. It can be null until the getter first runs, and the
        /// getter then replaces null with a new CompoundId.
        /// </summary>
        private CompoundId portGroupId;

        /// <summary>
        /// Unlike the other two constructors, this one does not set DoNotLog. It also leaves
        /// ConnectionType at its enum default value.
        /// </summary>
        public ControllerConnectedEvent() :
            base(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, ControllerEventType.Connected, false, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Chains to the full constructor with priority 0, isDialupType false (so ConnectionType
        /// becomes Network), ProtocolType None and a null IdleTime.
        /// </summary>
        [Obsolete("Please use constructor that contains the priority and isDialupType fields.")]
        public ControllerConnectedEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            [CustomArgumentType(CollectionArgumentType.Integers)] int[] linkedEvents,
            bool restore,
            TimeSpan? nextConnection,
            CompoundId portGroupId,
            ControllerAuthenticationMode authentication,
            int controllerPortId,
            ControllerType rtuType,
            string hardwareDescription,
            ControllerAuthenticationMode commissioned,
            string physicalAddress,
            MessageFormat format,
            byte[] payload)
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause,
            linkedEvents, restore, nextConnection, portGroupId, authentication,
            controllerPortId, rtuType, hardwareDescription, commissioned, physicalAddress,
            0, false,
            ControllerProtocolType.None, null, format, payload)
        {

        }

        /// <summary>
        /// objectId is uint here, where several sibling events take ushort. restore is passed
        /// through to the base, whereas the sibling event classes pass a fixed false.
        /// </summary>
        public ControllerConnectedEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            [CustomArgumentType(CollectionArgumentType.Integers)] int[] linkedEvents,
            bool restore,
            TimeSpan? nextConnection,
            CompoundId portGroupId,
            ControllerAuthenticationMode authentication,
            int controllerPortId,
            ControllerType rtuType,
            string hardwareDescription,
            ControllerAuthenticationMode commissioned,
            string physicalAddress,
            int priority,
            Boolean isDialupType,
            ControllerProtocolType protocolType,
            TimeSpan? idleTime,
            MessageFormat format,
            byte[] payload) :
            base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ControllerEventType.Connected, restore, format, payload)
        {
            NextConnection = nextConnection;
            // A null argument is accepted here; the PortGroupId getter later substitutes an empty
            // CompoundId.
            PortGroupId = portGroupId;
            Authentication = authentication;
            ControllerPortId = controllerPortId;
            RtuType = rtuType;
            PhysicalAddress = physicalAddress;
            Priority = priority;

            // The bool is not kept in its own field: true maps to Dialup and false to Network.
            // IsDialupType then derives its answer from ConnectionType alone.
            if (isDialupType)
                ConnectionType = ControllerConnectionType.Dialup;
            else
                ConnectionType = ControllerConnectionType.Network;

            ProtocolType = protocolType;
            IdleTime = idleTime;
            HardwareDescription = hardwareDescription;
            Commissioned = commissioned;
            // Suppresses logging for every event built through this constructor, including those
            // built through the obsolete constructor that chains here.
            DoNotLog = true;
        }

        [PropertyPrivateImplementer(ControllerConnectedEvent.NextConnectionTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public TimeSpan? NextConnection { get; set; }

        [PropertyPrivateImplementer(PortGroupIdTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public CompoundId PortGroupId
        {
            get
            {
                // The null-coalescing assignment creates and caches an empty CompoundId, so
                // readers never get null, even after PortGroupId was set to null. Repeated reads
                // return that same instance.
                return portGroupId ?? (portGroupId = new CompoundId());
            }
            set { portGroupId = value; }
        }
        [PropertyPrivateImplementer(AuthenticationTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public ControllerAuthenticationMode Authentication { get; set; }
        [PropertyPrivateImplementer(ControllerPortIdTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public int ControllerPortId { get; set; }

        [PropertyPrivateImplementer(RtuTypeTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public ControllerType RtuType { get; set; }
        [PropertyPrivateImplementer(PhysicalAddressTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public string PhysicalAddress { get; set; }
        [PropertyPrivateImplementer(PriorityTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public int Priority { get; set; }

        /// <summary>
        /// A read-only view of ConnectionType. Any value other than Dialup, including Network or
        /// the enum default, gives false.
        /// </summary>
        [DoNotLog]
        public bool IsDialupType { get { return ConnectionType == ControllerConnectionType.Dialup; } }

        [PropertyPrivateImplementer(ConnectionTypeTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public ControllerConnectionType ConnectionType { get; set; }

        [PropertyPrivateImplementer(ProtocolTypeTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public ControllerProtocolType ProtocolType { get; set; }

        [PropertyPrivateImplementer(IdleTimeTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public TimeSpan? IdleTime { get; set; }

        [PropertyPrivateImplementer(HardwareDescriptionTag), DescriptionFormatProperty(false)]
        public string HardwareDescription { get; set; }
        [PropertyPrivateImplementer(CommissionedTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public ControllerAuthenticationMode Commissioned { get; set; }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder stringBuilder = new StringBuilder();

                string eventDescription;
                // Dial-up connections use a fixed key chosen by the base Restore flag. Other
                // connections use the base EventTypeString.
                if (IsDialupType)
                {
                    eventDescription = Restore ? "TransactionProvider_DialConnectReset" : "TransactionProvider_DialConnect";
                }
                else
                {
                    eventDescription = EventTypeString;
                }

                stringBuilder.Append(eventDescription);
                // Example: a network connect for object 12 at physical address Port7 yields
                // "<EventTypeString>:<ObjectType> 12 - Port7". A dial-up restore with no address
                // yields "TransactionProvider_DialConnectReset:<ObjectType> 12".
                stringBuilder.Append(":");
                stringBuilder.Append(ObjectType);
                stringBuilder.Append(" " + ObjectId);

                // The address suffix is skipped for a null or empty PhysicalAddress, so no
                // dangling " - " is appended.
                if (!String.IsNullOrEmpty(PhysicalAddress))
                {
                    stringBuilder.Append(" - " + PhysicalAddress);
                }

                return stringBuilder.ToString();
            }
        }
    }
}
