using Briberio.Clients.Gateway.SDK.Actions;

namespace Briberio.Clients.Gateway.SDK.Core
{
    /// <summary>
    /// Handler for one server response command, registered in the ActionController.
    /// </summary>
    internal interface IAction
    {
        /// <summary>
        /// Handles one received message.
        /// </summary>
        /// <param name="aActionContext">The parsed message</param>
        /// <param name="aSessionContext">The session that received it</param>
        void Execute(ActionContext aActionContext, SessionContext aSessionContext);
    }
}
