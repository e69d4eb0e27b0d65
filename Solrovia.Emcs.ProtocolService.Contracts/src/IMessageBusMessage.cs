/*
 * Common identity of bus messages: sequence number, protocol sequence id, creation time and source
 * address.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using System;
    using Solrovia.Messaging;

    public interface IMessageBusMessage
    {
        long SequenceNumber { get; }

        long ProtocolSequenceId { get; }

        DateTime CreationTime { get; }

        LogicalAddress SourceAddress { get; }
    }
}
