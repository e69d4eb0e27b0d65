/*
 * Handles the server's replies on the sessions channel and drives the connection handshake. The
 * API version reply is checked against the client's version, and a session is then created. The
 * session identifier reply attaches all three channels to the session, sends the UI language and
 * reader aliases, and starts authentication. Authentication replies either complete the session
 * setup or record the result and release callers waiting on waitSession. Permission replies store
 * flags and push them to the view, and server property replies fill the shared serverProperties
 * dictionary.
 */
using System;
using System.Linq;

using DataWriterReaderLib;
using DataWriterEngineLib;
using DataWriterStationLib.Properties;

namespace DataWriterStationLib
{
    public partial class EncodingStation
    {
        #region IWSEncodingSessions_Callbacks Members

        public void GetAPIVersionCompleted(string version)
        {
            // Stored before the check, so the reported server version is kept even when the check
            // fails.
            serverAPIVersion = version;

            try
            {
                //API Version check
                CheckAPIVersion(serverAPIVersion, API_VERSION);
                // Locks the instance, which is the same lock UninitWS takes, so requesting the
                // session and setting connected cannot interleave with a teardown.
                lock (this)
                {
                    wsSessions.CreateSessionExAsync(API_VERSION, "DataWriterEngineTray", Environment.MachineName);
                    connected = true;
                    OnServerConnectionSuccessed();
                }
            }
            catch (Exception e)
            {
                // A version mismatch or an unparsable version string ends here. UnInit tears down
                // the channels and, when encoding is supported, the readers, and schedules no
                // retry.
                DisplayError(e.Message);
                UnInit();
            }
        }

        protected void CheckAPIVersion(string serverVersion, string clientVersion)
        {
            var serverParts = new Version(serverVersion);
            var clientParts = new Version(clientVersion);

            //Major release check
            if (serverParts.Major != clientParts.Major)
            {
                throw new Exception("Server API version mismatch. Please check for any client update availability.");
            }

            //Minor release check
            if (clientParts.Minor > serverParts.Minor)
            {
                throw new Exception("Client API version is too high. Please upgrade the server or downgrade the client.");
            }
        }

        public void GetSessionListCompleted(SessionInfo[] sessions)
        {
            OnServerSessionListChanged(sessions);
        }

        /// <summary>
        /// Overload for replies that arrive as untyped objects; it converts them to SessionInfo and
        /// forwards them to the typed handler.
        /// </summary>
        public void GetSessionListCompleted(object[] sessions)
        {
            var sinfos = DWWebSocketMessage.Convert<SessionInfo>(sessions);
            GetSessionListCompleted(sinfos);
        }

        /// <summary>
        /// Attaches the task and crypto channels, as well as the sessions channel, to the new
        /// session before anything else is requested on it.
        /// </summary>
        public void CreateSessionCompleted(string sessionId)
        {
            wsSessions.AttachToSessionAsync(sessionId);
            wsTasks.AttachToSessionAsync(sessionId);
            wsCrypto.AttachToSessionAsync(sessionId);

            this.sessionId = sessionId;
            wsSessions.SetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);

            // Aliases are de-duplicated, so two readers configured with the same alias are
            // reported once.
            var aliases = new System.Collections.Generic.List<string>();
            foreach (IEncodingDevice device in devices)
            {
                if (!aliases.Contains(device.Config.Alias))
                    aliases.Add(device.Config.Alias);
            }

            wsSessions.SetDevicesAliases(aliases.ToArray());

            // Credential priority: a stored API key wins over a stored username. With neither, a
            // login dialog appears only when Init was called with UI; otherwise the session stays
            // unauthenticated.
            if (!string.IsNullOrEmpty(entryPoint.APIKey))
                OpenSessionByAPIKey(entryPoint.APIKey);
            else if (!string.IsNullOrEmpty(entryPoint.Username))
                OpenSession(entryPoint.Username, entryPoint.GetPassword());
            else if(withUI)
                OpenSession();
        }

        #endregion

        #region IWSEncoding Members

        public bool IsAuthenticated{ get; protected set; }

        /// <summary>
        /// Reply to username/password authentication. On failure only an error is raised:
        /// IsAuthenticated and waitSession are left untouched, so an OpenSession(true) caller waits
        /// out its full timeout.
        /// </summary>
        public void AuthenticateCompleted(bool authenticated)
        {
            if (authenticated)
            {
                //Prepare task/station
                FinishOpenSession();
            }
            else
            {
                OnErrorNotified(Resources.CannotOpenSession);
            }
        }

        /// <summary>
        /// Records the result and releases waitSession on both success and failure. It asks only
        /// for server and task permissions and does not run FinishOpenSession, so readers, the
        /// auto-start task, the task list and crypto operations are not set up on this path.
        /// </summary>
        public void AuthenticateByAPIKeyCompleted(bool authenticated)
        {
            IsAuthenticated = authenticated;
            waitSession.Set();
            if (IsAuthenticated)
            {
                wsSessions.CanControlServerAsync();
                wsSessions.CanControlTasksAsync();
            }
        }

        public void GetIsAuthenticatedCompleted(bool authenticated)
        {
            IsAuthenticated = authenticated;
        }

        /// <summary>
        /// Each permission reply updates one flag and resends all three to the view. Flags whose
        /// reply has not yet arrived stay false.
        /// </summary>
        public void CanControlRecordsCompleted(bool authorized)
        {
            canControlRecords = authorized;
            if (ViewForm != null)
            {
                ViewForm.View.SetUIAccess(CanControlRecords(), CanControlTasks(), CanControlServer());
            }
        }

        public void CanControlTasksCompleted(bool authorized)
        {
            canControlTasks = authorized;
            if (ViewForm != null)
            {
                ViewForm.View.SetUIAccess(CanControlRecords(), CanControlTasks(), CanControlServer());
            }
        }

        public void CanControlServerCompleted(bool authorized)
        {
            canControlServer = authorized;
            if (ViewForm != null)
            {
                ViewForm.View.SetUIAccess(CanControlRecords(), CanControlTasks(), CanControlServer());
            }
        }

        /// <summary>
        /// Adds or overwrites the value under its name, in the same dictionary that
        /// ShowServerProperties hands to its form.
        /// </summary>
        public void GetServerPropertyCompleted(string propertyName, string propertyValue)
        {
            if (serverProperties.ContainsKey(propertyName))
                serverProperties[propertyName] = propertyValue;
            else
                serverProperties.Add(propertyName, propertyValue);
        }

        //Not supported yet in the desktop API
        public void GetUserCreditCompleted(long credit) { }
        public void AddUserCreditCompleted(bool credited) { }
        public void SearchRecordsCompleted(long[] records) { }
        public void GetDefaultRecordFieldsCompleted(string[] fields, WSValue[] values) { }
        public void CreateTokenForRecordCompleted(string token) { }
        public void CreateTokenForRecordsCompleted(string token) { }
        public void SearchInSourcesCompleted(string[] fields, WSValue[] values) { }
        public void GetRecordFieldWSValueCompleted(WSValue value) { }
        public void CreateRecordCompleted(long recordId) { }
        public void GetAllRecordFieldsCompleted(string[] fields, WSValue[] values) { }
        public void GetRecordMetadataCompleted(string[] fields, string[] values) { }
        public void GetRecordsWithStateCompleted(long[] records) { }
        public void GetRecordsForTokenCompleted(long[] records) { }
        public void GetTaskStatsCompleted(string[] keys, long[] stats) { }
        public void GetPrintPreviewCompleted(string b64preview) { }
        public void RemovePrintTemplateCompleted(bool removed) { }
        public void UpdatePrintTemplateCompleted(string templateId) { }
        public void CreatePrintTemplateCompleted(string templateId) { }
        public void GetLogsCompleted(LogEntryData[] logs) { }

        #endregion
    }
}
