using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    /// <summary>
    /// Represents the state of a 8001/ ACM 'floor in service' device (<see cref="NodeCategory.Floor"/>:<see cref="NodeType.Default"/>:<see cref="EventType.Momentary"/>).
    /// Note that a separate instance of this object exists for each 8001/ACM floor node.
    /// </summary>
    public sealed class Floor8001MomentaryState : NodeStateBase
    {
        /// <summary>
        /// Node category that this class is used to describe.
        /// </summary>
        public override NodeCategory Category => NodeCategory.Floor;
    }
}
