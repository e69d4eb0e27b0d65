using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon.Status
{
    /// <summary>
    /// Represents the state of an area node (<see cref="NodeCategory.Area"/>:<see cref="NodeType.Default"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each area node.
    /// </summary>
    public sealed class AreaEventState : NodeStateBase
    {
        /// <summary>
        /// Node category that this class is used to describe.
        /// </summary>
        public override NodeCategory Category => NodeCategory.Area;

        /// <summary>
        /// Gets or sets a value indicating whether the area is armed (true) or whether it is disarmed (false).
        /// </summary>
        [DefaultValue(false)]
        public bool Arm { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the area is experiencing a duress alarm or not.
        /// </summary>
        [DefaultValue(false)]
        public bool Duress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the area is in test mode or not.
        /// </summary>
        [DefaultValue(false)]
        public bool Test { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the area has a confirmed alarm or not.
        /// </summary>
        [DefaultValue(false)]
        public bool ConfirmedAlarm { get; set; }
    }
}
