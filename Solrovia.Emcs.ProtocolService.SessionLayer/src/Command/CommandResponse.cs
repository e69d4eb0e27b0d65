using System;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.Command
{
    /// <summary>
    /// Represents a command response.
    /// </summary>
    [Serializable, Asn1Class(UniversalType.Set)]
    public sealed class OpenSolroviaCommandResponse
    {
        /// <summary>
        /// Gets or sets the command Id the response is in relation to.
        /// </summary>
        public int CommandId { get; set; }

        /// <summary>
        /// Gets or sets the response id.
        /// </summary>
        public int ResponseId { get; set; }

        /// <summary>
        /// Gets or sets the response data format.
        /// </summary>
        public DataEncodingFormat DataFormat { get; set; }

        /// <summary>
        /// Gets or sets the response data.
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// Initializes a new instance of the OpenSolroviaCommandResponse class.
        /// </summary>
        public OpenSolroviaCommandResponse()
        {
        }

        /// <summary>
        /// Initializes a new instance of the OpenSolroviaCommandResponse class.
        /// </summary>
        /// <param name="commandId">The command Id the response is in relation to.</param>
        /// <param name="responseId">The response Id.</param>
        /// <param name="dataFormat">The data format</param>
        /// <param name="data">The raw data</param>
        public OpenSolroviaCommandResponse(int commandId, int responseId, DataEncodingFormat dataFormat, byte[] data)
        {
            CommandId = commandId;
            ResponseId = responseId;
            DataFormat = dataFormat;
            Data = data;
        }
    }

    /// <summary>
    /// Represents the Command response message.
    /// </summary>
    [Serializable, Asn1Class(UniversalType.Set)]
    internal sealed class CommandResponseMessage : CommandMessageBase
    {
        /// <summary>
        /// Gets the command id.
        /// </summary>
        public int CommandId
        {
            get { return CommandResponse.CommandId; }
        }

        /// <summary>
        /// Gets the response id.
        /// </summary>
        public int ResponseId
        {
            get { return CommandResponse.ResponseId; }
        }

        /// <summary>
        /// Gets the response data format.
        /// </summary>
        public DataEncodingFormat DataFormat
        {
            get { return CommandResponse.DataFormat; }
        }

        /// <summary>
        /// Gets the raw response data.
        /// </summary>
        public byte[] Data
        {
            get { return CommandResponse.Data; }
        }

        /// <summary>
        /// Gets the command repsonse.
        /// </summary>
        public OpenSolroviaCommandResponse CommandResponse { get; set; }

        /// <summary>
        /// Initializes a new instance of the CommandResponseMessage class.
        /// </summary>
        public CommandResponseMessage()
            : base(0, new LogicalAddress(), 0, OpenCommandMessageType.Command)
        {
            // The parameterless constructor fills in an empty response so that the pass-through
            // properties do not throw before decoding.
            CommandResponse = new OpenSolroviaCommandResponse();
        }

        /// <summary>
        /// Initializes a new instance of the CommandResponseMessage class.
        /// </summary>
        /// <param name="commandId">The command id.</param>
        /// <param name="responseId">The response id.</param>
        /// <param name="dataFormat">The response data format type.</param>
        /// <param name="data">The raw data.</param>
        public CommandResponseMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long sessionId, int commandId, int responseId,
            DataEncodingFormat dataFormat, byte[] data)
            : this(protocolServiceAddress.NodeId, controllerAddress, sessionId, new OpenSolroviaCommandResponse(commandId, responseId, dataFormat, data))
        {
        }

        /// <summary>
        /// The translator uses this overload; it is the only constructor that sets the
        /// CommandResponse type.
        /// </summary>
        internal CommandResponseMessage(long dtpNodeId, LogicalAddress controllerAddress, long sessionId, OpenSolroviaCommandResponse messageData)
            : base(dtpNodeId, controllerAddress, sessionId, OpenCommandMessageType.CommandResponse)
        {
            CommandResponse = messageData;
        }
    }
}
