using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    /// <summary>
    /// Represents the state of an 8001 port device (<see cref="NodeCategory.Port"/>:<see cref="NodeType.Default"/>:<see cref="EventType.Momentary"/>).
    /// Note that a separate instance of this object exists for each 8001 port node.
    /// </summary>
    public sealed class Port8001MomentaryState : NodeStateBase
    {
        /// <summary>
        /// Node category that this class is used to describe.
        /// </summary>
        public override NodeCategory Category => NodeCategory.Port;

        /// <summary>
        /// Gets or sets a value indicating whether the port has connected by dial in or not.
        /// </summary>
        public bool DialInConnect { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the port has connected by dial out or not.
        /// </summary>
        public bool DialOutConnect { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the port has looped or echoed or not.
        /// </summary>
        public bool LoopedBackOrEchoed { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the port has experienced excessive errors or not.
        /// </summary>
        public bool ExcessiveErrors { get; set; }
    }
}
