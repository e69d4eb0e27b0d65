namespace Briberio.Clients.Gateway.SDK.Recorder.Profile
{
    /// <summary>
    /// Node class for camera devices with additional properties
    /// </summary>
    public class CameraNode : DeviceNode
    {
        /// <summary>
        /// Permission to open a realtime stream
        /// </summary>
        public const string OpenRealtimePermission = "OpenRealtime";
        /// <summary>
        /// Permission to open a playback stream
        /// </summary>
        public const string OpenPlaybackPermission = "OpenPlayback";
        /// <summary>
        /// Permission to backup video and audio of the camera
        /// </summary>
        public const string MakeArchivePermission = "MakeArchive";

        internal CameraNode()
            : base()
        {
            NodeType = Profile.NodeType.Camera;
        }

        /// <summary>
        /// Returns whether the camera status is OK.
        /// </summary>
        public override bool IsActive
        {
            get
            {
                // Only DeviceStatus.OK counts as active. Every other state, NoSignal included,
                // does not.
                return this.State == DeviceStatus.OK;
            }
        }

        /// <summary>
        /// Returns whether the camera status is active and the camera has OpenRealtime permission.
        /// </summary>
        public bool CanCreateRealtimeStream
        {
            get
            {
                // Needs both an active camera and the OpenRealtime permission.
                return IsActive && HasPermission(OpenRealtimePermission);
            }
        }

        /// <summary>
        /// Returns whether the camera status is active or No Signal and the camera has OpenPlayback permission.
        /// </summary>
        public bool CanCreatePlaybackStream
        {
            get
            {
                // Unlike realtime, playback is also allowed while the camera reports NoSignal. The
                // OpenPlayback permission is required in either case.
                return (IsActive || State == DeviceStatus.NoSignal) && HasPermission(OpenPlaybackPermission);
            }
        }
    }
}
