/*
 * Handles activity search replies. The Sid header picks a pending search from the session's
 * recording activity service. The reply's status, error message and body data are written into
 * that search, and then its channel is notified; replies for a search the service does not return
 * are ignored.
 */
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Events;
using Briberio.Clients.Gateway.SDK.Recorder.RecordingActivity;
using Briberio.Clients.Gateway.SDK.Utils;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// Action for handling activity search commands.
    /// </summary>
    internal class ActivitySearchAction : IAction
    {
        /// <summary>
        /// Execute to activity search action
        /// </summary>
        /// <param name="aActionContext">The action context</param>
        /// <param name="aSessionContext">The session context</param>
        public void Execute(ActionContext aActionContext, SessionContext aSessionContext)
        {
            string searchId = aActionContext.GetHeader("Sid");
            ActivitySearchEventArgs search = aSessionContext.RecordingActivityService.GetActivitySearch(searchId);
            if(search != null)
            {
                // The Status header text is turned into an ActivitySearchStatus by the ToEnum
                // extension.
                search.StatusCode = aActionContext.StatusCode.ToEnum<ActivitySearchStatus>();
                search.ErrorMessage = aActionContext.GetHeader("ErrorMessage");
                // Only the first DataSize bytes of the body buffer are handed to the parser,
                // starting at offset 0.
                search.UnserializeActivityData(aActionContext.Body.Buffer, 0, aActionContext.Body.DataSize);
                // Notification comes last, so listeners receive a search whose status, message and
                // data are already filled in.
                search.ActivityChannel.NotifyActivitySearchEventReceived(search);
            }
        }
    }
}
