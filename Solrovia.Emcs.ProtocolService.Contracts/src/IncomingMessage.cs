/*
 * Wraps a received Message for the bus and stamps its creation time at construction. Sequence
 * number and source address are read through from the wrapped message, while protocol sequence id,
 * connection id and packet counts are left for callers to set.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using System;
    using Solrovia.Messaging;

    public class IncomingMessage : IMessageBusMessage
    {
        private readonly Message internalMessage;
        private readonly DateTime creationTime;

        public IncomingMessage(Message internalMessage)
        {
            this.internalMessage = internalMessage;
            // UTC time taken once here, so it marks when the wrapper was built, not when the
            // message was sent.
            this.creationTime = DateTime.UtcNow;
        }

        public Message Message
        {
            get { return this.internalMessage; }
        }

        public long ProtocolSequenceId { get; set; }

        public DateTime CreationTime
        {
            get { return this.creationTime; }
        }

        /// <summary>
        /// This field is for TESTING purposes only!
        /// Do not use this.
        /// </summary>
        public long DeviceConnectionId { get; set; }

        public int PacketMessageCount { get; set; }

        public int PacketEventCount { get; set; }

        public long SequenceNumber
        {
            // A null wrapped message gives 0 instead of throwing; SourceAddress below gives null
            // in the same case.
            get { return (Message == null) ? 0 : Message.SequenceNumber; }
        }

        public LogicalAddress SourceAddress
        {
            get { return (Message == null) ? null : Message.LogicalSourceAddress; }
        }
    }
}
