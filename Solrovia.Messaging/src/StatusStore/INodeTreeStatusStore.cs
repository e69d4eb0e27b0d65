using System.Collections.Generic;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Status.Interfaces
{
    /// <summary>
    /// The states of the nodes of a tree (e.g. a protocol service, its ports and the devices on
    /// them), kept by node address.
    /// </summary>
    public interface INodeTreeStatusStore : INodeTreeStatusRepository
    {
        /// <summary>Replaces the tree of nodes whose states are reported.</summary>
        void SetTree(ICollection<NodeTreeItem> nodes);

        /// <summary>The state of the node, Undefined when none has been set.</summary>
        NodeState GetState(string address);

        /// <summary>Keeps the state under its address.</summary>
        void SetState(NodeState state);
    }
}
