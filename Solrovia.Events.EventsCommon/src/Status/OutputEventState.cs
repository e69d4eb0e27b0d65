using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon.Status
{
    /// <summary>
    /// Represents the state of an output node (<see cref="NodeCategory.Output"/>:<see cref="NodeType.Default"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each output node.
    /// </summary>
    public sealed class OutputEventState : NodeStateBase
    {
        /// <summary>
        /// Node category that this class is used to describe.
        /// </summary>
        public override NodeCategory Category => NodeCategory.Output;

        /// <summary>
        /// Gets or sets a value indicating whether the output is active or not.
        /// </summary>
        [DefaultValue(false)]
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the output is isolated or not.
        /// </summary>
        [DefaultValue(false)]
        public bool Isolate { get; set; }
    }
}
