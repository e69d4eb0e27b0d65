/*
 * Devices are learned only from restores of their own Offline events, which store their protocol
 * service id, port and port group in deviceList. A later non-restore server event from a protocol
 * service then produces one offline event per recorded device whose service id equals that
 * service's node id. A device therefore appears in the fan-out only if its restore arrived before
 * the service's offline event. DeviceInformation is reused from the status monitor rule, but only
 * its address and configuration fields are read here. Every path except the fan-out returns null.
 */
using System;
using System.Collections.Generic;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.RulesEngine.Rules
{
    /// <summary>
    /// Remembers which protocol service and port each device restored on, and raises offline events
    /// for all of them when that service goes offline.
    /// </summary>
    public class ProtocolServiceOfflineRule : IRule
    {
        /// <summary>
        /// Used as the second constructor argument of every generated offline event, next to the
        /// device's own address.
        /// </summary>
        private readonly LogicalAddress localServiceAddress;
        /// <summary>
        /// Keyed by device event address; nothing removes entries, so a device recorded once stays
        /// eligible for every later fan-out of its service.
        /// </summary>
        private readonly Dictionary<LogicalAddress, DeviceInformation> deviceList = new Dictionary<LogicalAddress, DeviceInformation>();
        public ProtocolServiceOfflineRule(LogicalAddress localServiceAddress)
        {
            this.localServiceAddress = localServiceAddress;
        }

        public string SubscriptionRegex
        {
            // Only Offline events are subscribed, so devices are learned from their restore of an
            // Offline event.
            get { return @"^messageType=Event;.*eventType=Offline;.*className=(ServerEventMessage|BaseStationEventMessage|DigitalReceiverEventMessage|GmsEventMessage|ThirdPartyApplicationEventMessage)"; }
        }

        public string Identifier
        {
            get { return "ProtocolServiceOfflineRule"; }
        }

        public bool HighPriority
        {
            get { return false; }
        }
        
        public event EventHandler OnRegexUpdated;
        public event EventHandler<RuleTimeoutEventArgs> OnTimeout;

        /// <summary>
        /// A server event whose publisher is not a protocol service, or that is a restore, falls
        /// through to the final null just like an unrecognised message.
        /// </summary>
        public ICollection<IMessage> ProcessMessage(IMessage message)
        {
            if (message is ServerEventMessage)
            {
                ServerEventMessage serverEvent = message as ServerEventMessage;
                // Any non-restore server event from a protocol service triggers the fan-out; the
                // subscription already limits these to Offline events.
                if ((serverEvent.EventAddress.Type == NodeType.ProtocolService) && !serverEvent.Restore)
                {
                    List<IMessage> messageList = new List<IMessage>(); ;
                    foreach (DeviceInformation info in deviceList.Values)
                    {
                        // Example: a device whose last restore carried ProtocolServiceSource 3 is
                        // matched when node 3 goes offline; after a restore reporting service 4 it
                        // is matched only by node 4.
                        if (info.ProtocolServiceId == serverEvent.EventAddress.NodeId)
                        {
                            IMessage deviceOfflineMessage = null;
                            // Recorded devices of any other node type are matched but skipped
                            // here, because no message is built for them.
                            switch (info.Address.Type)
                            {
                                case NodeType.BaseStation:
                                    // The recorded port id and port group are copied into the
                                    // event, so the outgoing message reflects the configuration
                                    // from the device's most recent accepted restore.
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

                            // Guards the skipped node types, so the list holds only built
                            // messages.
                            if (deviceOfflineMessage != null)
                                messageList.Add(deviceOfflineMessage);
                        }

                    }

                    // Returns an empty list when no recorded device belongs to the service.
                    return messageList;

                }
            }
            else if (message is BaseStationEventMessage)
            {
                // Non-restore device events are ignored, so a device that goes offline without
                // ever restoring never gets an entry.
                BaseStationEventMessage bsMessage = message as BaseStationEventMessage;
                // Only restores record configuration, so a device is known once it has come back
                // online at least once.
                if(bsMessage.Restore) updateConfiguration(bsMessage.EventAddress, bsMessage.ProtocolServiceSource, bsMessage.PortGroup, bsMessage.PortNumber);

            }
            else if (message is DigitalReceiverEventMessage)
            {
                DigitalReceiverEventMessage drMessage = message as DigitalReceiverEventMessage;
                if(drMessage.Restore) updateConfiguration(drMessage.EventAddress, drMessage.ProtocolServiceSource, drMessage.PortGroup, drMessage.PortNumber);
            }

            else if (message is GmsEventMessage)
            {
                GmsEventMessage gmsMessage = message as GmsEventMessage;
                if (gmsMessage.Restore) updateConfiguration(gmsMessage.EventAddress, gmsMessage.ProtocolServiceSource, gmsMessage.PortGroup, gmsMessage.PortNumber);
            }

            else if (message is ThirdPartyApplicationEventMessage)
            {
                ThirdPartyApplicationEventMessage thirdPartyMessage = message as ThirdPartyApplicationEventMessage;
                if (thirdPartyMessage.Restore) updateConfiguration(thirdPartyMessage.EventAddress, thirdPartyMessage.ProtocolServiceSource, thirdPartyMessage.PortGroup, thirdPartyMessage.PortNumber);
            }

            // Restores only update internal state and never emit anything.
            return null;
        }

        /// <summary>
        /// Returns the existing entry, or null when a new one was added.
        /// </summary>
        private DeviceInformation updateConfiguration(LogicalAddress publisherAddress, int protocolServiceSource, CompoundId portGroupId, int portId)
        {
            // Stays null when the lookup fails, which is why the method returns null for a newly
            // added device; ProcessMessage ignores the return value.
            DeviceInformation deviceInfo = null;
            if (deviceList.TryGetValue(publisherAddress, out deviceInfo))
            {
                // Port group is replaced only when the service or port changed; a port group
                // change alone is ignored.
                if ((deviceInfo.ProtocolServiceId != protocolServiceSource) || (deviceInfo.ProtocolServicePortId != portId))
                {
                    // Unlike the status monitor's helper, zero values are not filtered: stored
                    // service 3 port 5 followed by a restore with service 0 port 0 sets both to 0,
                    // so the device no longer matches service 3.
                    deviceInfo.ProtocolServiceId = protocolServiceSource;
                    deviceInfo.ProtocolServicePortId = portId;
                    // Replaced together with the service and port, so the stored port group always
                    // comes from the same restore as them.
                    deviceInfo.PortGroupId = portGroupId;
                }
            }
            else
            {
                // The new entry also starts with IsOffline true from its constructor, but this
                // rule never reads or changes that flag.
                DeviceInformation info = new DeviceInformation(publisherAddress) {ProtocolServiceId = protocolServiceSource, ProtocolServicePortId = portId, PortGroupId = portGroupId};
                deviceList.Add(publisherAddress, info);
            }
            return deviceInfo;
        }
    }
}
