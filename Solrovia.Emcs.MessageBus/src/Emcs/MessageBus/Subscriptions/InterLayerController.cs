using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus.Client;
using Solrovia.Emcs.MessageBus.Configuration;
using Solrovia.Emcs.MessageBus.Interfaces;
using Solrovia.Messaging;
using Solrovia.Server.ActiveActive;
using Solrovia.Server.Configuration;
using Solrovia.Threading.Collections;
using Solrovia.Classes;

namespace Solrovia.Emcs.MessageBus.Subscriptions
    {
    /// <summary>
    /// Bridges this cluster's event service and the parent cluster's: commands from the parent go
    /// down to local services, while site responses and events go up to the parent.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public class InterLayerController : IInterLayerController
        {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IEventService ourClusterEventService;
        private readonly IPrioritiser parentPrioritiser;
        private readonly IConfigurationManager configurationManager;
        /// <summary>
        /// Created in Start and cleared in Stop; it stays null on the parent cluster (system id 0),
        /// so every path that uses it must be unreachable there.
        /// </summary>
        private IEventService parentClusterEventService;
        private readonly string subscriberUId;
        private readonly string publisherUId;
        private readonly int ourClusterId;
        private readonly bool isParentCluster;

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Prioritiser")]
        public InterLayerController(IEventService ourClusterEventService, IPrioritiser parentPrioritiser, IConfigurationManager configurationManager)
            {
            this.ourClusterEventService = ourClusterEventService;
            this.parentPrioritiser = parentPrioritiser;
            this.configurationManager = configurationManager;
            CriticalityLevel = CriticalLevel.Normal;
            ourClusterId = ComponentIdentification.Current.SystemId;
            // A system id of 0 marks the top cluster, which has no parent to forward to or
            // subscribe on.
            isParentCluster = ourClusterId == 0; // Core ESOD name if no site nomenclature used

            // The subscriber and publisher ids are built the same way,
            // "systemId,InterLayerController,componentId", e.g. "3,InterLayerController,12".
            subscriberUId = string.Format("{0},{1},{2}", 
                ourClusterId, 
                typeof(InterLayerController).Name,
                ComponentIdentification.Current.ComponentId);

            publisherUId = string.Format("{0},{1},{2}", 
                ourClusterId, 
                typeof(InterLayerController).Name,
                ComponentIdentification.Current.ComponentId);

            var messageBusSection = MessageBusSection.Current;
            if (messageBusSection != null)
                {
                QueueSize = messageBusSection.MessageQueueSize;
                UpperQueueThreshold = messageBusSection.MessageUpperQueueThreshold;
                LowerQueueThreshold = messageBusSection.MessageLowerQueueThreshold;
                }
            else
                {
                // Defaults used when no MessageBusSection is configured; upper and lower
                // thresholds are both 45000 here.
                QueueSize = 50000;
                UpperQueueThreshold = 45000;
                LowerQueueThreshold = 45000;                
                }

            }

        public string PublisherUId                  // from IPublisher
            {
            get { return publisherUId; }            // Same prefix as subscriber
            }


        /// <summary>
        /// Messages received from downstream and upstream sent to ourselves
        /// </summary>
        /// <value>The name of the subscriber.</value>
        public string PublisherName                 // from IPublisher
            {
            get { return subscriberUId; }           //Same prefix as subscriber
            }

        public void Notify(IMessage message)        // From IPublisher, this is called from the parent with commandMessage;
            {
            ourClusterEventService.Notify(PublisherUId, message);
            }

        #region Implementation of ISubscriber

        /// <summary>
        /// Get the subscriber subscription identifier.
        /// </summary>
        public CriticalLevel CriticalityLevel { get; set; }

        public string SubscriberUId
            {
            get { return subscriberUId; }                   // From ISubscriber
            }

        public string SubscriberAddress
            {
            // An empty address sets this subscriber apart from remote WCF subscribers, which are
            // looked up by address.
            get { return string.Empty; }                    // This is specifically not defined in ISubscriber documentation
            }

        public int QueueSize { get; set; }

        public int UpperQueueThreshold { get; set; }

        public int LowerQueueThreshold { get; set; }

        public string SubsystemTag { get; set; }

        public LogicalAddress ConsumerAddress
            {
            get { return new LogicalAddress(ComponentIdentification.Current.Address()); }
            }

        /// <summary>
        /// Routes by message kind: commands go down to this cluster, responses and events go up to
        /// the parent; any other kind throws InvalidDataException.
        /// </summary>
        public UpdateResult Update(long messageUId, IMessage message, string[] subscriptionAttributeNames)    // From ISubscriber
            // This is from the EventService notifying of a message that we need to handle, but we do not know the source.
            {
            string strMessage = "";
            // The message text is built only when debug logging is on, so the log lambdas below
            // print an empty string otherwise.
            if (log.IsDebugEnabled) strMessage = message.AsString();
            // This message can only become available from the parent cluster - as a command message
            if (message is CommandMessage)
                {
                log.Debug(() => string.Format("Command from parent cluster - publishing {0}", strMessage));
                ourClusterEventService.Notify(PublisherUId, message);
                } // So we get for consuming the CommandMessage from the parent itself.
            // Or from the publish site to the parent
            else if (message is ResponseMessage)
                {
                log.Debug(() => string.Format("Response from PS - publishing for parent cluster {0}", strMessage));
                // Responses and events only arrive through the subscriptions made in Start on a
                // child cluster, so parentClusterEventService is set whenever this runs.
                parentClusterEventService.Notify(PublisherUId, message);
                }
            else if (message is EventMessage)
                {
                log.Debug(() => string.Format("Event from PS - publishing for parent cluster {0}", strMessage));
                parentClusterEventService.Notify(PublisherUId, message);
                }
            else
                {
                throw new InvalidDataException(string.Format("Should not have received this message {0}", strMessage));
                }
            
            // Succeeded is returned once the message is handed to the target event service, with
            // no check on whether delivery worked.
            return UpdateResult.Succeeded;
            }

        #endregion

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public void PublishToParent(IMessage imessage)
            // This is from the PubicationService to pump the messages up the parent hierarchy. Get the upstream base publisher from that
            // having got a message that is to be passed up the hierarchy to the next layer
            {
            // The top cluster has no parent, so the message is dropped silently.
            if (isParentCluster) return;

            log.Debug(() => string.Format("Direct publishing to parent cluster {0}", imessage.AsString()));
            // The message is changed in place: the caller's object keeps the new source and target
            // addresses after the call.
            Debug.Assert(imessage is Message);
            ((Message)imessage).LogicalSourceAddress =
                new LogicalAddress(
                    ComponentIdentification.Current.SystemId,
                    NodeType.MessageBus,
                    ComponentIdentification.Current.ComponentId);

            ((Message)imessage).LogicalTargetAddress =
                new LogicalAddress((ushort)0,
                    ((Message)imessage).LogicalTargetAddress.NodeType,
                    ((Message)imessage).LogicalTargetAddress.NodeId,
                    ((Message)imessage).LogicalTargetAddress.ObjectType,
                    ((Message)imessage).LogicalTargetAddress.ObjectId);
            parentClusterEventService.Notify(PublisherUId, imessage);
            }

        /// <summary>
        /// On a child cluster, opens the parent proxy and subscribes to the parent's commands for
        /// this cluster, then to site traffic; on the parent cluster it does nothing.
        /// </summary>
        public void Start()
            {
            // we don't subscribe to anything on the parent cluster IEventService
            // unless we are a child
            if (!isParentCluster)
                {
                // The proxy must be created before any Subscribe call below and before
                // subscribeToSiteMessages, which all use it.
                parentClusterEventService = new EventServiceClientProxy(parentPrioritiser);     // Parent priority factory

                // Command messages to us from the parent concerning heartbeat commands and Managment task commands destined for our that node only
                // There maybe some command messages from parent cluster intended for child processes distribution
                // The logic here only allows local command servers but allows connection from client to anywhere
                // Note that both ends are service fabric services, so should be able to guarantee delivery hopefully not even requiring retries
                var subscriptionAttributes = new SubscriptionAttributes 
                                                                        (
                                                                        subscriberUId, 
                                                                               "^messageType=Command;logicalTargetAddress=" + ourClusterId + ",(" + 
                                                                               NodeType.ApplicationServer + "|" + NodeType.MessageBus + "|" +
                                                                               NodeType.MessageBusMasterController + "),\\d+,None,0;"+ 
                                                                        "logicalSourceAddress=0,ApplicationServer,\\d+,None,0;" + 
                                                                               ".*className=Manage.*"
                                                                        ); 
                parentClusterEventService.Subscribe(this, subscriptionAttributes);      // ParentClusterEventService Signalled via Update from Parent cluster itself

                // This next subscription deals with parental heartbeat commands and ManageStatus
                subscriptionAttributes = new SubscriptionAttributes
                                                                    (
                                                                        subscriberUId,
                                                                        "^messageType=Command;logicalTargetAddress=0," + NodeType.Unknown + ",0,"+ OpenAlveVikType.Unknown + ",0;" +
                                                                        "logicalSourceAddress=0,ApplicationServer,\\d+,None,0;"  +
                                                                        ".*"
                                                                    );
                parentClusterEventService.Subscribe(this, subscriptionAttributes);      // ParentClusterEventService Signalled via Update from Parent cluster itself
                    //Don't need a client instance because this is a slave to the event service
                subscribeToSiteMessages();
                }


            }

        /// <summary>
        /// Unsubscribing by SubscriberUId removes every subscription made in Start, because all of
        /// them use that one id.
        /// </summary>
        public void Stop()
            {
            if (!isParentCluster)
                {
                if (parentClusterEventService != null)
                    {
                    // all subscriptions are on our instance id so unsubscribing our instance id
                    // is sufficient
                    parentClusterEventService.Unsubscribe(SubscriberUId);
                    parentClusterEventService.Dispose();
                    parentClusterEventService = null;

                    // This runs only when the parent proxy existed, which means Start ran on a
                    // child cluster and made the local subscriptions too.
                    ourClusterEventService.Unsubscribe(SubscriberUId);
                    }
                }
            }
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parentClusterEventService")]
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        public void Dispose()
            {
            }

        /// <summary>
        /// Subscribe the request to the event server so that we will get the messages into the interlayer controller update method.
        /// </summary>
        private void subscribeToSiteMessages()
            {
            // Reads this cluster's sites from configuration; SiteNumber must be stored as a long,
            // or the unboxing cast throws.
            var availableSitesInCluster = configurationManager.GetAvailableSitesInOneNode(
                "Cluster", ComponentIdentification.Current.SystemId);
            var sortSiteIds = new SortedList<long>(Comparer<long>.Default);
            foreach (var rSiteId in availableSitesInCluster.Select().Select(row => (long)row["SiteNumber"]))
                sortSiteIds.Add(rSiteId);
            // With no sites, no site subscriptions are made, and only the two parent command
            // subscriptions from Start remain active.
            if (!sortSiteIds.Any())
                {
                log.Warn("No sites to handle");
                }
            else
                {
                Range range;
                var listOfRanges = new List<Range>();
                // A single range covers everything from the lowest to the highest site number, so
                // gaps are included: sites 3, 7 and 20 give the range 3-20. Numbers beyond int
                // range wrap when cast.
                range = new Range((int)sortSiteIds.First(), (int)sortSiteIds.Last());
                listOfRanges.Add(range);

                var subscriptionAttributes = new SubscriptionAttributes
                                                 (
                                                 SubscriberUId,
                                                 "aaa",
                                                 "^messageType=Command;.*logicalTargetAddress=" + ourClusterId + "," +
                                                 NodeType.PublicationService + ",\\d+,.*route=\\d+,\\d+-\\d+,.+:\\d+;.*",
                                                 listOfRanges,
                                                 ".*"
                                                 );
                parentClusterEventService.Subscribe(this, subscriptionAttributes);      // Comes via UpdateMethod

                // Note that the subscription address does not have to match the address of the publisher, 
                // the address by definition is the CANONICAL address so we do not have to take into account which publisher instance
                // it is by looking here etc, like we do with failovers.
                // For some reason this local subscription fails if we omit the second term, dot-star, as though it is not really a sender
                // reg expression but something else that fails
                subscriptionAttributes = new SubscriptionAttributes
                                             (
                                             SubscriberUId,
                                             "aaa",
                                             "^messageType=Response;.*logicalSourceAddress=\\d+," + 
                                             NodeType.PublicationService + ",\\d+,.*responseToType=Command;",
                                             listOfRanges,
                                             ".*"
                                             );        // This is where we are subscribing to publish messages to the parent

                // Site responses to commands are picked up on the local bus so that Update can
                // pass them up to the parent.
                ourClusterEventService.Subscribe(this, subscriptionAttributes);

                subscriptionAttributes = new SubscriptionAttributes
                                            (
                                            SubscriberUId,
                                            "aaa",
                                            "^messageType=Event;.*logicalSourceAddress=\\d+," + 
                                            NodeType.PublicationService + ",\\d+,.*eventType=",
                                            listOfRanges,
                                            ".*"
                                            );        // This is where we are subscribing to publish messages to the parent
                // Site events are picked up on the local bus, filtered to the same site range, so
                // they can be passed up to the parent.
                ourClusterEventService.Subscribe(this, subscriptionAttributes);
                }
            }
        }
    }
