/*
 * Holds the streaming channels subscribed to one group id, keyed by channel id, and tracks the
 * group's status. A channel joining registers the group with the streaming service, and the last
 * channel leaving unregisters it. In realtime mode these also switch the status to started or
 * stopped, while other modes leave status changes to NotifyStreamingGroupStatus, which also raises
 * StreamingGroupStatusChanged. Channel status updates are passed on to every member, and all
 * access to the channel table locks on the table.
 */
using System;
using System.Collections.Generic;
using Briberio.Clients.Gateway.SDK.Recorder.Common;
using Briberio.Clients.Gateway.SDK.Utils;

namespace Briberio.Clients.Gateway.SDK.Recorder.Streaming
{
    public class StreamingGroup : BaseChannel
    {
        public event EventHandler StreamingGroupStatusChanged;

        private Dictionary<string, StreamingChannel> StreamingChannels { get; set; }
        public StreamingMode StreamingMode { get; private set; }
        public string GroupId { get; private set; }
        public bool IsEmpty { get { return TotalChannelCount == 0; } }
        /// <summary>
        /// Counts under the lock; IsEmpty builds on this.
        /// </summary>
        public int TotalChannelCount { get { lock (StreamingChannels) { return StreamingChannels.Count; } } }
        public long UtcTime { get; internal set; }
        public StreamingGroupStatus StreamingGroupStatus { get; protected set; }

        private StreamingService Service { get { return (StreamingService)BaseService; } }

        protected StreamingGroup(StreamingService aService, string aGroupId, StreamingMode aStreamingMode)
            : base(aService)
        {
            StreamingChannels = new Dictionary<string, StreamingChannel>();
            // UtcTime starts from Helper.CurrentTimeMillis at construction, and the SDK can
            // overwrite it through the internal setter.
            UtcTime = Helper.CurrentTimeMillis();

            GroupId = aGroupId;
            StreamingMode = aStreamingMode;
            StreamingGroupStatus = StreamingGroupStatus.StreamingStopped;
        }

        public int GetStreamCount(StreamingContent aStreamingContent)
        {
            int lCount = 0;
            lock (StreamingChannels)
            {
                foreach (var lStreamingChannel in StreamingChannels.Values)
                {
                    if (lStreamingChannel.StreamingContent == aStreamingContent)
                    {
                        lCount++;
                    }
                }
            }
            return lCount;
        }

        internal StreamingChannel GetStreamingChannel(string aChannelId)
        {
            lock (StreamingChannels)
            {
                return StreamingChannels.ContainsKey(aChannelId) ? StreamingChannels[aChannelId] : null;
            }
        }

        internal void Add(StreamingChannel aStreamingChannel)
        {
            lock (StreamingChannels)
            {
                if (aStreamingChannel != null)
                {
                    // Adding a channel id that is already present replaces the entry, so the count
                    // stays the same, and Service.Add is still called on every add.
                    StreamingChannels[aStreamingChannel.ChannelId] = aStreamingChannel;
                    Service.Add(this);
                    if (StreamingMode == StreamingMode.Realtime)
                    {
                        StreamingGroupStatus = StreamingGroupStatus.StreamingStarted;
                    }
                }
            }
        }

        internal void Remove(StreamingChannel aStreamingChannel)
        {
            lock (StreamingChannels)
            {
                if (aStreamingChannel != null && StreamingChannels.ContainsKey(aStreamingChannel.ChannelId))
                {
                    StreamingChannels.Remove(aStreamingChannel.ChannelId);
                    // Service.Remove runs only when this removal empties the group; removing an
                    // unknown channel changes nothing.
                    if (StreamingChannels.Count == 0)
                    {
                        Service.Remove(this);
                        if (StreamingMode == StreamingMode.Realtime)
                        {
                            StreamingGroupStatus = StreamingGroupStatus.StreamingStopped;
                        }
                    }
                }
            }
        }

        internal void OnChannelStatusChanged(DeviceChannelStatus aChannelStatus)
        {
            lock (StreamingChannels)
            {
                foreach (var lStreamingChannel in StreamingChannels.Values)
                {
                    // Each member is notified with the same status while the table is locked.
                    lStreamingChannel.NotifyDeviceChannelStatusEvent(aChannelStatus);
                }
            }
        }

        internal void NotifyStreamingGroupStatus(StreamingGroupStatus aStreamingGroupStatus)
        {
            StreamingGroupStatus = aStreamingGroupStatus;
            if (StreamingGroupStatusChanged != null)
            {
                // Passes null event args; the status is set before handlers run, so they read the
                // new value.
                StreamingGroupStatusChanged(this, null);
            }
        }
    }
}
