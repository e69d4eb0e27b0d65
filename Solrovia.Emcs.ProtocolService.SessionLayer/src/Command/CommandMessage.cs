using System;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.Command
{
    /// <summary>
    /// Represents the base class of all messages sent over the Command protocol wire.
    /// </summary>
    [Serializable]
    internal abstract class CommandMessageBase : IOpenSolroviaMessageContents
    {
        /// <summary>
        /// Gets or sets the DTP NodeId.
        /// </summary>
        public uint DtpNodeId { get; set; }

        /// <summary>
        /// Gets or sets the controller address.
        /// </summary>
        public LogicalAddress ControllerAddress { get; set; }

        /// <summary>
        /// Gets or sets the session id.
        /// </summary>
        public long SessionId { get; set; }

        /// <summary>
        /// Gets or sets the Command message type.
        /// </summary>
        public OpenCommandMessageType MessageType { get; set; }

        /// <summary>
        /// Initializes a new instance of the CommandMessageBase class.
        /// </summary>
        protected CommandMessageBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CommandMessageBase class.
        /// </summary>
        /// <param name="dtpNodeId">The target DTP nodeid for the message</param>
        /// <param name="controllerAddress">The target controller address for the message</param>
        /// <param name="sessionId">The target session id for the message</param>
        /// <param name="messageType">The type of message we are sending</param>
        protected CommandMessageBase(long dtpNodeId, LogicalAddress controllerAddress, long sessionId, OpenCommandMessageType messageType)
        {
            // Casts with no check, so node ids outside the uint range wrap; for example, -1
            // becomes 4294967295.
            DtpNodeId = (uint)dtpNodeId;
            ControllerAddress = controllerAddress;
            SessionId = sessionId;
            MessageType = messageType;
        }
    }

    /// <summary>
    /// Represents the base class of messages sent over the command/response wire, encoded into Asn.1 DER bytes.
    /// </summary>
    [Serializable]
    internal class CommandMessage
    {
        /// <summary>
        /// Gets the protocol service address.
        /// </summary>
        public long DtpNodeId { get; set; }

        /// <summary>
        /// Gets the controller address.
        /// </summary>
        public LogicalAddress ControllerAddress { get; set; }

        /// <summary>
        /// Gets the conversation id.
        /// </summary>
        public long SessionId { get; set; }

        /// <summary>
        /// Gets the command message type.
        /// </summary>
        public OpenCommandMessageType MessageType { get; set; }

        /// <summary>
        /// Gets the raw message data.
        /// </summary>
        public byte[] MessageData { get; set; }

        /// <summary>
        /// Initializes a new instance of the CommandMessage class.
        /// </summary>
        public CommandMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CommandMessage class.
        /// </summary>
        /// <param name="protocolServiceAddress">The protocol service address.</param>
        /// <param name="controllerAddress">The controller address.</param>
        /// <param name="sessionId">The session id.</param>
        /// <param name="messageType">The command message type.</param>
        /// <param name="messageData">The raw bytes of the command request.</param>
        protected CommandMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long sessionId,
            OpenCommandMessageType messageType, byte[] messageData)
        {
            // Stores only the node id from the protocol service address.
            DtpNodeId = protocolServiceAddress.NodeId;
            ControllerAddress = controllerAddress;
            SessionId = sessionId;
            MessageType = messageType;
            MessageData = messageData;
        }
    }
}
