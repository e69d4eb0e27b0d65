using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public class SessionProtocolMessage : IProtocolMessage
    {
        readonly byte[] data;
        readonly ProtocolMessageType messageType;
        readonly long sequenceId;
        readonly LogicalAddress remoteAddress;
        /// <summary>
        /// This is set only by the OpenSolrovia constructor and is null otherwise.
        /// </summary>
        readonly Message openSolroviaMessage;
        /// <summary>
        /// This is set only by the ConnectData constructor and is null otherwise.
        /// </summary>
        readonly ConnectData connectionData;

        /// <summary>
        /// The message has a sequence id of 0 and carries no data.
        /// </summary>
        public SessionProtocolMessage(ProtocolMessageType messageType, LogicalAddress remoteAddress) :
            this(messageType, 0, remoteAddress, null)
        {
        }

        public SessionProtocolMessage(ProtocolMessageType messageType, LogicalAddress remoteAddress, byte[] data) :
            this(messageType, 0, remoteAddress, data)
        {
        }

        public SessionProtocolMessage(ProtocolMessageType messageType, long sequenceId, LogicalAddress remoteAddress,
            byte[] data)
        {
            this.messageType = messageType;
            this.sequenceId = sequenceId;
            this.remoteAddress = remoteAddress;
            this.data = data;
        }

        /// <summary>
        /// The type is fixed to OpenSolroviaMessage. The payload lives in OpenSolroviaMessage, so
        /// GetByteData returns null.
        /// </summary>
        public SessionProtocolMessage(Message openSolroviaMessage, LogicalAddress remoteAddress) :
            this(ProtocolMessageType.OpenSolroviaMessage, 0, remoteAddress, null)
        {
            this.openSolroviaMessage = openSolroviaMessage;
        }

        /// <summary>
        /// connectionData must not be null, because its RemoteAddress is read before the body runs.
        /// </summary>
        public SessionProtocolMessage(ConnectData connectionData) :
            this(ProtocolMessageType.ConnectData, 0, connectionData.RemoteAddress, null)
        {
            this.connectionData = connectionData;
        }

        /// <summary>
        /// Returns the byte-stream representation of the data or message as it exists at its particular stage
        /// of protocol processing.
        /// </summary>
        /// <returns></returns>
        public byte[] GetByteData()
        {
            // The array is returned as stored, with no copy, and may be null.
            return data;
        }

        public ProtocolMessageType MessageType
        {
            get { return messageType; }
        }

        /// <summary>
        /// Unlike ProtocolMessage, this property is settable, and its default is the enum's zero
        /// value.
        /// </summary>
        public MessageFormat Encoding { get; set; }

        public long SequenceId
        {
            get { return sequenceId; }
        }

        public LogicalAddress RemoteAddress
        {
            get { return remoteAddress; }
        }

        public Message OpenSolroviaMessage
        {
            get { return openSolroviaMessage; }
        }

        public ConnectData ConnectionData
        {
            get { return connectionData; }
        }
    }
}
