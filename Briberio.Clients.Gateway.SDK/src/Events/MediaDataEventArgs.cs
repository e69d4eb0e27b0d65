using Briberio.Clients.Gateway.SDK.Utils;
using System;

namespace Briberio.Clients.Gateway.SDK.Events
{
    /// <summary>
    /// Metadata of a metadata channel. The buffer returns to the pool after the handlers ran;
    /// a handler that keeps it calls Data.Acquire() and later Data.Release().
    /// </summary>
    public class MetadataEventArgs : EventArgs
    {
        public MetadataEventArgs(MemoryBuffer aData, long aTimestamp)
        {
            Data = aData;
            Timestamp = aTimestamp;
        }

        public MemoryBuffer Data { get; private set; }

        /// <summary>
        /// Time of the metadata in epoch milliseconds (UTC)
        /// </summary>
        public long Timestamp { get; private set; }
    }

    /// <summary>
    /// One frame of a video channel; the buffer is held as for MetadataEventArgs.
    /// </summary>
    public class VideoFrameEventArgs : EventArgs
    {
        public VideoFrameEventArgs(MemoryBuffer aFrame, long aTimestamp)
        {
            Frame = aFrame;
            Timestamp = aTimestamp;
        }

        public MemoryBuffer Frame { get; private set; }

        /// <summary>
        /// Time of the frame in epoch milliseconds (UTC)
        /// </summary>
        public long Timestamp { get; private set; }
    }
}
