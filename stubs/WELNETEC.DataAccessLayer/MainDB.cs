// Stand-in for the host's main database context: the tables a device handler reads and writes,
// kept in memory, with the queries the handlers call on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solrovia.Unison.Abstractions.Enums;
using WELNETEC.Devices.Reserved;

namespace WELNETEC.DataAccessLayer
{
    public class Table<T> : IQueryable<T>
    {
        protected readonly List<T> m_pRows = new List<T>();

        public void Add(T pRow)
        {
            lock (m_pRows) m_pRows.Add(pRow);
        }

        public IEnumerator<T> GetEnumerator()
        {
            lock (m_pRows) return m_pRows.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private IQueryable<T> Snapshot
        {
            get { lock (m_pRows) return m_pRows.ToList().AsQueryable(); }
        }

        public Type ElementType => typeof(T);
        public System.Linq.Expressions.Expression Expression => Snapshot.Expression;
        public IQueryProvider Provider => Snapshot.Provider;
    }

    public class EventTable : Table<Event>
    {
        private readonly DeviceType m_pReservedType = new DeviceType { DeviceTypeID = Guid.Empty, Name = "Reserved" };

        /// <summary>The host's own event of that kind (made on first use, shared by all device types).</summary>
        public Event GetReservedEvent(ReservedEvent eEvent)
        {
            lock (m_pRows)
            {
                Event pEvent = m_pRows.FirstOrDefault(e => e.DeviceType == m_pReservedType && e.EventID == (int)eEvent);
                if (pEvent == null)
                {
                    pEvent = new Event { EventID = (int)eEvent, Name = eEvent.ToString(), DeviceType = m_pReservedType };
                    m_pRows.Add(pEvent);
                }
                return pEvent;
            }
        }
    }

    public class IconTable : Table<Icon>
    {
        public Icon GetIconByID(DeviceType pDeviceType, Enum eIcon)
        {
            int id = Convert.ToInt32(eIcon);
            return this.FirstOrDefault(i => i.DeviceType == pDeviceType && i.IconID == id);
        }
    }

    public class NodeTable : Table<Node>
    {
        private readonly MainDB m_pDB;
        private int m_iNextPk = 1;

        public NodeTable(MainDB pDB)
        {
            m_pDB = pDB;
        }

        /// <summary>Adds a node under its parent and gives it its key.</summary>
        public Node Insert(Node pNode)
        {
            lock (m_pRows)
            {
                pNode.Pk = m_iNextPk++;
                m_pRows.Add(pNode);
            }
            pNode.Parent?.ChildNodes.Add(pNode);
            return pNode;
        }

        public Node FindEntityById(int iPk) => this.FirstOrDefault(n => n.Pk == iPk);

        public Node FindRootNode(Device pDevice) => pDevice.RootNode;

        private static IEnumerable<Node> Below(Node pParent, bool bRecursive)
        {
            foreach (Node pChild in pParent.ChildNodes.ToList())
            {
                yield return pChild;
                if (bRecursive)
                    foreach (Node n in Below(pChild, true))
                        yield return n;
            }
        }

        public IQueryable<Node> FindNodesByTypes(Node pParent, bool bRecursive, params NodeType[] pTypes)
        {
            return Below(pParent, bRecursive).Where(n => pTypes.Contains(n.NodeType)).ToList().AsQueryable();
        }

        /// <summary>The nodes below pParent whose property pDesc (of their node type) has the value.</summary>
        public IQueryable<Node> FindNodesByPPageData(Node pParent, bool bRecursive, object value, NodeTypeParamDesc pDesc)
        {
            return Below(pParent, bRecursive).Where(n => n.NodeType == pDesc.NodeType && Equals(m_pDB.GetNodeParam(n, pDesc.DescID), value)).ToList().AsQueryable();
        }

        public IQueryable<Node> GetZoneMembers(Node pZone)
        {
            return m_pDB.NodeRelations.Where(r => !r.IsDeleted && r.OwnerNode == pZone && r.GlobalType == RelationGlobalType.ZoneMember).Select(r => r.TargetNode).ToList().AsQueryable();
        }

        public IEnumerable<Node> GetZonesByMember(Node pMember, Node pRoot)
        {
            return m_pDB.NodeRelations.Where(r => !r.IsDeleted && r.TargetNode == pMember && r.GlobalType == RelationGlobalType.ZoneMember
                && r.OwnerNode.TreePath.StartsWith(pRoot.TreePath)).Select(r => r.OwnerNode);
        }

        /// <summary>Makes pMember a member of the zone; the relation has key 0 until it is submitted.</summary>
        public NodeRelation SetZoneMember(Node pZone, Node pMember, string strName = "")
        {
            NodeRelation pRelation = m_pDB.NodeRelations.FirstOrDefault(r => !r.IsDeleted && r.OwnerNode == pZone && r.TargetNode == pMember && r.GlobalType == RelationGlobalType.ZoneMember);
            if (pRelation == null)
            {
                pRelation = new NodeRelation { OwnerNode = pZone, TargetNode = pMember, GlobalType = RelationGlobalType.ZoneMember, Name = strName };
                m_pDB.NodeRelations.Add(pRelation);
            }
            return pRelation;
        }

        public void RemoveZoneMember(Node pZone, Node pMember)
        {
            RemoveNodeRelation(pZone, pMember, RelationGlobalType.ZoneMember);
        }

        public void RemoveNodeRelation(Node pOwner, Node pTarget, RelationGlobalType eType)
        {
            foreach (NodeRelation r in m_pDB.NodeRelations.Where(r => !r.IsDeleted && r.OwnerNode == pOwner && r.TargetNode == pTarget && r.GlobalType == eType))
                r.IsDeleted = true;
        }
    }

    public class MainDB
    {
        private readonly List<NodeTypeParamDesc> m_pParamDescs = new List<NodeTypeParamDesc>();

        public MainDB()
        {
            Nodes = new NodeTable(this);
        }

        public EventTable Events { get; } = new EventTable();
        public NodeTable Nodes { get; }
        public IconTable Icons { get; } = new IconTable();
        public Table<Device> Devices { get; } = new Table<Device>();
        public Table<DeviceType> DeviceTypes { get; } = new Table<DeviceType>();
        public Table<NodeType> NodeTypes { get; } = new Table<NodeType>();
        public Table<Method> Methods { get; } = new Table<Method>();
        public Table<NodeRelation> NodeRelations { get; } = new Table<NodeRelation>();

        /// <summary>The SQL commands handed to the database (this in-memory stand-in runs no SQL).</summary>
        public List<string> ExecutedCommands { get; } = new List<string>();

        /// <summary>The number of SubmitChanges calls (the in-memory rows are current at once).</summary>
        public int SubmitCount { get; private set; }

        public int ExecuteCommand(string strCommand, params object[] pParameters)
        {
            lock (ExecutedCommands) ExecutedCommands.Add(string.Format(strCommand, pParameters));
            return 0;
        }

        private int m_iNextRelationPk = 1;

        public void SubmitChanges()
        {
            SubmitCount++;
            foreach (NodeRelation r in NodeRelations.Where(r => r.Pk == 0))
                r.Pk = m_iNextRelationPk++;
        }

        public NodeTypeParamDesc GetNodeTypeParamDesc(NodeType pNodeType, int iDescID)
        {
            lock (m_pParamDescs) return m_pParamDescs.FirstOrDefault(d => d.NodeType == pNodeType && d.DescID == iDescID);
        }

        public NodeTypeParamDesc SetNodeTypeParamDesc(NodeType pNodeType, int iDescID, string strName, object pDefault)
        {
            NodeTypeParamDesc pDesc = GetNodeTypeParamDesc(pNodeType, iDescID);
            if (pDesc == null)
            {
                pDesc = new NodeTypeParamDesc { NodeType = pNodeType, DescID = iDescID };
                lock (m_pParamDescs) m_pParamDescs.Add(pDesc);
            }
            pDesc.Name = strName;
            pDesc.DefaultValue = pDefault;
            return pDesc;
        }

        /// <summary>A node's property value, or its node type's default.</summary>
        public object GetNodeParam(Node pNode, int iDescID)
        {
            object value;
            if (pNode.Properties.TryGetValue(iDescID.ToString(), out value))
                return value;
            return GetNodeTypeParamDesc(pNode.NodeType, iDescID)?.DefaultValue;
        }
    }
}
