/*
 * Mutable record of an acknowledged event: connection and sequence ids, unique id, creation time
 * and source address; IAcknowledgeProcessor returns it.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using System;
    using Solrovia.Messaging;

    public class EventAckData
    {
        public long DeviceConnectionId { get; set; }

        public long ProtocolSequenceId { get; set; }

        public long SequenceNumber { get; set; }

        public string UniqueId { get; set; }

        public DateTime CreationTime { get; set; }

        public LogicalAddress SourceAddress { get; set; }
    }
}
