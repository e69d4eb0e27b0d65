using System;
using Briberio.Clients.Gateway.SDK.Core;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// Action for handling alarm profile changes
    /// </summary>
    internal class AlarmProfileAction : IAction
    {

        /// <summary>
        /// Execute the alarm profile action
        /// </summary>
        /// <param name="aActionContext">The action context.</param>
        public void Execute(ActionContext aActionContext, SessionContext aSessionContext)
        {
            // A malformed body or a missing current profile goes to the session error handler
            // instead of escaping to the dispatcher.
            try
            {
                // First parse XML data
                AlarmProfileSaxHandler alarmProfileSaxHandler = new AlarmProfileSaxHandler();
                alarmProfileSaxHandler.Parse(aActionContext.Body.Buffer, 0, aActionContext.Body.DataSize);

                // As last, update the current alarm profiles if name matches
                if (aSessionContext.ProfileService.CurrentProfile.Name == alarmProfileSaxHandler.ProfileName)
                {
                    aSessionContext.AlarmService.SetAlarmProfiles(alarmProfileSaxHandler.AlarmProfiles);
                }
            }
            catch (Exception ex)
            {
                aSessionContext.ErrorHandler.ProcessSessionException(ex);
            }
        }
    }
}
