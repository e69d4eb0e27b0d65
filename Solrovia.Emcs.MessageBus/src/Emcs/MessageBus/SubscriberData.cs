/*
 * Serializable record describing one subscriber. Its identity and addresses are set once in the
 * constructor; its criticality, subsystem tag, queue size and two queue thresholds can be changed
 * later. The constructor copies its arguments without checks, so nothing keeps the lower threshold
 * below the upper one or either within the queue size. As an ISubscriber, its Update ignores its
 * arguments and always reports a match that was not executed.
 */
namespace Solrovia.Emcs.MessageBus {
    using System;
    using log4net;
    using Solrovia.Emcs.MessageBus.Interfaces;
    using Solrovia.Messaging;

    [Serializable]
    public sealed class SubscriberData : ISubscriber {
        #region fields

        private string subscriberUId;
        private string subscriberAddress;
        private CriticalLevel criticality;
        private string subsystemTag;
        private int queueSize;
        private int upperQueueThreshold;
        private int lowerQueueThreshold;
        private LogicalAddress consumerAddress;
        #endregion

        #region constructors

        /// <summary>
        /// The class name goes to an auto-property, not a field like the other values, so unlike
        /// the other identity values it stays settable after construction.
        /// </summary>
        public SubscriberData(string subscriberUId, string subscriberAddress, string subscriberClassName, CriticalLevel criticality, string subsystemTag, int queueSize, int upperQueueThreshold, int lowerQueueThreshold, LogicalAddress consumerAddress) {
            this.subscriberUId = subscriberUId;
            this.subscriberAddress = subscriberAddress;
            this.SubscriberClassName = subscriberClassName;
            this.criticality = criticality;
            this.subsystemTag = subsystemTag;
            this.queueSize = queueSize;
            this.upperQueueThreshold = upperQueueThreshold;
            this.lowerQueueThreshold = lowerQueueThreshold;
            this.consumerAddress = consumerAddress;
        }
        #endregion

        #region properties
        public CriticalLevel CriticalityLevel {
            get { return criticality; }
            set { criticality = value; }
        }

        /// <summary>
        /// No argument is read and no state changes, so every caller gets the same result for any
        /// message.
        /// </summary>
        public UpdateResult Update(long messageUId, IMessage message, string[] subscriptionAttributeNames) {
            return UpdateResult.MatchedDidNotExecute;
        }

        public string SubscriberUId { get { return subscriberUId; } }
        public string SubscriberAddress { get { return subscriberAddress; } }
        public string SubsystemTag { get { return subsystemTag; } set { subsystemTag = value; } }
        public int QueueSize { get { return queueSize; } set { queueSize = value; } }
        public int UpperQueueThreshold { get { return upperQueueThreshold; } set { upperQueueThreshold = value; } }
        public int LowerQueueThreshold { get { return lowerQueueThreshold; } set { lowerQueueThreshold = value; } }
        public LogicalAddress ConsumerAddress { get { return consumerAddress; } }
        public string SubscriberClassName { get; set; }

        #endregion

        #region methods
        #endregion
    }
}
