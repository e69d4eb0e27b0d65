/*
 * Keeps one active publisher per port group of base stations and digital receivers, and issues
 * ActivePublisherChangedMessage commands when the choice should change. Port-added events,
 * hardware status responses and state events feed updateGroupConfiguration, which fills
 * publisherGroupList. setPublisherActive records each group's chosen address in
 * activePublisherLookup, which also drives SubscriptionRegex. ProcessMessage and
 * checkForActivePublisher read device and protocol service state from the device status monitor to
 * pick candidates, and createPublisherActiveCommand allows one outstanding command per group in
 * pendingCommands. A one-shot timer, whose callback runs on a thread-pool thread, reports commands
 * still pending after messageTimeoutTime through OnTimeout; for that reason pendingCommands is
 * locked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Services;
using Solrovia.Messaging.Utilities;
using Solrovia.Messaging.Enums;
using Solrovia.Messaging.Constants;
using System.Threading;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using System.Reflection;

namespace Solrovia.Emcs.RulesEngine.Rules
{
    public class ActivePublisherRule : IRule, IDisposable
    {
        #region Private Static Fields

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        #endregion

        #region Private Fields

        private readonly DeviceStatusMonitorRule deviceStatusMonitor;
        private readonly LogicalAddress localServiceAddress;

        /// <summary>
        /// Every port group seen so far, keyed by its id. Entries are added and extended but never
        /// removed in this class.
        /// </summary>
        private readonly SortedList<CompoundId, PublisherGroup> publisherGroupList = new SortedList<CompoundId, PublisherGroup>();
        /// <summary>
        /// Maps each address set active by setPublisherActive to its group. setPublisherActive
        /// first removes the group's previous entry, and getActivePublisher finds a group's entry
        /// by a linear scan.
        /// </summary>
        private readonly SortedDictionary<LogicalAddress, PublisherGroup> activePublisherLookup = new SortedDictionary<LogicalAddress, PublisherGroup>();
        /// <summary>
        /// Holds at most one command per port group while it awaits completion. It is shared with
        /// the timer callback, so every access takes a lock on this dictionary.
        /// </summary>
        private readonly Dictionary<CompoundId, IMessage> pendingCommands = new Dictionary<CompoundId, IMessage>();

        /// <summary>
        /// Always subscribed, so state events, hardware status responses and protocol service
        /// server events reach the rule even while no publisher is active.
        /// </summary>
        private const string baseSubscription = @"className=(BaseStationEventMessage|DigitalReceiverEventMessage)" +
                                                             @"|(responseClassName=BaseStationHardwareStatusResponse)" +
                                                             @"|(eventAddress=\d+,ProtocolService,.*className=ServerEventMessage)";
        #endregion

        #region Public Events

        public event EventHandler OnRegexUpdated;
        public event EventHandler<RuleTimeoutEventArgs> OnTimeout;

        #endregion

        #region Private Timers

        /// <summary>
        /// A single one-shot timer shared by all groups. Each new command replaces it, so the
        /// countdown restarts from the latest command of any group.
        /// </summary>
        private Timer messageResendTimer;
        private readonly int messageTimeoutTime;

        #endregion

        #region Constructors

        /// <summary>
        /// Groups start empty and fill from port-added events and hardware status responses.
        /// messageTimeoutTime is in milliseconds: it is used both as the Timer due time and in the
        /// callback's millisecond comparison.
        /// </summary>
        public ActivePublisherRule(LogicalAddress localServiceAddress, DeviceStatusMonitorRule deviceMonitor, int messageTimeoutTime)
        {
            this.localServiceAddress = localServiceAddress;
            this.deviceStatusMonitor = deviceMonitor;
            this.messageTimeoutTime = messageTimeoutTime;
        }

        #endregion

        #region IRule Implementation

        public string SubscriptionRegex
        {
            get
            {
                StringBuilder regex = new StringBuilder();

                // With active publishers A and B this yields
                // (logicalSourceAddress=A|logicalSourceAddress=B)| followed by baseSubscription.
                // setPublisherActive raises OnRegexUpdated whenever these keys change.
                if (activePublisherLookup.Count > 0)
                {
                    regex.Append('(');
                    foreach (LogicalAddress publisher in activePublisherLookup.Keys)
                    {
                        regex.Append("logicalSourceAddress");
                        regex.Append('=');
                        regex.Append(publisher);
                        regex.Append('|');
                    }
                    regex.Remove(regex.Length - 1, 1);
                    regex.Append(")|");
                }
                
                regex.Append(baseSubscription);
                
                return regex.ToString();
            }
        }

        public string Identifier
        {
            get
            {
                return "ActivePublisherRule";
            }
        }

        public bool HighPriority
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Returns null for ignored event types, for hardware responses that are null after the
        /// cast, and for other events that are only queued. Otherwise it returns a list, possibly
        /// empty. The first part classifies the message into flags; the second part, reached only
        /// by state events and server events, picks newActivePublisher and group, which the server
        /// loop and the shared tail turn into commands.
        /// </summary>
        public ICollection<IMessage> ProcessMessage(IMessage message)
        {
            List<IMessage> responseMessageList = new List<IMessage>();
            
            DeviceInformation newActivePublisher = null;
            PublisherGroup group = null;

            bool isOnline = false;
            bool isOffline = false;
            bool isPublisherEvent = false;
            bool isServerEvent = false;
            // Stays 0 unless a protocol service reports coming online with Restore set; at 0 the
            // server branch below does nothing.
            int psId = 0;
            bool restore = false;

            CompoundId publisherGroup = new CompoundId();

            LogicalAddress publisherAddress = null;

            if (message is BaseStationEventMessage)
            {
                BaseStationEventMessage bsMessage = (message as BaseStationEventMessage);
                publisherGroup = bsMessage.PortGroup;
                publisherAddress = bsMessage.EventAddress;
                restore = bsMessage.Restore;
                switch (bsMessage.EventType)
                {
                    case BaseStationEventType.Offline:
                        isOffline = true;
                        break;
                    case BaseStationEventType.Online:
                        isOnline = true;
                        break;
                    case BaseStationEventType.PortIdAdded:
                        isPublisherEvent = true;
                        break;
                    default:
                        // We don't respond to any other event types.
                        return null;
                }
            }
            else if (message is DigitalReceiverEventMessage)
            {
                DigitalReceiverEventMessage receiverMessage = (message as DigitalReceiverEventMessage);
                publisherGroup = receiverMessage.PortGroup;
                publisherAddress = receiverMessage.EventAddress;
                restore = receiverMessage.Restore;
                switch (receiverMessage.EventType)
                {
                    case DigitalReceiverEventType.Offline:
                        isOffline = true;
                        break;
                    case DigitalReceiverEventType.Online:
                        isOnline = true;
                        break;
                    case DigitalReceiverEventType.PortIdAdded:
                        isPublisherEvent = true;
                        break;
                    default:
                        // We don't respond to any other event types.
                        return null;
                }
            }
            else if (message is ServerEventMessage)
            {
                ServerEventMessage serverMessage = (message as ServerEventMessage);
                isServerEvent = true;
                if (serverMessage.EventAddress.Type == NodeType.ProtocolService &&
                    serverMessage.EventType == ServerEventType.Online &&
                    serverMessage.Restore == true)
                {
                    // The protocol service's node id is compared below with each active
                    // publisher's ProtocolServiceId.
                    psId = (int)serverMessage.EventAddress.NodeId;
                }
            }
            else if (message is BaseStationHardwareStatusResponse)
            {
                // Process a base station hardware response
                BaseStationHardwareStatusResponse hardwareStatus = (message as BaseStationHardwareStatusResponse);
                if (hardwareStatus != null)
                {
                    processCommunicationHardwareStatusResponse(hardwareStatus);
                    return checkForActivePublisher();
                }
                return null;
            }
            else if (message is INodeStatusEventMessage)
            {
                // Any node status event re-runs the check over every port group.
                return checkForActivePublisher();
            }
            else
            {
                // Just Check to see if we need to switch publishers
                EventMessage genericEvent = message as EventMessage;
                if (genericEvent != null)
                {
                    group = null;

                    // Events from an address that is not a current active publisher are dropped.
                    // Events from an active publisher are queued on its group, and no command is
                    // produced.
                    publisherAddress = genericEvent.LogicalSourceAddress;

                    if (this.activePublisherLookup.TryGetValue(publisherAddress, out group))
                        group.QueueMessage(genericEvent);
                }
                return null;
            }

            // If we get here we have a valid publisher event
            // See if we have recieved an restore, then we need to update the publisher group
            if (isPublisherEvent)
            {
                // The sender joins its port group here whether or not Restore is set; only a
                // non-restore event makes it active.
                group = updateGroupConfiguration(publisherAddress, publisherGroup);

                if (!restore && group != null)
                {
                    // See if this is a better candidate for publisher, or if there is no current publisher, set this one
                    // to be the publisher and send the command
                    setPublisherActive(publisherAddress, group);

                    // Clearing the group's pending command lets createPublisherActiveCommand issue
                    // a new one at once instead of waiting for the 20-second expiry.
                    removePendingPublisherCommand(publisherGroup);

                    // If the sender is unknown or on standby, another publisher that is online and
                    // out of standby is sought, skipping the sender. A sender that is online and
                    // out of standby gets no command, though it is now recorded as active.
                    DeviceInformation deviceInfo = deviceStatusMonitor.GetDeviceInformation(publisherAddress);
                    if (deviceInfo == null || deviceInfo.IsStandby)
                    {
                        newActivePublisher = chooseActiveOnlinePublisher(group.Publishers, publisherAddress);
                    }
                }
                else
                {
                    // We don't care about "Port ID deleted events"
                }
            }
            else if (isServerEvent)
            {
                // Process a server event, 
                // either a PS going online while another PS is active, or a PS going online while the active PS is offline
                if (psId > 0)
                {
                    // Each iteration first emits the choice left by the previous iteration, then
                    // evaluates its own entry, and the shared tail emits the last choice, so each
                    // group yields at most one command here. publisherAddress is null in this
                    // branch, so no address is skipped when choosing. createPublisherActiveCommand
                    // leaves activePublisherLookup unchanged, so the enumeration is not disturbed.
                    foreach (KeyValuePair<LogicalAddress, PublisherGroup> activePublisher in activePublisherLookup)
                    {
                        // Send out a new publisher active for each publisher group
                        if (newActivePublisher != null)
                        {
                            IMessage command = createPublisherActiveCommand(newActivePublisher, group);
                            if (command != null)
                            {
                                responseMessageList.Add(command);
                            }
                            newActivePublisher = null;
                        }

                        DeviceInformation deviceInfo = deviceStatusMonitor.GetDeviceInformation(activePublisher.Key);
                        if (deviceInfo != null)
                        {
                            if (deviceInfo.IsStandby || deviceInfo.IsOffline)
                            {
                                // See if this is a better candidate for publisher, or if there is no current publisher, set this one
                                // to be the publisher and send the command
                                newActivePublisher = chooseActiveOnlinePublisher(activePublisher.Value.Publishers, publisherAddress);
                                group = activePublisher.Value;
                            }
                            else if (deviceInfo.ProtocolServiceId == psId)
                            {
                                // See if this publisher's PS is back online, set this one
                                // to be the publisher and send the command
                                newActivePublisher = deviceInfo;
                                group = activePublisher.Value;
                            }
                        }
                    }
                }
            }
            else if (restore == false)
            {
                // A publisher has sent out a restore, because a new client has connected, make sure the correct publisher has been selected
                if (activePublisherLookup.TryGetValue(publisherAddress, out group))
                {
                    // Select the correct publisher in this group
                    newActivePublisher = chooseActiveOnlinePublisher(group.Publishers, publisherAddress);
                    // Reached only by Online and Offline events with Restore clear, and only when
                    // the sender is its group's active publisher. When no other publisher is both
                    // online and out of standby, an Online event falls back to any other online
                    // publisher, standby allowed; an Offline event then leaves the group without a
                    // command.
                    if (newActivePublisher == null && isOnline == true)
                    {
                        // Get the online publisher
                        newActivePublisher = chooseOnlinePublisher(group.Publishers, publisherAddress);
                    }
                }
            }
            else
            {
                // A publisher event we don't handle e.g. offline, every thing else assume the publisher has dissappeared, need a new active publisher
                group = updateGroupConfiguration(publisherAddress, publisherGroup);
                // Reached by Online and Offline events with Restore set, after the sender is
                // registered in its group. If the group's active publisher is another device that
                // is unknown or offline, the sender's own information is used. If that device is
                // on standby, an Online sender takes over; otherwise another candidate is sought,
                // skipping the current one. If the active publisher is the sender itself, it is
                // announced again.
                LogicalAddress activePublisherAddress = getActivePublisher(publisherGroup);
                
                if (activePublisherAddress != null)
                {
                    DeviceInformation currentActivePublisher = deviceStatusMonitor.GetDeviceInformation(activePublisherAddress);
                    if (activePublisherAddress != publisherAddress)
                    {
                        if (currentActivePublisher == null || currentActivePublisher.IsOffline)
                        {
                            newActivePublisher = deviceStatusMonitor.GetDeviceInformation(publisherAddress);
                        }
                        else if (currentActivePublisher.IsStandby)
                        {
                            if (isOnline == true)
                                newActivePublisher = deviceStatusMonitor.GetDeviceInformation(publisherAddress);
                            else
                                newActivePublisher = chooseActiveOnlinePublisher(group.Publishers, activePublisherAddress);
                        }
                    }
                    else
                    {
                        newActivePublisher = currentActivePublisher;
                    }
                }
                else
                {
                    if (group != null)
                    {
                        // This is the first time the publisher is available, so select it.
                        newActivePublisher = deviceStatusMonitor.GetDeviceInformation(publisherAddress);
                    }
                    else
                    {
                        // We have recieved a message from the device, but we don't know what publisher grouop it belongs to yet.
                        // Normally this is due to extReadPortMessages returning before extPortInfoMessages
                        // hopfully if the extPortEvents are reordered protocol servcices/ base stations will load correctly, wait for them to be reordered and see
                    }
                }
            }

            // We have decided to change the publisher, update our internal state, and send the command to the DNL
            if (newActivePublisher != null)
            {
                // group is whatever the branch above selected. createPublisherActiveCommand
                // returns null while the group already has a pending command, so repeated events
                // do not stack commands.
                IMessage command = createPublisherActiveCommand(newActivePublisher, group);
                if (command != null)
                {
                    responseMessageList.Add(command);
                }
            }

            return responseMessageList;
        }
        #endregion

        #region Private Methods - GroupMethods

        /// <summary>
        /// Returns null and records nothing for an empty port group id. Otherwise it returns the
        /// group, creating it on first sight; the Contains check adds each address only once.
        /// </summary>
        private PublisherGroup updateGroupConfiguration(LogicalAddress publisherAddress, CompoundId portGroupId)
        {
            PublisherGroup group = null;
            
            if (portGroupId.IsEmpty == false)
            {
                if (this.publisherGroupList.TryGetValue(portGroupId, out group))
                {
                    // Add the publisher in this port group
                    if (group.Publishers.Contains(publisherAddress) == false)
                    {
                        group.Publishers.Add(publisherAddress);
                    }
                }
                else
                {
                    // This is the first port added to this group
                    
                    // Setup the list of publishers in this Publisher Group
                    PublisherGroup newGroup = new PublisherGroup(portGroupId);
                    newGroup.Publishers.Add(publisherAddress);

                    // Add the new group to the group lookup
                    group = newGroup;
                    this.publisherGroupList.Add(portGroupId, newGroup);
                }
            }

            return group;
        }

        // Get the device information for the active publisher
        private DeviceInformation chooseActiveOnlinePublisher(ICollection<LogicalAddress> publishers, LogicalAddress ignoreAddress)
        {
            log.Debug("Choosing an active/online publisher ...");

            DeviceInformation activePublisher = null;
            
            // Find the first online/active publisher in the publisher list
            foreach (LogicalAddress publisherAddress in publishers)
            {
                // Ignore this address if requested
                if (publisherAddress != ignoreAddress)
                {
                    DeviceInformation publisherInformation = this.deviceStatusMonitor.GetDeviceInformation(publisherAddress);

                    if (publisherInformation != null)
                    {
                        if (isProtocolServiceOnline((uint)publisherInformation.ProtocolServiceId) == true)
                        {
                            if (publisherInformation.IsOffline == false &&
                                publisherInformation.IsStandby == false)
                            {
                                log.Debug(() => string.Format("Found publisher : {0}", publisherInformation.Address));

                                activePublisher = publisherInformation;

                                break;
                            }
                            else
                            {
                                log.Debug(() => string.Format("Didn't like : {0}", publisherInformation.Address));
                            }
                        }
                        else
                        {
                            log.Debug(() => string.Format("PS offline : {0}", publisherInformation.ProtocolServiceId));
                        }
                    }
                }
                else
                {
                    log.Debug(() => string.Format("Ignoring current active publisher : {0}", publisherAddress));
                }
            }

            return activePublisher;
        }

        // Get the device information for the first online publisher
        private DeviceInformation chooseOnlinePublisher(ICollection<LogicalAddress> publishers, LogicalAddress ignoreAddress)
        {
            log.Debug("Choosing an online publisher ...");

            DeviceInformation activePublisher = null;

            // Find the first online publisher in the publisher list
            foreach (LogicalAddress publisherAddress in publishers)
            {
                // Ignore this address if requested
                if (publisherAddress != ignoreAddress)
                {
                    DeviceInformation publisherInformation = this.deviceStatusMonitor.GetDeviceInformation(publisherAddress);

                    if (publisherInformation != null)
                    {
                        if (isProtocolServiceOnline((uint)publisherInformation.ProtocolServiceId) == true)
                        {
                            if (publisherInformation.IsOffline == false)
                            {
                                log.Debug(() => string.Format("Found publisher : {0}", publisherInformation.Address));

                                activePublisher = publisherInformation;

                                break;
                            }
                            else
                            {
                                log.Debug(() => string.Format("Didn't like : {0}", publisherInformation.Address));
                            }
                        }
                        else
                        {
                            log.Debug(() => string.Format("PS offline : {0}", publisherInformation.ProtocolServiceId));
                        }
                    }
                }
                else
                {
                    log.Debug(() => string.Format("Ignoring current active publisher : {0}", publisherAddress));
                }
            }

            return activePublisher;
        }

        /// <summary>
        /// Returns null while the group has an unexpired pending command. Otherwise it builds the
        /// command from the group's last message time and topics, records it as the group's pending
        /// command, and replaces the shared timer with a one-shot timer; with messageTimeoutTime
        /// 5000 the timer fires once, 5000 ms later. It does not change activePublisherLookup.
        /// </summary>
        private IMessage createPublisherActiveCommand(DeviceInformation newActivePublisher, PublisherGroup group)
        {
            IMessage activePublisherCommand = null;

            if (isActivePublisherCommandPending(group.PortGroupId) == false)
            {
                string[] lastMessageTopics = group.BuildLastMessageArray();

                activePublisherCommand = new ActivePublisherChangedMessage(localServiceAddress,
                                                                                    newActivePublisher.Address,
                                                                                    true, /* Is Active */
                                                                                    group.PortGroupId,
                                                                                    group.LastMessageTime,
                                                                                    lastMessageTopics);

                lock (this.pendingCommands)
                {
                    this.pendingCommands.Add(group.PortGroupId, activePublisherCommand);
                }

                if (this.messageResendTimer != null)
                    this.messageResendTimer.Dispose();

                this.messageResendTimer = new Timer(timerFinished, this, messageTimeoutTime, Timeout.Infinite);
            }

            return activePublisherCommand;
        }

        /// <summary>
        /// An entry counts as pending for 20 seconds from the command's UtcTimestamp, whatever
        /// messageTimeoutTime is. An older entry is removed here and reported as not pending; for
        /// example, a command stamped 25 seconds ago is dropped and a new one may be built.
        /// </summary>
        private bool isActivePublisherCommandPending(CompoundId portGroupId)
        {
            bool isPending = false;

            lock (this.pendingCommands)
            {
                isPending = this.pendingCommands.ContainsKey(portGroupId);

                // See if the command pending has expired
                if (isPending)
                {
                    TimeSpan sendTimeTimeSpan = new TimeSpan(0, 0, 20);
                    TimeSpan messageTimeOut = (DateTime.UtcNow - this.pendingCommands[portGroupId].UtcTimestamp);

                    // Check for timeout
                    if (messageTimeOut > sendTimeTimeSpan)
                    {
                        this.pendingCommands.Remove(portGroupId);
                        isPending = false;
                    }
                }
            }

            return isPending;
        }

        /// <summary>
        /// Called when a publisher's port is added, so the next command for that group is not held
        /// back by an earlier one.
        /// </summary>
        private void removePendingPublisherCommand(CompoundId portGroupId)
        {
            lock (this.pendingCommands)
            {
                if (this.pendingCommands.ContainsKey(portGroupId))
                    this.pendingCommands.Remove(portGroupId);
            }
        }

        /// <summary>
        /// Makes newActivePublisherAddress the group's active entry and raises OnRegexUpdated,
        /// because SubscriptionRegex depends on the lookup's keys. Nothing happens when the address
        /// is already the group's active one.
        /// </summary>
        private void setPublisherActive(LogicalAddress newActivePublisherAddress, PublisherGroup group)
        {
            log.Debug(() => string.Format("Set Publisher Active : {0}", newActivePublisherAddress));

            LogicalAddress activePublisher = getActivePublisher(group.PortGroupId);
            if (activePublisher != newActivePublisherAddress)
            {
                // Set this device to be the active controler for this port group
                if (activePublisher != null)
                    activePublisherLookup.Remove(activePublisher);

                // If the address is already a key for another group, that mapping is kept and not
                // replaced.
                if (this.activePublisherLookup.ContainsKey(newActivePublisherAddress) == false)
                    this.activePublisherLookup.Add(newActivePublisherAddress, group);

                if (this.OnRegexUpdated != null)
                    this.OnRegexUpdated(this, new EventArgs());
            }
        }

        /// <summary>
        /// Linear scan that returns the first address mapped to the group, or null.
        /// </summary>
        private LogicalAddress getActivePublisher(CompoundId portGroupId)
        {
            foreach (var publisher in this.activePublisherLookup)
            {
                if (publisher.Value.PortGroupId == portGroupId)
                    return publisher.Key;
            }

            return null;
        }

        /// <summary>
        /// Receives the rule as the timer state. Commands older than messageTimeoutTime are
        /// collected under the lock and reported outside it, so OnTimeout handlers never run while
        /// pendingCommands is held. Nothing is removed here, so a timed-out command is reported
        /// again on each restart until isActivePublisherCommandPending drops it after 20 seconds or
        /// removePendingPublisherCommand clears it. When nothing has timed out, the timer is not
        /// restarted.
        /// </summary>
        private static void timerFinished(object state)
        {
            ActivePublisherRule rule = state as ActivePublisherRule;

            if (rule != null)
            {
                if (rule.OnTimeout != null)
                {
                    List<IMessage> timedOutCommands = new List<IMessage>();

                    // Build a list of timedOut messages 
                    lock (rule.pendingCommands)
                    {
                        foreach (IMessage command in rule.pendingCommands.Values)
                        {
                            if ((DateTime.UtcNow - command.UtcTimestamp).TotalMilliseconds > rule.messageTimeoutTime)
                                timedOutCommands.Add(command);
                        }
                    }

                    if (timedOutCommands.Count > 0)
                    {
                        // Process each message, then fire the event
                        foreach (IMessage message in timedOutCommands)
                        {
                            if (message is ActivePublisherChangedMessage)
                            {
                                ActivePublisherChangedMessage restartMessage = message as ActivePublisherChangedMessage;
                                if (restartMessage != null)
                                {
                                    // We need this array to be a seperate instance ...
                                    string[] lastMessageTopics = new string[restartMessage.LastMessageTopics.Length];
                                    restartMessage.LastMessageTopics.CopyTo(lastMessageTopics, 0);

                                    // The handler receives a newly built message with the same
                                    // fields, while the pending entry itself stays unchanged.
                                    rule.OnTimeout(rule, new RuleTimeoutEventArgs(
                                                        new ActivePublisherChangedMessage(restartMessage.LogicalSourceAddress,
                                                                                          restartMessage.ActivePublisher,
                                                                                          restartMessage.IsActive,
                                                                                          restartMessage.PortGroup,
                                                                                          restartMessage.LastMessageTime,
                                                                                          lastMessageTopics)));
                                }
                            }
                            else
                            {
                                rule.OnTimeout(rule, new RuleTimeoutEventArgs(message));
                            }
                        }

                        if (rule.messageResendTimer != null)
                            rule.messageResendTimer.Dispose();

                        // Restart the timer
                        rule.messageResendTimer = new Timer(timerFinished, rule, rule.messageTimeoutTime, Timeout.Infinite);
                    }
                }
            }
        }

        /// <summary>
        /// Only acknowledged responses with a status list change anything. Each receiver's address
        /// is built with the local service's system id and registered in its port group, and
        /// updateGroupConfiguration ignores a status whose port group id is empty.
        /// </summary>
        private void processCommunicationHardwareStatusResponse(BaseStationHardwareStatusResponse hardwareStatus)
        {
            if (hardwareStatus != null && hardwareStatus.Ack && hardwareStatus.StatusList != null)
            {
                // Update our publisher group list
                foreach (ReceiverStatus status in hardwareStatus.StatusList)
                {
                    updateGroupConfiguration(status.BuildAddress((int)this.localServiceAddress.SystemId), status.PortGroupId);
                }
            }
        }

        /// <summary>
        /// For each group without a pending command, the recorded active publisher is kept only if
        /// it is known, out of standby, online and an active connection. Otherwise a publisher that
        /// is online and out of standby is tried, then any online one, passing the local service
        /// address as the one to skip. The check emits commands but leaves activePublisherLookup
        /// unchanged.
        /// </summary>
        private ICollection<IMessage> checkForActivePublisher()
        {
            List<IMessage> responseMessageList = new List<IMessage>();

            foreach (PublisherGroup group in publisherGroupList.Values)
            {
                if (isActivePublisherCommandPending(group.PortGroupId) == false)
                {
                    // Check if we have pending publisher changes, then check if we have a publisher, and it has not changed
                    LogicalAddress currenItActivePublisher = getActivePublisher(group.PortGroupId);
                    if (currenItActivePublisher != null)
                    {
                        DeviceInformation currenItActivePublisherInfo = deviceStatusMonitor.GetDeviceInformation(currenItActivePublisher);
                        if (currenItActivePublisherInfo == null ||
                            currenItActivePublisherInfo.IsStandby ||
                            currenItActivePublisherInfo.IsOffline ||
                            currenItActivePublisherInfo.IsActiveConnection == false)
                        {
                            // We have to change publisher
                            currenItActivePublisher = null;
                        }
                    }

                    if (currenItActivePublisher == null)
                    {
                        DeviceInformation newActivePublisher = chooseActiveOnlinePublisher(group.Publishers, this.localServiceAddress);

                        if (newActivePublisher == null)
                        {
                            newActivePublisher = chooseOnlinePublisher(group.Publishers, this.localServiceAddress);
                        }

                        if (newActivePublisher != null)
                        {
                            IMessage command = createPublisherActiveCommand(newActivePublisher, group);
                            if (command != null)
                            {
                                responseMessageList.Add(command);
                            }
                        }
                    }
                }
            }

            return responseMessageList;
        }

        /// <summary>
        /// Looks up the protocol service by its numeric id; an unknown service counts as offline.
        /// </summary>
        private bool isProtocolServiceOnline(uint protocolServiceId)
        {
            bool isOnline = false;

            DeviceInformation protocolServiceInformation = deviceStatusMonitor.GetDeviceInformation(protocolServiceId);
            if (protocolServiceInformation != null && protocolServiceInformation.IsOffline == false)
                isOnline = true;

            return isOnline;
        }
        #endregion

        #region IDisposable

        /// <summary>
        /// The disposing path releases the resend timer. The finalizer path frees nothing and only
        /// passes the instance to DebuggingAsserter.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (messageResendTimer != null)
                {
                    messageResendTimer.Dispose();
                    messageResendTimer = null;
                }
            }
            else
            {
                Solrovia.Diagnostics.DebuggingAsserter<ActivePublisherRule>.DisplayAlertIfDebuggee(this);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ActivePublisherRule()
        {
            Dispose(false);
        }

        #endregion
    }
}
