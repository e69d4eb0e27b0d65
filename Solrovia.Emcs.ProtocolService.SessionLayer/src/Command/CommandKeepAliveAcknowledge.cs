using System;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.Command
{
    /// <summary>
    /// Represents the Command keep alive acknowledge message.
    /// </summary>
    [Serializable, Asn1Class(UniversalType.Set)]
    internal sealed class CommandKeepAliveAcknowledgeMessage : CommandMessageBase
    {
        /// <summary>
        /// Initializes a new instance of the CommandKeepAliveAcknowledgeMessage class.
        /// </summary>
        public CommandKeepAliveAcknowledgeMessage()
            : base(0, new LogicalAddress(), 0, OpenCommandMessageType.KeepAliveAcknowledge)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CommandKeepAliveAcknowledgeMessage class.
        /// </summary>
        public CommandKeepAliveAcknowledgeMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long conversationId)
            : this(protocolServiceAddress.NodeId, controllerAddress, conversationId)
        {
        }

        internal CommandKeepAliveAcknowledgeMessage(long dtpNodeId, LogicalAddress controllerAddress, long conversationId)
            : base(dtpNodeId, controllerAddress, conversationId, OpenCommandMessageType.KeepAliveAcknowledge)
        {
        }
    }

    /// <summary>
    /// Represents the Command keep alive message.
    /// </summary>
    [Serializable, Asn1Class(UniversalType.Set)]
    internal sealed class CommandKeepAliveMessage : CommandMessageBase
    {
        /// <summary>
        /// Initializes a new instance of the CommandKeepAliveMessage class.
        /// </summary>
        public CommandKeepAliveMessage()
            : base(0, new LogicalAddress(), 0, OpenCommandMessageType.KeepAlive)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CommandKeepAliveMessage class.
        /// </summary>
        public CommandKeepAliveMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long conversationId)
            : this(protocolServiceAddress.NodeId, controllerAddress, conversationId)
        {
        }

        internal CommandKeepAliveMessage(long dtpNodeId, LogicalAddress controllerAddress, long conversationId)
            : base(dtpNodeId, controllerAddress, conversationId, OpenCommandMessageType.KeepAlive)
        {
        }
    }
}
