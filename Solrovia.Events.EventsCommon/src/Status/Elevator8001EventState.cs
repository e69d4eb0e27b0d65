using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    /// <summary>
    /// Represents the state of an elevator node (<see cref="NodeCategory.Elevator"/>:<see cref="NodeType.Default"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each elevator node.
    /// </summary>
    public sealed class Elevator8001EventState : NodeStateBase
    {
        /// <summary>
        /// Node category that this class is used to describe.
        /// </summary>
        public override NodeCategory Category => NodeCategory.Elevator;

        /// <summary>
        /// Gets or sets a value indicating whether the device is in emergency stop or not.
        /// </summary>
        [Category("Panic")]
        public bool EmergencyStop { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the device is operating indepdenently or not.
        /// </summary>
        public bool OperatingIndependently { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the device is security overrided or not.
        /// </summary>
        [Category("Tamper")]
        public bool SecurityOverride { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the device has failed to start or not.
        /// </summary>
        [Category("Fault")]
        public bool StartFail { get; set; }
    }
}
