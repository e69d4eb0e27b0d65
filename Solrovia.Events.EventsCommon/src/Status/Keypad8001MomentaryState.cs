using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    /// <summary>
    /// Represents the state of an 8001/ACM keypad device (<see cref="NodeCategory.Keypad8001"/>:<see cref="NodeType.Default"/>:<see cref="EventType.Momentary"/>).
    /// Note that a separate instance of this object exists for each 8001/ACM keypad node.
    /// </summary>
    public sealed class Keypad8001MomentaryState : NodeStateBase
    {
        /// <summary>
        /// Node category that this class is used to describe.
        /// </summary>
        public override NodeCategory Category => NodeCategory.Keypad8001;

        /// <summary>
        /// Gets or sets a value indicating whether a user has been denied access due to inactivity timeouts or not.
        /// </summary>
        public bool AccessDeniedInactivityTimeout { get; set; }
    }
}
