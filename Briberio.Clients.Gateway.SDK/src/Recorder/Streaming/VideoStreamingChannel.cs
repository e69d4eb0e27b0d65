/*
 * A streaming channel that carries video as Data content, with a preferred size, type and format.
 * The subscribe message sends all four values at once. Each property setter instead stores its
 * value and passes a builder to SetProperties that adds only that one setting. The constructor
 * sets the realtime and playback command names and the enabled flags from the camera profile's
 * capabilities. Incoming frames are passed on to subscribers through VideoFrame.
 */
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Events;
using Briberio.Clients.Gateway.SDK.Utils;
using System;

namespace Briberio.Clients.Gateway.SDK.Recorder.Streaming
{
    /// <summary>
    /// VideoStreamingChannel class.
    /// </summary>
    public class VideoStreamingChannel : StreamingChannel
    {
        #region private variables

        /// <summary>
        /// Written directly by the constructor so that building the channel sends no properties
        /// message; only the public setters trigger one.
        /// </summary>
        private Size _preferredSize;
        private VideoStreamingType _videoStreamingType;
        private VideoStreamingFormat _videoStreamingFormat;

        #endregion

        #region Interface

        /// <summary>
        /// The VideoFrame event handler.
        /// </summary>
        public event EventHandler<VideoFrameEventArgs> VideoFrame;

        /// <summary>
        /// Gets or sets the preferred size property.
        /// </summary>
        public Size PreferredSize
        {
            get { return _preferredSize; }
            set
            {
                // Stored before SetProperties because the builder reads the property, so the
                // message carries the new value rather than the old one.
                _preferredSize = value;
                SetProperties(BuildPreferredSizeMessage);
            }
        }

        /// <summary>
        /// Gets or sets The Video Streaming type.
        /// </summary>
        public VideoStreamingType VideoStreamingType
        {
            get { return _videoStreamingType; }
            set
            {
                _videoStreamingType = value;
                SetProperties(BuildVideoStreamingTypeMessage);
            }
        }

        /// <summary>
        /// Gets or sets The Video Streaming format.
        /// </summary>
        public VideoStreamingFormat VideoStreamingFormat
        {
            get { return _videoStreamingFormat; }
            set
            {
                _videoStreamingFormat = value;
                SetProperties(BuildVideoStreamingFormatMessage);
            }
        }

        #endregion

        internal VideoStreamingChannel(StreamingService aService, string aProfileId, string aChannelId,
			                           RealtimeStreamingGroup aRealtimeStreamingGroup, PlaybackStreamingGroup aPlaybackStreamingGroup,
			                           bool aCanStreamRealtime, bool aCanStreamPlayback,
			                           VideoStreamingType aVideoStreamingType, VideoStreamingFormat aVideoStreamingFormat, Size aPreferredSize)
            : base(aService, aProfileId, aChannelId, aRealtimeStreamingGroup, aPlaybackStreamingGroup)
        {
            // The same StreamingContent value that StreamingService.GetDataStreamCount passes to
            // GetStreamCount.
            StreamingContent = StreamingContent.Data;

            IsRealtimeEnabled = aCanStreamRealtime;
            IsPlaybackEnabled = aCanStreamPlayback;
            _videoStreamingType = aVideoStreamingType;
            _videoStreamingFormat = aVideoStreamingFormat;
            _preferredSize = aPreferredSize;

            // Command names, one set of subscribe, unsubscribe and properties per mode, realtime
            // and playback.
            SubscribeRealtimeCommand = "video/realtime/subscribe";
            UnsubscribeRealtimeCommand = "video/realtime/unsubscribe";
            PropertiesRealtimeCommand = "video/realtime/properties";
            SubscribePlaybackCommand = "video/playback/subscribe";
            UnsubscribePlaybackCommand = "video/playback/unsubscribe";
            PropertiesPlaybackCommand = "video/playback/properties";
        }

        #region Private methods

        private void BuildPreferredSizeMessage(Message aMessage)
        {
            if (aMessage != null)
            {
				// Size is sent as two parameters; a size of 640 by 480 gives width=640 and
				// height=480.
				aMessage.AddParameter ("width", this.PreferredSize.Width);
				aMessage.AddParameter ("height", this.PreferredSize.Height);
            }
        }

        private void BuildVideoStreamingTypeMessage(Message aMessage)
        {
            if (aMessage != null)
            {
                // Sent as the ToString text of the value.
                aMessage.AddParameter("type", VideoStreamingType.ToString());
            }
        }

        private void BuildVideoStreamingFormatMessage(Message aMessage)
        {
            if (aMessage != null)
            {
                aMessage.AddParameter("format", VideoStreamingFormat.ToString());
            }
        }

        #endregion

        #region Override

        /// <summary>
        /// Builds the subscription message.
        /// </summary>
        /// <param name="aMessage">A message.</param>
        protected override void BuildSubscribeMessage(Message aMessage)
        {
            if (aMessage != null)
            {
                // Uses the same four parameter names as the single-property builders, so a
                // subscribe and a later change describe the stream with the same keys.
                aMessage.AddParameter("width", this.PreferredSize.Width);
                aMessage.AddParameter("height", this.PreferredSize.Height);
                aMessage.AddParameter("type", VideoStreamingType.ToString());
                aMessage.AddParameter("format", VideoStreamingFormat.ToString());
            }
        }

        #endregion

        #region Internal

        /// <summary>
        /// Notifies the video frame event.
        /// </summary>
        /// <param name="aFrameArgs">A frame arguments.</param>
        internal void NotifyVideoFrameEvent(VideoFrameEventArgs aFrameArgs)
        {
            // With no handlers attached, the frame is dropped; handlers run on the caller's thread
            // before this returns.
            if (this.VideoFrame != null)
            {
                this.VideoFrame(this, aFrameArgs);
            }
        }

        #endregion
    }
}
