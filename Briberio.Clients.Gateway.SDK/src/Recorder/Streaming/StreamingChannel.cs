/*
 * Base for channels that stream one kind of content from a recorder profile, either live or from
 * playback, through a streaming group. Subclasses set which modes are allowed and the command
 * names for each mode. Subscribe checks that the mode is enabled and its group is set, registers
 * the channel with the group, then sends the subscribe message with the group, profile and channel
 * ids plus subclass parameters. Unsubscribe and SetProperties use the same mode to pick the
 * command and group, and all three, like mode changes, run under one per-channel lock so a mode
 * switch cannot interleave with a send.
 */
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Recorder.RecordingActivity;
using Briberio.Clients.Gateway.SDK.Recorder.Common;

namespace Briberio.Clients.Gateway.SDK.Recorder.Streaming
{
    public abstract class StreamingChannel : DeviceChannel
    {
        private StreamingMode _streamingMode;

        // realtime messages
        protected string SubscribeRealtimeCommand { get; set; }
        protected string UnsubscribeRealtimeCommand { get; set; }
        protected string PropertiesRealtimeCommand { get; set; }
        // playback messages
        protected string SubscribePlaybackCommand { get; set; }
        protected string UnsubscribePlaybackCommand { get; set; }
        protected string PropertiesPlaybackCommand { get; set; }

        /// <summary>
        /// The streaming mode of the channel.
        /// Caution: modifying the value will unsubscribe the channel
        /// </summary>
        public StreamingMode StreamingMode
        {
            get
            {
                return _streamingMode;
            }
            set
            {
                lock (CommandLock)
                {
                    // Unsubscribe runs while the old mode is still stored, so it sends the old
                    // mode's unsubscribe command and leaves that mode's group; the channel is not
                    // resubscribed in the new mode. Unsubscribe takes the same lock again, which a
                    // C# lock allows on one thread.
                    if (StreamingMode != value && Subscribed)
                    {
                        Unsubscribe();
                    }
                    _streamingMode = value;
                }
            }
        }
        public string ChannelId { get; private set; }
        /// <summary>
        /// Serializes Subscribe, Unsubscribe, SetProperties and mode changes for this channel.
        /// </summary>
        private object CommandLock { get; set; }

        public bool IsRealtimeEnabled { get; protected set; }
        public bool IsPlaybackEnabled { get; protected set; }
        /// <summary>
        /// True from the moment the channel joins its group until it leaves it, set before any
        /// message is sent.
        /// </summary>
        public bool Subscribed { get; private set; }

        public RealtimeStreamingGroup RealtimeStreamingGroup { get; private set; }
        public PlaybackStreamingGroup PlaybackStreamingGroup { get; private set; }
        public StreamingContent StreamingContent { get; protected set; }

        protected StreamingChannel(StreamingService aService, string aProfileId, string aChannelId, RealtimeStreamingGroup aRealtimeStreamingGroup, PlaybackStreamingGroup aPlaybackStreamingGroup)
            : base(aService, aProfileId)
        {
            CommandLock = new object();

            ChannelId = aChannelId;
            Subscribed = false;
            RealtimeStreamingGroup = aRealtimeStreamingGroup;
            PlaybackStreamingGroup = aPlaybackStreamingGroup;

            // Goes through the setter, but Subscribed is still false, so no unsubscribe is sent.
            StreamingMode = StreamingMode.Realtime;
        }

        public RecordingActivityChannel CreateRecordingActivityChannel()
        {
            // The new channel uses the session's own recording activity service and this channel's
            // profile id.
            return new RecordingActivityChannel(BaseService.SessionContext.RecordingActivityService, ProfileId);
        }

        public SubscriptionResult Subscribe()
        {
            string lCommand;
            StreamingGroup lStreamingGroup;
            Message lMessage;
            lock (CommandLock)
            {
                // Calling Subscribe while already subscribed sends nothing and still returns OK.
                if (!Subscribed)
                {
                    // Realtime mode needs IsRealtimeEnabled and a realtime group; any other mode
                    // is treated as playback and needs IsPlaybackEnabled and the playback group.
                    if (StreamingMode == StreamingMode.Realtime)
                    {
                        if (!IsRealtimeEnabled)
                        {
                            return SubscriptionResult.RealtimeDisabled;
                        }
                        else if (RealtimeStreamingGroup == null)
                        {
                            return SubscriptionResult.RealtimeGroupUnset;
                        }
                    }
                    else
                    {
                        if (!IsPlaybackEnabled)
                        {
                            return SubscriptionResult.PlaybackDisabled;
                        }
                        else if (PlaybackStreamingGroup == null)
                        {
                            return SubscriptionResult.PlaybackGroupUnset;
                        }
                    }

                    lCommand = StreamingMode == StreamingMode.Realtime ? SubscribeRealtimeCommand : SubscribePlaybackCommand;
                    // The cast gives both branches of the conditional their common base type.
                    lStreamingGroup = StreamingMode == StreamingMode.Realtime ? (StreamingGroup)RealtimeStreamingGroup : PlaybackStreamingGroup;
                    // the addition must be first, as otherwise the confirmation message could arrive first(the trigger for the client's subscription count update)
                    lStreamingGroup.Add(this);
                    Subscribed = true;
                    lMessage = new Message(lCommand);
                    lMessage.AddParameter("gid", lStreamingGroup.GroupId);
                    lMessage.AddParameter("pid", ProfileId);
                    lMessage.AddParameter("cid", ChannelId);
                    // Lets the subclass append its own parameters before sending.
                    BuildSubscribeMessage(lMessage);
                    SendMessage(lMessage);
                }
            }
            return SubscriptionResult.OK;
        }

        public void Unsubscribe()
        {
            string lCommand;
            StreamingGroup lStreamingGroup;
            Message lMessage;
            lock (CommandLock)
            {
                if (Subscribed)
                {
                    lCommand = StreamingMode == StreamingMode.Realtime ? UnsubscribeRealtimeCommand : UnsubscribePlaybackCommand;
                    lStreamingGroup = StreamingMode == StreamingMode.Realtime ? (StreamingGroup)RealtimeStreamingGroup : PlaybackStreamingGroup;
                    // the removal must be first, as otherwise the confirmation message could arrive first(the trigger for the client's subscription count update)
                    lStreamingGroup.Remove(this);
                    Subscribed = false;
                    lMessage = new Message(lCommand);
                    lMessage.AddParameter("gid", lStreamingGroup.GroupId);
                    // Unlike the subscribe message, this one carries no profile id.
                    lMessage.AddParameter("cid", ChannelId);
                    SendMessage(lMessage);
                }
            }
        }

        /// <summary>
        /// Sends a properties command for the current mode's group and channel, letting the
        /// delegate add parameters. It does nothing while unsubscribed, so properties set before
        /// Subscribe are not stored.
        /// </summary>
        protected void SetProperties(BuildMessage aBuildMessageDelegate)
        {
            lock (CommandLock)
            {
                if (Subscribed)
                {
                    var lCommand = StreamingMode == StreamingMode.Realtime ? PropertiesRealtimeCommand : PropertiesPlaybackCommand;
                    var lStreamingGroup = StreamingMode == StreamingMode.Realtime ? (StreamingGroup)RealtimeStreamingGroup : PlaybackStreamingGroup;
                    var lMessage = new Message(lCommand);
                    lMessage.AddParameter("gid", lStreamingGroup.GroupId);
                    lMessage.AddParameter("cid", ChannelId);
                    if (aBuildMessageDelegate != null)
                    {
                        aBuildMessageDelegate(lMessage);
                    }
                    SendMessage(lMessage);
                }
            }
        }

        /// <summary>
        /// Called under the lock during Subscribe, after the group, profile and channel ids are
        /// added.
        /// </summary>
        protected abstract void BuildSubscribeMessage(Message aMessage);
    }
}
