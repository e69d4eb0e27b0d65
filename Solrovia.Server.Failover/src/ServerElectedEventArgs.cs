using System;

namespace Solrovia.Server
{
    /// <summary>
    /// Event args for when the current server has been elected as the primary server.
    /// </summary>
    public class ServerElectedEventArgs : EventArgs 
    {
        /// <summary>
        /// Handed to the new primary as is; these args hold no copy.
        /// </summary>
        private ServerStateData failoverData;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerElectedEventArgs"/> class.
        /// </summary>
        /// <param name="failoverData">The failover data that the newly elected server should store for use by clients.</param>
        public ServerElectedEventArgs(ServerStateData failoverData)
        {
            this.failoverData = failoverData;
            // Always true when constructed; a handler may set it to false.
            this.BecamePrimary = true;
        }

        /// <summary>
        /// Gets the failover data stored by the previous primary server (with additional data added since then in this elected primary server event) that will be sent to the clients on a failover.
        /// </summary>
        /// <value>The failover data.</value>
        public ServerStateData FailoverData
        {
            get { return this.failoverData; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [became primary].
        /// </summary>
        /// <value><c>true</c> if [became primary]; otherwise, <c>false</c>.</value>
        public Boolean BecamePrimary { get; set; }
    }
}
