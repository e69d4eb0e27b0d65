using System;
using System.Threading;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    /// <summary>
    /// Contains the event arguments for an inbound one way message.  The eventhandlers are passed these event arguments so that
    /// the eventhandler can set the AutoResetEvent objects.  Any thread waiting for this message (via the WaitForMessageEvent method)
    /// is then resumed.
    /// </summary>
    public class OneWayMessageEventArgs : EventArgs
    {
        /// <summary>
        /// The message and both events are null until whoever raises the event sets them.
        /// </summary>
        IMessage message;
        /// <summary>
        /// Each AutoResetEvent releases one waiting thread for each Set, then resets itself.
        /// </summary>
        AutoResetEvent succeededEvent;
        AutoResetEvent failedEvent;

        /// <summary>
        /// Constructor
        /// </summary>
        public OneWayMessageEventArgs() : base()
        {
        }

        /// <summary>
        /// The associated Solrovia message
        /// </summary>
        public IMessage Message
        {
            // A handler should set only one of the two events, depending on how the message turned
            // out.
            get { return message; }
            set { message = value; }
        }
        /// <summary>
        /// The AutoResetEvent for a succeeded event
        /// </summary>
        public AutoResetEvent SucceededEvent
        {
            get { return succeededEvent; }
            set { succeededEvent = value; }
        }
        /// <summary>
        /// The AutoResetEvent for a failed event
        /// </summary>
        public AutoResetEvent FailedEvent
        {
            get { return failedEvent; }
            set { failedEvent = value; }
        }
    }
}
