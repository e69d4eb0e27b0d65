using System;
using DataWriterEngineLib;
using DataWriterLib;

namespace DataWriterEngineSvc
{
    /// <summary>
    /// Base of the server's services: a socket joins a session that the sessions service opened, and the calls
    /// act for that session, most of them for the user logged on in it.
    /// </summary>
    public abstract class ServerWSBehavior<T> : DWWebSocketBehavior<T>
    {
        protected ServerSession RequireSession()
        {
            var session = RemoteEncodingServer.GetSession(GetCurrentDWSessionID());
            if (session == null)
                throw new UnauthorizedAccessException("No session is attached to this connection.");
            return session;
        }

        protected User RequireUser()
        {
            var user = RequireSession().User;
            if (user == null)
                throw new UnauthorizedAccessException("Authentication required.");
            return user;
        }

        /// <summary>A socket may only join a session the server opened.</summary>
        protected override void OnCheckSession(string sessionId)
        {
            if (RemoteEncodingServer.GetSession(sessionId) == null)
                throw new UnauthorizedAccessException(string.Format("Unknown session {0}.", sessionId));
        }

        protected override void OnCloseSession(string sessionId)
        {
        }

        /// <summary>For the calls of the contract that this host does not serve (no station makes them).</summary>
        protected static Exception NotServed()
        {
            return new NotSupportedException("This call is not served by this server.");
        }
    }
}
