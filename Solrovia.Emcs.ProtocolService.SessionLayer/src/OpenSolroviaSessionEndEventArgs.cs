using System;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    /// <summary>
    /// Identifies which session ended, by CID and remote address.
    /// </summary>
    internal class OpenSolroviaSessionEndEventArgs : EventArgs
    {
        private readonly long sessionId;
        private readonly LogicalAddress remoteAddress;
        /// <summary>
        /// Gets the session id.
        /// </summary>
        /// <value>The session id.</value>
        public long SessionId
        {
            get { return this.sessionId; }
        }

        /// <summary>
        /// Gets the remote address.
        /// </summary>
        /// <value>The remote address.</value>
        public LogicalAddress RemoteAddress
        {
            get { return this.remoteAddress; }
        }

        public OpenSolroviaSessionEndEventArgs(long sessionId, LogicalAddress remoteAddress)
        {
            this.sessionId = sessionId;
            this.remoteAddress = remoteAddress;
        }
    }
}
