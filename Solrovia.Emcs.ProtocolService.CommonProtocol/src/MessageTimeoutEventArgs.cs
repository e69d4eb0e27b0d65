/*
 * Abstract event arguments carrying the timed-out message of type T; the parameterless constructor
 * leaves ElapsedMessage at its default until it is set.
 */
using System;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    /// <summary>
    /// Arguments for Session timeout events.
    /// </summary>
    public abstract class MessageTimeoutEventArgs<T> : EventArgs
    {
        protected MessageTimeoutEventArgs() { }

        protected MessageTimeoutEventArgs(T message)
        {
            ElapsedMessage = message;
        }

        public T ElapsedMessage { get; set; }
    }
}
