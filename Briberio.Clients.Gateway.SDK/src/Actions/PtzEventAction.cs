using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Events;
using Briberio.Clients.Gateway.SDK.Recorder.PtzCamera;
using Briberio.Clients.Gateway.SDK.Utils;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// Action for a change of dome ownership (headers Pid, Status, User).
    /// </summary>
    internal class PtzEventAction : IAction
    {
        public void Execute(ActionContext aActionContext, SessionContext aSessionContext)
        {
            // Events for a camera without a channel of this session are ignored.
            PtzCameraChannel channel = aSessionContext.PtzCameraService.GetPtzCameraChannel(aActionContext.GetHeader("Pid"));
            if (channel != null)
            {
                PtzStatus status = aActionContext.StatusCode.ToEnum<PtzStatus>();
                channel.PtzStatus = status;
                channel.NotifyPtzEventReceived(new PtzCameraEventArgs(status, aActionContext.GetHeader("User")));
            }
        }
    }
}
