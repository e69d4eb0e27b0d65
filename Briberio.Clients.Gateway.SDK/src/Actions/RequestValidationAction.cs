using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Events;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// Action for a request the server refused (headers Request, the refused command, and
    /// Message); reported as a session exception named after the command.
    /// </summary>
    internal class RequestValidationAction : IAction
    {
        public void Execute(ActionContext aActionContext, SessionContext aSessionContext)
        {
            aSessionContext.ErrorHandler.NotifySessionException(new ExceptionEventArgs(aActionContext.RequestCommand, aActionContext.GetHeader("Message")));
        }
    }
}
