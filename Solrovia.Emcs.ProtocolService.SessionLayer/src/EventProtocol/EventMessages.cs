/*
 * Defines the ASN.1 sequence payloads of the event protocol. For the acknowledge, event,
 * keep-alive and keep-alive-acknowledge payloads it also defines a message class deriving from
 * EventMessageBase, which wraps one payload and tags it with its OpenEventMessageType. Each
 * wrapper has three constructors: a parameterless one for deserialization that creates an empty
 * payload, a public one that builds the payload from plain values and keeps only the node id of
 * the protocol service address, and an internal one that takes a payload already built. The
 * wrappers' read-only properties forward to the payload, so the payload property must hold an
 * object before they are read. The log-on payload has no wrapper here.
 */
using System;
using Solrovia.Messaging;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.EventProtocol
{
    /// <summary>
    /// Payload whose only member is the sequence id being acknowledged.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    public sealed class OpenSolroviaEventAcknowledge
    {
        public long SequenceId { get; set; }

        /// <summary>
        /// SequenceId stays 0 until the deserializer sets it.
        /// </summary>
        public OpenSolroviaEventAcknowledge()
        {
            // For ASN.1 serialization
        }

        public OpenSolroviaEventAcknowledge(long sequenceId)
        {
            SequenceId = sequenceId;
        }
    }

    /// <summary>
    /// Sends an OpenSolroviaEventAcknowledge as a message of type EventAcknowledge.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    sealed class EventDataAcknowledgeMessage : EventMessageBase
    {
        /// <summary>
        /// Reads through EventAcknowledge, so it throws NullReferenceException if that property has
        /// been set to null.
        /// </summary>
        public long SequenceId => EventAcknowledge.SequenceId;

        public OpenSolroviaEventAcknowledge EventAcknowledge { get; set; }

        /// <summary>
        /// Gives the base node id 0, a default LogicalAddress and conversation id 0. The payload is
        /// created here so SequenceId can be read before deserialization fills it.
        /// </summary>
        public EventDataAcknowledgeMessage()
            : base(0, new LogicalAddress(), 0, OpenEventMessageType.EventAcknowledge)
        {
            // For ASN.1 serialization
            EventAcknowledge = new OpenSolroviaEventAcknowledge();
        }

        /// <summary>
        /// Only the NodeId of protocolServiceAddress is passed on. For example, a service address
        /// on node 7 with sequence id 42 gives a message with node id 7 whose payload holds 42.
        /// </summary>
        public EventDataAcknowledgeMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long conversationId, long sequenceId)
            : this(protocolServiceAddress.NodeId, controllerAddress, conversationId, new OpenSolroviaEventAcknowledge(sequenceId))
        {
        }
        /// <summary>
        /// Used when the payload already exists; messageData is stored by reference, so later
        /// changes to that object show through this message.
        /// </summary>
        internal EventDataAcknowledgeMessage(long dtpNodeId, LogicalAddress controllerAddress, long conversationId, OpenSolroviaEventAcknowledge messageData)
            : base(dtpNodeId, controllerAddress, conversationId, OpenEventMessageType.EventAcknowledge)
        {
            EventAcknowledge = messageData;
        }
    }

    /// <summary>
    /// Payload of an event: its sequence id, the encoding format of Data, and the raw data bytes.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    public sealed class OpenSolroviaEventData
    {
        public long SequenceId { get; set; }

        public DataEncodingFormat DataFormat { get; set; }

        public byte[] Data { get; set; }

        public OpenSolroviaEventData()
        {
            // For ASN.1 serialization
        }

        /// <summary>
        /// The data array is stored as given, not copied.
        /// </summary>
        public OpenSolroviaEventData(long sequenceId, DataEncodingFormat dataFormat, byte[] data)
        {
            SequenceId = sequenceId;
            DataFormat = dataFormat;
            Data = data;
        }
    }

    /// <summary>
    /// Sends an OpenSolroviaEventData as a message of type Event and exposes its three fields
    /// directly.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    sealed class EventDataMessage : EventMessageBase
    {
        public long SequenceId => EventData.SequenceId;

        public DataEncodingFormat DataFormat => EventData.DataFormat;

        /// <summary>
        /// Returns the payload's own array, so writing into the returned bytes changes the message.
        /// </summary>
        public byte[] Data => EventData.Data;

        public OpenSolroviaEventData EventData { get; set; }

        /// <summary>
        /// Same zero defaults as the other wrappers; the empty payload keeps the forwarding
        /// properties from failing before deserialization.
        /// </summary>
        public EventDataMessage()
            : base(0, new LogicalAddress(), 0, OpenEventMessageType.Event)
        {
            // For ASN.1 serialization
            EventData = new OpenSolroviaEventData();
        }

        /// <summary>
        /// Builds the payload from the last three arguments and keeps only the NodeId of the
        /// service address.
        /// </summary>
        public EventDataMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long conversationId, long sequenceId, DataEncodingFormat dataFormat, byte[] data)
            : this(protocolServiceAddress.NodeId, controllerAddress, conversationId, new OpenSolroviaEventData(sequenceId, dataFormat, data))
        {
        }

        /// <summary>
        /// messageData is stored by reference, not copied.
        /// </summary>
        internal EventDataMessage(long dtpNodeId, LogicalAddress controllerAddress, long conversationId, OpenSolroviaEventData messageData)
            : base(dtpNodeId, controllerAddress, conversationId, OpenEventMessageType.Event)
        {
            EventData = messageData;
        }
    }

    /// <summary>
    /// Payload answering a keep-alive, carrying only a sequence id.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    public sealed class OpenSolroviaEventKeepAliveAcknowledge
    {
        public long SequenceId { get; set; }

        public OpenSolroviaEventKeepAliveAcknowledge()
        {
            // For ASN.1 serialization
        }

        public OpenSolroviaEventKeepAliveAcknowledge(long sequenceId)
        {
            SequenceId = sequenceId;
        }
    }

    /// <summary>
    /// Sends an OpenSolroviaEventKeepAliveAcknowledge as a message of type KeepAliveAcknowledge.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    sealed class EventKeepAliveAcknowledgeMessage : EventMessageBase
    {
        public long SequenceId => KeepAliveAcknowledge.SequenceId;

        public OpenSolroviaEventKeepAliveAcknowledge KeepAliveAcknowledge { get; set; }

        /// <summary>
        /// Zero node id, default address and zero conversation id, with an empty payload so
        /// SequenceId can be read.
        /// </summary>
        public EventKeepAliveAcknowledgeMessage()
            : base(0, new LogicalAddress(), 0, OpenEventMessageType.KeepAliveAcknowledge)
        {
            // For ASN.1 serialization
            KeepAliveAcknowledge = new OpenSolroviaEventKeepAliveAcknowledge();
        }

        /// <summary>
        /// Only the NodeId of protocolServiceAddress reaches the base constructor.
        /// </summary>
        public EventKeepAliveAcknowledgeMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long conversationId, long sequenceId)
            : this(protocolServiceAddress.NodeId, controllerAddress, conversationId, new OpenSolroviaEventKeepAliveAcknowledge(sequenceId))
        {
        }

        internal EventKeepAliveAcknowledgeMessage(long dtpNodeId, LogicalAddress controllerAddress, long conversationId, OpenSolroviaEventKeepAliveAcknowledge messageData)
            : base(dtpNodeId, controllerAddress, conversationId, OpenEventMessageType.KeepAliveAcknowledge)
        {
            KeepAliveAcknowledge = messageData;
        }
    }

    /// <summary>
    /// Keep-alive payload, carrying only a sequence id.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    public sealed class OpenSolroviaEventKeepAlive
    {
        public long SequenceId { get; set; }

        public OpenSolroviaEventKeepAlive()
        {
            // For ASN.1 serialization
        }

        public OpenSolroviaEventKeepAlive(long sequenceId)
        {
            SequenceId = sequenceId;
        }
    }

    /// <summary>
    /// Sends an OpenSolroviaEventKeepAlive as a message of type KeepAlive.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    sealed class EventKeepAliveMessage : EventMessageBase
    {
        public long SequenceId => KeepAlive.SequenceId;

        public OpenSolroviaEventKeepAlive KeepAlive { get; set; }

        /// <summary>
        /// Creates an empty payload so SequenceId does not throw before deserialization fills it.
        /// </summary>
        public EventKeepAliveMessage()
            : base(0, new LogicalAddress(), 0, OpenEventMessageType.KeepAlive)
        {
            // For ASN.1 serialization
            KeepAlive = new OpenSolroviaEventKeepAlive();
        }

        /// <summary>
        /// Wraps sequenceId in a new payload and keeps only the service address's NodeId.
        /// </summary>
        public EventKeepAliveMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long conversationId, long sequenceId)
            : this(protocolServiceAddress.NodeId, controllerAddress, conversationId, new OpenSolroviaEventKeepAlive(sequenceId))
        {
        }

        /// <summary>
        /// messageData is stored by reference, so the caller's object and this message share it.
        /// </summary>
        internal EventKeepAliveMessage(long dtpNodeId, LogicalAddress controllerAddress, long conversationId, OpenSolroviaEventKeepAlive messageData)
            : base(dtpNodeId, controllerAddress, conversationId, OpenEventMessageType.KeepAlive)
        {
            KeepAlive = messageData;
        }
    }

    /// <summary>
    /// Log-on payload holding the controller's serial number, next event id, window size, key, MAC
    /// and hash choices, key material and hardware details in one sequence.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    public sealed class OpenSolroviaEventLogOn
    {
        public string SerialNumber { get; set; }

        public long NextEventId { get; set; }

        public int MaximumWindowSize { get; set; }

        public Messaging.Enums.ControllerAuthenticationMode CommissionedStatus { get; set; }

        public Messaging.Enums.KeyAlgorithmType KeyAlgorithm { get; set; }

        public Messaging.Enums.MacType MacAlgorithm { get; set; }

        public byte[] SessionKey { get; set; }

        public byte[] DiffieHellmanModValue { get; set; }

        public Messaging.Enums.HashType HashAlgorithm { get; set; }

        public byte[] PasswordSessionKey { get; set; }

        public int LogOnId { get; set; }

        public Messaging.Enums.ControllerType HardwareType { get; set; }

        public int ControllerPortId { get; set; }

        public int HeartbeatType { get; set; }

        public int Priority { get; set; }

        public string HardwareDescription { get; set; }

        public OpenSolroviaEventLogOn()
        {
            // For ASN.1 serialization
        }

        /// <summary>
        /// Copies each argument into the property of the same name; the three byte arrays are
        /// stored as given, not copied.
        /// </summary>
        public OpenSolroviaEventLogOn(string serialNumber,
            long nextEventId,
            int maximumWindowSize,
            Messaging.Enums.ControllerAuthenticationMode commissionedStatus,
            Messaging.Enums.KeyAlgorithmType keyAlgorithm,
            Messaging.Enums.MacType macAlgorithm,
            byte[] sessionKey,
            byte[] diffieHellmanModValue,
            Messaging.Enums.HashType hashAlgorithm,
            byte[] passwordSessionKey,
            int logOnId,
            Messaging.Enums.ControllerType hardwareType,
            int controllerPortId,
            int heartbeatType,
            int priority,
            string hardwareDescription)
        {
            SerialNumber = serialNumber;
            NextEventId = nextEventId;
            MaximumWindowSize = maximumWindowSize;
            CommissionedStatus = commissionedStatus;
            KeyAlgorithm = keyAlgorithm;
            MacAlgorithm = macAlgorithm;
            SessionKey = sessionKey;
            DiffieHellmanModValue = diffieHellmanModValue;
            HashAlgorithm = hashAlgorithm;
            PasswordSessionKey = passwordSessionKey;
            LogOnId = logOnId;
            HardwareType = hardwareType;
            ControllerPortId = controllerPortId;
            HeartbeatType = heartbeatType;
            Priority = priority;
            HardwareDescription = hardwareDescription;
        }
    }
}
