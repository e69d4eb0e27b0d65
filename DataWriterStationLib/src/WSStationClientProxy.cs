/*
 * WSStationClientProxy produces transparent proxies of type T that talk over a WebSocket, either
 * through an existing behavior or through an endpoint name plus session id. The constructors are
 * private, so instances come only from the Create factories. The overrides report no sessions for
 * any process and look up the session manager on the local station's WebSocket server.
 */
namespace DataWriterStationLib
{   
    using DataWriterEngineLib;
    using WebSocketSharp.Server;

    public class WSStationClientProxy<T, S>: WSClientProxy<T, S>
    {                
        private WSStationClientProxy(DWWebSocketBehavior<S> wsBehavior): base(wsBehavior) { }
        private WSStationClientProxy(DWWebSocketBehavior<S> wsBehavior, string sessionId): base(wsBehavior, sessionId) { }
        private WSStationClientProxy(string endpoint, string sessionId): base(endpoint, sessionId) { }

        public static T Create(DWWebSocketBehavior<S> wsBehavior)
        {
            // Same as the two-argument form with no session id.
            return Create(wsBehavior, null);
        }
        public static T Create(DWWebSocketBehavior<S> wsBehavior, string sessionId)
        {
            WSStationClientProxy<T, S> wsProxy = new WSStationClientProxy<T, S>(wsBehavior, sessionId);
            return (T) wsProxy.GetTransparentProxy();
        }        

        public static T Create(string endpoint, string sessionId)
        {
            WSStationClientProxy<T, S> wsProxy = new WSStationClientProxy<T, S>(endpoint, sessionId);
            return (T) wsProxy.GetTransparentProxy();
        }

        protected override string[] GetSessionsOnProcess(string processId)
        {
            // Always empty: no session is ever associated with a process id.
            return new string[0];
        }

        /// <summary>
        /// Looks up the service host under the endpoint as a path, so endpoint "reader" is looked
        /// up as "/reader". Returns null when the endpoint is empty, when there is no local
        /// station, or when no host is registered at that path; only the last case is logged.
        /// </summary>
        protected override WebSocketSessionManager GetSessionManager()
        {
            WebSocketSessionManager sessionManager = null;
            if (!string.IsNullOrEmpty(this.endpoint))
            {
                WebSocketServiceHost serviceHost = null;
                if (LocalReaderWSBehavior.Station != null)
                {
                    if (LocalReaderWSBehavior.Station.localClientWS.WebSocketServices.TryGetServiceHost("/" + this.endpoint, out serviceHost))
                        sessionManager = serviceHost.Sessions;
                    else
                        log.Error($"Cannot get session manager for endpoint `{this.endpoint}`.");
                }
            }
            return sessionManager;
        }
    }
}
