/*
 * Outbound processor for one external event consumer. It builds message-bus subscriptions for the
 * consumer's node address from its ConsumerConfiguration, and forwards each message it is handed
 * to the consumer port, wrapped with a routing address. There are two subscription sets:
 * DetermineSubscriptions for the processor's own connection and DetermineSharedSubscriptions for a
 * shared connection, where only the active consumer gets data subscriptions. An
 * ActiveConsumerChangedMessage passing through Send flips isActiveConnection and calls the base
 * ChangeSubscription. UpdateConfiguration copies new settings into the stored configuration and
 * subscribers, and CheckSubscription reports whether a configuration would change the subscription
 * list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;

using Solrovia.Classes;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Server.Configuration;


namespace Solrovia.Emcs.ProtocolService.ExternalEventConsumer
{
    sealed class ConsumerProcessor : OutboundProcessorBase
	{
		static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);
		readonly int protocolServiceId;
		readonly int portId;
		readonly ConsumerConfiguration consumerConfiguration;
        /// <summary>
        /// Feeds buildAddressRegEx to form the allowed-consumer filter. The constructor and
        /// UpdateConfiguration replace its contents (not merge them) when given a non-null list,
        /// and leave it untouched on null.
        /// </summary>
        readonly List<LogicalAddress> allowedAddresses;

		public ConsumerProcessor(IEventService bus, IMessageSender messageSender, ConsumerConfiguration configuration, int serviceId
            , int portId, IList<LogicalAddress> addresses)
            : base(configuration.NodeAddress.ConsumerAddressToString(), true, bus, messageSender, configuration.QueueConfiguration, configuration.NodeAddress, configuration.SubsystemTag)
		{
            this.allowedAddresses = new List<LogicalAddress>();
			this.protocolServiceId = serviceId;
			this.consumerConfiguration = configuration;
			this.portId = portId;
            // A null address list leaves allowedAddresses empty, which makes buildAddressRegEx
            // return an empty string.
            if (addresses != null)
            {
                this.allowedAddresses.Clear();
                this.allowedAddresses.AddRange(addresses);
            }
		}

		internal override ICollection<SubscriptionAttributes> DetermineSubscriptions()
		{
			// On a shared connection this yields only the ActiveConsumerChangedMessage
			// subscription; the data subscriptions then come from DetermineSharedSubscriptions.
			return buildSubscription(consumerConfiguration, this.allowedAddresses,isSharedConnection);
		}

        internal override ICollection<SubscriptionAttributes> DetermineSharedSubscriptions()
        {
            // True only when the connection is both shared and active, so a passive shared
            // consumer gets an empty list.
            return buildSharedSubscription(consumerConfiguration, this.allowedAddresses,isSharedConnection && isActiveConnection);
        }

        /// <summary>
        /// Builds the full list for a non-shared connection, or only the active-consumer system
        /// subscription for a shared one. A non-empty custom template takes precedence over the
        /// default Event, Command and Response patterns. In the non-shared case the active-consumer
        /// subscription is always added last.
        /// </summary>
        static ICollection<SubscriptionAttributes> buildSubscription(ConsumerConfiguration configuration, IList<LogicalAddress> allowedConsumers,bool isSharedConnection)
		{
			LogicalAddress address = configuration.NodeAddress;
			string addressString = address.ToString();
			List<SubscriptionAttributes> template = new List<SubscriptionAttributes>();
			if(!isSharedConnection)
			{
				string matchDefault = "^";
				List<Range>  ranges = null;
				// ranges stays null when no site ranges are configured, and the restricted
				// subscriptions below then get a null range list. Each long pair is narrowed to
				// int.
				if (configuration.SiteRanges != null && configuration.SiteRanges.Count > 0)
				{
					ranges = new List<Range>();
					foreach(Pair<long, long> pair in configuration.SiteRanges)
					{
						ranges.Add(new Range((int)pair.First, (int)(int)pair.Second));
					}
				}
                if (configuration.CustomSubscriptionTemplate != null && configuration.CustomSubscriptionTemplate.Count > 0)
                {
                    // Site-range restricted entries are rebuilt from their string values plus this
                    // configuration's ranges and the "^" default. Unrestricted entries are added
                    // as the same objects.
                    foreach (SubscriptionAttributes s in configuration.CustomSubscriptionTemplate.SiteRangeRestrictedSubscription)
                    {
                        string a1 = null;
                        string a2 = null;
                        string na = null;

                        if (s.FirstSubscriptionAttribute != null) { a1 = s.FirstSubscriptionAttribute.StringValue; }
                        if (s.SecondSubscriptionAttribute != null) a2 = s.SecondSubscriptionAttribute.StringValue;
                        if (s.NegativeSubscriptionAttribute != null) na = s.NegativeSubscriptionAttribute.StringValue;
                        SubscriptionAttributes restricted = new SubscriptionAttributes(s.Name, a1, a2, ranges, matchDefault, na);
                        template.Add(restricted);
                    }
                    foreach (SubscriptionAttributes unrestricted in configuration.CustomSubscriptionTemplate.UnrestrictedSubscription)
                    {
                        template.Add(unrestricted);
                    }
                }
                else
                {
                    string subscriptionDefaultString = @"^messageType=Event";
                    string subscriptionRequestDefaultString = @"^messageType=Command;.*";
                    string subscriptionResponseDefaultString = @"^messageType=Response";
                    // Without site ranges there are three plain defaults for events, commands and
                    // responses. The command pattern gets the route fragment appended and is
                    // paired with the MessageBus source pattern; the response pattern is paired
                    // with the Logger source pattern.
                    if (configuration.SiteRanges == null || configuration.SiteRanges.Count <= 0)
                    {
                        template.Add(new SubscriptionAttributes(addressString, subscriptionDefaultString, null, null));
                        template.Add(new SubscriptionAttributes(addressString, subscriptionRequestDefaultString + "route(=;|=0,0-0,;)", null, @"logicalSourceAddress=\d+,MessageBus,"));
                        template.Add(new SubscriptionAttributes(addressString, subscriptionResponseDefaultString, null, @"logicalSourceAddress=\d+,Logger,"));
                    }
                    else
                    {
                        // With site ranges, each default appears twice. One form is
                        // range-restricted, with ^NOMATCH as first pattern and the default as
                        // second. The other appends the allowed-consumer regex to the default, and
                        // its last pattern also includes ,Site,.
                        template.Add(new SubscriptionAttributes(addressString, "^NOMATCH", subscriptionDefaultString, ranges, matchDefault, null));
                        template.Add(new SubscriptionAttributes(addressString, "^NOMATCH", subscriptionRequestDefaultString + "route(=;|=0,0-0,;)", ranges, matchDefault, @"logicalSourceAddress=\d+,MessageBus,"));
                        template.Add(new SubscriptionAttributes(addressString, "^NOMATCH", subscriptionResponseDefaultString, ranges, matchDefault, @"logicalSourceAddress=\d+,Logger,"));
                        // Example: allowed addresses A and B give ".*(A;|B;).*", so the event
                        // pattern becomes "^messageType=Event.*(A;|B;).*". An empty list gives ""
                        // and leaves the default unchanged.
                        string allowedConsumerString = buildAddressRegEx(allowedConsumers);
                        template.Add(new SubscriptionAttributes(addressString, subscriptionDefaultString + allowedConsumerString, null, @",Site,"));
                        template.Add(new SubscriptionAttributes(addressString, subscriptionRequestDefaultString + allowedConsumerString + @"route(=;|=0,0-0,;)", null, @"(,Site,|logicalSourceAddress=\d+,MessageBus,)"));
                        template.Add(new SubscriptionAttributes(addressString, subscriptionResponseDefaultString + allowedConsumerString, null, @"(,Site,|logicalSourceAddress=\d+,Logger,)"));
                    }
                }
                // Added in both the custom and default branches, so a non-shared processor always
                // hears about active-consumer changes.
                template.Add(new SubscriptionAttributes(addressString, @"^messageType=System;.*className=ActiveConsumerChangedMessage;", null, null));
			}
			else
			{
				//only care about active consumer state message for shared subscription
				template.Add(new SubscriptionAttributes(addressString, @"^messageType=System;.*className=ActiveConsumerChangedMessage;", null, null));

			}
			return template;
		}
        /// <summary>
        /// Mirrors the non-shared branch of buildSubscription, but only for the active shared
        /// consumer. A passive one returns an empty list, and no active-consumer subscription is
        /// added here.
        /// </summary>
        static ICollection<SubscriptionAttributes> buildSharedSubscription(ConsumerConfiguration configuration, IList<LogicalAddress> allowedConsumers,bool isActiveSharedConnection)
        {
			LogicalAddress address = configuration.NodeAddress;
			string addressString = address.ToString();
			List<SubscriptionAttributes> template = new List<SubscriptionAttributes>();
            if (isActiveSharedConnection)	//active consumer can consume messages from subscription
			{
				string matchDefault = "^";
				List<Range> ranges = null;
				if (configuration.SiteRanges != null && configuration.SiteRanges.Count > 0)
				{
					ranges = new List<Range>();
					foreach (Pair<long, long> pair in configuration.SiteRanges)
					{
						ranges.Add(new Range((int)pair.First, (int)(int)pair.Second));
					}
				}
				if (configuration.CustomSubscriptionTemplate != null && configuration.CustomSubscriptionTemplate.Count > 0)
				{
					foreach (SubscriptionAttributes s in configuration.CustomSubscriptionTemplate.SiteRangeRestrictedSubscription)
					{
						string a1 = null;
						string a2 = null;
						string na = null;

						if (s.FirstSubscriptionAttribute != null) { a1 = s.FirstSubscriptionAttribute.StringValue; }
						if (s.SecondSubscriptionAttribute != null) a2 = s.SecondSubscriptionAttribute.StringValue;
						if (s.NegativeSubscriptionAttribute != null) na = s.NegativeSubscriptionAttribute.StringValue;
						SubscriptionAttributes restricted = new SubscriptionAttributes(s.Name, a1, a2, ranges, matchDefault, na);
						template.Add(restricted);
					}
					foreach (SubscriptionAttributes unrestricted in configuration.CustomSubscriptionTemplate.UnrestrictedSubscription)
					{
						template.Add(unrestricted);
					}
				}
				else
				{
					string subscriptionDefaultString = @"^messageType=Event";
					string subscriptionRequestDefaultString = @"^messageType=Command;.*";
					string subscriptionResponseDefaultString = @"^messageType=Response";
					if (configuration.SiteRanges == null || configuration.SiteRanges.Count <= 0)
					{
						template.Add(new SubscriptionAttributes(addressString, subscriptionDefaultString, null, null));
						template.Add(new SubscriptionAttributes(addressString, subscriptionRequestDefaultString + "route(=;|=0,0-0,;)", null, @"logicalSourceAddress=\d+,MessageBus,"));
						template.Add(new SubscriptionAttributes(addressString, subscriptionResponseDefaultString, null, @"logicalSourceAddress=\d+,Logger,"));
					}
					else
					{
						template.Add(new SubscriptionAttributes(addressString, "^NOMATCH", subscriptionDefaultString, ranges, matchDefault, null));
						template.Add(new SubscriptionAttributes(addressString, "^NOMATCH", subscriptionRequestDefaultString + "route(=;|=0,0-0,;)", ranges, matchDefault, @"logicalSourceAddress=\d+,MessageBus,"));
						template.Add(new SubscriptionAttributes(addressString, "^NOMATCH", subscriptionResponseDefaultString, ranges, matchDefault, @"logicalSourceAddress=\d+,Logger,"));
						string allowedConsumerString = buildAddressRegEx(allowedConsumers);
						template.Add(new SubscriptionAttributes(addressString, subscriptionDefaultString + allowedConsumerString, null,  @",Site,"));
						template.Add(new SubscriptionAttributes(addressString, subscriptionRequestDefaultString + allowedConsumerString + @"route(=;|=0,0-0,;)", null,  @"(,Site,|logicalSourceAddress=\d+,MessageBus,)"));
						template.Add(new SubscriptionAttributes(addressString, subscriptionResponseDefaultString + allowedConsumerString, null, @"(,Site,|logicalSourceAddress=\d+,Logger,)"));
					}
				}
			}
			return template;
        }

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "list")]
        static string buildAddressRegEx(IList<LogicalAddress> list)
        {
            String separator = "";
            string String = String.Empty;
            // A null or empty list gives an empty string, so callers append nothing.
            if (list != null && list.Count > 0)
            {
                String = ".*(";
                foreach (LogicalAddress l in list)
                {
                    // Addresses with NodeType All and ObjectType 0 are skipped. If every entry is
                    // skipped, the result is ".*().*".
                    if(l.NodeType != NodeType.All || l.ObjectType != 0)
                    {
                        // Each kept address is written through its ToString with a trailing
                        // semicolon; entries after the first are preceded by "|".
                        String += separator + String.Format("{0};", l);
                        separator = "|";
                    }
                  
                }
                String += ").*";
            }
        
            return String;
        }

		internal override LogicalAddress DetermineLogicalAddress()
		{
			return consumerConfiguration.NodeAddress;
		}

		internal bool CheckSubscription(ConsumerConfiguration configuration, IList<LogicalAddress> addresses)
		{
			// Compares the subscriptions from the stored configuration and allowedAddresses with
			// those the given configuration and addresses would produce, using the current
			// isSharedConnection; true means no change. It must run before UpdateConfiguration,
			// because afterwards both sides are built from the same data.
			return compareSubscription(DetermineSubscriptions(), buildSubscription(configuration, addresses,isSharedConnection));
		}

		static bool compareSubscription(ICollection<SubscriptionAttributes> current, ICollection<SubscriptionAttributes> afterConfig)
		{
			// Equal only when the counts match and every current entry is contained in the new
			// list, by SubscriptionAttributes equality. Order is ignored.
			bool flag = true;
			if (current.Count == afterConfig.Count)
			{
				//Elements in current subscription but not in subscription from configuration.
				IEnumerable<SubscriptionAttributes> differ = current.Where<SubscriptionAttributes>(m => !afterConfig.Contains(m));
				if (differ.Any<SubscriptionAttributes>()) flag = false;
			}
			else
			{
				//Subscription count changed.
				flag = false;
			}
			return flag;
		}

        /// <summary>
        /// Copies queue size, thresholds, criticality and subsystem tag into the stored
        /// configuration and onto the subscriber(s), and replaces the site ranges, custom template
        /// and allowed addresses. Subscriptions are not rebuilt here.
        /// </summary>
        public void UpdateConfiguration(ConsumerConfiguration configuration, IList<LogicalAddress> addresses)
        {
			consumerConfiguration.QueueSize = configuration.QueueSize;
			consumerConfiguration.UpperQueueThreshold = configuration.UpperQueueThreshold;
			consumerConfiguration.LowerQueueThreshold = configuration.LowerQueueThreshold;
			consumerConfiguration.CriticalityLevel = configuration.CriticalityLevel;
			consumerConfiguration.SubsystemTag = configuration.SubsystemTag;

            consumerConfiguration.UpdateSiteRanges(configuration.SiteRanges);
            consumerConfiguration.CustomSubscriptionTemplate = configuration.CustomSubscriptionTemplate;
			consumerConfiguration.SubsystemTag = configuration.SubsystemTag;

			this.Subscriber.QueueSize = configuration.QueueSize;
			this.Subscriber.UpperQueueThreshold = configuration.UpperQueueThreshold;
			this.Subscriber.LowerQueueThreshold = configuration.LowerQueueThreshold;
			this.Subscriber.CriticalityLevel = configuration.CriticalityLevel;
			this.Subscriber.SubsystemTag = configuration.SubsystemTag;
			// SharedSubscriber is null-checked before use; Subscriber is used without a check.
			if (this.SharedSubscriber != null)
			{
				this.SharedSubscriber.QueueSize = configuration.QueueSize;
				this.SharedSubscriber.UpperQueueThreshold = configuration.UpperQueueThreshold;
				this.SharedSubscriber.LowerQueueThreshold = configuration.LowerQueueThreshold;
				this.SharedSubscriber.CriticalityLevel = configuration.CriticalityLevel;
				this.SharedSubscriber.SubsystemTag = configuration.SubsystemTag;
			}
            if (addresses != null)
            {
                this.allowedAddresses.Clear();
                this.allowedAddresses.AddRange(addresses);
            }
        }
		/// <summary>
		/// A no-op, so calls through this virtual method remove nothing. ForceRemoveSubscription
		/// bypasses it by calling base.Unsubscribe(true) directly.
		/// </summary>
		protected override void Unsubscribe(bool disposing)
		{
			//do nothing.
		}
		public void ForceRemoveSubscription()
		{
			base.Unsubscribe(true);
		}
		public int GetPortId()
		{
			return this.portId;
		}
		/// <summary>
		/// Returns Disabled for a null inner message and for command responses whose logical source
		/// is a Logger. Every other message is wrapped and sent through the base, including an
		/// ActiveConsumerChangedMessage after it updates the active state.
		/// </summary>
		public override UpdateResult Send(OutgoingMessage message, bool morePending)
		{
            Message internalMessage = message.Message;
			if (internalMessage != null)
			{
				if (log.IsDebugEnabled)
				{
					log.Debug(() => string.Format("Outgoing (consumer) : " + internalMessage.Topic + ", SEQ: " + internalMessage.SequenceNumber.ToString() + ", queued:" + message.Message.QueuedMessageCount.ToString() + ", consumer:" + consumerConfiguration.NodeAddress?.ToString()));
				}
				if (internalMessage.Type == MessageType.Response)
				{
					ResponseMessage response = internalMessage as ResponseMessage;
					if (response != null)
					{
						//check to see if response is from actual logger is logger active
						if (response.ResponseToType == MessageType.Command)
						{
							//When receiving a response to a command.
							if (response.LogicalSourceAddress != null && response.LogicalSourceAddress.Type == NodeType.Logger)
							{
								log.Debug(() => string.Format("Ignored command response from Logger : " + response.Topic));
								return UpdateResult.Disabled;
							}							
						}
					}
					else log.Error("Bad ResponseMessage (Send) : " + internalMessage.Topic);
				}
				else if (internalMessage is ActiveConsumerChangedMessage)
				{
						//did we receive change to active status
						if (((ActiveConsumerChangedMessage) internalMessage).ActiveConsumer == this.DetermineLogicalAddress() && !isActiveConnection)
						{
							// Becomes active when the message names this node as active consumer
							// while it was passive; the guard stops ChangeSubscription from
							// running again when already active.
							isActiveConnection = true;
							ChangeSubscription();
						}
						//did we receive change to passive status for sub-system
						else if (((ActiveConsumerChangedMessage) internalMessage).SubSystemTag == this.Subscriber.SubsystemTag && isActiveConnection && ((ActiveConsumerChangedMessage) internalMessage).ActiveConsumer != this.DetermineLogicalAddress())
						{
							// Becomes passive only when the message has this subscriber's
							// subsystem tag, this processor is active, and another address is now
							// active. Messages for other subsystems leave the state alone.
							isActiveConnection = false;
							ChangeSubscription();
						}
				}

				// The routing target combines the protocol service id, a compound of this system's
				// id and the configured port group, and the configured physical address.
				var routingAddress = new RoutingAddress((uint)this.protocolServiceId, new CompoundId((int)ComponentIdentification.Current.SystemId, this.consumerConfiguration.PortGroup), this.consumerConfiguration.PhysicalAddress);
                OutgoingMessage outgoingMessageWrapper = new OutgoingMessage(internalMessage, routingAddress, this.consumerConfiguration.NodeAddress);

				// The base sends the rewrapped message, not the caller's wrapper, and its result
				// is returned unchanged.
				UpdateResult result = base.Send(outgoingMessageWrapper, morePending);

				log.Debug(() => string.Format("Outgoing complete (consumer) : " + internalMessage.Topic + ", result:" + result.ToString() +", queued:" + message.Message.QueuedMessageCount.ToString() +", consumer:"+consumerConfiguration.NodeAddress?.ToString()));
				return result;
			}
			return UpdateResult.Disabled;
		}
	}
}
