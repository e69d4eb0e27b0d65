using System.Collections.Generic;
using System.Linq;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Status
{
    /// <summary>
    /// Keeps the items of a node tree by address. <see cref="GetById"/> gives the item with its
    /// descendants.
    /// </summary>
    public class NodeTreeStore : INodeTreeRepository
    {
        private readonly object sync = new object();
        private List<NodeTreeItem> items = new List<NodeTreeItem>();

        /// <summary>Replaces the tree by the given items.</summary>
        public void Add(ICollection<NodeTreeItem> data)
        {
            lock (sync)
            {
                items = data == null ? new List<NodeTreeItem>() : new List<NodeTreeItem>(data);
            }
        }

        public ICollection<NodeTreeItem> GetAll()
        {
            lock (sync)
            {
                return new List<NodeTreeItem>(items);
            }
        }

        /// <summary>The item of the address followed by its descendants; empty when it is not in the tree.</summary>
        public ICollection<NodeTreeItem> GetById(string id)
        {
            var result = new List<NodeTreeItem>();
            NodeTreeItem root;
            lock (sync)
            {
                root = items.FirstOrDefault(item => item.Address == id);
            }

            if (root != null)
                addWithDescendants(root, result);
            return result;
        }

        private static void addWithDescendants(NodeTreeItem item, ICollection<NodeTreeItem> result)
        {
            if (result.Contains(item))
                return;

            result.Add(item);
            if (item.Children != null)
            {
                foreach (var child in item.Children)
                    addWithDescendants(child, result);
            }
        }
    }
}
