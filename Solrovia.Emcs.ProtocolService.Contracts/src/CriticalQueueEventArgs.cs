/*
 * Event data for IMessageReceiver.CriticalQueueStatus: whether the critical queue is full, fixed
 * at construction.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using System;

    public sealed class CriticalQueueEventArgs : EventArgs
    {
        public CriticalQueueEventArgs(bool queueFull)
        {
            QueueFull = queueFull;
        }

        public bool QueueFull { get; private set; }
    }
}
