using System;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.Ports;
using Solrovia.Emcs.ProtocolService.Protocol.Translation;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService
{
    /// <summary>
    /// Connection for GMS, ATA and third-party application nodes. It is always permanent and may
    /// stay idle for up to a day.
    /// </summary>
    internal sealed class ApplicationDeviceConnection : DeviceConnection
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
        public ApplicationDeviceConnection(PortConnection connection, LogicalAddress connectionAddress, IMessageReceiver messageReceiver, TimeSpan disconnectTime, bool logBroadcastResponses, long connectionId)
            : base(connection, connectionAddress, messageReceiver, disconnectTime, logBroadcastResponses, connectionId)
        {
            // The idle limit is fixed at 24 hours, unlike controller connections, which use the
            // configured disconnect time.
            MaxIdleTime = new TimeSpan(24, 0, 0);
        }

        /// <summary>
        /// Fixed at 15000 for every application connection, overriding the base value.
        /// </summary>
        protected internal override int ClearToSendTimeout
        {
            get { return 15000; }
        }

        /// <summary>
        /// Always true, so this connection type is never treated as transient.
        /// </summary>
        public override bool Permanent
        {
            get { return true; }
        }

        /// <summary>
        ///   Gets the IApplicationQueuer handler interface.
        /// </summary>
        /// <returns>Application callback handler, or <see langword="null"/>.</returns>
        public IApplicationQueuer GetApplicationQueuer()
        {
            // Returns null when the translation connection does not implement IApplicationQueuer,
            // so callers must check the result.
            return connection.TranslationConnection as IApplicationQueuer;
        }

        /// <summary>
        ///   Create a connection event message.
        /// </summary>
        /// <param name="connected">Is the connection established?</param>
        /// <param name="portGroup">Port group identifier.</param>
        /// <param name="portId">Port identfier.</param>
        /// <param name="heartbeatTime">Heartbeat time.</param>
        /// <param name="data">Connect data.</param>
        /// <returns>Connection event message or <see langword="null"/> if the device type has none.</returns>
        protected override EventMessage createConnectionEventMessage(bool connected, CompoundId portGroup, int portId, TimeSpan? heartbeatTime, ConnectData data)
        {
            // Only GMS, ATA and third-party application nodes get an event, and ATA shares the
            // third-party event type. Any other node type falls through to null.
            switch (LogicalDeviceAddress.Type)
            {
                case NodeType.Gms:
                    return new GmsEventMessage(LogicalDeviceAddress, DeviceManager.ProtocolServiceLocalAddress, DateTime.UtcNow, LogicalDeviceAddress.NodeId, null, null,
                                               CauseType.Unknown, null, GmsEventType.GMS_COMMS_STATUS, connected, portId, portGroup, MessageFormat.PlainText, null);
                case NodeType.Ata:
                case NodeType.ThirdPartyApplication:
                    return new ThirdPartyApplicationEventMessage(LogicalDeviceAddress, DeviceManager.ProtocolServiceLocalAddress, DateTime.UtcNow, LogicalDeviceAddress.NodeId, null, null,
                                                                 CauseType.Unknown, null, ThirdPartyApplicationEventType.TPA_COMMS_STATUS, connected, portId, portGroup, MessageFormat.PlainText, null);
            }
            return null;
        }
    }
}
