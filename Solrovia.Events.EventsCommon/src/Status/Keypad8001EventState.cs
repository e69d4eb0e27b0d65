using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    /// <summary>
    /// Represents the state of an 8001/ACM keypad (<see cref="NodeCategory.Keypad"/>:<see cref="NodeType.Default"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each 8001/ACM keypad node.
    /// </summary>
    public sealed class Keypad8001EventState : NodeStateBase
    {
        /// <summary>
        /// Node category that this class is used to describe.
        /// </summary>
        public override NodeCategory Category => NodeCategory.Keypad8001;

        /// <summary>
        /// Gets or sets a value indicating whether the keypad is in lockout or not.
        /// </summary>
        public bool Lockout { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the keypad has a duress alarm or not.
        /// </summary>
        [Category("Assault")]
        public bool Duress { get; set; }
    }
}
