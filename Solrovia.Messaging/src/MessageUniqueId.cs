using System;
using System.Diagnostics.CodeAnalysis;

using Solrovia.Emcs.MessageBus;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Provides a unique identifier for a message from a series of Solrovia messages.
    /// </summary>
    [CLSCompliant(false)]
    public class MessageUniqueId
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MessageUniqueId"/> class.
        /// </summary>
        public MessageUniqueId()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageUniqueId"/> class.
        /// </summary>
        /// <param name="origin">The origin of the message.</param>
        /// <param name="timeStamp">The timestamp of the message.</param>
        /// <param name="id">The id of the message.</param>
        public MessageUniqueId(BaseLogicalAddress origin, DateTime timeStamp, long id)
        {
            // Origin may be null when no component address has been set, and then the id is
            // reported as empty.
            Origin = origin;
            TimeStamp = timeStamp;
            Id = id;
        }

        /// <summary>
        /// Gets the origin of the message.
        /// </summary>
        public BaseLogicalAddress Origin
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the timestamp of the message.
        /// </summary>
        public DateTime TimeStamp
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the unique id.
        /// </summary>
        public long Id
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets whether the id is empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Empty is decided only by the origin, not by the timestamp or the id.
                return Origin == null || Origin.IsEmpty;
            }
        }

        /// <summary>
        /// Returns a string representation of the unique id.
        /// </summary>
        /// <returns>
        /// The origin, time and id, or an empty string when the id is empty.
        /// </returns>
        public override string ToString()
        {
            if (IsEmpty)
                return string.Empty;

            // hh is a 12-hour clock without AM/PM, and only the id keeps ids distinct. For
            // example, origin A, 14:05:09, id 42 gives "A_02:05:09_42".
            return string.Format("{0}_{1:hh:mm:ss}_{2}", Origin, TimeStamp, Id);
        }
    }
}
