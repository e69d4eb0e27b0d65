using System;
using System.Linq;
using DataWriterEngineLib;
using DataWriterLib;

namespace DataWriterEngineSvc
{
    /// <summary>
    /// /Sessions: the version handshake, the session a station opens, its logon (user and password, or API key)
    /// and what the logged-on user may do.
    /// </summary>
    public class SessionsWSBehavior : ServerWSBehavior<IWSEncodingSessions>, IWSEncodingSessions
    {
        private readonly IWSEncodingSessions_Callbacks callbacks;

        public SessionsWSBehavior()
        {
            callbacks = WSServerClientProxy<IWSEncodingSessions_Callbacks, IWSEncodingSessions>.Create(this);
        }

        public override string WSName
        {
            get { return "Sessions"; }
        }

        /// <summary>The session ends once no sessions socket has been attached to it for a while.</summary>
        protected override void OnCloseSession(string sessionId)
        {
            RemoteEncodingServer.CloseSession(sessionId);
        }

        public void AttachToSessionAsync(string sessionId)
        {
            AttachToSessionAsync(callbacks, sessionId);
        }

        public void GetAPIVersionAsync()
        {
            callbacks.GetAPIVersionCompleted(RemoteEncodingServer.API_VERSION);
        }

        public void CreateSessionAsync()
        {
            CreateSessionExAsync(RemoteEncodingServer.API_VERSION, string.Empty, string.Empty);
        }

        /// <summary>A client of another major API version is refused: its connection is closed with the reason.</summary>
        public void CreateSessionExAsync(string apiVersion, string clientApplication, string clientName)
        {
            if (new Version(apiVersion).Major != new Version(RemoteEncodingServer.API_VERSION).Major)
                throw new UnauthorizedAccessException(string.Format("API version {0} is refused: this server speaks {1}.", apiVersion, RemoteEncodingServer.API_VERSION));
            callbacks.CreateSessionCompleted(RemoteEncodingServer.CreateSession(apiVersion, clientApplication, clientName).Id);
        }

        public void CloseSession()
        {
            var sessionId = GetCurrentDWSessionID();
            DetachFromSession();
            RemoteEncodingServer.CloseSession(sessionId);
        }

        public void GetSessionListAsync()
        {
            RequireUser();
            callbacks.GetSessionListCompleted(RemoteEncodingServer.Sessions
                .Select(s => new SessionInfo { SessionId = s.Id, Username = s.User != null ? s.User.Username : null }).ToArray());
        }

        /// <summary>An administrator closes another session: its sessions socket is closed and the session ends.</summary>
        public void KillSession(string sessionIdToKill)
        {
            if (!RequireUser().CanAdministrate())
                throw new UnauthorizedAccessException("Administration right required.");
            CloseWSOfDWSession(sessionIdToKill, 1000, "Session closed by an administrator.");
            RemoteEncodingServer.CloseSession(sessionIdToKill);
        }

        public void SetLanguage(string language)
        {
            RequireSession().Language = language;
        }

        public void SetVerbose(bool verbose)
        {
            RequireSession().Session.Verbose = verbose;
        }

        public void SetDevicesAliases(string[] aliases)
        {
            RequireSession().DevicesAliases = aliases ?? new string[0];
        }

        public void AuthenticateAsync(string username, string password)
        {
            var session = RequireSession();
            session.Session.AuthenticatedUser = User.Authenticate(username, password);
            callbacks.AuthenticateCompleted(session.User != null);
        }

        public void AuthenticateByAPIKeyAsync(string apiKey)
        {
            var session = RequireSession();
            Guid key;
            session.Session.AuthenticatedUser = Guid.TryParse(apiKey, out key) ? User.Authenticate(apiKey) : null;
            callbacks.AuthenticateByAPIKeyCompleted(session.User != null);
        }

        public void CloseAuthentication()
        {
            RequireSession().Session.AuthenticatedUser = null;
        }

        public void GetIsAuthenticatedAsync()
        {
            callbacks.GetIsAuthenticatedCompleted(RequireSession().User != null);
        }

        public void CanControlRecordsAsync()
        {
            var user = RequireSession().User;
            callbacks.CanControlRecordsCompleted(user != null && user.CanControlRecords());
        }

        public void CanControlTasksAsync()
        {
            var user = RequireSession().User;
            callbacks.CanControlTasksCompleted(user != null && user.CanControlTasks());
        }

        public void CanControlServerAsync()
        {
            var user = RequireSession().User;
            callbacks.CanControlServerCompleted(user != null && user.CanAdministrate());
        }

        public void GetServerPropertyAsync(string propertyName)
        {
            var config = DWServerConfiguration.GetSingletonInstance();
            string value = null;
            switch (propertyName)
            {
                case RemoteEncodingStationHelper.SRVPROP_SWVERSION: value = typeof(DWServerConfiguration).Assembly.GetName().Version.ToString(); break;
                case RemoteEncodingStationHelper.SRVPROP_SERVERNAME: value = config.ServerName; break;
                case RemoteEncodingStationHelper.SRVPROP_COMPANYNAME: value = config.CompanyName; break;
                case RemoteEncodingStationHelper.SRVPROP_COMPANYWEBSITE: value = config.CompanyWebsite; break;
                case RemoteEncodingStationHelper.SRVPROP_COMPANYLOGOURI: value = config.CompanyLogoUri; break;
            }
            callbacks.GetServerPropertyCompleted(propertyName, value);
        }

        public void GetUserIdAsync()
        {
            callbacks.GetUserIdCompleted(RequireUser().Identifier);
        }

        public void GetApiKeyAsync()
        {
            callbacks.GetApiKeyCompleted(RequireUser().ApiKey.ToString());
        }

        // Account, group, credit and log management is not served by this host.
        public void UpdatePasswordAsync(long userId, string newPassword) { throw NotServed(); }
        public void TransferGroupOwnershipAsync(long groupId, long userId) { throw NotServed(); }
        public void AddToGroupAsync(long groupId, long userId, GroupUserPermission.GroupUserPermissionType rank) { throw NotServed(); }
        public void RemoveFromGroupAsync(long groupId, long userId) { throw NotServed(); }
        public void DeleteGroupAsync(long groupId) { throw NotServed(); }
        public void CreateGroupAsync(string groupName) { throw NotServed(); }
        public void GetUserApiKeyAsync(long userId) { throw NotServed(); }
        public void GetUserCreditAsync(long userId) { throw NotServed(); }
        public void AddUserCreditAsync(long userId, long credit) { throw NotServed(); }
        public void CreateUserAsync(string username, string password) { throw NotServed(); }
        public void GetLogsAsync(long fromTimestamp, long toTimestamp, long index, long maxresults) { throw NotServed(); }
    }
}
