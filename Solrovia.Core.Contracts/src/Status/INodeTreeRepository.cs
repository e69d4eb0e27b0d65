/*
 * Node tree store keyed by string address, where GetById and GetAll each return a collection of
 * items.
 */
using System.Collections.Generic;

namespace Solrovia.Core.Contracts.Status
{
    public interface INodeTreeRepository : IRepository<ICollection<NodeTreeItem>, string>
    {
        ICollection<NodeTreeItem> GetAll();
    }
}
