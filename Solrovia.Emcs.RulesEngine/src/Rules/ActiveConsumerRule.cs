/*
 * Picks, for each subsystem, which external consumer connection is active, and announces that
 * choice. The constructor and every topography-change message rebuild two shared collections from
 * the status cache's external connection table: consumerGroupList, keyed by subsystem tag, and
 * consumerLookup, which maps each consumer address back to its group. SubscriptionRegex turns the
 * lookup keys into a source-address filter and adds a fixed set of event classes. ProcessMessage
 * maps a message's primary address to its subsystem, walks that group's consumers for the first
 * one that counts as online, and returns an ActiveConsumerChangedMessage naming it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using Solrovia.Messaging.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Services;
using Solrovia.Messaging.Utilities;
using Solrovia.Emcs.Messaging;
using Solrovia.Messaging.Services.Caching;
using Solrovia.Emcs.Cache;
using System.Data;
using Solrovia.Messaging.ProtocolService.Contracts.Download;
using Solrovia.Messaging.Constants;
using Solrovia.Messaging.Enums;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.MessageBus;
using Solrovia.Diagnostics;

namespace Solrovia.Emcs.RulesEngine.Rules
{
    public class ActiveConsumerRule : IRule, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Consulted by isOnline only for consumers other than the message sender. It may be null,
        /// and then every such consumer counts as offline.
        /// </summary>
        private readonly DeviceStatusMonitorRule deviceStatusMonitor;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        private readonly StatusCache statusCache;
        private readonly LogicalAddress localServiceAddress;

        /// <summary>
        /// Groups keyed by subsystem tag. loadConsumerGroups clears and refills this together with
        /// consumerLookup, and a group only ever enters it holding a consumer that is also entered
        /// in consumerLookup.
        /// </summary>
        private readonly SortedList<string, ConsumerGroup> consumerGroupList = new SortedList<string, ConsumerGroup>();
        private readonly SortedDictionary<LogicalAddress, ConsumerGroup> consumerLookup = new SortedDictionary<LogicalAddress, ConsumerGroup>();

        /// <summary>
        /// Always appended to the subscription, so these event classes and protocol service server
        /// events reach the rule even while no consumer is known.
        /// </summary>
        private const string baseSubscription = @"className=(ThirdPartyApplicationEventMessage|GmsEventMessage|SolroviaTopographyChangedSystemMessage)" +
                                                             @"|(eventAddress=\d+,ProtocolService,.*className=ServerEventMessage)";

        #endregion        

        #region Public Events

        public event EventHandler OnRegexUpdated;
        public event EventHandler<RuleTimeoutEventArgs> OnTimeout;

        #endregion

        #region Private Timers

        private System.Threading.Timer messageResendTimer;

        #endregion

        #region Constructors

        public ActiveConsumerRule(LogicalAddress localServiceAddress, DeviceStatusMonitorRule deviceMonitor, StatusCache statusCache)
        {
            this.localServiceAddress = localServiceAddress;
            this.deviceStatusMonitor = deviceMonitor;
            this.statusCache = statusCache;

            this.loadConsumerGroups();
        }

        #endregion

        #region IRule Implementation

        public string SubscriptionRegex
        {
            get
            {
                StringBuilder regex = new StringBuilder();

                // A group is only created together with a lookup entry, so a non-empty group list
                // means the loop appends at least one alternative before the trailing '|' is
                // removed. With consumers A and B the result is
                // (logicalSourceAddress=A|logicalSourceAddress=B)| followed by baseSubscription.
                if (consumerGroupList.Count > 0)
                {
                    regex.Append('(');
                    foreach (LogicalAddress consumer in consumerLookup.Keys)
                    {
                        regex.Append("logicalSourceAddress");
                        regex.Append('=');
                        regex.Append(consumer);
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
                return "ActiveConsumerRule";
            }
        }

        public bool HighPriority
        {
            get
            {
                return false;
            }
        }

        public ICollection<IMessage> ProcessMessage(IMessage message)
        {
            List<IMessage> responseMessageList = new List<IMessage>();

            // A topology change only rebuilds the consumer groups from the status cache and
            // produces no outgoing message.
            if (message is SolroviaTopographyChangedSystemMessage)
            {
                loadConsumerGroups();
            }
            else
            {
                // A message whose primary address is not a known consumer gives an empty tag and
                // produces nothing.
                string subsystem = getSubsystem(message.GetPrimaryAddress());
                if (string.IsNullOrEmpty(subsystem) == false)
                {
                    // No record of the previous choice is kept, so a change message goes out on
                    // every qualifying event, even when the same consumer is chosen again. When no
                    // consumer is online, nothing is sent.
                    LogicalAddress newActiveConsumerAddress = calculateActiveConsumer(subsystem, message);

                    if (newActiveConsumerAddress != null)
                    {
                        responseMessageList.Add(new ActiveConsumerChangedMessage(localServiceAddress, newActiveConsumerAddress, true, subsystem));
                    }
                }
            }

            return responseMessageList;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the subsystem tag of the group holding address, or an empty string when the
        /// address is not a consumer.
        /// </summary>
        private string getSubsystem(LogicalAddress address)
        {
            string subsystem = string.Empty;

            if (consumerLookup.ContainsKey(address))
            {
                subsystem = consumerLookup[address].SubSystemTag;
            }

            return subsystem;
        }

        /// <summary>
        /// Takes the first consumer, in the order the group's Consumers collection yields them,
        /// that isOnline accepts for this message. Returns null when the tag has no group or no
        /// consumer qualifies.
        /// </summary>
        private LogicalAddress calculateActiveConsumer(string subsystemTag, IMessage message)
        {
            LogicalAddress newActiveConsumer = null;

            if (consumerGroupList.ContainsKey(subsystemTag))
            {
                foreach (ConsumerGroup.ConsumerEntry consumer in this.consumerGroupList[subsystemTag].Consumers)
                {
                    if (isOnline(consumer.Address, message))
                    {
                        newActiveConsumer = consumer.Address;
                        break;
                    }
                }
            }

            return newActiveConsumer;
        }
        
        /// <summary>
        /// For the sender itself, only a ConnectionIDChanged, Validate or Offline event decides, with
        /// Restore read as the online state. Any other message from the sender counts as online.
        /// For every other consumer, the device monitor decides, and an unknown device counts as
        /// offline.
        /// </summary>
        private bool isOnline(LogicalAddress consumerAddress, IMessage message)
        {
            bool bIsOnline = false;

            if (consumerAddress == message.GetPrimaryAddress())
            {
                // If the messsage is sent by the consumer
                bIsOnline = true;
                if (message is ThirdPartyApplicationEventMessage)
                {
                    // Both event types are read through the Restore flag of the shared
                    // EventMessage base. For example, an Offline event with Restore true leaves
                    // the sender online, and with Restore false it takes the sender offline.
                    if (((ThirdPartyApplicationEventMessage)message).EventType == ThirdPartyApplicationEventType.ConnectionIDChanged ||
                        ((ThirdPartyApplicationEventMessage)message).EventType == ThirdPartyApplicationEventType.Offline)
                    {
                        bIsOnline = ((EventMessage)message).Restore;
                    }
                }
                else if (message is GmsEventMessage)
                {
                    if (((GmsEventMessage)message).EventType == GmsEventType.Validate ||
                        ((GmsEventMessage)message).EventType == GmsEventType.Offline)
                    {
                        bIsOnline = ((EventMessage)message).Restore;
                    }
                }
            }
            else
            {
                // A different device, in this subsystem has sent an event, check to see if this device is online
                if (deviceStatusMonitor != null)
                {
                    DeviceInformation deviceInformation = deviceStatusMonitor.GetDeviceInformation(consumerAddress);
                    if (deviceInformation != null)
                    {
                        bIsOnline = (deviceInformation.IsOffline == false);
                    }
                }
            }

            return bIsOnline;
        }
        
        /// <summary>
        /// Rebuilds both collections from scratch. The cache query runs before the clears, so a
        /// failing query leaves the old groups in place. Rows with an empty SubsystemTag, or whose
        /// ExternalConnectionType or ConnectionType fails to parse as its enum, are skipped.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        private void loadConsumerGroups()
        {
            // Query the db to get our list of consumers
            DataTable externalConnections = statusCache.GetExternalConnections();

            consumerLookup.Clear();
            consumerGroupList.Clear();
            
            // Time to rebuild of consumer group list 
            string subsystem = string.Empty;
            foreach (DataRow consumerConnection in externalConnections.Rows)
            {   
                // First find if this is a sub system that we have to calculate an active consumer for
                subsystem = consumerConnection["SubsystemTag"].ToString();
                if (string.IsNullOrEmpty(subsystem) == false)
                {
                    ExternalConnectionType connectionType;
                    PhysicalLayerProtocol layerType;
                    if (Enum.TryParse<ExternalConnectionType>(consumerConnection["ExternalConnectionType"].ToString(), out connectionType) &&
                        Enum.TryParse<PhysicalLayerProtocol>(consumerConnection["ConnectionType"].ToString(), out layerType))
                    {
                        // Check to see if we already have an entry for this subsystem
                        NodeType nodeType = NodeTypeConverter.ConvertFromExternalConnectionType(connectionType, layerType);

                        // Builds the address text SystemId,nodeType,LogicalId,None,0; for SystemId
                        // 3 and LogicalId 12 that is 3,<nodeType>,12,None,0. Each such address may
                        // appear in only one row, because consumerLookup.Add throws on a repeated
                        // key.
                        LogicalAddress address = new LogicalAddress(string.Format("{0},{1},{2},{3},{4}",
                                                consumerConnection["SystemId"].ToString(),
                                                nodeType,
                                                consumerConnection["LogicalId"].ToString(),
                                                "None",
                                                0));
                        // SubsystemPriority must hold integer text, otherwise int.Parse throws and
                        // the rebuild stops with the collections partly filled.
                        if (consumerGroupList.ContainsKey(subsystem))
                        {
                            // Ad this consumer to the consumer lookup, and to the the existing consumer group
                            consumerLookup.Add(address, consumerGroupList[subsystem]);
                            consumerGroupList[subsystem].Consumers.Add(new ConsumerGroup.ConsumerEntry(address, int.Parse(consumerConnection["SubsystemPriority"].ToString())));
                        }
                        else
                        {
                            // Create the consumer group, and ad this consumer to it, update the lookup and add the new group to the list
                            ConsumerGroup newConsumerGroup = new ConsumerGroup(consumerConnection["SubsystemTag"].ToString());
                            ConsumerGroup.ConsumerEntry newConsumerEntry = new ConsumerGroup.ConsumerEntry(address, int.Parse(consumerConnection["SubsystemPriority"].ToString()));
                            
                            newConsumerGroup.Consumers.Add(newConsumerEntry);
                            consumerLookup.Add(address, newConsumerGroup);
                            consumerGroupList.Add(consumerConnection["SubsystemTag"].ToString(), newConsumerGroup);
                        }
                    }
                }
            }
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// The disposing path releases messageResendTimer if one is set. The finalizer path frees
        /// nothing and only passes the instance to DebuggingAsserter.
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
                Solrovia.Diagnostics.DebuggingAsserter<ActiveConsumerRule>.DisplayAlertIfDebuggee(this);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ActiveConsumerRule()
        {
            Dispose(false);
        }

        #endregion
    }
}
