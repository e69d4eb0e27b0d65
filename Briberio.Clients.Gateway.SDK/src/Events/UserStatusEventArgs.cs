using Briberio.Clients.Gateway.SDK.Core;
using System;

namespace Briberio.Clients.Gateway.SDK.Events
{
    public class UserStatusEventArgs : EventArgs
    {
        public UserStatusEventArgs(UserStatus aUserStatus, AuthenticationStatus aAuthenticationStatus)
        {
            UserStatus = aUserStatus;
            AuthenticationStatus = aAuthenticationStatus;
        }

        public UserStatus UserStatus { get; private set; }

        /// <summary>
        /// Why the status changed, as the server reported it
        /// </summary>
        public AuthenticationStatus AuthenticationStatus { get; private set; }
    }
}
