using System;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.MessageBus
{
    /// <summary>
    /// An exception that occurred in the core message bus code.
    /// </summary>
    [Serializable]
    public class MessageBusException : Exception
    {
        /// <summary>
        /// An exception that occurred in the core message bus code.
        /// </summary>
        public MessageBusException()
        {
        }

        /// <summary>
        /// An exception that occurred in the core message bus code.
        /// </summary>
        public MessageBusException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// An exception that occurred in the core message bus code.
        /// </summary>
        public MessageBusException(string format, params object[] args)
            : base(string.Format(format, args))
        {
        }

        /// <summary>
        /// An exception that occurred in the core message bus code.
        /// </summary>
        public MessageBusException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageBusException"/> class with serialized data.
        /// </summary>
        protected MessageBusException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
