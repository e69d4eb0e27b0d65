// Stand-in for the building-management host (Solrovia.Unison): a task that builds or updates a
// part of the node tree from a list of items (created, then their settings saved, in the order
// they were added), on the device's local thread after the method call that made it.
using System;
using System.Collections.Generic;
using System.Linq;
using WELNETEC.DataAccessLayer;
using WELNETEC;

namespace WELNETEC.Devices
{
    public class NodeGenerateData
    {
        public NodeGenerateData(NodeType pNodeType, string strName)
        {
            NodeType = pNodeType;
            Name = strName;
        }

        public NodeType NodeType { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        public string Description { get; set; }
        /// <summary>The node made or found for this item.</summary>
        public Node Node { get; set; }
        /// <summary>The node the item goes under (the parent item's node, or the task's root).</summary>
        public Node ParentNode { get; set; }
        public NodeGenerateData ParentData { get; set; }
    }

    public abstract class NodeGenerateTask<TDevice, TData>
        where TDevice : BaseDevice
        where TData : NodeGenerateData
    {
        private readonly List<TData> m_pTasks = new List<TData>();
        private readonly MethodCallData m_pCall;
        private bool m_bCanceled;

        protected NodeGenerateTask(TDevice pDevice, MethodCallData pData)
        {
            Device = pDevice;
            MainDB = pDevice.MainDB;
            m_pCall = pData;
            RootParentNode = pData.Node;
            pDevice.RunInLocalThread(Run);
        }

        public TDevice Device { get; }
        public MainDB MainDB { get; }
        public Node RootParentNode { get; set; }
        public bool IsCanceled => m_bCanceled;

        /// <summary>Raised when all items are made.</summary>
        public event EventHandler OnFinished;

        public TData AddTask(TData pTask)
        {
            return AddTask(null, pTask);
        }

        public virtual TData AddTask(TData pParentTask, TData pTask)
        {
            pTask.ParentData = pParentTask;
            m_pTasks.Add(pTask);
            return pTask;
        }

        /// <summary>Ends the task; the method call is answered as canceled.</summary>
        public void CancelTask(string strReason)
        {
            m_bCanceled = true;
            m_pCall.MakeCanceledResponse(strReason);
        }

        protected virtual Node CreateNode(TData pTask)
        {
            var pNode = new Node { Name = pTask.Name, Label = pTask.Label, NodeType = pTask.NodeType, Parent = pTask.ParentNode, Device = RootParentNode.Device };
            MainDB.Nodes.Insert(pNode);
            Device.InitNode(pNode, true);
            return pNode;
        }

        protected virtual void SavePPageData(TData pTask)
        {
            pTask.Node.Name = pTask.Name;
            if (pTask.Label != null)
                pTask.Node.Label = pTask.Label;
        }

        /// <summary>The nodes below the task's root that no item matched: marked deleted.</summary>
        protected virtual void HandleUnusedNodes(IEnumerable<Node> pUnusedNodes)
        {
            foreach (Node pNode in pUnusedNodes)
                pNode.IsDeleted = true;
        }

        private static IEnumerable<Node> Below(Node pParent)
        {
            foreach (Node pChild in pParent.ChildNodes.NotDeleted().ToList())
            {
                yield return pChild;
                foreach (Node n in Below(pChild))
                    yield return n;
            }
        }

        private void Run()
        {
            if (m_bCanceled)
                return;
            try
            {
                var pUsed = new HashSet<Node>();
                for (int i = 0; i < m_pTasks.Count && !m_bCanceled; i++)
                {
                    TData pTask = m_pTasks[i];
                    if (pTask.ParentData != null)
                        pTask.ParentNode = pTask.ParentData.Node;
                    else if (pTask.ParentNode == null)
                        pTask.ParentNode = RootParentNode;
                    pTask.Node = CreateNode(pTask);
                    pUsed.Add(pTask.Node);
                    SavePPageData(pTask);
                    m_pCall.MakeProgressResponse((i + 1) * 100 / m_pTasks.Count);
                }
                if (m_bCanceled)
                    return;
                HandleUnusedNodes(Below(RootParentNode).Where(n => !pUsed.Contains(n)).ToList());
                MainDB.SubmitChanges();
                m_pCall.MakeHandledResponse(string.Empty);
                OnFinished?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                CancelTask(ex.Message);
            }
        }
    }
}
