/*
 * Immutable, serializable record of one message with its unique id and the names of the
 * subscriptions it matched. The requeuer reads its Message to choose a queue.
 */
namespace Solrovia.Emcs.MessageBus {
    using System;
    using Solrovia.Messaging;

    [Serializable]
    public class SubscriptionItem {
        private readonly IMessage message;
        private readonly string[] matchedSubscriptionNames;
        private readonly long messageUId;

        public SubscriptionItem(long messageUId, IMessage message, string[] matchedSubscriptionNames) {
            this.message = message;
            this.matchedSubscriptionNames = matchedSubscriptionNames;
            this.messageUId = messageUId;
        }

        public IMessage Message { get { return this.message; } }

        public string[] MatchedSubscriptionNames { get { return this.matchedSubscriptionNames; } }

        public long MessageUId { get { return messageUId; } }

        /// <summary>
        /// Shows only the message text, not the id or the matched names.
        /// </summary>
        public override string ToString() {
            return Message.AsString();
        }
    }
}
