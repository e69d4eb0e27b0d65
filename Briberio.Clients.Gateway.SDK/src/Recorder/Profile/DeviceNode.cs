namespace Briberio.Clients.Gateway.SDK.Recorder.Profile
{
    /// <summary>
    /// A device of a profile with its current state.
    /// </summary>
    public class DeviceNode : ProfileNode
    {
        internal DeviceNode()
            : base()
        {
        }

        public DeviceStatus State { get; internal set; }

        /// <summary>
        /// Whether the device works; each kind of device decides from its state.
        /// </summary>
        public virtual bool IsActive
        {
            get { return State != DeviceStatus.Disconnected; }
        }
    }
}
