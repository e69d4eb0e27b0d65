/*
 * Specialises the generic queuer for SubscriptionItem contents and gives it a new
 * PriorityMessageRequeuer to order items; the two-argument constructor uses normal thread priority
 * and an empty queue name.
 */
namespace Solrovia.Emcs.MessageBus {
    using System.Threading;
    using Solrovia.Threading.Collections;

    public sealed class MessageQueuer : QueuerBase<SubscriptionItem> {
        public MessageQueuer(QueuerFullBehaviour fullBehaviour, int queueMaxSize) : this(fullBehaviour, queueMaxSize, ThreadPriority.Normal, "") {
        }

        public MessageQueuer(QueuerFullBehaviour fullBehaviour, int queueMaxSize, ThreadPriority consumerThreadPriority, string queueName) :
            base(new PriorityMessageRequeuer(), fullBehaviour, queueMaxSize, consumerThreadPriority, queueName) {
        }

        /// <summary>
        /// Each read builds a new rule from a one-second TimeSpan and the value 5.
        /// </summary>
        protected override RetryRule DefaultRetryRule { get { return new RetryRule(new System.TimeSpan(0, 0, 1), 5); } }
    }
}
