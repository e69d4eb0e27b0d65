using System;

namespace Briberio.Clients.Gateway.SDK.Events
{
    /// <summary>
    /// Recorder events a session can subscribe to; sent as the enum names.
    /// </summary>
    public enum RecorderEventType
    {
        Unknown,
        RecordingStarted,
        RecordingStopped,
        VideoLoss,
        Motion,
        DigitalInput,
        DiskFull,
        DiskError
    }

    public class RecorderEventArgs : EventArgs
    {
        public RecorderEventArgs(RecorderEventType aEventType, string aProfileId, long aTime)
        {
            EventType = aEventType;
            ProfileId = aProfileId;
            Time = aTime;
        }

        public RecorderEventType EventType { get; private set; }

        /// <summary>
        /// Device the event came from, empty for the recorder itself
        /// </summary>
        public string ProfileId { get; private set; }

        /// <summary>
        /// Time of the event in epoch milliseconds (UTC)
        /// </summary>
        public long Time { get; private set; }
    }
}
