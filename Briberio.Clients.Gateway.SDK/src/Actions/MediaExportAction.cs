/*
 * Completes a media export. The Exid header selects the export channel from the session's export
 * service, and that channel is notified with the reply's status; replies for channels the service
 * does not return are ignored.
 */
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Recorder.MediaExport;
using Briberio.Clients.Gateway.SDK.Utils;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// Action for handling exports.
    /// </summary>
    internal class MediaExportAction : IAction
    {
        /// <summary>
        /// Execute to export command.
        /// </summary>
        /// <param name="aActionContext">The action context.</param>
        public void Execute(ActionContext aActionContext, SessionContext aSessionContext)
        {
            string exportId = aActionContext.GetHeader("Exid");
            // The status is converted before the lookup, so it is computed even when no channel is
            // found.
            MediaExportStatus mediaExportStatus = aActionContext.StatusCode.ToEnum<MediaExportStatus>();

            // A null result means there is no channel for this export id, and the reply is then
            // ignored.
            MediaExportChannel channel = aSessionContext.MediaExportService.GetMediaExportChannel(exportId);
            if (channel != null)
            {
                channel.NotifyMediaExportCompleted(mediaExportStatus);
            }
        }
    }
}
