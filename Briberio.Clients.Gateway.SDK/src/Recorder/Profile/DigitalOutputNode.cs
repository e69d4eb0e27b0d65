namespace Briberio.Clients.Gateway.SDK.Recorder.Profile
{
    /// <summary>
    /// Class for output devices with additional info regarding the current on and off state
    /// and default actions.
    /// </summary>
    public class DigitalOutputNode : DeviceNode
    {
        private DigitalOutputAction _defaultAction;
        /// <summary>
        /// Defaults to 5 seconds. The setter accepts any value without a range check.
        /// </summary>
        private int _pulseDuration = 5;

        internal DigitalOutputNode()
            : base()
        {
            NodeType = Profile.NodeType.DigitalOutput;
            // Starts as Unknown, so IsActive is false until a real state is assigned.
            State = DeviceStatus.Unknown;
        }

        /// <summary>
        /// Returns the output pulse duration in seconds.
        /// </summary>
        public int PulseDuration
        {
            get { return _pulseDuration; }
            set { _pulseDuration = value; }
        }

        /// <summary>
        /// Returns the output default actions, on or off or pulse.
        /// </summary>
        public DigitalOutputAction DefaultAction
        {
            get { return _defaultAction; }
            set { _defaultAction = value; }
        }

        /// <summary>
        /// Returns true if the device state is active.
        /// </summary>
        public override bool IsActive
        {
            get
            {
                // Both Disconnected and Unknown count as inactive. This differs from
                // DigitalInputNode, where Unknown is active.
                return DeviceStatus.Disconnected != this.State &&
                    DeviceStatus.Unknown != State;
            }
        }

        /// <summary>
        /// Returns true if the device state is on.
        /// </summary>
        public bool IsOn
        {
            get
            {
                // Only DeviceStatus.On counts as on. An active output may still be off.
                return DeviceStatus.On == State;
            }
        }
    }
}
