using System.Collections.Generic;
using System.Linq;
using Solrovia.Core.Contracts.Status;
using Solrovia.Status.Interfaces;

namespace Solrovia.Status
{
    /// <summary>
    /// Keeps the state of each node by address, and reports the states of a node and the nodes
    /// under it in the tree. A node without a state reports <see cref="NodeState.Undefined"/>.
    /// </summary>
    public class NodeTreeStatusStore : INodeTreeStatusStore
    {
        private readonly INodeTreeRepository tree;
        private readonly Dictionary<string, NodeState> states = new Dictionary<string, NodeState>();

        public NodeTreeStatusStore(INodeTreeRepository tree)
        {
            this.tree = tree;
        }

        public void SetTree(ICollection<NodeTreeItem> nodes)
        {
            tree.Add(nodes);
        }

        /// <summary>A copy of the kept state, or an Undefined state for the address.</summary>
        public NodeState GetState(string address)
        {
            lock (states)
            {
                NodeState state;
                if (address != null && states.TryGetValue(address, out state))
                    return copy(state);
            }

            return new NodeState { Address = address, State = NodeState.Undefined };
        }

        public void SetState(NodeState state)
        {
            lock (states)
            {
                states[state.Address] = copy(state);
            }
        }

        /// <summary>The states of the node of the address and of every node under it.</summary>
        public ICollection<NodeState> GetTreeState(string address)
        {
            return tree.GetById(address).Select(item => GetState(item.Address)).ToList();
        }

        /// <summary>Forgets the states that are still Undefined.</summary>
        public void ClearUndefinedStates()
        {
            lock (states)
            {
                foreach (var address in states.Where(entry => entry.Value.State == NodeState.Undefined).Select(entry => entry.Key).ToList())
                    states.Remove(address);
            }
        }

        public NodeState GetById(string id)
        {
            return GetState(id);
        }

        public void Add(NodeState data)
        {
            SetState(data);
        }

        private static NodeState copy(NodeState state)
        {
            var result = new NodeState { Address = state.Address, State = state.State };
            result.SetExtendedStates(state.GetExtendedStates());
            return result;
        }
    }
}
