using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Events;
using Briberio.Clients.Gateway.SDK.Recorder.Common;
using Briberio.Clients.Gateway.SDK.Recorder.Streaming;
using Briberio.Clients.Gateway.SDK.Utils;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// Action for video stream data: the channel status, and a frame when there is a body.
    /// </summary>
    internal class VideoStreamingAction : IAction
    {
        public void Execute(ActionContext aActionContext, SessionContext aSessionContext)
        {
            StreamingGroup streamingGroup = aSessionContext.StreamingService.GetStreamingGroup(aActionContext.GetHeader("Gid"));
            if (streamingGroup == null)
            {
                return;
            }
            // Channels of other kinds and unknown Cids are ignored.
            VideoStreamingChannel streamingChannel = streamingGroup.GetStreamingChannel(aActionContext.GetHeader("Cid")) as VideoStreamingChannel;
            if (streamingChannel == null)
            {
                return;
            }
            streamingChannel.NotifyDeviceChannelStatusEvent(aActionContext.StatusCode.ToEnum<DeviceChannelStatus>());
            if (aActionContext.Body != null)
            {
                streamingChannel.NotifyVideoFrameEvent(new VideoFrameEventArgs(aActionContext.Body, aActionContext.ParseLongHeader("Time", 0)));
            }
        }
    }
}
