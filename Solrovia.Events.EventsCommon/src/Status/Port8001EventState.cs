using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    /// <summary>
    /// Represents the state of an 8001 port (<see cref="NodeCategory.Port"/>:<see cref="NodeType.Default"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each 8001 port node.
    /// </summary>
    public sealed class Port8001EventState : NodeStateBase
    {
        /// <summary>
        /// Node category that this class is used to describe.
        /// </summary>
        public override NodeCategory Category => NodeCategory.Port;

        /// <summary>
        /// Gets or sets a value indicating whether the port is offline or not.
        /// </summary>
        [Category("Communication")]
        public bool Offline { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the port has experienced a general failure or not.
        /// </summary>
        [Category("Fault")]
        public bool GeneralFail { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the port has experienced a lan disconnect or not.
        /// </summary>
        public bool LanDisconnect { get; set; }
    }
}
