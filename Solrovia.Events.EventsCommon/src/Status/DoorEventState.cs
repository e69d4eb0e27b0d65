using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon.Status
{
    /// <summary>
    /// Represents the state of a door node (<see cref="NodeCategory.Door"/>:<see cref="NodeType.Default"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each door node.
    /// </summary>
    public sealed class DoorEventState : NodeStateBase
    {
        /// <summary>
        /// Node category that this class is used to describe.
        /// </summary>
        public override NodeCategory Category => NodeCategory.Door;

        /// <summary>
        /// Gets or sets a value indicating whether the door is forced or not.
        /// </summary>
        [DefaultValue(false)]
        public bool Force { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the door is ajar or no.
        /// </summary>
        [DefaultValue(false)]
        public bool Ajar { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the door is isolated or not.
        /// </summary>
        [DefaultValue(false)]
        public bool Isolate { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the door has contact trouble or not.
        /// </summary>
        [DefaultValue(false)]
        public bool ContactTrouble { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the door has strike trouble or not.
        /// </summary>
        [DefaultValue(false)]
        public bool StrikeTrouble { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the door has spare trouble or not.
        /// </summary>
        [DefaultValue(false)]
        public bool SpareTrouble { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the door has egress trouble or not.
        /// </summary>
        [DefaultValue(false)]
        public bool EgressTrouble { get; set; }
    }
}
