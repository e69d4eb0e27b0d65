using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    /// <summary>
    /// Result of a session processing one message: the optional reply and whether the session
    /// should now be removed from the active table.
    /// </summary>
    internal class OpenSolroviaProcessedSessionData
    {
        private readonly bool sessionEnded;
        private readonly IProtocolMessage message;

        /// <summary>
        /// Ends or continues a session with no reply to send.
        /// </summary>
        public OpenSolroviaProcessedSessionData(bool sessionEnded)
            : this(null, sessionEnded)
        {
        }

        public OpenSolroviaProcessedSessionData(IProtocolMessage message, bool sessionEnded)
        {
            this.message = message;
            this.sessionEnded = sessionEnded;
        }

        /// <summary>
        /// Gets a value indicating whether [session ended].
        /// </summary>
        /// <value><c>true</c> if [session ended]; otherwise, <c>false</c>.</value>
        public bool SessionEnded
        {
            get { return this.sessionEnded; }
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
        public IProtocolMessage Message
        {
            get { return this.message; }
        }
    }
}
