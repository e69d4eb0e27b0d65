/*
 * Takes incoming messages with a more-pending flag and reports critical queue fullness by property
 * and event.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using System;

    public interface IMessageReceiver
    {
        bool Receive(IncomingMessage message, bool morePending);

        event EventHandler<CriticalQueueEventArgs> CriticalQueueStatus;

        bool CriticalQueueFull { get; }
    }
}
