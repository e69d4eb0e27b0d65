using DataWriterEngineLib;
using WebSocketSharp.Server;

namespace DataWriterEngineSvc
{
    /// <summary>
    /// The server's calls to a station: a transparent proxy of contract T whose calls go out through the socket
    /// of the service behavior it was made for (back to that socket for a client contract, else to the sockets of
    /// the given session).
    /// </summary>
    public class WSServerClientProxy<T, S> : WSClientProxy<T, S>
    {
        private WSServerClientProxy(DWWebSocketBehavior<S> wsBehavior, string sessionId) : base(wsBehavior, sessionId) { }

        public static T Create(DWWebSocketBehavior<S> wsBehavior, string sessionId = null)
        {
            return (T)new WSServerClientProxy<T, S>(wsBehavior, sessionId).GetTransparentProxy();
        }

        /// <summary>This server runs no encoding process of its own, so no session follows one.</summary>
        protected override string[] GetSessionsOnProcess(string processId)
        {
            return new string[0];
        }

        /// <summary>Proxies here always go through their behavior, never through an endpoint name.</summary>
        protected override WebSocketSessionManager GetSessionManager()
        {
            return null;
        }
    }
}
