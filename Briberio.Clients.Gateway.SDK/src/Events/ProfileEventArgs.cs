using System;

namespace Briberio.Clients.Gateway.SDK.Events
{
    public enum ProfileEventType
    {
        ProfileNamesReceived,
        ProfileReceived,
        UserSettingsReceived
    }

    public class ProfileEventArgs : EventArgs
    {
        public ProfileEventArgs(ProfileEventType aEventType, bool aIsReload)
        {
            EventType = aEventType;
            IsReload = aIsReload;
        }

        public ProfileEventType EventType { get; private set; }

        /// <summary>
        /// True when the server sent the profile again on its own
        /// </summary>
        public bool IsReload { get; private set; }
    }
}
