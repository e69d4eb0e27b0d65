using System;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Configuration
{
    /// <summary>
    /// Indicates the connection type
    /// </summary>
    public enum Connection
    {
        /// <summary>
        /// Connect via TCP IP
        /// </summary>
        TcpIP,

        /// <summary>
        /// Connect via Serial
        /// </summary>
        Serial,

        /// <summary>
        /// Connect via Dialup link
        /// </summary>
        Dialup
    }

    /// <summary>
    /// Indicates the port connection priority
    /// </summary>
    public enum Priority
    {
        /// <summary>
        /// Port to use for connect if possible
        /// </summary>
        Primary,

        /// <summary>
        /// Port to use as secondary 
        /// </summary>
        Secondary,

        /// <summary>
        /// Port to use as tertiary
        /// </summary>
        Tertiary
    }

    /// <summary>
    /// State of connection to site.
    /// </summary>
    public enum Delivery
    {
        /// <summary>
        /// Connect immediately if not connected
        /// </summary>
        ImmediateConnect,

        /// <summary>
        /// Queue if connection unavailable
        /// </summary>
        CanQueue,

        /// <summary>
        /// Fail if no connection available
        /// </summary>
        OnlyIfConnected
    }

    /// <summary>
    /// A structure to hold the routing information.
    /// </summary>
    public class RoutingInfo
    {
        /// <summary>
        /// Gets or sets the controller id.
        /// </summary>
        /// <remarks>
        /// Note: This is the id specified in the configuration database. EMCS has to support the fact
        /// that this will be a 64 bit number in the future.
        /// </remarks>
        /// <value>The controller id.</value>
        public int ControllerId { get; set; }

        /// <summary>
        /// Gets or sets the retry timeout.
        /// </summary>
        /// <value>The retry timeout.</value>
        public TimeSpan RetryTimeout { get; set; }

        /// <summary>
        /// Gets or sets the routing address.
        /// </summary>
        /// <value>The routing address.</value>
        public RoutingAddress RoutingAddress { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        public RoutingState State { get; set; }
    }
}
