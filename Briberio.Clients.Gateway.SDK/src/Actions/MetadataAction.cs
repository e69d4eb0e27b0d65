/*
 * Delivers metadata stream messages. The Gid and Cid headers locate a metadata channel inside a
 * streaming group. The Status header is then reported to that channel as a device channel status,
 * and when a body is present it is wrapped with its timestamp in a metadata event. Messages that
 * do not resolve to a metadata channel are dropped at the first failed step.
 */
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Events;
using Briberio.Clients.Gateway.SDK.Recorder.Streaming;
using Briberio.Clients.Gateway.SDK.Utils;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// Action for metadata stream.
    /// </summary>
    internal class MetadataAction : IAction
    {
        /// <summary>
        /// Execute metadata stream action.
        /// </summary>
        /// <param name="aActionContext">The action context.</param>
        public void Execute(ActionContext aActionContext, SessionContext aSessionContext)
        {
            StreamingService streamingService = aSessionContext.StreamingService;
            string groupId = aActionContext.GetHeader("Gid");
            StreamingGroup streaminggGroup = streamingService.GetStreamingGroup(groupId);
            if (streaminggGroup == null)
            {
                return;
            }

            string channelId = aActionContext.GetHeader("Cid");
            if (channelId == null)
            {
                return;
            }

            // The as cast gives null when the channel exists but is not a
            // MetadataStreamingChannel, so other channel types are ignored as well.
            MetadataStreamingChannel streamingChannel = streaminggGroup.GetStreamingChannel(channelId) as MetadataStreamingChannel;
            if (streamingChannel == null)
            {
                return;
            }
            
            // Start notify the status change (if there is one)
            streamingChannel.NotifyDeviceChannelStatusEvent(aActionContext.StatusCode.ToEnum<Recorder.Common.DeviceChannelStatus>());

            // The status above is sent whether or not a body is present, while a metadata event is
            // raised only for a non-null body.
            if (aActionContext.Body != null)
            {
                // A missing or non-numeric Time header gives a timestamp of 0.
                long metadataTimestamp = aActionContext.ParseLongHeader("Time", 0);
                MetadataEventArgs eventArgs = new MetadataEventArgs(aActionContext.Body, metadataTimestamp);
                streamingChannel.NotifyMetadataEvent(eventArgs);
            }
        }
    }
}
