using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    /// <summary>
    /// Represents the state of an 8001 reader device (<see cref="NodeCategory.Reader"/>:<see cref="NodeType.Default"/>:<see cref="EventType.Momentary"/>).
    /// Note that a separate instance of this object exists for each 8001 reader node.
    /// </summary>
    public sealed class Reader8001MomentaryState : NodeStateBase
    {
        /// <summary>
        /// Node category that this class is used to describe.
        /// </summary>
        public override NodeCategory Category => NodeCategory.Reader;

        /// <summary>
        /// Gets or sets a value indicating whether a user has been denied access due to inactivity timeouts or not.
        /// </summary>
        public bool AccessDeniedInactivityTimeout { get; set; }
    }
}
