// Stand-in for the host database's entities (device types, devices, nodes, node types, events,
// icons, relations) as device handlers see them. They live in memory in a MainDB.
using System;
using System.Collections.Generic;
using System.Linq;
using Solrovia.Unison.Abstractions.Enums;

namespace WELNETEC.DataAccessLayer
{
    /// <summary>A row that is soft-deleted rather than removed.</summary>
    public interface IDeletable
    {
        bool IsDeleted { get; }
    }

    [Flags]
    public enum NodeFlags
    {
        None = 0,
        Disabled = 1,
        IsDeleted = 2,
        IsTemplateObject = 4,
        HasLabel = 8,
        Label = 16,
        NonUnique = 32,
        ActionItem = 64,
        ExportPropertiesVisible = 128,
        ExcludeFromParentHideFlags = 256,
    }

    public class DeviceType
    {
        public Guid DeviceTypeID { get; set; }
        public string Name { get; set; }
    }

    public class Device : IDeletable
    {
        public int Pk { get; set; }
        public string Name { get; set; }
        public DeviceType DeviceType { get; set; }
        public Node RootNode { get; set; }
        public bool IsDeleted { get; set; }
    }

    public class Icon : IDeletable
    {
        public int IconID { get; set; }
        public DeviceType DeviceType { get; set; }
        public System.Drawing.Image Image { get; set; }
        public bool IsDeleted { get; set; }
    }

    public class Event : IDeletable
    {
        public int EventID { get; set; }
        public string Name { get; set; }
        public DeviceType DeviceType { get; set; }
        public EventFlags EventFlags { get; set; }
        public string Group { get; set; }
        public int DefaultValue { get; set; }
        public int IconID { get; set; }
        public int Priority { get; set; }
        public bool IsDeleted { get; set; }

        public override string ToString() => Name;
    }

    public class Method : IDeletable
    {
        public int MethodID { get; set; }
        public string Name { get; set; }
        public DeviceType DeviceType { get; set; }
        public MethodFlags Flags { get; set; }
        public bool IsDeleted { get; set; }
    }

    public class NodeType : IDeletable
    {
        public int Pk => NodeTypeID;
        public int NodeTypeID { get; set; }
        public string Name { get; set; }
        public DeviceType DeviceType { get; set; }
        public NodeTypeFlags Flags { get; set; }
        public int IconID { get; set; }
        public List<NodeTypeEvent> NodeTypeEvents { get; } = new List<NodeTypeEvent>();
        public List<Method> Methods { get; } = new List<Method>();
        public bool IsDeleted { get; set; }

        public override string ToString() => Name;
    }

    public class NodeTypeEvent : IDeletable
    {
        public NodeType NodeType { get; set; }
        public Event Event { get; set; }
        public bool IsDeleted { get; set; }
    }

    public class NodeRelation : IDeletable
    {
        /// <summary>0 until the relation is submitted.</summary>
        public int Pk { get; set; }
        public Node OwnerNode { get; set; }
        public Node TargetNode { get; set; }
        public RelationGlobalType GlobalType { get; set; }
        public string Name { get; set; }
        public bool IsDeleted { get; set; }
    }

    public class Node : IDeletable
    {
        public readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

        public int Pk { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        public string DesignerGroup { get; set; }
        public NodeType NodeType { get; set; }
        public int NodeType_fk => NodeType.Pk;
        public NodeFlags NodeFlags { get; set; }
        public Device Device { get; set; }
        public Node Parent { get; set; }
        public NodeCollection ChildNodes { get; } = new NodeCollection();

        public bool IsDeleted
        {
            get { return (NodeFlags & NodeFlags.IsDeleted) != 0; }
            set { NodeFlags = value ? NodeFlags | NodeFlags.IsDeleted : NodeFlags & ~NodeFlags.IsDeleted; }
        }

        public bool Enabled => (NodeFlags & NodeFlags.Disabled) == 0;

        public Node RootNode => Parent == null ? this : Parent.RootNode;

        /// <summary>The primary keys from the root down to this node, e.g. "/1/4/9/".</summary>
        public string TreePath => (Parent == null ? "/" : Parent.TreePath) + Pk + "/";

        public int GetPk() => Pk;

        public PPageData<T> GetPropertyPageData<T>(MainDB pDB) where T : struct
        {
            return new PPageData<T>(this, pDB);
        }

        /// <summary>The node at that depth of this node's tree path (0: the root).</summary>
        public Node FindNodeByTreePathIndex(MainDB pDB, int iIndex)
        {
            var pPath = new List<Node>();
            for (Node n = this; n != null; n = n.Parent)
                pPath.Insert(0, n);
            return iIndex < pPath.Count ? pPath[iIndex] : null;
        }

        /// <summary>The members of this zone.</summary>
        public IQueryable<Node> GetZoneMembers(NodeTable pNodes) => pNodes.GetZoneMembers(this);

        public int GetChildCount(MainDB pDB) => ChildNodes.Count(n => !n.IsDeleted);

        /// <summary>The names from the root (or from below it) down to this node, "A\B\C".</summary>
        public string GetTreePathName(bool bWithRoot)
        {
            var names = new List<string>();
            for (Node n = this; n != null && (bWithRoot || n.Parent != null); n = n.Parent)
                names.Insert(0, n.Name);
            return string.Join("\\", names);
        }

        public override string ToString() => Name;
    }

    public static class DeletableExtensions
    {
        public static IEnumerable<T> NotDeleted<T>(this IEnumerable<T> pItems) where T : IDeletable
        {
            return pItems.Where(p => !p.IsDeleted);
        }

        public static IQueryable<T> NotDeleted<T>(this IQueryable<T> pItems) where T : IDeletable
        {
            return pItems.Where(p => !p.IsDeleted);
        }

        /// <summary>The rows as they stand now (a snapshot the caller may change the table under).</summary>
        public static List<T> Recent<T>(this IEnumerable<T> pItems)
        {
            return pItems.ToList();
        }
    }

    /// <summary>The children of a node, also queryable as a table is.</summary>
    public class NodeCollection : List<Node>, IQueryable<Node>
    {
        private IQueryable<Node> Snapshot => new List<Node>(this).AsQueryable();

        public Type ElementType => typeof(Node);
        public System.Linq.Expressions.Expression Expression => Snapshot.Expression;
        public IQueryProvider Provider => Snapshot.Provider;
    }
}
