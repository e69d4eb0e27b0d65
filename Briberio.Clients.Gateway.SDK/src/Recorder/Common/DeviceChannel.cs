using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Recorder.Profile;
using System;

namespace Briberio.Clients.Gateway.SDK.Recorder.Common
{
    /// <summary>
    /// A channel to one device of the current profile, named by its profile id.
    /// </summary>
    public class DeviceChannel : BaseChannel
    {
        /// <summary>
        /// Raised when the server reports a new status for the device channel
        /// </summary>
        public event EventHandler DeviceChannelStatusChanged;

        protected DeviceChannel(BaseService aService, string aProfileId)
            : base(aService)
        {
            ProfileId = aProfileId;
        }

        public string ProfileId { get; private set; }

        public DeviceChannelStatus DeviceChannelStatus { get; private set; }

        /// <summary>
        /// The device of the current profile, or null when no loaded profile holds it
        /// </summary>
        public DeviceNode Device
        {
            get { return BaseService.SessionContext.ProfileService.GetDevice(ProfileId); }
        }

        /// <summary>
        /// Creates a request for this device: the command with its "pid".
        /// </summary>
        protected Message CreateMessage(string aCommand)
        {
            Message message = new Message(aCommand);
            message.AddParameter("pid", ProfileId);
            return message;
        }

        protected void SendMessage(string aCommand)
        {
            SendMessage(CreateMessage(aCommand));
        }

        internal void NotifyDeviceChannelStatusEvent(DeviceChannelStatus aDeviceChannelStatus)
        {
            DeviceChannelStatus = aDeviceChannelStatus;
            EventHandler handler = DeviceChannelStatusChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
