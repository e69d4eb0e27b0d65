using System;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using Solrovia.Threading;

namespace Solrovia.Emcs.ProtocolService
{
	/// <summary>
	/// Encapsulates work that needs to be done when an MCS event bus client initialises and starts processing.
	/// </summary>
	public abstract class BasicSubscriber : ISubscriber, IProcessor
	{
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// The MCS event bus to which the interface is connected.
		/// </summary>
		private readonly IEventService messageBus;

		/// <summary>
		/// The unique identifier for the client.
		/// </summary>
		private readonly String subscriberUId;

		/// <summary>
		/// See <em>SubscriberAddress</em>.
		/// </summary>
		private string subscriberAddress;

		/// <summary>
		/// Set to <c>True</c> after the interface has initialised.
		/// </summary>
		private bool initialised;

		/// <summary>
		/// See <em>CriticalityLevel</em>.
		/// </summary>
		private CriticalLevel criticalLevel;

		/// <summary>
		/// See <em>SubsystemTag</em>.
		/// </summary>
		private String subsystemTag;

		/// <summary>
		/// See <em>QueueSize</em>.
		/// </summary>
		private Int32 queueSize;

		/// <summary>
		/// See <em>UpperQueueThreshold</em>.
		/// </summary>
		private Int32 upperQueueThreshold;

		/// <summary>
		/// See <em>LowerQueueThreshold</em>.
		/// </summary>
		private Int32 lowerQueueThreshold;

		/// <summary>
		/// See <em>ConsumerAddress</em>.
		/// </summary>
		private LogicalAddress consumerAddress;


		/// <summary>
		/// Replaced by the DesiredSubscriptions setter, so any lock taken on it holds only the
		/// instance current at that moment.
		/// </summary>
		private SubscriptionAttributes[] desiredSubscriptions = new SubscriptionAttributes[0];

		protected BasicSubscriber(string subscriberUId, IEventService bus,
			QueueSettings queueConfiguration,
			LogicalAddress consumerAddress)
		{
			// log is a static initialised from the declaring type.
			if (log == null) throw new ArgumentNullException("log");
			if (bus == null) throw new ArgumentNullException("bus");

			this.subscriberUId = subscriberUId;
			messageBus = bus;

			criticalLevel = queueConfiguration.CriticalityLevel;
			subsystemTag = queueConfiguration.SubsystemTag;
			queueSize = queueConfiguration.QueueSize;
			upperQueueThreshold = queueConfiguration.UpperQueueThreshold;
			lowerQueueThreshold = queueConfiguration.LowerQueueThreshold;
			this.consumerAddress = consumerAddress;
		}

		/// <summary>
		/// "Copy constructor". Initialises the client with the settings of another instance of the client.
		/// </summary>
		/// <param name="source">The instance of the client from which to take the initial settings of this instance.</param>
		protected BasicSubscriber(BasicSubscriber source)
		{
			// Settings are copied, but the subscription list and the initialised state are not;
			// the copy starts with no desired subscriptions.
			if (source == null) throw new ArgumentNullException("bs");

			subscriberUId = source.SubscriberUId;
			messageBus = source.MessageBus;
			criticalLevel = source.CriticalityLevel;
			subsystemTag = source.SubsystemTag;
			queueSize = source.QueueSize;
			upperQueueThreshold = source.UpperQueueThreshold;
			lowerQueueThreshold = source.LowerQueueThreshold;
			consumerAddress = source.ConsumerAddress;
		}

		public CriticalLevel CriticalityLevel
		{
			get { return criticalLevel; }
			set { criticalLevel = value; }
		}

		public String SubsystemTag
		{
			get { return subsystemTag; }
			set { subsystemTag = value; }
		}

		/// <summary>
		/// Property <em>QueueSize</em>. The maximum queue length. 
		/// </summary>
		public int QueueSize
		{
			get { return queueSize; }
			set { queueSize = value; }
		}

		/// <summary>
		/// Property <em>UpperQueueThreshold</em>. The queue length at which a <c>QueueAlarm</c> will be raised. 
		/// </summary>
		public int UpperQueueThreshold
		{
			get { return upperQueueThreshold; }
			set { upperQueueThreshold = value; }
		}

		/// <summary>
		/// Property <em>LowerQueueThreshold</em>. At this threshold a <c>QueueAlarmCleared</c> message will be raised. 
		/// </summary>
		public int LowerQueueThreshold
		{
			get { return lowerQueueThreshold; }
			set { lowerQueueThreshold = value; }
		}

		/// <summary>
		/// Property <em>ConsumerAddress</em>. Logical address of client (MCS component).
		/// </summary>
		public LogicalAddress ConsumerAddress
		{
			get { return consumerAddress; }
			set { consumerAddress = value; }
		}

		/// <summary>
		/// The MCS event bus to which the client subscribes.
		/// </summary>
		internal IEventService MessageBus
		{
			get { return messageBus; }
		}

		/// <summary>
		/// The unique identifier for the interface.
		/// </summary>
		public string SubscriberUId
		{
			get { return subscriberUId; }
		}

		/// <summary>
		/// The address of the interface, used to set addresses and retrieve messages.
		/// </summary>
		public string SubscriberAddress
		{
			get { return subscriberAddress; }
		}

		/// <summary>
		/// Subscribe to specific content-based messages.
		/// </summary>
		/// <param name="subscriptionAttributes"><c>SubscriptionAttributes</c> specifying the content-based filter.</param>
		/// <param name="loadMessages">Optional boolean defining whether to subscribe with "back-logged" messages (default True).</param>
		/// <returns>An interface for the completed subscription <c>ISubscription</c>.</returns>
		public ISubscription Subscribe(SubscriptionAttributes subscriptionAttributes, bool loadMessages = true)
		{
			// An unlisted subscription is only logged and is still made.
			checkDesiredSubscriptions(subscriptionAttributes);
			ISubscription result = messageBus.Subscribe(this, subscriptionAttributes, loadMessages);
			return result;
		}


		/// <summary>
		/// Resubscribes all subscribers to empty, returning the list of subscriptions
		/// </summary>
		public ISubscription[] ResubscribeAll(SubscriptionAttributes[] subscriptionAttributesArray, bool loadMessages = true)
		{
			foreach (SubscriptionAttributes sub in subscriptionAttributesArray)
				checkDesiredSubscriptions(sub);

			return messageBus.Resubscribe(this, subscriptionAttributesArray, loadMessages);
		}

		/// <summary>
		/// Cancels specific subscriptions of the client.
		/// </summary>
		public void Unsubscribe()
		{
			messageBus.Unsubscribe(SubscriberUId);
		}

		public void UnsubscribeFromSetOfSubscriptions(ISubscription[] subscriptions)
		{
			messageBus.UnsubscribeFromSetOfSubscriptions(SubscriberUId, subscriptions);
		}

		internal SubscriptionAttributes[] DesiredSubscriptions
		{
			get
			{
				SubscriptionAttributes[] outSubs;
				// A copy is returned so callers cannot change the array that
				// checkDesiredSubscriptions reads.
				lock (desiredSubscriptions)
				{
					outSubs = new SubscriptionAttributes[desiredSubscriptions.Length];
					Array.Copy(desiredSubscriptions, outSubs, desiredSubscriptions.Length);
				}
				return outSubs;
			}
			set
			{
				lock (desiredSubscriptions)
				{
					// Assigning while locked on the old array does not block a thread that has
					// already locked the new one.
					desiredSubscriptions = value;
				}

			}
		}

		/// <summary>
		/// Interface initiliaser.
		/// </summary>
		public virtual void StartProcessing()
		{
			// The check is not synchronised; after the first start, later calls change nothing.
			if (!initialised)
			{
				subscriberAddress = string.Empty;
				initialised = true;
			}
		}

		/// <summary>
		/// Stops all active processes. Used to clean up before the processor is detroyed or garbage-collected.
		/// </summary>
		public virtual void StopProcessing()
		{
		}


		/// <summary>
		/// Compares supplied subscriptionAttributeNames with the array of expected subscriptions
		/// </summary>
		/// <param name="subscriptionAttributes"></param>
		private void checkDesiredSubscriptions(SubscriptionAttributes subscriptionAttributes)
		{
			// Match uses SubscriptionAttributes.Equals and a linear scan; a null argument throws
			// here.
			lock (desiredSubscriptions)
			{
				bool found = false;
				foreach (SubscriptionAttributes currentSubscriptionAttributes in desiredSubscriptions)
				{
					if (subscriptionAttributes.Equals(currentSubscriptionAttributes))
					{
						found = true;
						break;
					}
				}
				if (!found)
					log.Error("Subscribe was called on subscriber " + ToString() + " without the subscription being part of the DesiredSubscriptions array.");
			}

		}

		/// <summary>
		/// The subscriber invokes this method at the MCS event bus when it wants to update subscriber with the message content.
		/// </summary>
		/// <param name="messageUId">The unique identifier for the delivered message.</param>
		/// <param name="message">The serialised Message Bus message (<c>Message</c>).</param>
		/// <param name="subscriptionAttributeNames"></param>
		public abstract UpdateResult Update(Int64 messageUId, IMessage message, string[] subscriptionAttributeNames);

	}
}
