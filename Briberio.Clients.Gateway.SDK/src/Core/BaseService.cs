namespace Briberio.Clients.Gateway.SDK.Core
{
    /// <summary>
    /// Base of the session's services: gives access to the session and sends through it.
    /// </summary>
    public class BaseService
    {
        /// <summary>
        /// The session this service belongs to
        /// </summary>
        public SessionContext SessionContext { get; private set; }

        internal BaseService(SessionContext aSessionContext)
        {
            SessionContext = aSessionContext;
        }

        /// <summary>
        /// Sends a message to the server of the session
        /// </summary>
        internal void SendMessage(Message aMessage)
        {
            SessionContext.SendMessage(aMessage);
        }
    }
}
