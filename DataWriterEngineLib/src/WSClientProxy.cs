/*
 * Turns calls on interface T into serialized WebSocket messages by way of a remoting RealProxy.
 * Callers use the transparent proxy, which hands each call to Invoke. Invoke packs the method name
 * and arguments into a DWWebSocketMessage and picks a delivery route from which of wsBehavior,
 * endpoint, sessionId and processId are set. Subclasses supply the session manager and the lookup
 * of sessions on a process. Calls get no reply value, and an exception thrown while sending is
 * rethrown to the caller. The last async call for a process is kept so it can be sent again.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel.Activation;
using System.Runtime.Remoting.Messaging;
using System.Reflection;
using WebSocketSharp.Server;

namespace DataWriterEngineLib
{
    /// <summary>
    /// T is the proxied interface; S only parameterises the DWWebSocketBehavior that server-side
    /// proxies send through.
    /// </summary>
    public abstract class WSClientProxy<T, S> : RealProxy
    {
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(WSClientProxy<T,S>));

        protected string endpoint;
        protected string processId;
        protected string sessionId;
        protected DWWebSocketBehavior<S> wsBehavior;

        protected WSClientProxy(Type classToProxy) : base(classToProxy) { }
        /// <summary>
        /// Server-side proxy with no target session, so its sends end up in the callback or
        /// broadcast route.
        /// </summary>
        protected WSClientProxy(DWWebSocketBehavior<S> wsBehavior) : base(typeof(T)) {
            this.wsBehavior = wsBehavior;
            this.endpoint = null;
        }
        protected WSClientProxy(DWWebSocketBehavior<S> wsBehavior, string sessionId)
            : base(typeof(T))
        {
            this.wsBehavior = wsBehavior;
            this.sessionId = sessionId;
            this.endpoint = null;
        }
        /// <summary>
        /// Client-side proxy: sends go through the subclass's session manager and the static
        /// Sessions map under this endpoint.
        /// </summary>
        protected WSClientProxy(string endpoint, string sessionId): base(typeof(T)){
            this.wsBehavior = null;
            this.endpoint = endpoint;
            this.sessionId = sessionId;
        }
        /// <summary>
        /// Holds the serialized text of the latest call whose method name ends in "Async", and only
        /// while a processId is set. A later call not ending in "Async" resets it to null: after
        /// "StartAsync" then "Stop", nothing is kept.
        /// </summary>
        public string LastProcessAsyncMessage { get; set; }
        public override Object GetTransparentProxy()
        {
            return base.GetTransparentProxy();
        }
        protected abstract string[] GetSessionsOnProcess(string processId);
        protected abstract WebSocketSessionManager GetSessionManager();
        protected bool IsCallback()
        {
            // A callback proxy needs both a callback interface on T and a behavior to reply
            // through.
            return typeof(T).GetInterfaces().Contains(typeof(IWS_Client)) && wsBehavior!=null;
        }
        /// <summary>
        /// Each call is one-way: the result carries a null return value and no out arguments.
        /// </summary>
        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage callMsg = msg as IMethodCallMessage;
            MethodInfo methodInfo = callMsg.MethodBase as MethodInfo;
            try
            {
                DWWebSocketMessage drmsg = new DWWebSocketMessage();
                drmsg.Method = methodInfo.Name;
                drmsg.setParameters(callMsg.Args);
                string msgstr = DWWebSocketMessage.SerializeMessage(drmsg);
                if (!string.IsNullOrEmpty(this.processId))
                {
                    var isAsync = methodInfo.Name.EndsWith("Async");
                    this.LastProcessAsyncMessage = isAsync ? msgstr : null;
                }
                Invoke(msgstr);
            }
            catch (Exception e)
            {
                // Unwraps reflection's wrapper so the caller sees the real error.
                if (e is TargetInvocationException && e.InnerException != null)
                {
                    return new ReturnMessage(e.InnerException, callMsg);
                }
                else
                {
                    return new ReturnMessage(e, callMsg);
                }
            }
            return new ReturnMessage(null, null, 0, callMsg.LogicalCallContext, callMsg);
        }

        /// <summary>
        /// Routes are tried in order: a set sessionId wins over processId, and broadcast is the
        /// fallback when no target is known.
        /// </summary>
        protected void Invoke(string msgstr){
            if (IsCallback()){
                wsBehavior.SendToCurrentSession(msgstr);
            } else if (this.wsBehavior != null && !string.IsNullOrEmpty(this.sessionId)) {
                wsBehavior.SendToDWSession(this.sessionId, msgstr);
            } else if (this.endpoint != null && !string.IsNullOrEmpty(this.sessionId))
            {
                SendToDWSession(this.sessionId, msgstr);
            }
            else if (this.endpoint != null && !string.IsNullOrEmpty(this.processId))
            {
                SendToDWProcess(this.processId, msgstr);
            }
            else if (this.wsBehavior != null)
            {
                wsBehavior.SendBroadcast(msgstr);
            }
            else
            {
                SendToBroadcast(msgstr);
            }
        }
        public void Close()
        {
            if (this.wsBehavior != null && !string.IsNullOrEmpty(this.sessionId))
            {
                // Closes the session's sockets with WebSocket status 1011, which signals an
                // unexpected condition.
                wsBehavior.CloseWSOfDWSession(this.sessionId, 1011, "Communication error.");
            }
        }
        /// <summary>
        /// Resends the stored async message only when exactly one session is on the process, so it
        /// is never sent to several. It goes through the normal routing in Invoke.
        /// </summary>
        public void ReplayLastProcessAsyncMessage() {
            if (!string.IsNullOrEmpty(this.processId))
            {
                var ssesions = this.GetSessionsOnProcess(this.processId);
                if (ssesions!=null && ssesions.Count()==1 && this.LastProcessAsyncMessage!=null)
                {
                    Invoke(this.LastProcessAsyncMessage);
                }
            }
        }

        /// <summary>
        /// Maps each process session id to its socket keys by matching values in
        /// Sessions[endpoint]. Nothing is sent if the manager or the session list is null.
        /// </summary>
        protected virtual void SendToDWProcess(string processId, string msgstr)
        {
            var sessionManager = GetSessionManager();
            if ((sessionManager) != null)
            {
                var sessions = this.GetSessionsOnProcess(processId);
                if (sessions != null)
                {
                    log.Info(string.Format("Sending WS message to a list of sessions: {0}", msgstr));
                    foreach (var session in sessions)
                    {
                        string[] sskeys = DWWebSocketBehavior.Sessions[endpoint].Where(s => s.Value == session).Select(s => s.Key).ToArray();
                        foreach (string sskey in sskeys)
                        {
                            if (!string.IsNullOrEmpty(sskey))
                            {
                                log.Info(string.Format("Session: {0}", sskey));
                                sessionManager.SendTo(msgstr, sskey);
                            }
                        }
                    }
                }
            }
        }

        protected virtual void SendToDWSession(string sessionId, string msgstr)
        {
            var sessionManager = GetSessionManager();
            if ((sessionManager) != null)
            {
                log.Info(string.Format("Sending WS message to a list of sessions: {0}", msgstr));
                // A single session id can match several socket keys, and each key gets its own
                // copy of the message.
                string[] sskeys = DWWebSocketBehavior.Sessions[endpoint].Where(s => s.Value == sessionId).Select(s => s.Key).ToArray();
                foreach (string sskey in sskeys)
                {
                    if (!string.IsNullOrEmpty(sskey))
                    {
                        log.Info(string.Format("Session: {0}", sskey));
                        sessionManager.SendTo(msgstr, sskey);
                    }
                }
            }
        }

        protected virtual void SendToBroadcast(string msgstr)
        {
            var sessionManager = GetSessionManager();
            if ((sessionManager) != null)
            {
                // Sends to every session in the manager; with no manager, the message is dropped.
                sessionManager.Broadcast(msgstr);
            }
        }
    }
}
