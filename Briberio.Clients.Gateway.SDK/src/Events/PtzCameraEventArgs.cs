using Briberio.Clients.Gateway.SDK.Recorder.PtzCamera;
using System;

namespace Briberio.Clients.Gateway.SDK.Events
{
    public class PtzCameraEventArgs : EventArgs
    {
        public PtzCameraEventArgs(PtzStatus aPtzStatus, string aUserName)
        {
            PtzStatus = aPtzStatus;
            UserName = aUserName;
        }

        public PtzStatus PtzStatus { get; private set; }

        /// <summary>
        /// User who holds the dome, as the server reports it
        /// </summary>
        public string UserName { get; private set; }
    }
}
