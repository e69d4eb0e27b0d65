/*
 * Read-only, data-contract snapshot of one subscriber and its subscription: identifiers,
 * addresses, subscription count and match and message queue sizes, all held as plain serialisable
 * values.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus.Management
{
    [DataContract]
    [Serializable]
    [CLSCompliant(false)]
    public class ManagementSubscriberInfo
    {
        /// <summary>
        /// Both addresses are normalized to strings. A null subscriber address or consumer address
        /// becomes an empty string, and a non-null consumer address is stored through its ToString.
        /// The other strings are stored as given and may be null.
        /// </summary>
        public ManagementSubscriberInfo(string subscriberUId, string subscriberAddress, LogicalAddress consumerAddress,
            string subscriptionName, string subscriptionAttributes, long subscriptionId, int numberOfSubscriptions, int matchQueueSize, int messageQueueSize)
        {
            SubscriberUId = subscriberUId;
            SubscriberAddress = subscriberAddress ?? string.Empty;
            ConsumerAddress = consumerAddress == null ? string.Empty : consumerAddress.ToString();
            SubscriptionName = subscriptionName;
            SubscriptionAttributes = subscriptionAttributes;
            SubscriptionId = subscriptionId;
            NumberOfSubscriptions = numberOfSubscriptions;
            MatchQueueSize = matchQueueSize;
            MessageQueueSize = messageQueueSize;
        }

        [DataMember]
        public string SubscriberUId { get; private set; }

        [DataMember]
        public string SubscriberAddress { get; private set; }

        [DataMember]
        public string ConsumerAddress { get; private set; }

        [DataMember]
        public string SubscriptionName { get; private set; }

        [DataMember]
        public string SubscriptionAttributes { get; private set; }

        [DataMember]
        public long SubscriptionId { get; private set; }

        [DataMember]
        public int NumberOfSubscriptions { get; private set; }

        [DataMember]
        public int MatchQueueSize { get; private set; }

        [DataMember]
        public int MessageQueueSize { get; private set; }
    }
}
