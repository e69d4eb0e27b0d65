using Briberio.Clients.Gateway.SDK.Events;
using Briberio.Clients.Gateway.SDK.Recorder.Profile;
using Briberio.Clients.Gateway.SDK.Utils;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Briberio.Clients.Gateway.SDK.Core
{
    /// <summary>
    /// Logs the user on and holds the user's profiles: the names offered at logon and the device
    /// tree of the profile loaded last.
    /// </summary>
    public class ProfileService : BaseService
    {
        private string _userName;
        private string _password;
        private Dictionary<string, DeviceNode> _deviceCache = new Dictionary<string, DeviceNode>();

        /// <summary>
        /// Raised when the user status changes (logged in, logon error, logged off)
        /// </summary>
        public event EventHandler<UserStatusEventArgs> UserStatusChanged;

        /// <summary>
        /// Raised when profile names, a profile or the user settings arrive
        /// </summary>
        public event EventHandler<ProfileEventArgs> ProfileEventReceived;

        internal ProfileService(SessionContext aSessionContext) : base(aSessionContext)
        {
            ProfileNames = new List<string>();
            UserSettings = new Dictionary<string, string>();
        }

        public UserStatus UserStatus { get; private set; }

        /// <summary>
        /// Language of the user, as given by the server at logon
        /// </summary>
        public string Language { get; internal set; }

        /// <summary>
        /// Names of the profiles the user may load
        /// </summary>
        public IList<string> ProfileNames { get; internal set; }

        /// <summary>
        /// Root of the profile loaded last, or null
        /// </summary>
        public SiteNode CurrentProfile { get; private set; }

        /// <summary>
        /// Settings of the user, as the server sent them last
        /// </summary>
        public IDictionary<string, string> UserSettings { get; internal set; }

        /// <summary>
        /// Salt for hashing the password, given by the server on authentication
        /// </summary>
        internal string DigestKey { get; set; }

        /// <summary>
        /// Server key for encrypting the password, given by the server on authentication
        /// </summary>
        internal RSAParameters PublicKey { get; set; }

        /// <summary>
        /// Starts the logon: the server answers with its keys, then the credentials are sent.
        /// </summary>
        public void Authenticate(string aUserName, string aPassword)
        {
            _userName = aUserName;
            _password = aPassword;
            Message message = new Message("user/authenticate");
            message.AddParameter("user", aUserName);
            SendMessage(message);
        }

        /// <summary>
        /// Sends the credentials: the password encrypted with the server key when the server gave
        /// one, else its hash salted with the digest key.
        /// </summary>
        internal void LogOn(bool aIsEncrypted)
        {
            Message message = new Message("user/logon");
            message.AddParameter("user", _userName);
            if (aIsEncrypted)
            {
                message.AddParameter("password", Helper.EncryptRSA(_password, PublicKey));
            }
            else
            {
                message.AddParameter("digest", Helper.Hash(_password, DigestKey ?? String.Empty));
            }
            SendMessage(message);
        }

        /// <summary>
        /// Asks the server for one of the profile names
        /// </summary>
        public void LoadProfile(string aProfileName)
        {
            Message message = new Message("user/profile");
            message.AddParameter("name", aProfileName);
            SendMessage(message);
        }

        /// <summary>
        /// Device of the current profile with the given profile id, or null
        /// </summary>
        public DeviceNode GetDevice(string aProfileId)
        {
            lock (_deviceCache)
            {
                DeviceNode device;
                return aProfileId != null && _deviceCache.TryGetValue(aProfileId, out device) ? device : null;
            }
        }

        internal void SetCurrentProfile(SiteNode aProfileRoot, Dictionary<string, DeviceNode> aDeviceCache)
        {
            lock (_deviceCache)
            {
                _deviceCache = aDeviceCache;
                CurrentProfile = aProfileRoot;
            }
        }

        internal void OnUserStatusChanged(UserStatus aUserStatus, AuthenticationStatus aAuthenticationStatus)
        {
            UserStatus = aUserStatus;
            EventHandler<UserStatusEventArgs> handler = UserStatusChanged;
            if (handler != null)
            {
                handler(this, new UserStatusEventArgs(aUserStatus, aAuthenticationStatus));
            }
        }

        internal void NotifyProfileEventReceived(ProfileEventArgs aArgs)
        {
            EventHandler<ProfileEventArgs> handler = ProfileEventReceived;
            if (handler != null)
            {
                handler(this, aArgs);
            }
        }
    }
}
