/*
 * Tree node linked to its Parent and Children; nothing here keeps the two links consistent, and
 * Children may be null.
 */
using System.Collections.Generic;

namespace Solrovia.Core.Contracts.Status
{
    public class NodeTreeItem
    {
        public string Address { get; set; }

        public string NodeType { get; set; }

        public string Name { get; set; }

        public NodeTreeItem Parent { get; set; }

        public ICollection<NodeTreeItem> Children { get; set; }
    }
}
