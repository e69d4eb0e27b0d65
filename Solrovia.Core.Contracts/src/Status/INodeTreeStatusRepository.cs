/*
 * Extends node status storage with tree state queries by address and with clearing of undefined
 * states.
 */
using System.Collections.Generic;

namespace Solrovia.Core.Contracts.Status
{
    public interface INodeTreeStatusRepository : INodeStatusRepository
    {
        ICollection<NodeState> GetTreeState(string address);
        void ClearUndefinedStates();
    }
}
