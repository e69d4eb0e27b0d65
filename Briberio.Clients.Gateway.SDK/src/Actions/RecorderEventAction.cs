using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Events;
using Briberio.Clients.Gateway.SDK.Utils;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// Action for a recorder event the session subscribed to (headers Event, Pid, Time).
    /// </summary>
    internal class RecorderEventAction : IAction
    {
        public void Execute(ActionContext aActionContext, SessionContext aSessionContext)
        {
            RecorderEventType eventType = aActionContext.GetHeader("Event").ToEnum<RecorderEventType>();
            RecorderEventArgs eventArgs = new RecorderEventArgs(eventType, aActionContext.GetHeader("Pid"), aActionContext.ParseLongHeader("Time", 0));
            aSessionContext.RecorderEventService.NotifyRecorderEvent(eventArgs);
        }
    }
}
