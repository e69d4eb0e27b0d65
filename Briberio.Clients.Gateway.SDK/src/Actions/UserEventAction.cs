using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Utils;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// Action for a change of the user's status made at the server (headers Event and Status),
    /// e.g. the user was logged off there.
    /// </summary>
    internal class UserEventAction : IAction
    {
        public void Execute(ActionContext aActionContext, SessionContext aSessionContext)
        {
            UserStatus userStatus = aActionContext.GetHeader("Event").ToEnum<UserStatus>();
            AuthenticationStatus status = aActionContext.StatusCode.ToEnum<AuthenticationStatus>();
            if (userStatus == UserStatus.LoggedIn)
            {
                aSessionContext.ProfileService.OnUserStatusChanged(userStatus, status);
            }
            else
            {
                // Any other status ends the session.
                aSessionContext.ErrorHandler.LogOff(userStatus, status);
            }
        }
    }
}
