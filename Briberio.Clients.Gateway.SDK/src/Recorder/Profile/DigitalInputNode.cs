namespace Briberio.Clients.Gateway.SDK.Recorder.Profile
{
    /// <summary>
    /// Class for input devices with additional info regarding the current on and off state
    /// and default actions.
    /// </summary>
    public class DigitalInputNode : DeviceNode
    {
        internal DigitalInputNode()
            : base()
        {
            NodeType = Profile.NodeType.DigitalInput;
        }

        /// <summary>
        /// Returns true if the device state is active.
        /// </summary>
        public override bool IsActive
        {
            get
            {
                // Every state except Disconnected counts as active, including Unknown.
                return DeviceStatus.Disconnected != this.State;
            }
        }
    }
}
