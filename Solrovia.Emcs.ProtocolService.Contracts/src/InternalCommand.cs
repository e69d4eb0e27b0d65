/*
 * Base for internal bus commands: each takes a UTC creation time and the next number of one
 * process-wide sequence counter at construction, and ProtocolSequenceId is always 0.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using Solrovia.Messaging;
    using System;
    using System.Threading;

    public abstract class InternalCommand : IMessageBusMessage
    {
        private readonly DateTime creationTime;
        private readonly LogicalAddress sourceAddress;
        private readonly long sequenceNumber;

        protected InternalCommand(LogicalAddress sourceAddress)
        {
            this.creationTime = DateTime.UtcNow;
            this.sourceAddress = sourceAddress;
            // Once the shared counter holds Int64.MaxValue it is reset to 0 first, so Increment
            // does not overflow and the next number is 1.
            Interlocked.CompareExchange(ref lastSequenceNumber, 0, Int64.MaxValue);
            this.sequenceNumber = Interlocked.Increment(ref lastSequenceNumber);
        }

        public long SequenceNumber
        {
            get { return this.sequenceNumber; }
        }

        public DateTime CreationTime
        {
            get { return this.creationTime; }
        }

        public LogicalAddress SourceAddress
        {
            get { return this.sourceAddress; }
        }

        public long ProtocolSequenceId
        {
            get { return 0; }
        }

        /// <summary>
        /// Starts 5000 below Int64.MaxValue: the first command gets MaxValue - 4999, the 5000th
        /// gets MaxValue, and the 5001st wraps to 1.
        /// </summary>
        private static long lastSequenceNumber = Int64.MaxValue - 5000;
    }
}
