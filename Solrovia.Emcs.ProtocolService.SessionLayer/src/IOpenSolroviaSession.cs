using System;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    /// <summary>
    /// One session with a remote controller. Disposable, so an owner that drops a session without
    /// disposing it leaves its resources held.
    /// </summary>
    internal interface IOpenSolroviaSession : IDisposable
    {
        // The event raised when the session has been aborted.
        event EventHandler<OpenSolroviaSessionEndEventArgs> OnSessionAborted;

        // The remote device's address
        LogicalAddress RemoteAddress { get; }
        
        // The session's unique ID.
        long SessionId { get; }

        // A session authenticator for this session.
        ISessionAuthenticator Authenticator { get; }

        // Process an incoming message and return the resulting action.
        // Params:
        //      message - the message to be processed
        //      sender - the sender handler for sending processed messages to the remote node
        // Returns:
        //      an enum<ProcessedSessionData> determining what actions need to be performed in response.
        OpenSolroviaProcessedSessionData ProcessIncomingMessage(IOpenSolroviaMessageContents message, IOpenSolroviaDataSender sender);

        // Forcibly end the session.
        // Params:
        //      reason - the reason for ending the session
        //      sendEnd - true if an End message should be sent to the remote party
        void AbortSession(EndReason reason, bool sendEnd);
        
        // Send a LogOnResponse message to the remote node
        // Params:
        //      nextSessionId - the new session ID to use
        void SendLogOnResponse(long nextSessionId);

        // Send an End message to the remote party
        // Params:
        //      reason - the End reason
        void SendEnd(EndReason reason);
    }
}
