using Briberio.Clients.Gateway.SDK.Core;

namespace Briberio.Clients.Gateway.SDK.Recorder.Streaming
{
    /// <summary>
    /// Adds the parameters of one property change to a properties message.
    /// </summary>
    public delegate void BuildMessage(Message aMessage);

    public enum StreamingMode
    {
        Realtime,
        Playback
    }

    /// <summary>
    /// Status of a streaming group; sent by the server as the enum name.
    /// </summary>
    public enum StreamingGroupStatus
    {
        StreamingStopped,
        StreamingStarted,
        EndOfStream
    }

    /// <summary>
    /// What a channel streams; only Data streams count against the stream limits.
    /// </summary>
    public enum StreamingContent
    {
        Data,
        Metadata
    }

    public enum SubscriptionResult
    {
        OK,
        RealtimeDisabled,
        RealtimeGroupUnset,
        PlaybackDisabled,
        PlaybackGroupUnset
    }

    public enum VideoStreamingType
    {
        Primary,
        Secondary
    }

    public enum VideoStreamingFormat
    {
        Native,
        Jpeg,
        H264
    }

    public enum MetadataSource
    {
        Analytics,
        Device
    }

    public enum MetadataFormat
    {
        Xml,
        Binary
    }

    public enum PlayDirection
    {
        Forward,
        Backward
    }
}
