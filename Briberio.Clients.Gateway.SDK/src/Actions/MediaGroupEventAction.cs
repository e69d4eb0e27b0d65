/*
 * Forwards a streaming group status: the Gid header picks the group from the streaming service,
 * and the Status header, converted to StreamingGroupStatus, is sent to that group; unknown groups
 * are ignored.
 */
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Recorder.Streaming;
using Briberio.Clients.Gateway.SDK.Utils;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// Action for media group event
    /// </summary>
    internal class MediaGroupEventAction : IAction
    {
        /// <summary>
        /// Executes the media group event
        /// </summary>
        /// <param name="aActionContext">The action context</param>
        public void Execute(ActionContext aActionContext, SessionContext aSessionContext)
        {
            string groupId = aActionContext.GetHeader("Gid");
            StreamingGroup streaminggGroup = aSessionContext.StreamingService.GetStreamingGroup(groupId);
            if (streaminggGroup != null)
            {
                // The status is converted only after the group is found, so messages for unknown
                // groups skip the conversion.
                StreamingGroupStatus status = aActionContext.StatusCode.ToEnum<StreamingGroupStatus>();
                streaminggGroup.NotifyStreamingGroupStatus(status);
            }
        }
    }
}
