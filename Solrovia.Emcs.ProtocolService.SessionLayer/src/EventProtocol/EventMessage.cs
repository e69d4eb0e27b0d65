/*
 * Holds the two header shapes of the event protocol. EventMessageBase is the in-memory header that
 * every decoded or outgoing event message inherits. EventMessage is the wire envelope, whose
 * MessageData holds the still-encoded payload that EventTranslator decodes in a second step.
 */
using System;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Messaging;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.EventProtocol
{
    [Serializable]
    internal abstract class EventMessageBase : IOpenSolroviaMessageContents
    {
        public uint DtpNodeId { get; set; }
        public LogicalAddress ControllerAddress { get; set; }
        /// <summary>
        /// Alias of ConversationId; the two never differ.
        /// </summary>
        public long SessionId { get { return ConversationId; } }
        public long ConversationId { get; set; }
        public OpenEventMessageType MessageType { get; set; }

        protected EventMessageBase() { }

        protected EventMessageBase(long dtpNodeId, LogicalAddress controllerAddress, long conversationId, OpenEventMessageType messageType)
        {
            // Narrowed from long to uint, so the stored node id is 32 bits, while EventMessage
            // keeps it as long.
            DtpNodeId = (uint)dtpNodeId;
            ControllerAddress = controllerAddress;
            ConversationId = conversationId;
            MessageType = messageType;
        }
    }

	[Serializable]
    internal class EventMessage
    {
        public long DtpNodeId { get; set; }
        public LogicalAddress ControllerAddress { get; set; }
        public long ConversationId { get; set; }
        public OpenEventMessageType MessageType { get; set; }
        /// <summary>
        /// Payload bytes, decoded only after MessageType selects the payload class.
        /// </summary>
        public Byte[] MessageData { get; set; }

        public EventMessage() { }

        protected EventMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long conversationId, OpenEventMessageType messageType, byte[] messageData)
        {
            DtpNodeId = protocolServiceAddress.NodeId;
            ControllerAddress = controllerAddress;
            ConversationId = conversationId;
            MessageType = messageType;
            MessageData = messageData;
        }
    }
}
