/*
 * Event data naming a subscriber by its string id and a message by its numeric id. Private setters
 * make both values read-only outside the class.
 */
using System;

namespace Solrovia.Emcs.MessageBus
{
    public class SubscriberHandlerMessageProcessedEventArgs : EventArgs
    {
        public SubscriberHandlerMessageProcessedEventArgs(string subscriberUId, long messageUId)
        {
            this.SubscriberUId = subscriberUId;
            this.MessageUId = messageUId;
        }
        public string SubscriberUId { get; private set; }
        public long MessageUId { get; private set; }
    }
}
