using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    /// <summary>
    /// Represents the state of a floor node (<see cref="NodeCategory.Floor"/>:<see cref="NodeType.Default"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each floor node.
    /// </summary>
    public sealed class Floor8001EventState : NodeStateBase
    {
        /// <summary>
        /// Node category that this class is used to describe.
        /// </summary>
        public override NodeCategory Category => NodeCategory.Floor;

        /// <summary>
        /// Gets or sets a value indicating whether the device is locked or not.
        /// </summary>
        public bool Lock { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whetherthe device is unlocked or not.
        /// </summary>
        public bool Unlock { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the device has been overriden or not.
        /// </summary>
        public bool LevelOverride { get; set; }
    }
}
