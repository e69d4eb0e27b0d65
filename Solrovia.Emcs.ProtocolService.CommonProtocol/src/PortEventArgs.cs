/*
 * Immutable event arguments for port events, pairing a ConnectionEventType with a restore flag;
 * both are fixed at construction and exposed through read-only properties.
 */
using System;
using Solrovia.Messaging;
using Solrovia.Threading;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public sealed class PortEventArgs : EventArgs
    {
        private readonly ConnectionEventType eventType;
        private readonly bool restore;

        public PortEventArgs(ConnectionEventType eventType, bool restore)
        {
            this.eventType = eventType;
            this.restore = restore;
        }

        public ConnectionEventType EventType
        {
            get { return eventType; }
        }

        public bool Restore
        {
            get { return restore; }
        }
    }

}
