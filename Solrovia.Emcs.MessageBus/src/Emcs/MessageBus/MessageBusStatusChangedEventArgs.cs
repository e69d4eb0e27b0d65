/*
 * Event data carrying the message bus status as a single Active flag fixed at construction.
 */
using System;

namespace Solrovia.Emcs.MessageBus
{
    public class MessageBusStatusChangedEventArgs : EventArgs
    {
        private readonly bool active;

        public MessageBusStatusChangedEventArgs(bool active)
        {
            this.active = active;
        }

        public bool Active { get { return this.active; } }
    }
}
