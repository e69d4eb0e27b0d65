/*
 * A serializable IMessage whose only content is an IP end point, an object type and an object
 * identifier. The interface members that other messages fill return fixed values here: sequence
 * number 0, a null payload, an empty topic and a null primary address. Both constructors capture
 * the creation time in UTC, and it cannot change afterwards. FirstTimePublished,
 * QueuedMessageCount and UniqueId are left for callers to set.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Net;

    /// <summary>
    /// Acknowledgement message using an alternate end point that will allow the Pipe to determine if a client is still 
    /// active after a restart of the MessageBus
    /// </summary>
    [Serializable]
    public sealed class HealthCheckMessage : IMessage
    {
        private DateTime firstTimePublished;

        private readonly IPEndPoint endPoint;
        private readonly Type objectType;
        private readonly string objectUId;

        private readonly DateTime utcTimestamp;

        public long SequenceNumber
        {
            get
            {
                // Every instance reports 0, so UniqueIdAsString prints msgSeqId=0; unless UniqueId
                // has been set.
                return 0L;
            }
        }

        public DateTime UtcTimestamp
        {
            get
            {
                return this.utcTimestamp;
            }
        }

        public byte[] Payload
        {
            get
            {
                // Callers get null here, not an empty array.
                return null;
            }
        }

        public string Topic
        {
            get
            {
                return string.Empty;
            }
        }

        public DateTime FirstTimePublished
        {
            get
            {
                return firstTimePublished;
            }

            set
            {
                this.firstTimePublished = value;
            }
        }

        /// <summary>
        /// Reads always return true; assignments have no effect.
        /// </summary>
        public bool IsCritical
        {
            get
            {
                return true;
            }

            set
            {
                // ignored, leave at critical
            }
        }

        public int QueuedMessageCount { get; set; }

        public string UniqueId { get; set; }

        public HealthCheckMessage(IPEndPoint endPoint, Type objectType, string objectUId)
        {
            this.endPoint = endPoint;
            this.objectType = objectType;
            this.objectUId = objectUId;

            // The field is readonly, so UtcTimestamp reflects construction time.
            // FirstTimePublished is a separate, settable value.
            utcTimestamp = DateTime.UtcNow;
        }

        public HealthCheckMessage()
        {
            // Only the timestamp is set; EndPoint, ObjectType and ObjectUId stay null.
            utcTimestamp = DateTime.UtcNow;
        }

        public void MakeSnapshot(string description)
        {
            // ignored, used internally by MessageBus for debugging only.
        }

        public LogicalAddress GetPrimaryAddress()
        {
            // No logical address is attached, so callers receive null.
            return null;
        }

        public IPEndPoint EndPoint
        {
            get
            {
                return this.endPoint;
            }
        }

        public Type ObjectType
        {
            get
            {
                return this.objectType;
            }
        }

        public string ObjectUId
        {
            get
            {
                return this.objectUId;
            }
        }
    }
}
