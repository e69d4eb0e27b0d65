using System;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    /// <summary>
    /// Carries a message that no handler dealt with, plus its source, so a subscriber can claim it.
    /// </summary>
    public class UnhandledMessageEventArgs : EventArgs
    {
        private readonly IncomingMessage unhandledMessage;
        private readonly LogicalAddress sourceAddress;
        /// <summary>
        /// Starts false; a subscriber sets it through MarkDataProcessed, and it never goes back to
        /// false.
        /// </summary>
        private bool dataProcessed = false;

        /// <summary>
        /// Create a new event args object with the specified data
        /// </summary>
        /// <param name="unhandledMessage">The message itself</param>
        /// <param name="sourceAddress">The source of the message</param>
        public UnhandledMessageEventArgs(IncomingMessage unhandledMessage, LogicalAddress sourceAddress)
        {
            this.unhandledMessage = unhandledMessage;
            this.sourceAddress = sourceAddress;
        }

        /// <summary>
        /// Do not print the unhandled message warning
        /// </summary>
        public void MarkDataProcessed()
        {
            // One-way flag, so any one subscriber marking the message suppresses the warning for
            // all of them.
            dataProcessed = true;
        }

        /// <summary>
        /// The message which was not handled.
        /// </summary>
        public IncomingMessage UnhandledMessage
        {
            get { return unhandledMessage; }
        }

        /// <summary>
        /// Whether the message has been processed.
        /// </summary>
        public bool WasDataProcessed
        {
            get { return dataProcessed; }
        }

        /// <summary>
        /// Where the message came from.
        /// </summary>
        public LogicalAddress SourceAddress
        {
            get { return sourceAddress; }
        }
    }
}
