using System;
using DataWriterEngineLib;
using WebSocketSharp.Server;

namespace DataWriterEngineSvc
{
    /// <summary>
    /// The server's calls to a station: a transparent proxy of contract T whose calls go out through the socket
    /// of the service behavior it was made for (back to that socket for a client contract, else to the sockets of
    /// the given session), or, for an encoding process, to the sockets of the sessions that follow it.
    /// </summary>
    public class WSServerClientProxy<T, S> : WSClientProxy<T, S>
    {
        private readonly Func<string[]> sessionsOnProcess;

        private WSServerClientProxy(DWWebSocketBehavior<S> wsBehavior, string sessionId) : base(wsBehavior, sessionId) { }

        private WSServerClientProxy(string endpoint, string processId, Func<string[]> sessionsOnProcess) : base(endpoint, null)
        {
            this.processId = processId;
            this.sessionsOnProcess = sessionsOnProcess;
        }

        public static T Create(DWWebSocketBehavior<S> wsBehavior, string sessionId = null)
        {
            return (T)new WSServerClientProxy<T, S>(wsBehavior, sessionId).GetTransparentProxy();
        }

        /// <summary>A proxy for the process: its calls go over the endpoint's sockets of the sessions on it.</summary>
        public static WSServerClientProxy<T, S> ForProcess(string endpoint, string processId, Func<string[]> sessionsOnProcess)
        {
            return new WSServerClientProxy<T, S>(endpoint, processId, sessionsOnProcess);
        }

        protected override string[] GetSessionsOnProcess(string processId)
        {
            return sessionsOnProcess != null ? sessionsOnProcess() : new string[0];
        }

        protected override WebSocketSessionManager GetSessionManager()
        {
            return RemoteEncodingServer.GetSessionManager(endpoint);
        }
    }
}
