/*
 * Declares the station's notification events, each with a public raiser. The events cover the
 * connection lifecycle (started, succeeded, failed, authenticated), free-text information and
 * error messages, and server data: task lists, session lists, crypto operation names and a
 * computed byte result. Each raiser checks for subscribers before invoking, so raising with no
 * handler attached does nothing. Handlers run synchronously on the thread that calls the raiser.
 * The callback handlers and InitWS call these raisers, and the sessions and tasks dialogs
 * subscribe only while they are shown.
 */
using System;
using DataWriterEngineLib;
using DataWriterSelfUILib;

namespace DataWriterStationLib
{
    public partial class EncodingStation
    {
        #region Connection events

        /// <summary>
        /// Raised by GetAPIVersionCompleted, inside its lock, once the version check passes and
        /// session creation has been requested.
        /// </summary>
        public event EventHandler ServerConnectionSuccessed;

        public void OnServerConnectionSuccessed()
        {
            if (ServerConnectionSuccessed != null)
                ServerConnectionSuccessed(this, new EventArgs());
        }

        /// <summary>
        /// Raised by InitWS when setup throws, and by NotifyConnectionClosed when a channel closes
        /// while the sessions proxy is still set.
        /// </summary>
        public event EventHandler ServerConnectionFailed;

        public void OnServerConnectionFailed()
        {
            if (ServerConnectionFailed != null)
                ServerConnectionFailed(this, new EventArgs());
        }

        /// <summary>
        /// Raised at the start of every InitWS, including timer-driven retries, before the previous
        /// connection is torn down.
        /// </summary>
        public event EventHandler ServerConnectionStarted;

        public void OnServerConnectionStarted()
        {
            if (ServerConnectionStarted != null)
                ServerConnectionStarted(this, new EventArgs());
        }

        /// <summary>
        /// Raised only from FinishOpenSession, after username/password authentication. The API-key
        /// path records IsAuthenticated but does not raise it.
        /// </summary>
        public event EventHandler Authenticated;

        public void OnAuthenticated()
        {
            if (Authenticated != null)
                Authenticated(this, new EventArgs());
        }

        public event EventHandler<EncodingStationMessageEvent> InformationNotified;

        public void OnInformationNotified(string message)
        {
            if (InformationNotified != null)
                InformationNotified(this, new EncodingStationMessageEvent(message));
        }

        /// <summary>
        /// Raised through DisplayError and when password authentication is refused.
        /// </summary>
        public event EventHandler<EncodingStationMessageEvent> ErrorNotified;

        public void OnErrorNotified(string message)
        {
            if (ErrorNotified != null)
                ErrorNotified(this, new EncodingStationMessageEvent(message));
        }

        #endregion

        #region Context events

        /// <summary>
        /// Carries the task list delivered to GetTaskListCompleted; the tasks dialog subscribes to
        /// it.
        /// </summary>
        public event EventHandler<EncodingStationContextEvent> ServerContextChanged;
        public void OnServerContextChanged(TaskInfo[] tasks)
        {
            if (ServerContextChanged != null)
                ServerContextChanged(this, new EncodingStationContextEvent(tasks));
        }

        public event EventHandler<EncodingStationSessionEvent> ServerSessionListChanged;
        public void OnServerSessionListChanged(SessionInfo[] sessions)
        {
            if (ServerSessionListChanged != null)
                ServerSessionListChanged(this, new EncodingStationSessionEvent(sessions));
        }

        public event EventHandler<EncodingStationCryptoOperationListEvent> ServerCryptoOperationListChanged;
        public void OnServerCryptoOperationListChanged(string[] operations)
        {
            if (ServerCryptoOperationListChanged != null)
                ServerCryptoOperationListChanged(this, new EncodingStationCryptoOperationListEvent(operations));
        }

        /// <summary>
        /// Carries the bytes of a crypto computation after any object-array payload has been
        /// converted.
        /// </summary>
        public event EventHandler<EncodingStationCryptoOperationEvent> ServerComputeOperationCompleted;

        public void OnServerComputeOperationCompleted(byte[] data)
        {
            if (ServerComputeOperationCompleted != null)
                ServerComputeOperationCompleted(this, new EncodingStationCryptoOperationEvent(data));
        }
        #endregion
    }
}
