/*
 * Defines the log-on and log-off exchanges of the event protocol as ASN.1 sequence classes. Each
 * message class derives from EventMessageBase, whose constructor stamps the node id, controller
 * address, conversation id and message type. Each class that has a payload keeps it in a separate
 * object and exposes it through read-only pass-through properties. Public constructors take a
 * LogicalAddress, keep only its NodeId, and chain to an internal constructor that takes a
 * ready-built payload. EventTranslator uses that internal form after decoding, and the message
 * type fixed here is what EventSession and EventTranslator switch on.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.EventProtocol
{
    #region Messages

    /// <summary>
    /// Log-on request that stores every field in LogOnData. After the parameterless constructor,
    /// LogOnData is null, so reading any property below throws NullReferenceException until
    /// LogOnData is assigned.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    internal sealed class EventLogOnMessage : EventMessageBase, IPasswordLogOnMessage
    {
        /// <summary>
        /// Each property from here to HardwareDescription returns the payload value unchanged,
        /// except ControllerPortId.
        /// </summary>
        public string SerialNumber { get { return LogOnData.SerialNumber; } }
        public long NextEventId { get { return LogOnData.NextEventId; } }
        public int MaximumWindowSize { get { return LogOnData.MaximumWindowSize; } }
        public ControllerAuthenticationMode CommissionedStatus { get { return LogOnData.CommissionedStatus; } }
        public KeyAlgorithmType KeyAlgorithm { get { return LogOnData.KeyAlgorithm; } }
        public MacType MacAlgorithm { get { return LogOnData.MacAlgorithm; } }
        public byte[] SessionKey { get { return LogOnData.SessionKey; } }
        public byte[] DiffieHellmanModValue { get { return LogOnData.DiffieHellmanModValue; } }
        public HashType HashAlgorithm { get { return LogOnData.HashAlgorithm; } }
        public byte[] PasswordSessionKey { get { return LogOnData.PasswordSessionKey; } }
        public int LogOnId { get { return LogOnData.LogOnId; } }
        public ControllerType HardwareType { get { return LogOnData.HardwareType; } }
        /// <summary>
        /// The payload stores the port id one lower than this property reports. Both public
        /// constructors pass controllerPortId - 1 and this getter adds 1 back, so passing 3 stores
        /// 2 and reads back as 3. A payload decoded off the wire is read the same way, so a stored
        /// 0 shows as 1.
        /// </summary>
        public int ControllerPortId { get { return LogOnData.ControllerPortId+1; } }
        public int HeartbeatType { get { return LogOnData.HeartbeatType; } }
        public int Priority { get { return LogOnData.Priority; } }
        public string HardwareDescription { get { return LogOnData.HardwareDescription; } } 
        
        /// <summary>
        /// Payload object that is ASN.1-encoded on its own; assigning a new instance changes every
        /// property above at once.
        /// </summary>
        public OpenSolroviaEventLogOn LogOnData { get; set; }

        public EventLogOnMessage()
        {
        }

        /// <summary>
        /// Older overload that sets heartbeat type and priority to 0 and hardware description to an
        /// empty string; otherwise it builds the same payload as the next constructor.
        /// </summary>
        [Obsolete("Use the third constructor, which includes the heartbeat type and priority fields.")]
        public EventLogOnMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress,
            long conversationId, string serialNumber, long nextEventId, int maximumWindowSize,
            ControllerAuthenticationMode commissionedStatus, KeyAlgorithmType keyAlgorithm, MacType macAlgorithm, 
            byte[] sessionKey, byte[] diffieHellmanModValue, HashType hashAlgorithm, byte[] passwordSessionKey, int logOnId,
            ControllerType hardwareType, int controllerPortId)
            : this(protocolServiceAddress.NodeId, controllerAddress, conversationId, new OpenSolroviaEventLogOn(serialNumber,nextEventId,maximumWindowSize,commissionedStatus,keyAlgorithm,macAlgorithm, sessionKey, diffieHellmanModValue,hashAlgorithm, passwordSessionKey, logOnId, hardwareType, controllerPortId - 1, 0, 0, ""))
        {
        }

        /// <summary>
        /// Builds the payload from the flat arguments and hands it to the internal constructor;
        /// only the node id of protocolServiceAddress is kept.
        /// </summary>
        public EventLogOnMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress,
            long conversationId, string serialNumber, long nextEventId, int maximumWindowSize,
            ControllerAuthenticationMode commissionedStatus, KeyAlgorithmType keyAlgorithm, MacType macAlgorithm, 
            byte[] sessionKey, byte[] diffieHellmanModValue, HashType hashAlgorithm, byte[] passwordSessionKey, int logOnId,
            ControllerType hardwareType, int controllerPortId, int heartbeatType, int priority, string hardwareDescription)
            : this(protocolServiceAddress.NodeId, controllerAddress, conversationId, new OpenSolroviaEventLogOn(serialNumber, nextEventId, maximumWindowSize, commissionedStatus, keyAlgorithm, macAlgorithm, sessionKey, diffieHellmanModValue, hashAlgorithm, passwordSessionKey, logOnId, hardwareType, controllerPortId-1,heartbeatType,priority,hardwareDescription))
        {
        }

        /// <summary>
        /// Takes an already built payload, as EventTranslator does after decoding; the base
        /// constructor fixes MessageType to LogOn.
        /// </summary>
        internal EventLogOnMessage(long dtpNodeId, LogicalAddress controllerAddress, long conversationId, OpenSolroviaEventLogOn messageData)
            : base(dtpNodeId, controllerAddress, conversationId, OpenEventMessageType.LogOn)
        {
            LogOnData = messageData;
        }
    }

    /// <summary>
    /// Payload of the log-on reply, encoded as an ASN.1 sequence of these properties.
    /// EventSession.SendLogOnResponse fills it, and EventTranslator decodes it with its own
    /// formatter.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    public sealed class OpenSolroviaEventLogOnResponse
    {
        public LogOnResult Result { get; set; }
        public FailReason Reason { get; set; }
        public long NextConversationId { get; set; }
        public int WindowSize { get; set; }
        public int HeartbeatTime { get; set; }
        public DateTime SystemUtcTime { get; set; }
        public int MinimumKeepAliveTime { get; set; }
        public bool ConfigurationUpdated { get; set; }
        public bool CardAccessUpdated { get; set; }
        public byte[] SessionKey { get; set; }
        public byte[] DiffieHellmanMod { get; set; }
        public int TimeZoneOffsetMinutes { get; set; }
        public int StayOnlineTime { get; set; }
        public byte[] NextConversationIdEncrypted { get; set; }

        public OpenSolroviaEventLogOnResponse()
        {
        }

        /// <summary>
        /// Stores each argument unchanged; the byte arrays are kept by reference, so later changes
        /// to the caller's arrays show through.
        /// </summary>
        public OpenSolroviaEventLogOnResponse(LogOnResult result, FailReason reason, long nextConversationId, 
            int windowSize, int heartbeatTime, DateTime systemUtcTime, int minimumKeepAliveTime,
            bool configurationUpdated, bool cardAccessUpdated, byte[] sessionKey, 
            byte[] diffieHellmanMod, int timeZoneOffsetMinutes, int stayOnlineTime, byte[] nextConversationIdEncrypted)
        {
            Result = result;
            Reason = reason;
            NextConversationId = nextConversationId;
            WindowSize = windowSize;
            HeartbeatTime = heartbeatTime;
            SystemUtcTime = systemUtcTime;
            MinimumKeepAliveTime = minimumKeepAliveTime;
            ConfigurationUpdated = configurationUpdated;
            CardAccessUpdated = cardAccessUpdated;
            SessionKey = sessionKey;
            DiffieHellmanMod = diffieHellmanMod;
            TimeZoneOffsetMinutes = timeZoneOffsetMinutes;
            StayOnlineTime = stayOnlineTime;
            NextConversationIdEncrypted = nextConversationIdEncrypted;
        }
    }

    /// <summary>
    /// Log-on reply envelope; like EventLogOnMessage, all of its properties read through
    /// LogOnResponseData and throw while that is null.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    internal sealed class EventLogOnResponseMessage : EventMessageBase
    {
        public LogOnResult Result { get { return LogOnResponseData.Result; } }
        public FailReason Reason { get { return LogOnResponseData.Reason; } }
        public long NextConversationId { get { return LogOnResponseData.NextConversationId; } }
        public int WindowSize { get { return LogOnResponseData.WindowSize; } }
        public int HeartbeatTime { get { return LogOnResponseData.HeartbeatTime; } }
        public DateTime SystemUtcTime { get { return LogOnResponseData.SystemUtcTime; } }
        public int MinimumKeepAliveTime { get { return LogOnResponseData.MinimumKeepAliveTime; } }
        public bool ConfigurationUpdated { get { return LogOnResponseData.ConfigurationUpdated; } }
        public bool CardAccessUpdated { get { return LogOnResponseData.CardAccessUpdated; } }
        public byte[] SessionKey { get { return LogOnResponseData.SessionKey; } }
        public byte[] DiffieHellmanMod { get { return LogOnResponseData.DiffieHellmanMod; } }
        public int TimeZoneOffsetMinutes { get { return LogOnResponseData.TimeZoneOffsetMinutes; } }
        public int StayOnlineTime { get { return LogOnResponseData.StayOnlineTime; } }
        public byte[] NextConversationIdEncrypted { get { return LogOnResponseData.NextConversationIdEncrypted; } }
        public OpenSolroviaEventLogOnResponse LogOnResponseData { get; set; }

        public EventLogOnResponseMessage()
        {
        }

        /// <summary>
        /// Keeps only the NodeId of protocolServiceAddress and wraps the remaining arguments in a
        /// new payload, in the same order.
        /// </summary>
        public EventLogOnResponseMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long conversationId,
            LogOnResult result, FailReason reason, long nextConversationId, int windowSize, int heartbeatTime, DateTime systemUtcTime,
            int minimumKeepAliveTime, bool configurationUpdated, bool cardAccessUpdated,
            byte[] sessionKey, byte[] diffieHellmanMod, int timeZoneOffsetMinutes, int stayOnlineTime, byte[] nextConversationIdEncrypted)
            : this(protocolServiceAddress.NodeId, controllerAddress, conversationId, new OpenSolroviaEventLogOnResponse(result, reason, nextConversationId, windowSize, heartbeatTime, 
                systemUtcTime, minimumKeepAliveTime, configurationUpdated, cardAccessUpdated, sessionKey, diffieHellmanMod, timeZoneOffsetMinutes, stayOnlineTime, nextConversationIdEncrypted))
        {
        }

        /// <summary>
        /// Decoding path: EventTranslator passes the already deserialized payload, and the message
        /// type is fixed to LogOnResponse.
        /// </summary>
        internal EventLogOnResponseMessage(long dtpNodeId, LogicalAddress controllerAddress, long conversationId, 
            OpenSolroviaEventLogOnResponse messageData)
            : base(dtpNodeId, controllerAddress, conversationId, OpenEventMessageType.LogOnResponse)
        {
            LogOnResponseData = messageData;
        }
    }

    /// <summary>
    /// Log-off payload carrying only the reason for ending the session.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    public sealed class OpenSolroviaEventLogOut
    {
        public EndReason Reason { get; set; }

        public OpenSolroviaEventLogOut()
        {
        }

        public OpenSolroviaEventLogOut(EndReason reason)
        {
            Reason = reason;
        }
    }

    /// <summary>
    /// Log-off request. Unlike the log-on classes, its parameterless constructor creates an empty
    /// payload, so Reason can be read at once and holds the default EndReason value.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    internal class EventLogOutMessage : EventMessageBase
    {
        public EndReason Reason { get { return EndData.Reason; } }

        public OpenSolroviaEventLogOut EndData { get; set; }

        /// <summary>
        /// Base fields start at zero and a default LogicalAddress, with MessageType set to LogOff.
        /// </summary>
        public EventLogOutMessage()
            : base(0, new LogicalAddress(), 0, OpenEventMessageType.LogOff)
        {
            EndData = new OpenSolroviaEventLogOut();
        }

        /// <summary>
        /// Keeps only the node id of protocolServiceAddress and wraps reason in a new payload.
        /// </summary>
        public EventLogOutMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long conversationId, EndReason reason)
            : this(protocolServiceAddress.NodeId, controllerAddress, conversationId, new OpenSolroviaEventLogOut(reason))
        {
        }

        internal EventLogOutMessage(long dtpNodeId, LogicalAddress controllerAddress, long conversationId, OpenSolroviaEventLogOut messageData)
            : base(dtpNodeId, controllerAddress, conversationId, OpenEventMessageType.LogOff)
        {
            EndData = messageData;
        }
    }

	/// <summary>
	/// Log-off acknowledgement with no payload of its own; everything it carries is in the base
	/// header fields.
	/// </summary>
	[Serializable]
    [Asn1Class(UniversalType.Sequence)]
    internal class EventLogOutResponseMessage : EventMessageBase
    {
        public EventLogOutResponseMessage()
            : base(0, new LogicalAddress(), 0, OpenEventMessageType.LogOff)
        {
        }

        /// <summary>
        /// Chains to the internal constructor with the node id of protocolServiceAddress.
        /// </summary>
        internal EventLogOutResponseMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long conversationId)
            : this(protocolServiceAddress.NodeId, controllerAddress, conversationId)
        {
        }

        /// <summary>
        /// EventTranslator builds this from the decoded header alone, since no payload is read for
        /// LogOffResponse. The type set here maps to ProtocolMessageType.EventProtocol in
        /// EventSession.SendMessage.
        /// </summary>
        [SuppressMessage("ReSharper", "RedundantBaseConstructorCall"), SuppressMessage("ReSharper", "RedundantBaseQualifier")]
        internal EventLogOutResponseMessage(long dtpNodeId, LogicalAddress controllerAddress, long conversationId)
            : base(dtpNodeId, controllerAddress, conversationId, OpenEventMessageType.LogOffResponse)
        {
        }
    }

    #endregion
}
