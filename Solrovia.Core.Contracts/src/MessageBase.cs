/*
 * Holds the id, category, addresses and UTC timestamp that every message carries, and leaves each
 * subclass to build its own Topic string.
 */
using System;

namespace Solrovia.Core.Contracts
{
    public abstract class MessageBase : IMessageBase
    {
        public abstract string Topic { get; }

        public long Id { get; set; }

        public NodeCategory Category { get; set; }

        public string Address { get; set; }

        public string SourceAddress { get; set; }

        public DateTime UtcTimestamp { get; set; }
    }
}
