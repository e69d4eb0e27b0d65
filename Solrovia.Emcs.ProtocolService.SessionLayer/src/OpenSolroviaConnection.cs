using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Messaging;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    using System.Runtime.Serialization;

    /// <summary>
    /// OpenSolroviaConnection : SessionConnection, IOpenSolroviaDataSender
    /// </summary>
    internal class OpenSolroviaConnection : SessionConnection, IOpenSolroviaDataSender
    {
        /// <summary>
        /// One logger is shared by every connection instance, keyed on this declaring type.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

        /// <summary>
        /// Turns OpenSolroviaMessage frames to and from bytes, both when building outgoing frames
        /// and inside the message builder for incoming ones.
        /// </summary>
        private readonly IProtocolTranslator<OpenSolroviaMessage> translator;
        /// <summary>
        /// Stamped as the source address on every frame this connection builds in Send.
        /// </summary>
        private readonly LogicalAddress protocolServiceAddress;
        /// <summary>
        /// Builds OpenSolroviaMessage instances from received byte arrays; a frame that fails to
        /// parse surfaces here as a SerializationException.
        /// </summary>
        private readonly MessageBuilder<OpenSolroviaMessage> messageBuilder;

        #region Constants
        /// <summary>
        /// Start of text
        /// </summary>
        private const byte startOfText = 165;

        /// <summary>
        /// assume high priority. This in Quality of Service, overloaded for priority
        /// </summary>
        private const int initialQualityOfService = 10;
        #endregion Constants

        /// <summary>
        /// One handler per protocol family. ReceiveData picks among these three by the frame's
        /// protocol type, and Send picks among them by the outgoing message type.
        /// </summary>
        private readonly IApplicationLayerProcessor dataTransferSessionManager;
        private readonly IApplicationLayerProcessor commandSessionManager;
        private readonly IApplicationLayerProcessor eventSessionManager;

        /// <summary>
        /// Stays false when no lower-layer connection is given. It is passed to every handler call
        /// so each can allow for dial-up links.
        /// </summary>
        private readonly bool isDialup = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSolroviaConnection" /> class.
        /// </summary>
        /// <param name="protocolServiceAddress">The protocol service address</param>
        /// <param name="lowerLayerConnection">The lower layer connection.</param>
        /// <param name="counters">The performance counters</param>
        /// <param name="translator">The translator for serialisation</param>
        /// <param name="dataTransferSessionManager">The data transfer session manager</param>
        /// <param name="commandSessionManager">The command session manager</param>
        /// <param name="eventSessionManager">The event session manager</param>
        public OpenSolroviaConnection(
            LogicalAddress protocolServiceAddress, IProtocolConnection lowerLayerConnection, IPortPerformanceCounters counters, 
            IProtocolTranslator<OpenSolroviaMessage> translator,
            IApplicationLayerProcessor dataTransferSessionManager, 
            IApplicationLayerProcessor commandSessionManager, 
            IApplicationLayerProcessor eventSessionManager)
            : base(lowerLayerConnection, counters)
        {
            // Only the translator is checked for null. The handlers and the lower-layer connection
            // may be null here, so any later use must allow for that.
            if (translator == null)
            {
                throw new ArgumentNullException("translator");
            }

            this.translator = translator;

            this.protocolServiceAddress = protocolServiceAddress;

            this.dataTransferSessionManager = dataTransferSessionManager;
            this.commandSessionManager = commandSessionManager;
            this.eventSessionManager = eventSessionManager;
            if (lowerLayerConnection != null)
            {
                // Read once at construction, so a later change on the lower layer is not seen
                // here.
                isDialup = lowerLayerConnection.IsDialup;
            }

            // The name given here is the counter the builder bumps when a frame fails to parse.
            // ReceiveData also bumps the same counter itself.
            messageBuilder = new MessageBuilder<OpenSolroviaMessage>(translator, counters, "DeserializationError");

            // A new connection starts out free to send without waiting for any handshake.
            this.IsClearToSend = true;
        }

        /// <summary>
        /// Sends the request from the application connection to the lower-level
        /// connection.
        /// </summary>
        /// <param name="message">The protocol message.</param>
        /// <param name="moreDataPending">Indicates there are more data messages pending</param>
        /// <returns>Does it send OK.</returns>
        public override SendResult Send(IProtocolMessage message, bool moreDataPending)
        {
            // Anything that is not a SessionProtocolMessage falls through to FailedOther without
            // being sent.
            var contents = message as SessionProtocolMessage;
            if (contents != null)
            {
                // router stuff is done in here.
                IApplicationLayerProcessor sender = null;
                // Only these two message types have a handler. Every other type leaves sender null
                // and the call returns FailedOther.
                switch (contents.MessageType)
                {
                    case ProtocolMessageType.OpenEvent:
                        sender = eventSessionManager;
                        break;
                    case ProtocolMessageType.OpenDataTransfer:
                        sender = commandSessionManager;
                        break;
                }

                if (sender != null)
                {
                    // The handler returns null when it has nothing to report back. Success is then
                    // returned even though the lower layer gives no result here.
                    IProtocolMessage checkMessage = sender.ProcessSendData(contents, this, this.isDialup);
                    if (checkMessage != null)
                    {
                        // A connect response produced while sending is reported as a connection
                        // made, so upper layers learn of it just as they would from a received
                        // one.
                        if (checkMessage.MessageType == ProtocolMessageType.OpenConnectResponse)
                        {
                            //ok this is a connect response :(
                            var cm = checkMessage as SessionProtocolMessage;
                            if (cm != null)
                            {
                                //bit of dodging, as we need to send this up the tree, but the transports need to send back the message
                                string physical = cm.ConnectionData.PhysicalAddress;
                                // When the response carries no physical address, this connection's
                                // own address is used, so the data passed to Connected always has
                                // one.
                                if (string.IsNullOrEmpty(physical))
                                {
                                    physical = this.PhysicalAddress;
                                }

                                // A copy is built rather than passing cm.ConnectionData through.
                                // This lets the physical address be filled in and IsConnected
                                // forced to true without changing the handler's object.
                                ConnectData tmp = new ConnectData()
                                {
                                    CommissionedStatus = cm.ConnectionData.CommissionedStatus,
                                    AuthenticationMethod = cm.ConnectionData.AuthenticationMethod,
                                    ControllerPortId = cm.ConnectionData.ControllerPortId,
                                    IdleTime = cm.ConnectionData.IdleTime,
                                    IsPhysicalLayerConnect = cm.ConnectionData.IsPhysicalLayerConnect,
                                    NextConnectionTime = cm.ConnectionData.NextConnectionTime,
                                    PhysicalAddress = physical,
                                    Priority = cm.ConnectionData.Priority,
                                    ProtocolType = cm.ConnectionData.ProtocolType,
                                    RemoteAddress = cm.ConnectionData.RemoteAddress,
                                    RtuType = cm.ConnectionData.RtuType,
                                    HardwareDescription = cm.ConnectionData.HardwareDescription,
                                    IsConnected = true,
                                };
                                this.Connected(tmp);
                            }
                        }
                    }
                    return SendResult.Success;
                }
            }
            return SendResult.FailedOther;
        }

        #region Raw data manipulations
        /// <summary>
        /// Receives the protocol message from the lower-level connection.
        /// </summary>
        /// <param name="message">The protocol message.</param>
        /// <param name="morePending">a lower level will indicate that they have more data pending.</param>
        /// <returns>Indication of can send more</returns>
        [SuppressMessage("Microsoft.Performance", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.IO.MemoryStream.Read(System.Byte[],System.Int32,System.Int32)", Justification = "Results are not used")]
        public override bool ReceiveData(IProtocolMessage message, bool morePending)
        {
            // Every received byte is counted up front, including bytes from frames that later fail
            // to parse.
            var rawData = message.GetByteData();

            // report statistics.
            if (this.Counters != null)
            {
                this.Counters.IncrementCounter("BytesReceived", rawData.Length);
            }

            // The loop keeps asking the builder for frames. Later passes give it no new bytes, and
            // the loop ends once it returns no message.
            OpenSolroviaMessage solroviaMessage = null;
            bool canRead = false;
            do
            {
                try
                {
                    // A parse failure is logged and counted but not rethrown. solroviaMessage is
                    // then cleared, so no frame from an earlier pass is routed again.
                    solroviaMessage = messageBuilder.CreateMessage(rawData);
                }
                catch (SerializationException ex)
                {
                    log.Error("ReceiveData deserialize : " + ex);
                    if (this.Counters != null)
                    {
                        this.Counters.IncrementCounter("DeserializationError");
                    }
                    solroviaMessage = null;
                }

                IProtocolMessage checkMessage = null;
                if (solroviaMessage != null)
                {
                    log.Debug(() => string.Format("<== Ctrl={0} PS={1}", solroviaMessage.ControllerAddress, solroviaMessage.ProtocolServiceAddress));

                    // The incoming payload arrives without its ASN.1 type and length header. The
                    // header is put back so handlers get a complete DER element, the reverse of
                    // the stripping done in Send.
                    byte[] fullMessage = Asn1DerStreamReadWriter.AppendTypeAndLengthBytesToArray(solroviaMessage.MessageData);

                    // router stuff is done in here.
                    IApplicationLayerProcessor sender = null;
                    // A protocol type with no case here leaves sender null, so the frame is
                    // dropped and the call ends below with true.
                    switch (solroviaMessage.ProtocolType)
                    {
                        case OpenProtocolType.OpenEvent:
                            sender = eventSessionManager;
                            break;
                        case OpenProtocolType.OpenCommand:
                            sender = commandSessionManager;
                            break;
                        case OpenProtocolType.OpenDataTransfer:
                            sender = dataTransferSessionManager;
                            break;
                    }

                    if (sender != null)
                    {
                        // The frame's MAC and the lower layer's physical address go to the
                        // handler, which checks them. This line needs LowerLayerConnection to be
                        // set.
                        checkMessage = sender.ProcessReceiveData(new ProtocolMessage(fullMessage), this, solroviaMessage.Mac, this.LowerLayerConnection.PhysicalAddress, this.isDialup);
                    }
                }


                // A null reply ends the whole call at once with true. That covers an
                // acknowledgement, a frame that failed to parse, and an unrouted frame. No further
                // frames are drained in this call.
                if (checkMessage == null)
                {
                    return true;//send more plz, we dont have a reply (is an ACK)
                }
                else if (checkMessage.MessageType == ProtocolMessageType.OpenConnectResponse)
                {
                    // A connect response is turned into a Connected notice and ends the call. It
                    // is not passed up through the base class.
                    var cm = checkMessage as SessionProtocolMessage;
                    if (cm != null)
                    {
                        this.Connected(cm.ConnectionData);
                        return true;
                    }
                }
                // Any other reply goes up through the base class. The result is ORed, so one true
                // from any pass makes the whole call return true.
                canRead |= base.ReceiveData(checkMessage, morePending);
                rawData = null;
            } while (solroviaMessage != null);
            return canRead;
        }

        /// <summary>
        /// Sends the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="protocol">The protocol for this message to use.</param>
        /// <param name="mac">A message authentication check</param>
        /// <returns>The send result code</returns>
        public SendResult Send(SessionProtocolMessage message, OpenProtocolType protocol, byte[] mac)
        {
            // The message bytes are a full ASN.1 element. Its header is stripped because the frame
            // carries only the contents.
            var rawFullMessage = message.GetByteData();
            byte[] output = null;

            byte[] strippedMessage = Asn1DerStreamReadWriter.StripTypeAndLengthBytesFromArray(rawFullMessage);

            // Outgoing frames always use quality of service 10, which stands for priority here,
            // and this service's address as the source.
            var solroviaMessage = new OpenSolroviaMessage(initialQualityOfService, protocol, this.protocolServiceAddress, message.RemoteAddress, strippedMessage, mac);

            try
            {
                // On a serialization failure, output stays null and the send reports
                // FailedInternal.
                output = translator.GetBytes(solroviaMessage);
            }
            catch (SerializationException ex)
            {
                log.Error("ReceiveData serialize : " + ex);
                if (this.Counters != null)
                {
                    this.Counters.IncrementCounter("DeserializationError");
                }
            }

            if (output == null)
            {
                return SendResult.FailedInternal;
            }
            
            if (this.Counters != null)
            {
                // Only bytes that serialized successfully are counted as sent.
                this.Counters.IncrementCounter("BytesSent", output.Length);
            }

            // moreDataPending is always false here. The original message type is kept on the
            // wrapper for the lower layers.
            return base.Send(new ProtocolMessage(output, message.MessageType), false);
        }

        #endregion Raw data manipulations

    }
}
