/*
 * Represents a connection to a controller device: outgoing messages can wait for the link to come
 * up, and link changes become controller connected events. When ConnectAndSend cannot connect, it
 * puts the message in a small wait queue. That queue is drained at once if the port reports
 * ConnectingFailed, or later from Connected once the connect data says the link is up.
 * SendConnectionEventMessage builds an event through createConnectionEventMessage and passes it to
 * Receive as an incoming message. The connectSent flag, shared by these calls, stops a disconnect
 * event from being raised before any connect event was built.
 */
using System;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Ports;
using Solrovia.Emcs.ProtocolService.Protocol.Translation;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService
{
    internal sealed class ControllerDeviceConnection : DeviceConnection
    {
        /// <summary>
        ///   Constructor.
        /// </summary>
        /// <param name="connection">Port connection.</param>
        /// <param name="connectionAddress">Connection address.</param>
        /// <param name="messageReceiver">Message receiver.</param>
        /// <param name="disconnectTime">Disconnect time.</param>
        /// <param name="logBroadcastResponses">Log broadcast responses.</param>
        /// <param name="connectionId">Connection identifier</param>
        public ControllerDeviceConnection(PortConnection connection, LogicalAddress connectionAddress, IMessageReceiver messageReceiver, TimeSpan disconnectTime, bool logBroadcastResponses, long connectionId)
            : base(connection, connectionAddress, messageReceiver, disconnectTime, logBroadcastResponses, connectionId)
        {
            // The idle limit follows the inherited disconnectTime, unlike the fixed 24-hour limit
            // of ApplicationDeviceConnection, so a controller link may stay idle only as long as
            // its disconnect time.
            MaxIdleTime = this.disconnectTime;
        }

        /// <summary>
        /// False until FlagPermanent is called; ControllerKeepConnectedProcessor calls it for
        /// monitored controllers that already have a connection, and nothing on this object clears
        /// it again.
        /// </summary>
        public override bool Permanent
        {
            get { return permanent; }
        }

        /// <summary>
        /// Holds messages whose connect attempt has not yet succeeded; it is created with a length
        /// limit of 1 and emptied by sendQueuedMessages.
        /// </summary>
        private readonly LimitedLengthQueue<OutgoingMessage> waitForConnectMessageQueue = new LimitedLengthQueue<OutgoingMessage>(1);
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Set the first time an event passes the checks in createConnectionEventMessage and never
        /// cleared; until then disconnect events are suppressed.
        /// </summary>
        private bool connectSent;
        private bool permanent;

        /// <summary>
        ///   Sends any queued messages.
        /// </summary>
        private void sendQueuedMessages()
        {
            // Dequeue returning null ends the loop, so the queue is fully drained; each message
            // goes to the inherited Send with morePending false.
            OutgoingMessage queuedMessage = waitForConnectMessageQueue.Dequeue();
            while (queuedMessage != null)
            {
                log.Info("Send queued connect message : " + queuedMessage.Message.AsString());
                Send(queuedMessage, false);
                queuedMessage = waitForConnectMessageQueue.Dequeue();
            }
        }

        /// <summary>
        /// Sets the flag read by Permanent, so the keep-connected processor can turn an ordinary
        /// controller connection into a permanent one.
        /// </summary>
        public void FlagPermanent()
        {
            permanent = true;
        }

        /// <summary>
        ///   Try's to connection to the configured address.
        /// </summary>
        /// <param name="message"> The message.</param>
        /// <param name="morePending"> true if more message are pending.</param>
        /// <returns>The send result, or <see cref="UpdateResult.Failed"/> if the connection could not be made.</returns>
        public override UpdateResult ConnectAndSend(OutgoingMessage message, bool morePending)
        {
            // Did connect succeed.
            if (!Connect(message.Route))
            {
                // A false result from Connect leaves the message parked here, so Connected can
                // send it once the link reports as up.
                waitForConnectMessageQueue.Enqueue(message);
                log.Debug(() => string.Format("Queued message for send on connect : {0}", message.Message.AsString()));

                // If the port has already given up with ConnectingFailed, the queue is flushed
                // right away through the inherited Send instead of waiting for Connected.
                if (connection.ConnectionStatus == ConnectionState.ConnectingFailed)
                    sendQueuedMessages();

                // The caller sees Failed even when the message was queued or has just been
                // flushed.
                return UpdateResult.Failed;
            }

            // With a connection in place the message goes straight to the port connection,
            // bypassing the wait queue.
            return connection.Send(message, morePending);
        }

        public override void Connected(ConnectData data)
        {
            // Base handling runs first; queued messages go out only when the connect data reports
            // a live link, and a failed connect leaves them queued for a later call.
            base.Connected(data);

            // Send any queued messages.
            if (data.IsConnected)
                sendQueuedMessages();
        }

        /// <summary>
        ///   Send a connection event message.
        /// </summary>
        /// <param name="connected">Flags connected.</param>
        /// <param name="data">Connect data.</param>
        public override void SendConnectionEventMessage(bool connected, ConnectData data)
        {
            // Nothing is built or logged when the inherited CanGenerateConnectionEvent is false;
            // LogConnectionEvent runs only with debug logging on.
            if (CanGenerateConnectionEvent)
            {
                if (log.IsDebugEnabled)
                    LogConnectionEvent(connected, data);

                // The inherited PortGroupId, PortId and HeartbeatTime fill in the event; a null
                // result, from a non-controller address or a disconnect before any connect, means
                // nothing is passed on.
                EventMessage eventMessage = createConnectionEventMessage(connected, PortGroupId, PortId, HeartbeatTime, data);
                if (eventMessage != null)
                {
                    // The event is wrapped as an IncomingMessage and handed to the inherited
                    // Receive rather than being sent out on the port.
                    var incomingMessage = new IncomingMessage(eventMessage);
                    Receive(incomingMessage, false);
                }
            }
        }

        /// <summary>
        ///   Create a controller connection event message.
        /// </summary>
        /// <param name="connected">Flags connected.</param>
        /// <param name="portGroup">Port group identifier.</param>
        /// <param name="portId">Port identifier.</param>
        /// <param name="heartbeatTime">Heartbeat time.</param>
        /// <param name="data">Connection data.</param>
        /// <returns>Connection event message.</returns>
        protected override EventMessage createConnectionEventMessage(bool connected, CompoundId portGroup, int portId, TimeSpan? heartbeatTime, ConnectData data)
        {
            ControllerConnectedEvent eventMessage;
            // Logged before the type check, so connect changes of non-controller addresses still
            // appear in the debug log even though they yield no event.
            if (log.IsDebugEnabled)
                log.Debug("ControllerConnectedEvent : " + LogicalDeviceAddress + " NextConnectTime : " + heartbeatTime + " connect: " + connected + " protocol: " + data.ProtocolType);

            // Only controller addresses produce an event; any other node type gets null.
            if (LogicalDeviceAddress.Type != NodeType.Controller)
                return null;

            // A disconnect is reported only after a connect event has been built. Example: a link
            // that fails on its first attempt arrives here with connected false while connectSent
            // is still false, so null is returned.
            if (!connected)
            {
                if (!connectSent)
                    return null;
            }

            // Set on both the connect and the disconnect path, so once it is set every later
            // disconnect also yields an event.
            connectSent = true;

            // Only the native controller protocol carries the full device details from the connect
            // data. The ninth argument is !connected, so it is true for a disconnect.
            if (data.ProtocolType == ControllerProtocolType.ControllerProtocol)
            {
                eventMessage = new ControllerConnectedEvent(LogicalDeviceAddress,
                                                            DeviceManager.ProtocolServiceLocalAddress,
                                                            DateTime.UtcNow,
                                                            1,
                                                            null,
                                                            null,
                                                            CauseType.Unknown,
                                                            null,
                                                            !connected,
                                                            heartbeatTime,
                                                            portGroup,
                                                            data.AuthenticationMethod,
                                                            data.ControllerPortId,
                                                            data.RtuType,
                                                            data.HardwareDescription,
                                                            data.CommissionedStatus,
                                                            data.PhysicalAddress,
                                                            data.Priority,
                                                            IsDialup,
                                                            data.ProtocolType,
                                                            data.IdleTime,
                                                            MessageFormat.PlainText,
                                                            null);
            }
            else
            {
                // For other protocol types the controller port id, type, hardware description,
                // physical address and priority get the fixed values -1, Other, empty, empty and
                // 0, and the idle time is the inherited disconnectTime instead of data.IdleTime.
                eventMessage = new ControllerConnectedEvent(LogicalDeviceAddress,
                                                            DeviceManager.ProtocolServiceLocalAddress,
                                                            DateTime.UtcNow,
                                                            1,
                                                            null,
                                                            null,
                                                            CauseType.Unknown,
                                                            null,
                                                            !connected,
                                                            heartbeatTime,
                                                            portGroup,
                                                            data.AuthenticationMethod,
                                                            -1,
                                                            ControllerType.Other,
                                                            "",
                                                            data.CommissionedStatus,
                                                            "",
                                                            0,
                                                            IsDialup,
                                                            data.ProtocolType,
                                                            disconnectTime,
                                                            MessageFormat.PlainText,
                                                            null);
            }

            return eventMessage;
        }
    }
}
