/*
 * Keeps a table, keyed by device address, of each device's status (offline, standby, active
 * connection) and its protocol-service and port configuration. The table is built from hardware
 * status responses, node status events and per-device event messages that match the subscription
 * pattern. When a protocol service reports going offline, the rule creates Offline event messages
 * for every tracked device credited to that service and returns them for sending. The two lookup
 * methods read the table by address or by protocol service id. New entries start offline until a
 * message reports otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solrovia.Core.Contracts.Status;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;
using SolroviaStatusManager = Solrovia.Messaging.Enums.SolroviaStatusManager;

namespace Solrovia.Emcs.RulesEngine.Rules
{
    public class DeviceStatusMonitorRule : IRule
    {
        private readonly LogicalAddress localServiceAddress;
        /// <summary>
        /// Ordered by LogicalAddress. Entries are created the first time an address is seen and are
        /// never removed, so lookups return the last known state.
        /// </summary>
        private readonly SortedDictionary<LogicalAddress, DeviceInformation> deviceLookup = new SortedDictionary<LogicalAddress, DeviceInformation>();
        public DeviceStatusMonitorRule(LogicalAddress localServiceAddress)
        {
            this.localServiceAddress = localServiceAddress;
        }

        /// <summary>
        /// Returns null when the address has never appeared in a handled message.
        /// </summary>
        public DeviceInformation GetDeviceInformation(LogicalAddress deviceAddress)
        {
            DeviceInformation deviceInfo = null;
            deviceLookup.TryGetValue(deviceAddress, out deviceInfo);
            return deviceInfo;
        }

        /// <summary>
        /// Scans the keys in sorted order and returns the first ProtocolService entry whose NodeId
        /// equals the id, or null if there is none.
        /// </summary>
        public DeviceInformation GetDeviceInformation(uint protocolServiceId)
        {
            var matchingKey = deviceLookup.Keys.FirstOrDefault(key => (key.NodeType == NodeType.ProtocolService) && (key.NodeId == protocolServiceId));
            if (matchingKey != null) return deviceLookup[matchingKey];
            return null;
        }

        /// <summary>
        /// Selects the four per-device event classes, hardware status responses, and server events
        /// raised for a ProtocolService node; ProcessMessage branches on these same types.
        /// </summary>
        public string SubscriptionRegex
        {
            get { return @"(className=(BaseStationEventMessage|DigitalReceiverEventMessage|GmsEventMessage|ThirdPartyApplicationEventMessage))|(responseClassName=BaseStationHardwareStatusResponse)|(eventAddress=\d+,ProtocolService,.*className=ServerEventMessage)"; }
        }

        public event EventHandler OnRegexUpdated;
        public event EventHandler<RuleTimeoutEventArgs> OnTimeout;

        public string Identifier
        {
            get { return "DeviceStatusMonitorRule"; }
        }

        public bool HighPriority
        {
            get { return true; }
        }

        /// <summary>
        /// Updates the table from the message. It returns outgoing messages only for a
        /// ProtocolService Offline server event that is not a restore; every other path returns
        /// null.
        /// </summary>
        public ICollection<IMessage> ProcessMessage(IMessage message)
        {
            EventMessage eventMessage = message as EventMessage;
            DeviceInformation deviceInfo = null;
            // Hardware status responses are handled entirely here and return early, before any
            // event-address entry is created.
            if (message is BaseStationHardwareStatusResponse)
            {
                BaseStationHardwareStatusResponse response = message as BaseStationHardwareStatusResponse;
                // Only acknowledged responses that carry a status list change any state; otherwise
                // nothing is recorded.
                if ((response != null) && response.Ack && (response.StatusList != null))
                {
                    LogicalAddress protocolServerAddress = response.LogicalSourceAddress;
                    foreach (ReceiverStatus status in response.StatusList)
                    {
                        // Each receiver's address is built with this service's SystemId. Its
                        // configuration is credited to the responding protocol server's node id,
                        // which is what later lets a server offline event find the receiver.
                        LogicalAddress address = status.BuildAddress((int)localServiceAddress.SystemId);
                        if (deviceLookup.ContainsKey(address))
                        {
                            deviceInfo = deviceLookup[address];
                        }
                        else
                        {
                            deviceInfo = new DeviceInformation(address);
                            deviceLookup.Add(address, deviceInfo);
                        }

                        updateConfiguration(deviceInfo, (int)protocolServerAddress.NodeId, status.PortGroupId, status.PortId);
                        // The flags are copied directly and override whatever earlier events set.
                        deviceInfo.IsOffline = status.IsOffline;
                        deviceInfo.IsActiveConnection = status.IsActivePublisher;
                        deviceInfo.IsStandby = status.IsStandby;

                    }

                    // The responding protocol server answered, so it is recorded and marked
                    // online.
                    if (deviceLookup.ContainsKey(protocolServerAddress))
                    {
                        deviceInfo = deviceLookup[protocolServerAddress];
                    }
                    else
                    {
                        deviceInfo = new DeviceInformation(protocolServerAddress);
                        deviceLookup.Add(protocolServerAddress, deviceInfo);
                    }
                    deviceInfo.IsOffline = false;
                }
                return null;
            }
            LogicalAddress publisherAddress;
            // Every event message gets an entry for its EventAddress. The per-class branches below
            // update that entry, while the node status branch works on the addresses it lists
            // instead.
            if (eventMessage != null)
            {
                publisherAddress = eventMessage.EventAddress;
                if (deviceLookup.ContainsKey(publisherAddress))
                    deviceInfo = deviceLookup[publisherAddress];
                else
                {
                    deviceInfo = new DeviceInformation(publisherAddress);
                    deviceLookup.Add(publisherAddress, deviceInfo);
                }
            }
            if (message is INodeStatusEventMessage)
            {
                INodeStatusEventMessage nodeEvent = message as INodeStatusEventMessage;
                foreach (NodeState currentState in nodeEvent.NodeStates)
                {
                    LogicalAddress nodeAddress = new LogicalAddress(currentState.Address);

                    // Only protocol services, digital receivers and base stations are tracked
                    // here, and base-station favourite objects are skipped.
                    if ((nodeAddress.NodeType != NodeType.ProtocolService) && (nodeAddress.NodeType != NodeType.DigitalReceiver) && (nodeAddress.NodeType != NodeType.BaseStation))
                        continue;
                    if (nodeAddress.ObjectType == OpenAlveVikType.BaseStationFavourite)
                        continue;

                    if (deviceLookup.ContainsKey(nodeAddress))
                    {
                        deviceInfo = deviceLookup[nodeAddress];
                    }
                    else
                    {
                        deviceInfo = new DeviceInformation(nodeAddress);
                        deviceLookup.Add(nodeAddress, deviceInfo);
                    }

                    // State is a bitmask, and each flag is true when the status bit for that event
                    // type is set. Protocol services have only their offline flag updated.
                    switch (nodeAddress.NodeType)
                    {
                        case NodeType.BaseStation:
                            deviceInfo.IsOffline = (SolroviaStatusManager.GetStatusBit(BaseStationEventType.Offline) & currentState.State) != 0;
                            deviceInfo.IsActiveConnection = (SolroviaStatusManager.GetStatusBit(BaseStationEventType.ActivePublisher) & currentState.State) != 0;
                            deviceInfo.IsStandby = (SolroviaStatusManager.GetStatusBit(BaseStationEventType.Standby) & currentState.State) != 0;
                            break;
                        case NodeType.DigitalReceiver:
                            deviceInfo.IsOffline = (SolroviaStatusManager.GetStatusBit(DigitalReceiverEventType.Offline) & currentState.State) != 0;
                            deviceInfo.IsActiveConnection = (SolroviaStatusManager.GetStatusBit(DigitalReceiverEventType.ActivePublisher) & currentState.State) != 0;
                            deviceInfo.IsStandby = (SolroviaStatusManager.GetStatusBit(DigitalReceiverEventType.Standby) & currentState.State) != 0;
                            break;
                        case NodeType.ProtocolService:
                            deviceInfo.IsOffline = (SolroviaStatusManager.GetStatusBit(ServerEventType.Offline) & currentState.State) != 0;
                            break;
                    }
                }
            }
            else if (message is BaseStationEventMessage)
            {
                BaseStationEventMessage bsEvent = message as BaseStationEventMessage;
                // Port and protocol-service details are recorded before the event type is checked,
                // so even event types that are not handled still update the configuration.
                updateConfiguration(deviceInfo, eventMessage.ProtocolServiceSource, bsEvent.PortGroup, bsEvent.PortNumber);
                // Restore marks the end of a condition, so each flag is its negation. For example,
                // an Offline event with Restore false sets IsOffline to true, and the matching
                // restore clears it. Any other event type returns null and leaves the flags
                // unchanged.
                switch (bsEvent.EventType)
                {
                    case BaseStationEventType.Standby:
                        deviceInfo.IsStandby = !eventMessage.Restore;
                        break;
                    case BaseStationEventType.Offline:
                        deviceInfo.IsOffline = !eventMessage.Restore;
                        break;
                    case BaseStationEventType.ActivePublisher:
                        deviceInfo.IsActiveConnection = !eventMessage.Restore;
                        break;
                    default:
                        return null;
                }
            }
            else if (message is DigitalReceiverEventMessage)
            {
                DigitalReceiverEventMessage drEvent = message as DigitalReceiverEventMessage;
                // Writes the event description to the diagnostic trace, then applies the same
                // handling as for base-station events.
                System.Diagnostics.Trace.WriteLine("DR event : " + eventMessage.DefaultDescription);
                updateConfiguration(deviceInfo, eventMessage.ProtocolServiceSource, drEvent.PortGroup, drEvent.PortNumber);
                switch (drEvent.EventType)
                {
                    case DigitalReceiverEventType.Standby:
                        deviceInfo.IsStandby = !eventMessage.Restore;
                        break;
                    case DigitalReceiverEventType.Offline:
                        deviceInfo.IsOffline = !eventMessage.Restore;
                        break;
                    case DigitalReceiverEventType.ActivePublisher:
                        deviceInfo.IsActiveConnection = !eventMessage.Restore;
                        break;
                    default:
                        return null;
                }
            }
            else if (message is GmsEventMessage)
            {
                GmsEventMessage gmsEvent = message as GmsEventMessage;
                // GMS and third-party events only refresh configuration; their status flags are
                // not touched.
                updateConfiguration(deviceInfo, eventMessage.ProtocolServiceSource, gmsEvent.PortGroup, gmsEvent.PortNumber);
            }
            else if (message is ThirdPartyApplicationEventMessage)
            {
                ThirdPartyApplicationEventMessage gmsEvent = message as ThirdPartyApplicationEventMessage;
                updateConfiguration(deviceInfo, eventMessage.ProtocolServiceSource, gmsEvent.PortGroup, gmsEvent.PortNumber);
            }
            else if (message is ServerEventMessage)
            {
                ServerEventMessage serverEvent = message as ServerEventMessage;
                // Only the ProtocolService Offline event type is acted on; other server events
                // change nothing.
                if ((serverEvent.EventAddress.Type == NodeType.ProtocolService) && (serverEvent.EventType == ServerEventType.Offline))
                {
                    deviceInfo.IsOffline = !eventMessage.Restore;
                    // When a protocol service goes down, an Offline event is created for each
                    // tracked device credited to that service. Each one is sent from this
                    // service's address and carries the device's stored port and port group; the
                    // devices' own entries are not changed here.
                    if (!eventMessage.Restore)
                    {
                        List<IMessage> messageList = new List<IMessage>();
                        foreach (DeviceInformation info in deviceLookup.Values)
                        {
                            if (info.ProtocolServiceId == serverEvent.EventAddress.NodeId)
                            {
                                IMessage deviceOfflineMessage = null;

                                // Gateways are reported with a base-station event. Device types
                                // with no matching event class produce no message.
                                switch (info.Address.Type)
                                {
                                    case NodeType.BaseStation:
                                    case NodeType.Gateway:
                                        deviceOfflineMessage = new BaseStationEventMessage(info.Address, localServiceAddress, DateTime.UtcNow, info.Address.NodeId, null, null, CauseType.Undefined, null, BaseStationEventType.Offline, false, info.ProtocolServicePortId, info.PortGroupId, MessageFormat.Json, null);
                                        break;
                                    case NodeType.DigitalReceiver:
                                        deviceOfflineMessage = new DigitalReceiverEventMessage(info.Address, localServiceAddress, DateTime.UtcNow, info.Address.NodeId, null, null, CauseType.Undefined, null, DigitalReceiverEventType.Offline, false, info.ProtocolServicePortId, info.PortGroupId, MessageFormat.Json, null);
                                        break;
                                    case NodeType.GmsReceiver:
                                        deviceOfflineMessage = new GmsEventMessage(info.Address, localServiceAddress, DateTime.UtcNow, info.Address.NodeId, null, null, CauseType.Undefined, null, GmsEventType.Offline, false, info.ProtocolServicePortId, info.PortGroupId, MessageFormat.Json, null);
                                        break;
                                    case NodeType.ThirdParty:
                                        deviceOfflineMessage = new ThirdPartyApplicationEventMessage(info.Address, localServiceAddress, DateTime.UtcNow, info.Address.NodeId, null, null, CauseType.Undefined, null, ThirdPartyApplicationEventType.Offline, false, info.ProtocolServicePortId, info.PortGroupId, MessageFormat.Json, null);
                                        break;
                                }
                                
                                if(deviceOfflineMessage!=null)
                                    messageList.Add(deviceOfflineMessage);
                            }
                        }

                        // Returned even when it is empty, unlike the other paths, which return
                        // null.
                        return messageList;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Overwrites a field only with a meaningful value: positive ids and ports, and non-empty
        /// port groups. For example, an event with port 0 and source 7 keeps the stored port but
        /// sets ProtocolServiceId to 7, so a message that lacks these details never erases known
        /// configuration.
        /// </summary>
        private static void updateConfiguration(DeviceInformation deviceInfo, int protocolServiceSource, CompoundId portGroupId, int portId)
        {
            if (portId > 0) deviceInfo.ProtocolServicePortId = portId;
            if (!portGroupId.IsEmpty) deviceInfo.PortGroupId = portGroupId;
            if (protocolServiceSource > 0) deviceInfo.ProtocolServiceId = protocolServiceSource;
        }
    }

    /// <summary>
    /// Holds the last known state and configuration of one device. A new entry starts offline until
    /// a message reports otherwise.
    /// </summary>
    public class DeviceInformation
    {
        private readonly LogicalAddress address;

        public DeviceInformation(LogicalAddress address)
        {
            this.address = address;
            IsOffline = true;
        }
        public LogicalAddress Address
        {
            get { return address; }
        }
        public int ProtocolServiceId { get; set; }
        public int ProtocolServicePortId { get; set; }
        public CompoundId PortGroupId { get; set; }
        public string SubsystemTag { get; set; }
        public int SubsystemPriority { get; set; }
        public bool IsOffline { get; set; }
        public bool IsStandby { get; set; }
        public bool IsActiveConnection { get; set; }
    }

    /// <summary>
    /// Records a group's publisher addresses, a rolling window of the most recent event topics, and
    /// the time of the latest one.
    /// </summary>
    internal class PublisherGroup
    {
        private const int maxQueuedMessages = 10;
        private readonly List<LogicalAddress> publishers = new List<LogicalAddress>();
        private readonly Queue<string> lastMessages = new Queue<string>();
        /// <summary>
        /// Starts at construction time and is then replaced by each queued message's own timestamp,
        /// not by its arrival time.
        /// </summary>
        private DateTime lastMessageTime = DateTime.UtcNow;

        public PublisherGroup(CompoundId portGroupId)
        {
            PortGroupId = portGroupId;
        }
        
        public ICollection<LogicalAddress> Publishers { get { return publishers; } }

        public DateTime LastMessageTime { get { return lastMessageTime; } }
        public CompoundId PortGroupId { get; private set; }

        /// <summary>
        /// Returns a copy of the queued topics, oldest first.
        /// </summary>
        public string[] BuildLastMessageArray()
        {
            return lastMessages.ToArray(); 
        }

        /// <summary>
        /// Keeps at most ten topics, so the eleventh queued message evicts the first.
        /// </summary>
        public void QueueMessage(EventMessage eventMessage)
        {
            lastMessageTime = eventMessage.UtcTimestamp;
            lastMessages.Enqueue(eventMessage.Topic);
            if (lastMessages.Count > maxQueuedMessages) 
                lastMessages.Dequeue();
        }
    }
}
