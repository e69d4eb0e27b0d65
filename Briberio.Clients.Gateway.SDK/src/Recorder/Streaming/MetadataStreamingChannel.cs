/*
 * A streaming channel for metadata that can run in both realtime and playback, carrying a source
 * and format chosen at construction. The base channel's subscribe flow calls BuildSubscribeMessage
 * to append these two values to the subscribe message. The SDK delivers incoming metadata through
 * NotifyMetadataEvent, which raises MetadataEvent.
 */
using System;
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Events;

namespace Briberio.Clients.Gateway.SDK.Recorder.Streaming
{
    public class MetadataStreamingChannel : StreamingChannel
    {
        public event EventHandler<MetadataEventArgs> MetadataEvent;

        public MetadataSource MetadataSource { get; private set; }
        public MetadataFormat MetadataFormat { get; private set; }

        internal MetadataStreamingChannel(StreamingService aService, string aProfileId, string aChannelId, RealtimeStreamingGroup aRealtimeStreamingGroup, PlaybackStreamingGroup aPlaybackStreamingGroup, MetadataSource aMetadataSource, MetadataFormat aMetadataFormat)
            : base(aService, aProfileId, aChannelId, aRealtimeStreamingGroup, aPlaybackStreamingGroup)
        {
            StreamingContent = StreamingContent.Metadata;
            MetadataSource = aMetadataSource;
            MetadataFormat = aMetadataFormat;
            IsRealtimeEnabled = true;
            IsPlaybackEnabled = true;
            // These command names are what the base Subscribe and Unsubscribe choose between,
            // depending on the current StreamingMode.
            SubscribeRealtimeCommand = "metadata/realtime/subscribe";
            UnsubscribeRealtimeCommand = "metadata/realtime/unsubscribe";
            SubscribePlaybackCommand = "metadata/playback/subscribe";
            UnsubscribePlaybackCommand = "metadata/playback/unsubscribe";
        }

        protected override void BuildSubscribeMessage(Message aMessage)
        {
            // A null message is ignored rather than throwing.
            if (aMessage != null)
            {
                aMessage.AddParameter("source", MetadataSource.ToString());
                aMessage.AddParameter("format", MetadataFormat.ToString());
            }
        }

        internal void NotifyMetadataEvent(MetadataEventArgs aFrameArgs)
        {
            if (MetadataEvent != null)
            {
                MetadataEvent(this, aFrameArgs);
            }
        }
    }
}
