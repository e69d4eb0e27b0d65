using System;

namespace Solrovia.Messaging
{
    /// <summary>
    /// A message of the message bus (event, command, response or system message), as the bus,
    /// its subscribers and the message logger handle it.
    /// </summary>
    [CLSCompliant(false)]
    public interface IMessage
    {
        /// <summary>The "name=value;" pairs subscriptions are matched against.</summary>
        string Topic { get; }

        /// <summary>The id that identifies the message across components.</summary>
        string UniqueId { get; }

        long SequenceNumber { get; }

        DateTime UtcTimestamp { get; }

        /// <summary>When the bus first published the message.</summary>
        DateTime FirstTimePublished { get; set; }

        /// <summary>How many messages were queued for the subscriber when this one was delivered.</summary>
        int QueuedMessageCount { get; set; }

        /// <summary>The address the message is mainly about, or null.</summary>
        LogicalAddress GetPrimaryAddress();
    }
}
