using Briberio.Clients.Gateway.SDK.Core;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// Action for the server's answer to a connection test.
    /// </summary>
    internal class TestResponseAction : IAction
    {
        public void Execute(ActionContext aActionContext, SessionContext aSessionContext)
        {
            aSessionContext.NotifyTestResponse();
        }
    }
}
