/*
 * Pairs one message with its array of subscription attributes, both set once in the constructor
 * with no null checks.
 */
namespace Solrovia.Emcs.MessageBus {
    using Solrovia.Messaging;

    public class MessageSubscriptionAttributesPair {
        private readonly IMessage message;
        private readonly SubscriptionAttributes[] subscriptionAttributesArray;

        public MessageSubscriptionAttributesPair(IMessage message, SubscriptionAttributes[] subscriptionAttributesArray) {
            this.message = message;
            this.subscriptionAttributesArray = subscriptionAttributesArray;
        }

        public IMessage Message { get { return this.message; } }

        /// <summary>
        /// Returns the same array that was passed in, so callers can still change its elements.
        /// </summary>
        public SubscriptionAttributes[] SubscriptionAttributesArray { get { return this.subscriptionAttributesArray; } }
    }

}
