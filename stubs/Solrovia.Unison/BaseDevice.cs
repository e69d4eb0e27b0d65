// Stand-in for the building-management host (Solrovia.Unison): the base class of a device
// handler. It keeps what the handler registers (icons, events, methods, node types, their
// properties and defaults) and the event statuses it sets, in the in-memory MainDB, and runs the
// handler's timers, method calls and protocol events on the device's local thread.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Solrovia.Unison.Abstractions.Enums;
using WELNETEC.DataAccessLayer;
using WELNETEC.Devices.Reserved;
using WELNETEC.Devices;
using WELNETEC.Threading;

namespace WELNETEC
{
    public abstract class BaseDevice
    {
        /// <summary>Starts the handler as the host does and runs it until its input ends (see DeviceHost).</summary>
        public static int LaunchDeviceHandler<T>(Guid gDeviceTypeID, string[] args) where T : BaseDevice, new()
        {
            return Solrovia.Unison.DeviceHost.Run<T>(gDeviceTypeID, args);
        }

        public MainDB MainDB { get; internal set; }
        public DeviceType DeviceTypeObject { get; internal set; }
        public Device DeviceObject { get; internal set; }
        public Node RootNode { get; internal set; }
        internal LocalThread LocalThread { get; set; }

        /// <summary>The lowest level that DebugLog writes to the console.</summary>
        public DebugLevel ConsoleDebugLevel { get; set; } = DebugLevel.Info;

        /// <summary>Every line the handler logged.</summary>
        public List<string> DebugMessages { get; } = new List<string>();

        public void DebugLog(string strText, DebugLevel eLevel = DebugLevel.Info)
        {
            string line = string.Format("{0:HH:mm:ss.fff} [{1}] {2}", DateTime.Now, eLevel, strText);
            lock (DebugMessages) DebugMessages.Add(line);
            if (eLevel <= ConsoleDebugLevel)
                Console.Error.WriteLine(line);
        }

        /// <summary>Runs the action on the device's local thread, after what is queued there.</summary>
        public void RunInLocalThread(Action pAction)
        {
            LocalThread.Post(pAction);
        }

        /// <summary>Runs the action on the device's local thread and waits for it.</summary>
        public void InvokeInLocalThread(Action pAction)
        {
            LocalThread.Invoke(pAction);
        }

        internal abstract void Setup();
        internal abstract void StartNodes();
        internal abstract void Loop();
        internal abstract void Terminate();
        internal abstract void InitNode(Node pNode, bool bGenerating);
        internal abstract string Command(string strLine);
    }

    public abstract class BaseDevice<TNodeType, TEvent, TMethod, TIcon> : BaseDevice
        where TNodeType : struct
        where TEvent : struct
        where TMethod : struct
        where TIcon : struct
    {
        private class NodeTypeMethod
        {
            public NodeType NodeType;
            public Method Method;
            public Event Event;
            public TermComparator Comparator;
            public int Value;
        }

        private readonly Dictionary<int, NodeType> m_pNodeTypes = new Dictionary<int, NodeType>();
        private readonly Dictionary<int, Event> m_pEvents = new Dictionary<int, Event>();
        private readonly Dictionary<int, Method> m_pMethods = new Dictionary<int, Method>();
        private readonly List<NodeTypeMethod> m_pNodeTypeMethods = new List<NodeTypeMethod>();
        private readonly Dictionary<Event, GlobalAlarmType> m_pDefaultAlarmTypes = new Dictionary<Event, GlobalAlarmType>();
        private readonly List<object[]> m_pTermTemplates = new List<object[]>();
        private readonly Dictionary<NodeType, TermComparator> m_pHWBlocks = new Dictionary<NodeType, TermComparator>();
        private readonly Dictionary<int, NodeTypeParamDesc> m_pMethodParams = new Dictionary<int, NodeTypeParamDesc>();
        private readonly Dictionary<Tuple<Node, Event>, EventStatus> m_pStatus = new Dictionary<Tuple<Node, Event>, EventStatus>();
        private readonly Dictionary<Action, System.Threading.Timer> m_pTimers = new Dictionary<Action, System.Threading.Timer>();
        private readonly HashSet<Node> m_pSyncing = new HashSet<Node>();
        private readonly Dictionary<Node, DateTime?> m_pBlockUntil = new Dictionary<Node, DateTime?>();

        /// <summary>Every status set, oldest first.</summary>
        public List<EventStatus> EventStatusLog { get; } = new List<EventStatus>();

        /// <summary>Raised (on the local thread) for every status the handler sets.</summary>
        public event Action<EventStatus> EventStatusSet;

        #region Overridables

        protected abstract string GetDeviceTypeName();
        protected abstract void SetupDeviceType();
        protected virtual void AfterSetupDeviceType(Version pFromVersion, Version pToVersion) { }
        protected virtual void OnInitDevice() { }
        protected virtual void OnTerminateDevice() { }
        protected virtual void OnInitNode(Node pNode, TNodeType eNodeTypeID, bool bGenerating) { }
        protected virtual ChildNodeRunMode OnStartNode(Node pNode, TNodeType eNodeTypeID) => ChildNodeRunMode.Continue;
        protected virtual ChildNodeRunMode OnStopNode(Node pNode, TNodeType eNodeTypeID) => ChildNodeRunMode.Continue;
        protected virtual void DeviceLoop() { }
        protected virtual bool ShouldSync(Node pNode, TNodeType eNodeTypeID) => true;
        protected virtual void HandleSync(Node pNode, TNodeType eNodeTypeID) { }
        protected virtual MethodResponseStatus HandleMethodCall(MethodCallData<TMethod> pData, TNodeType eNodeTypeID) => MethodResponseStatus.Failed;
        protected virtual MethodResponseStatus HandleGlobalMethodCall(MethodCallData<ReservedMethod> pData, TNodeType eNodeTypeID) => MethodResponseStatus.Failed;
        protected virtual void HandleBlockMethod(MethodCallData pMethodData, BlockMethodType eType, DateTime? dtUntil, out bool bRecallMethod) { bRecallMethod = false; }
        protected virtual void HandleSystemBlock(Node pNode) { }
        protected virtual void HandleSystemUnBlock(Node pNode) { }
        protected virtual void OnNodeConfigAction(Node pNode, List<int> pChangedDescIDs, TNodeType eNodeTypeID) { }
        protected virtual void OnHistoryUnsyncronized() { }

        #endregion

        #region Registration

        private static int Id(object e) => Convert.ToInt32(e);

        public void RegisterIcon(TIcon eIcon, Image pImage)
        {
            var pIcon = MainDB.Icons.GetIconByID(DeviceTypeObject, (Enum)(object)eIcon);
            if (pIcon == null)
                MainDB.Icons.Add(new WELNETEC.DataAccessLayer.Icon { IconID = Id(eIcon), DeviceType = DeviceTypeObject, Image = pImage });
            else
                pIcon.Image = pImage;
        }

        public void RegisterIcon(TIcon eIcon, System.Drawing.Icon pIcon)
        {
            RegisterIcon(eIcon, pIcon?.ToBitmap());
        }

        public void RegisterEvent(TEvent eEvent, string strName, EventFlags eFlags, string strGroup, int iDefaultValue, TIcon eIcon)
        {
            Event pEvent;
            if (!m_pEvents.TryGetValue(Id(eEvent), out pEvent))
            {
                pEvent = new Event { EventID = Id(eEvent), DeviceType = DeviceTypeObject };
                m_pEvents.Add(pEvent.EventID, pEvent);
                MainDB.Events.Add(pEvent);
            }
            pEvent.Name = strName;
            pEvent.EventFlags = eFlags;
            pEvent.Group = strGroup;
            pEvent.DefaultValue = iDefaultValue;
            pEvent.IconID = Id(eIcon);
        }

        public void RegisterEvent(TEvent eEvent, string strName, EventFlags eFlags, string strGroup, bool bDefaultValue, TIcon eIcon, int? iPriority = 0, EventGlobalType eGlobalType = EventGlobalType.None)
        {
            RegisterEvent(eEvent, strName, eFlags, strGroup, bDefaultValue ? 1 : 0, eIcon);
            GetEvent(eEvent).Priority = iPriority ?? 0;
        }

        public void RegisterMethod(TMethod eMethod, string strName, MethodFlags eFlags, string strGroup, string strParams, TIcon eIcon, int iOrder)
        {
            Method pMethod;
            if (!m_pMethods.TryGetValue(Id(eMethod), out pMethod))
            {
                pMethod = new Method { MethodID = Id(eMethod), DeviceType = DeviceTypeObject };
                m_pMethods.Add(pMethod.MethodID, pMethod);
                MainDB.Methods.Add(pMethod);
            }
            pMethod.Name = strName;
            pMethod.Flags = eFlags;
        }

        public void RegisterMethodParamDesc(TMethod eMethod, Enum eParam, object pDefault)
        {
            m_pMethodParams[Id(eMethod) * 100000 + Id(eParam)] = new NodeTypeParamDesc { DescID = Id(eParam), Name = eParam.ToString(), DefaultValue = pDefault };
        }

        public void RegisterNodeType(TNodeType eNodeType, string strName, NodeTypeFlags eFlags, string strDescription, TIcon eIcon, NodeTypeCategory eCategory = NodeTypeCategory.None)
        {
            NodeType pType;
            if (!m_pNodeTypes.TryGetValue(Id(eNodeType), out pType))
            {
                pType = new NodeType { NodeTypeID = Id(eNodeType), DeviceType = DeviceTypeObject };
                m_pNodeTypes.Add(pType.NodeTypeID, pType);
                MainDB.NodeTypes.Add(pType);
            }
            pType.Name = strName;
            pType.Flags = eFlags;
            pType.IconID = Id(eIcon);
        }

        public void RegisterNodeTypeEvent(TNodeType eNodeType, TEvent eEvent)
        {
            RegisterNodeTypeEvent(eNodeType, (Enum)(object)eEvent);
        }

        /// <summary>Gives the node type an event of the device type or one of the host's reserved events.</summary>
        public void RegisterNodeTypeEvent(TNodeType eNodeType, Enum eEvent)
        {
            NodeType pType = GetNodeType(eNodeType);
            Event pEvent = EventOf(eEvent);
            if (!pType.NodeTypeEvents.Any(e => e.Event == pEvent))
                pType.NodeTypeEvents.Add(new NodeTypeEvent { NodeType = pType, Event = pEvent });
        }

        public void RegisterNodeTypeMethod(TNodeType eNodeType, TMethod eMethod)
        {
            RegisterNodeTypeMethod(GetNodeType(eNodeType), GetMethod(eMethod), null, TermComparator.EQ, 0);
        }

        public void RegisterNodeTypeMethod(TNodeType eNodeType, TMethod eMethod, TEvent eEvent, TermComparator eComparator, int iValue)
        {
            RegisterNodeTypeMethod(GetNodeType(eNodeType), GetMethod(eMethod), GetEvent(eEvent), eComparator, iValue);
        }

        private void RegisterNodeTypeMethod(NodeType pType, Method pMethod, Event pEvent, TermComparator eComparator, int iValue)
        {
            if (!pType.Methods.Contains(pMethod))
                pType.Methods.Add(pMethod);
            m_pNodeTypeMethods.Add(new NodeTypeMethod { NodeType = pType, Method = pMethod, Event = pEvent, Comparator = eComparator, Value = iValue });
        }

        public void RegisterNodeTypeParamDesc(TNodeType eNodeType, Enum eParam, object pDefault)
        {
            MainDB.SetNodeTypeParamDesc(GetNodeType(eNodeType), Id(eParam), eParam.ToString(), pDefault);
        }

        public void RegisterDefaultEventAlarmType(TEvent eEvent, GlobalAlarmType eType)
        {
            m_pDefaultAlarmTypes[GetEvent(eEvent)] = eType;
        }

        public void RegisterDefaultTermTemplateConfig(NodeType pNodeType, Event pEvent, GlobalAlarmType? eAlarmType, TermComparator eComparator, int iValue,
            int iDelay, int iPriority, bool bAcknowledge, bool bReset, object pExtra = null)
        {
            m_pTermTemplates.Add(new object[] { pNodeType, pEvent, eAlarmType, eComparator, iValue, iDelay, iPriority, bAcknowledge, bReset, pExtra });
        }

        public void RegisterStandardHWBlock(TNodeType eNodeType, bool bBlockChildren, bool bBlockMembers, TermComparator eComparator, int iValue)
        {
            m_pHWBlocks[GetNodeType(eNodeType)] = eComparator;
        }

        #endregion

        #region Look-ups

        public NodeType GetNodeType(TNodeType eNodeType) => m_pNodeTypes[Id(eNodeType)];

        public TNodeType GetNodeTypeEnum(NodeType pNodeType) => (TNodeType)Enum.ToObject(typeof(TNodeType), pNodeType.NodeTypeID);

        public Event GetEvent(TEvent eEvent) => m_pEvents[Id(eEvent)];

        public Event GetEvent(int iEventID) => m_pEvents[iEventID];

        public TEvent GetEventEnum(Event pEvent) => (TEvent)Enum.ToObject(typeof(TEvent), pEvent.EventID);

        public Method GetMethod(TMethod eMethod) => m_pMethods[Id(eMethod)];

        /// <summary>The node types that have this method (registered by RegisterNodeTypeMethod).</summary>
        public IEnumerable<NodeType> GetMethodNodeTypes(TMethod eMethod)
        {
            Method pMethod = GetMethod(eMethod);
            return m_pNodeTypeMethods.Where(m => m.Method == pMethod).Select(m => m.NodeType).Distinct();
        }

        public GlobalAlarmType? GetDefaultEventAlarmType(TEvent eEvent)
        {
            GlobalAlarmType eType;
            return m_pDefaultAlarmTypes.TryGetValue(GetEvent(eEvent), out eType) ? eType : (GlobalAlarmType?)null;
        }

        public NodeTypeParamDesc GetNodeTypeParamDesc(TNodeType eNodeType, Enum eParam)
        {
            return MainDB.GetNodeTypeParamDesc(GetNodeType(eNodeType), Id(eParam));
        }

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

        public IQueryable<Node> FindChildrenByTypes(Node pParent, bool bRecursive, params TNodeType[] pTypes)
        {
            var ids = new HashSet<int>(pTypes.Select(t => Id(t)));
            return Below(pParent, bRecursive).Where(n => n.NodeType != null && ids.Contains(n.NodeType.NodeTypeID)).ToList().AsQueryable();
        }

        public IQueryable<Node> FindNodesByPPageData(Node pParent, bool bRecursive, Enum eParam, object value, params TNodeType[] pTypes)
        {
            int iParam = Id(eParam);
            return FindChildrenByTypes(pParent, bRecursive, pTypes).Where(n => SameValue(MainDB.GetNodeParam(n, iParam), value)).ToList().AsQueryable();
        }

        private static bool SameValue(object a, object b)
        {
            if (Equals(a, b))
                return true;
            if (a == null || b == null)
                return false;
            if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string))
            {
                try { return Convert.ToDecimal(a) == Convert.ToDecimal(b); }
                catch (Exception) { return false; }
            }
            return string.Equals(Convert.ToString(a), Convert.ToString(b));
        }

        #endregion

        #region Event status

        private Event ResolveEvent(EventStatusParams p)
        {
            return p.Event ?? EventOf(p.EventKey);
        }

        private Event EventOf(Enum eEvent)
        {
            if (eEvent is ReservedEvent)
                return MainDB.Events.GetReservedEvent((ReservedEvent)eEvent);
            return GetEvent(Id(eEvent));
        }

        private EventStatus GetStatusEntry(Event pEvent, Node pNode)
        {
            var key = Tuple.Create(pNode, pEvent);
            EventStatus pStatus;
            lock (m_pStatus)
            {
                if (!m_pStatus.TryGetValue(key, out pStatus))
                {
                    pStatus = new EventStatus { Node = pNode, Event = pEvent, Status = pEvent.DefaultValue };
                    m_pStatus.Add(key, pStatus);
                }
            }
            return pStatus;
        }

        public void SetEventStatus(EventStatusParams p)
        {
            Event pEvent = ResolveEvent(p);
            EventStatus pStatus = GetStatusEntry(pEvent, p.Node);
            pStatus.Status = p.Status;
            pStatus.CauseText = p.CauseText;
            pStatus.Cookie = p.Cookie;
            pStatus.Time = p.EventTime ?? DateTime.UtcNow;
            var pCopy = new EventStatus { Node = p.Node, Event = pEvent, Status = p.Status, CauseText = p.CauseText, Cookie = p.Cookie, Time = pStatus.Time, Visible = pStatus.Visible };
            lock (EventStatusLog) EventStatusLog.Add(pCopy);
            EventStatusSet?.Invoke(pCopy);
        }

        public int GetEventStatus(Event pEvent, Node pNode, bool bRecursive = true)
        {
            int iStatus = GetStatusEntry(pEvent, pNode).Status;
            if (iStatus == 0 && bRecursive)
            {
                foreach (Node pChild in pNode.ChildNodes.NotDeleted())
                {
                    iStatus = GetEventStatus(pEvent, pChild, true);
                    if (iStatus != 0)
                        break;
                }
            }
            return iStatus;
        }

        public int GetEventStatus(TEvent eEvent, Node pNode) => GetEventStatus(GetEvent(eEvent), pNode, false);

        public string GetEventCauseText(TEvent eEvent, Node pNode) => GetStatusEntry(GetEvent(eEvent), pNode).CauseText;

        public void SetEventVisibility(TEvent eEvent, Node pNode, bool bVisible)
        {
            SetEventVisibility((Enum)(object)eEvent, pNode, bVisible);
        }

        public void SetEventVisibility(Enum eEvent, Node pNode, bool bVisible)
        {
            GetStatusEntry(EventOf(eEvent), pNode).Visible = bVisible;
        }

        /// <summary>The block events among pEvent: the host's block events and those of the node type's standard block.</summary>
        public IEnumerable<Event> GetBlockedEvents(Node pNode, Event pEvent)
        {
            var pBlockEvents = new[] { ReservedEvent.ItemBlocked, ReservedEvent.Blocked, ReservedEvent.DeviceBlocked, ReservedEvent.Isolated }
                .Select(e => MainDB.Events.GetReservedEvent(e));
            if (pBlockEvents.Contains(pEvent))
                yield return pEvent;
        }

        /// <summary>Blocks (ID) or unblocks (IS) the node through the host's ItemBlocked event.</summary>
        public void HWBlock(BlockMethodType eType, Node pNode, bool bRecursive = false, bool bSetStatus = true, string strInfo = "", string strCauseText = "")
        {
            bool bBlock = eType != BlockMethodType.IS;
            if (!bBlock)
                m_pBlockUntil.Remove(pNode);
            SetEventStatus(new EventStatusParams(ReservedEvent.ItemBlocked, pNode, bBlock, false, strCauseText ?? string.Empty));
            if (bRecursive)
                foreach (Node pChild in pNode.ChildNodes.NotDeleted())
                    HWBlock(eType, pChild, true, bSetStatus, strInfo, strCauseText);
        }

        /// <summary>Notes until when a block is to last.</summary>
        public void HWBlockPrepare(BlockMethodType eType, Node pNode, DateTime? dtUntil, string strCauseText)
        {
            m_pBlockUntil[pNode] = dtUntil;
        }

        public DateTime? GetBlockUntil(Node pNode)
        {
            DateTime? dt;
            return m_pBlockUntil.TryGetValue(pNode, out dt) ? dt : null;
        }

        #endregion

        #region Timers and sync

        /// <summary>Runs pAction on the local thread every iMilliseconds until RemoveTimer.</summary>
        public void AddTimer(Action pAction, int iMilliseconds)
        {
            lock (m_pTimers)
            {
                RemoveTimer(pAction);
                m_pTimers[pAction] = new System.Threading.Timer(_ => LocalThread.Post(() =>
                {
                    bool bActive;
                    lock (m_pTimers) bActive = m_pTimers.ContainsKey(pAction);
                    if (bActive)
                        pAction();
                }), null, iMilliseconds, iMilliseconds);
            }
        }

        public void RemoveTimer(Action pAction)
        {
            lock (m_pTimers)
            {
                System.Threading.Timer pTimer;
                if (m_pTimers.TryGetValue(pAction, out pTimer))
                {
                    pTimer.Dispose();
                    m_pTimers.Remove(pAction);
                }
            }
        }

        public bool HasTimer(Action pAction)
        {
            lock (m_pTimers) return m_pTimers.ContainsKey(pAction);
        }

        public bool IsNodeSyncing(Node pNode)
        {
            lock (m_pSyncing) return m_pSyncing.Contains(pNode);
        }

        public void BeginSync(Node pNode)
        {
            lock (m_pSyncing) m_pSyncing.Add(pNode);
        }

        public void EndSync(Node pNode, bool bRecursive)
        {
            lock (m_pSyncing)
            {
                m_pSyncing.Remove(pNode);
                if (bRecursive)
                    foreach (Node n in Below(pNode, true))
                        m_pSyncing.Remove(n);
            }
        }

        #endregion

        #region Host side

        /// <summary>Adds a node under pParent (as the host's tree editor does) and initialises it.</summary>
        public Node AddNode(Node pParent, TNodeType eNodeType, string strName, params object[] pProperties)
        {
            var pNode = new Node { Name = strName, NodeType = GetNodeType(eNodeType), Parent = pParent, Device = DeviceObject };
            for (int i = 0; i + 1 < pProperties.Length; i += 2)
                pNode.Properties[Id(pProperties[i]).ToString()] = pProperties[i + 1];
            MainDB.Nodes.Insert(pNode);
            InitNode(pNode, false);
            return pNode;
        }

        internal override void InitNode(Node pNode, bool bGenerating)
        {
            OnInitNode(pNode, GetNodeTypeEnum(pNode.NodeType), bGenerating);
        }

        /// <summary>Sends an operator's method call to a node and returns the handler's answer.</summary>
        public MethodResponseStatus CallMethod(MethodCallData<TMethod> pData)
        {
            MethodResponseStatus eResult = MethodResponseStatus.Failed;
            LocalThread.Invoke(() => eResult = HandleMethodCall(pData, GetNodeTypeEnum(pData.Node.NodeType)));
            return eResult;
        }

        public MethodResponseStatus CallGlobalMethod(MethodCallData<ReservedMethod> pData)
        {
            MethodResponseStatus eResult = MethodResponseStatus.Failed;
            LocalThread.Invoke(() => eResult = HandleGlobalMethodCall(pData, GetNodeTypeEnum(pData.Node.NodeType)));
            return eResult;
        }

        /// <summary>The host asks for a fresh status of the node.</summary>
        public void Sync(Node pNode)
        {
            LocalThread.Invoke(() =>
            {
                TNodeType eType = GetNodeTypeEnum(pNode.NodeType);
                if (ShouldSync(pNode, eType))
                    HandleSync(pNode, eType);
            });
        }

        /// <summary>The settings of a node changed (descriptor IDs), as after the host's property editor.</summary>
        public void NodeConfigChanged(Node pNode, List<int> pChangedDescIDs)
        {
            LocalThread.Invoke(() => OnNodeConfigAction(pNode, pChangedDescIDs, GetNodeTypeEnum(pNode.NodeType)));
        }

        internal override void Setup()
        {
            OnInitDevice();
            SetupDeviceType();
            AfterSetupDeviceType(new Version(0, 0), new Version(1, 0));
            DeviceTypeObject.Name = GetDeviceTypeName();
            NodeType pRootType = m_pNodeTypes.Values.First(t => (t.Flags & NodeTypeFlags.Device) != 0);
            DeviceObject = new Device { Name = DeviceTypeObject.Name, DeviceType = DeviceTypeObject };
            RootNode = new Node { Name = DeviceTypeObject.Name, NodeType = pRootType, Device = DeviceObject };
            MainDB.Nodes.Insert(RootNode);
            DeviceObject.RootNode = RootNode;
            MainDB.Devices.Add(DeviceObject);
            InitNode(RootNode, false);
        }

        private bool m_bNodesStarted;

        internal override void StartNodes()
        {
            m_bNodesStarted = true;
            StartNode(RootNode);
        }

        private void StartNode(Node pNode)
        {
            if (pNode.IsDeleted || !pNode.Enabled)
                return;
            if (OnStartNode(pNode, GetNodeTypeEnum(pNode.NodeType)) == ChildNodeRunMode.Continue)
                foreach (Node pChild in pNode.ChildNodes.ToList())
                    StartNode(pChild);
        }

        internal override void Loop()
        {
            DeviceLoop();
        }

        internal override void Terminate()
        {
            if (m_bNodesStarted)
                OnStopNode(RootNode, GetNodeTypeEnum(RootNode.NodeType));
            OnTerminateDevice();
            lock (m_pTimers)
                foreach (Action a in m_pTimers.Keys.ToList())
                    RemoveTimer(a);
        }

        internal override string Command(string strLine)
        {
            string[] p = strLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0)
                return null;
            switch (p[0])
            {
                case "node":
                {
                    Node pParent = MainDB.Nodes.FindEntityById(int.Parse(p[1]));
                    var eType = (TNodeType)Enum.Parse(typeof(TNodeType), p[2]);
                    var pProps = p.Skip(4).Select(a => a.Split('=')).ToList();
                    var pValues = new List<object>();
                    foreach (string[] a in pProps)
                    {
                        NodeTypeParamDesc pDesc = Enumerable.Range(0, 100000).Select(i => MainDB.GetNodeTypeParamDesc(GetNodeType(eType), i)).FirstOrDefault(d => d != null && d.Name == a[0]);
                        int iValue;
                        pValues.Add(pDesc.DescID);
                        pValues.Add(int.TryParse(a[1], out iValue) ? (object)iValue : a[1]);
                    }
                    Node pNode = null;
                    LocalThread.Invoke(() => pNode = AddNode(pParent, eType, p[3], pValues.ToArray()));
                    return "node " + pNode.Pk;
                }
                case "method":
                {
                    var pData = new MethodCallData<TMethod>(MainDB.Nodes.FindEntityById(int.Parse(p[1])), (TMethod)Enum.Parse(typeof(TMethod), p[2]));
                    foreach (string[] a in p.Skip(3).Select(x => x.Split('=')))
                        pData.SetParam((MethodParam)int.Parse(a[0]), a[1]);
                    int iLogged;
                    lock (DebugMessages)
                        iLogged = DebugMessages.Count;
                    MethodResponseStatus eStatus = CallMethod(pData);
                    // The handler's answer to what it sent for the call (queued on its thread
                    // meanwhile): an error it logs there is the call's result.
                    LocalThread.Invoke(() => { });
                    string strError = string.Format("[{0}] ", DebugLevel.Error), strLogged;
                    lock (DebugMessages)
                        strLogged = DebugMessages.Skip(iLogged).FirstOrDefault(l => l.Contains(strError));
                    if (strLogged != null)
                        return MethodResponseStatus.Failed + " " + strLogged.Substring(strLogged.IndexOf(strError) + strError.Length);
                    return eStatus + " " + pData.ResponseStatus + " " + pData.ResponseText;
                }
                case "status":
                    lock (m_pStatus)
                        return string.Join(Environment.NewLine, m_pStatus.Values.Where(s => s.Status != 0)
                            .Select(s => string.Format("{0} ({1}): {2} = {3} {4}", s.Node.GetTreePathName(true), s.Node.Pk, s.Event.Name, s.Status, s.CauseText)));
                default:
                    return "commands: node PARENT-PK NODETYPE NAME [Setting=value ...] | method NODE-PK METHOD [ParamID=value ...] | status | quit";
            }
        }

        /// <summary>A method parameter given by its number on the console.</summary>
        private enum MethodParam
        {
        }

        #endregion
    }
}
