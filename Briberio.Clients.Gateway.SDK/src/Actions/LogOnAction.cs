/*
 * Finishes logon once the server answers. When the status is LoggedIn, the XML body is parsed for
 * stream limits, language and profile names. Those values are applied to the streaming and profile
 * services, and the logged-in status change is raised, followed by a profile-names event. Any
 * other status logs off with that status.
 */
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Events;
using Briberio.Clients.Gateway.SDK.Recorder.Streaming;
using Briberio.Clients.Gateway.SDK.Utils;
using System;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// Action for handling logon command
    /// </summary>
    internal class LogOnAction : IAction
    {
        /// <summary>
        /// Execute logon action
        /// </summary>
        /// <param name="aActionContext">The action context</param>
        public void Execute(ActionContext aActionContext, SessionContext aSessionContext)
        {
            ProfileService profileService = aSessionContext.ProfileService;
            AuthenticationStatus status = aActionContext.StatusCode.ToEnum<AuthenticationStatus>();
            if(status == AuthenticationStatus.LoggedIn)
            {
                try {
                    // Parse the session parameters from the XML body
                    SessionSaxHandler saxHandler = new SessionSaxHandler();
                    // Only the first DataSize bytes of the body buffer are parsed.
                    saxHandler.Parse(aActionContext.Body.Buffer, 0, aActionContext.Body.DataSize);

                    StreamingService streamingService = aSessionContext.StreamingService;
                    streamingService.MaximumRealtimeDataStreams = saxHandler.MaxRealtimeStreams;
                    streamingService.MaximumPlaybackDataStreams = saxHandler.MaxPlaybackStreams;
                    profileService.Language = saxHandler.Language;
                    // The status change is raised before ProfileNames is assigned, so handlers
                    // reacting to LoggedIn do not yet see the new profile names.
                    profileService.OnUserStatusChanged(UserStatus.LoggedIn, status);

                    profileService.ProfileNames = saxHandler.ProfileNames;
                    // The false argument marks this profile event as not a reload.
                    profileService.NotifyProfileEventReceived(new ProfileEventArgs(ProfileEventType.ProfileNamesReceived, false));
                } catch (Exception e)
                {
                    // If the failure happens after the status change above, listeners have already
                    // been told the user is logged in.
                    aSessionContext.ErrorHandler.ProcessSessionException(e);
                }

            } else
            {
                // Any status other than LoggedIn, including Unknown, ends the session as a logon
                // error.
                aSessionContext.ErrorHandler.LogOff(UserStatus.LogOnError, status);
            }
        }
    }
}
