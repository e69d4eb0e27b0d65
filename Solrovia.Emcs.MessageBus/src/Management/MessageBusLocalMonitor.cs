namespace Solrovia.Management
{
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Reflection;

    using Solrovia.Diagnostics;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Emcs.MessageBus;
    using Solrovia.Emcs.MessageBus.Configuration;
    using Solrovia.Emcs.MessageBus.Subscriptions;
    using Solrovia.Messaging;
    using Solrovia.ResourceManagement;
    using Solrovia.Server;
    using Solrovia.Server.ActiveActive;
    using Solrovia.Server.Configuration;
    using Solrovia.ComponentState;

    /// <summary>
    /// Representes a Message Bus local monitor.
    /// </summary>
    public sealed class MessageBusLocalMonitor : BaseLocalMonitor
    {
        /// <summary>
        /// The log.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

        /// <summary>
        /// The management message data access class.
        /// </summary>
        private readonly ServiceMonitorDataAccess serviceMonitorDataAccess;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageBusLocalMonitor"/> class.
        /// </summary>
        /// <param name="eventService">The event service.</param>
        /// <param name="peerPrioritiser">The peer layer <see cref="Prioritiser"/>.</param>
        /// <param name="parentPrioritiser">The parent layer <see cref="Prioritiser"/>.</param>
        /// <param name="stateManager">The managment states manager.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Prioritiser")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "prioritiser")]
        public MessageBusLocalMonitor(IEventService eventService, Prioritiser peerPrioritiser,
                                      Prioritiser parentPrioritiser, ComponentStateDefaultManager stateManager)
            : base(NodeType.MessageBus, eventService, peerPrioritiser, parentPrioritiser, stateManager)
        {
            // The criticality level and queue thresholds are read once from configuration here, so
            // later changes to the section do not reach a monitor already built.
            CriticalityLevel = MessageBusSection.Current.MessageBusMessageLevel;
            LowerQueueThreshold = MessageBusSection.Current.MessageLowerQueueThreshold;
            UpperQueueThreshold = MessageBusSection.Current.MessageUpperQueueThreshold;
            serviceMonitorDataAccess = new ServiceMonitorDataAccess();

            // The management subscriptions are made before the command-specific ones below.
            SubscribeToManagementServices();

            // Subscribe to MessageBus ManagementClearSubscriptionQueuesCommand for Management messaging
            string addressPattern = string.Format(CultureInfo.InvariantCulture,
                                                  "logicalTargetAddress={0},{1}",
                                                  ComponentIdentification.Current.SystemId,
                                                  NodeType.MessageBus);

            // The pattern is anchored at the start, so only command messages whose target address
            // begins with this system id and the MessageBus node type match, followed by anything
            // and then the class name.
            eventService.Subscribe(this,
                                   new SubscriptionAttributes("Management - Clear Subscription Queues",
                                                              "^messageType=Command" +
                                                              ";" +
                                                              addressPattern +
                                                              @",.*className=" +
                                                              typeof (ManagementClearSubscriptionQueuesCommand).
                                                                  Name));

            // When the system id is zero the address part matches any numeric system id, so the
            // delete-component subscription below accepts commands aimed at the MessageBus of any
            // system. The clear-queues subscription above keeps the exact system id.
            if (ComponentIdentification.Current.SystemId == 0)
            {
                addressPattern = string.Format(CultureInfo.InvariantCulture,
                                               "logicalTargetAddress=\\d*,{0}",
                                               NodeType.MessageBus);
            }

            // Subscribe to MessageBus ManagementDeleteComponentCommand for Management messaging
            // The match must start at the first character.
            eventService.Subscribe(this,
                                   new SubscriptionAttributes("Management - Delete Component",
                                                              "^messageType=Command" +
                                                              ";" +
                                                              addressPattern +
                                                              @",.*className=" +
                                                              typeof (ManagementDeleteComponentCommand).
                                                                  Name));
        }

        /// <summary>
        /// Gets or sets the failover manager.
        /// </summary>
        /// <value>The failover manager.</value>
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public IFailoverManager FailoverManager { private get; set; }

        /// <summary>
        /// Gets or set an interlayer controller that is only used when this service is the parent of
        /// another service.
        /// </summary>
        /// <value>The inter layer controller.</value>
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public IInterLayerController InterLayerController { private get; set; }

        /// <summary>
        /// Gets the service status.
        /// </summary>
        /// <returns>
        /// The service status.
        /// </returns>
        public override ServiceStatus GetServiceStatus()
        {
            // Without a failover manager no status can be built, so callers must handle a null
            // status.
            if (FailoverManager == null)
            {
                return null;
            }

            // The rank and status texts come only from resources keyed by the role and status
            // names, with no fallback text. This monitor always reports its own server as Up.
            ServiceStatus status = new ServiceStatus(
                            new BaseLogicalAddress(SystemId, NodeType.MessageBus, ComponentId),
                            FailoverManager.InstanceDescription,
                            FailoverManager.ClusterRole,
                            ResourceManager.GetString("FailoverClusterRank_" + FailoverManager.ClusterRole), // no default. Resource string only.
                            GetServerAddress(),
                            Licensing.LicensingTools.GetComputerSignature(),
                            WcfSection.Current.Server.Port,
                            FailoverManager.Priority,
                            FailoverServerStatus.Up,
                            ResourceManager.GetString("FailoverServerStatus_" + FailoverServerStatus.Up), // no default.
                            BuildActiveActiveLists(),
                            GetStandardState());
            return status;
        }

        /// <summary>
        /// Gets the address the service monitor uses to send its status messages.
        /// </summary>
        /// <value>The address the service monitor uses to send its status messages.</value>
        public override LogicalAddress ConsumerAddress
        {
            get
            {
                // The address is built on each read from the current system id, with no component
                // id.
                return new LogicalAddress(ComponentIdentification.Current.SystemId, NodeType.MessageBus);
            }
        }

        /// <summary>
        /// Gets the subscriber UId.
        /// </summary>
        /// <value>
        /// The subscriber UId.
        /// </value>
        public override string SubscriberUId
        {
            get
            {
                // For a system id of 3 and a component id of 7 this gives
                // "3,MessageBusLocalMonitor,7".
                return string.Format(
                    CultureInfo.InvariantCulture, "{0},{1},{2}",
                    ComponentIdentification.Current.SystemId,
                    GetType().Name,
                    ComponentIdentification.Current.ComponentId);
            }
        }

        /// <summary>
        /// Updates the monitored component processing the specified message, the message
        /// is guaranteed to match one of the monitors registered patterns.
        /// </summary>
        /// <param name="messageUId">The unique id of the message.</param>
        /// <param name="message">The message to update the service with.</param>
        /// <param name="subscriptionAttributeNames">The name of subscriptions the message matched.</param>
        /// <returns>Returns <see cref="UpdateResult"/>.</returns>
        public override UpdateResult Update(long messageUId, IMessage message, string[] subscriptionAttributeNames)
        {
            // The typed commands are checked first; any other message falls through to the base
            // class.
            ManagementSetComponentPriorityCommand command = message as ManagementSetComponentPriorityCommand;
            if (command != null)
            {
                return setServicePriority(command.NewPriority);
            }

            ManagementDeleteComponentCommand command1 = message as ManagementDeleteComponentCommand;
            if (command1 != null)
            {
                return processDeleteComponent(command1);
            }

            ManagementClearSubscriptionQueuesCommand clearCommand = message as ManagementClearSubscriptionQueuesCommand;
            if (clearCommand != null)
            {
                return clearSubscriptionQueues(clearCommand);
            }

            return base.Update(messageUId, message, subscriptionAttributeNames);
        }

        /// <summary>
        /// Set the Message Bus failover priority of the MessageBus from the message.
        /// </summary>
        /// <param name="newPriority"> The new failover Priority </param>
        /// <returns> The UpdateResult. </returns>
        [SuppressMessage("Microsoft.Design", "CA1031")]
        private UpdateResult setServicePriority(int newPriority)
        {
            // The new priority is stored in dynamic configuration even when there is no failover
            // manager to apply it to at once.
            DynamicConfiguration.SetConfigurationValue(
                                 "MessageBusPriority", 
                                 newPriority.ToString(CultureInfo.InvariantCulture));

            // Without a failover manager the setting only takes effect when the priority is next
            // read from configuration.
            if (FailoverManager != null)
            {
                FailoverManager.Priority = newPriority;
            }

            return UpdateResult.Success;
        }
        
        /// <summary>
        /// Process the Delete Component command.
        /// </summary>
        /// <param name="command"> The command identifying which connection object to delete. </param>
        /// <returns> The UpdateResult. </returns>
        [SuppressMessage("Microsoft.Design", "CA1031")]
        private UpdateResult processDeleteComponent(ManagementDeleteComponentCommand command)
        {
            // The local record is deleted before the command is forwarded, so it is gone even if
            // forwarding throws.
            serviceMonitorDataAccess.DeleteService(command.ComponentToDelete);

            // send a Service Delete Command to the level above.
            // This may or may not be addressed to our parent monitor.
            if (InterLayerController != null)
            {
                InterLayerController.PublishToParent(command);
            }
            // Success is returned once the delete call and the forward both return, whether or not
            // the parent acts on the command.
            return UpdateResult.Success;
        }

        /// <summary>
        /// Empties the queued messages of the subscriber that stands for one external connection.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031")]
        private UpdateResult clearSubscriptionQueues(ManagementClearSubscriptionQueuesCommand command)
        {
            // The external connection type is mapped to a node type, with ICMP given as the
            // physical layer protocol.
            NodeType connectionType = NodeTypeConverter.ConvertFromExternalConnectionType(
                command.ExternalConnectionType, 
                PhysicalLayerProtocol.Icmp);

            // If the connection type is a processor then we need to use the new consumer address 
            // for processor subscriptions which is only in OpenSOLROVIA systems.
            LogicalAddress externalConnectionId = new LogicalAddress(
                (ushort)command.ExternalConnectionId.SystemId,
                connectionType,
                (uint)command.ExternalConnectionId.ObjectId, 
                OpenAlveVikType.Other, 
                (ushort)0);

            // The system and object ids are cast down to ushort and uint. The object type is fixed
            // to Other and the last field to zero, so the consumer address depends only on system,
            // type and object id.
            string connectionConsumerAddress = externalConnectionId.ConsumerAddressToString();

            // Inform the event service about the subscriber name. 
            // It handles internally what is a dynamic subscriber and what is not.
            EventService.EmptySubscriberQueues(connectionConsumerAddress);

            return UpdateResult.Success;
        }
    }
}
