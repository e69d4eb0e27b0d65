using Briberio.Clients.Gateway.SDK.Events;
using System;

namespace Briberio.Clients.Gateway.SDK.Core
{
    /// <summary>
    /// Reports session errors to the user and ends sessions that cannot go on.
    /// </summary>
    public class ErrorHandler
    {
        private readonly SessionContext _sessionContext;

        /// <summary>
        /// Raised for an error while handling a server message, and for a request the server
        /// refused.
        /// </summary>
        public event EventHandler<ExceptionEventArgs> SessionException;

        internal ErrorHandler(SessionContext aSessionContext)
        {
            _sessionContext = aSessionContext;
        }

        /// <summary>
        /// Closes the connection, then reports the new user status.
        /// </summary>
        internal void LogOff(UserStatus aUserStatus, AuthenticationStatus aAuthenticationStatus)
        {
            _sessionContext.Close();
            _sessionContext.ProfileService.OnUserStatusChanged(aUserStatus, aAuthenticationStatus);
        }

        /// <summary>
        /// Reports an exception raised while a message was handled; the session stays open.
        /// </summary>
        internal void ProcessSessionException(Exception aException)
        {
            NotifySessionException(new ExceptionEventArgs(aException.GetType().FullName, aException.Message));
        }

        internal void NotifySessionException(ExceptionEventArgs aArgs)
        {
            EventHandler<ExceptionEventArgs> handler = SessionException;
            if (handler != null)
            {
                handler(_sessionContext, aArgs);
            }
        }
    }
}
