/*
 * Event data for a local update: the subscriber, the message it concerns and the names of the
 * subscription attributes involved. The constructor stores all three references as given, and the
 * getters return them unchanged.
 */
using System;
using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus
{
    public class LocalUpdateFiredEventArgs : EventArgs
    {
        private readonly ISubscriber subscriber;
        private readonly IMessage message;
        /// <summary>
        /// The array is stored and returned as the same reference, so changes made to its elements
        /// show to every holder.
        /// </summary>
        private readonly string[] subscriptionAttributeNames;

        public LocalUpdateFiredEventArgs(ISubscriber subscriber, IMessage message, string[] subscriptionAttributeNames)
        {
            this.subscriber = subscriber;
            this.message = message;
            this.subscriptionAttributeNames = subscriptionAttributeNames;
        }

        public ISubscriber Subscriber { get { return subscriber; } }
        public IMessage Message { get { return message; } }
        public string[] SubscriptionAttributeNames { get { return this.subscriptionAttributeNames; } }
    }
}
