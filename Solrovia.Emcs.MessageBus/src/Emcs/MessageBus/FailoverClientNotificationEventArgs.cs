/*
 * Event data for a failover client notification: the caller's endpoint, a raw byte payload and an
 * untyped context object. All three are set once by the constructor. The payload array is kept as
 * the reference passed in.
 */
using System;
using System.Net;

namespace Solrovia.Emcs.MessageBus
{
    public class FailoverClientNotificationEventArgs : EventArgs
    {
        private readonly object context;
        private readonly EndPoint callerEndPoint;
        private readonly byte[] payload;

        public FailoverClientNotificationEventArgs(EndPoint callerEndPoint,  byte[] payload, object context)
        {
            this.callerEndPoint = callerEndPoint;
            this.payload = payload;
            this.context = context;
        }

        public EndPoint CallerEndPoint { get { return this.callerEndPoint; } }
        public byte[] Payload { get { return this.payload; } }
        public object Context { get { return this.context; } }
    }
}
