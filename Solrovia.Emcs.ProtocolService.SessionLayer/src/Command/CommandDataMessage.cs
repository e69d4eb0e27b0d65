/*
 * Defines the command data message and its payload: a command ID, a response ID, a data format and
 * optional bytes. The message exposes these as read-only properties that read through to the
 * payload object. ActiveCommandSession builds it both for real commands and, with null data, as an
 * acknowledgement of received data.
 */
using System;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.Command
{
    /// <summary>
    /// Serialisable payload class carrying the IDs, format and bytes. The public parameterless
    /// constructor lets it be created empty and filled through its setters.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.EMBEDDED_PDV)]
    public sealed class OpenSolroviaCommandData
    {
        public int CommandId { get; set; }
        public int ResponseId { get; set; }
        public DataEncodingFormat DataFormat { get; set; }
        public byte[] Data { get; set; }

        public OpenSolroviaCommandData()
        {
        }

        public OpenSolroviaCommandData(int commandId, int responseId, DataEncodingFormat dataFormat, byte[] data)
        {
            CommandId = commandId;
            ResponseId = responseId;
            DataFormat = dataFormat;
            Data = data;
        }
    }

    /// <summary>
    /// Every ID, format and data property reads through CommandData, so CommandData must not be
    /// null when they are used.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.EMBEDDED_PDV)]
    sealed class CommandDataMessage : CommandMessageBase
    {
        public int CommandId { get { return CommandData.CommandId; } }
        public int ResponseId { get { return CommandData.ResponseId; } }
        public DataEncodingFormat DataFormat { get { return CommandData.DataFormat; } }
        public byte[] Data { get { return CommandData.Data; } }
        public OpenSolroviaCommandData CommandData { get; set; }

        /// <summary>
        /// Creates an empty payload with node 0, a default address and session 0, so the forwarding
        /// getters work before any value is filled in.
        /// </summary>
        public CommandDataMessage()
            : base(0, new LogicalAddress(), 0, OpenCommandMessageType.Command)
        {
            CommandData = new OpenSolroviaCommandData();
        }

        /// <summary>
        /// Only the NodeId of the protocol service address is kept, and the payload is built from
        /// the separate arguments.
        /// </summary>
        public CommandDataMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long sessionId, int commandId, int responseId,
            DataEncodingFormat dataFormat, byte[] data) :
        this(protocolServiceAddress.NodeId, controllerAddress, sessionId, 
                new OpenSolroviaCommandData(commandId, responseId, dataFormat, data))
        {}

        internal CommandDataMessage(long dtpNodeId, LogicalAddress controllerAddress, long sessionId,
            OpenSolroviaCommandData messageData)
            : base(dtpNodeId, controllerAddress, sessionId, OpenCommandMessageType.Command)
        {
            CommandData = messageData;
        }
    }
}
