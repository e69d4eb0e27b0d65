/*
 * Applies a profile sent by the server: the XML body is parsed into a site tree and device cache,
 * these become the current profile, and a ProfileReceived event is raised that says whether this
 * was a reload; parse or service errors go to the session error handler.
 */
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Events;
using Briberio.Clients.Gateway.SDK.Recorder.Profile;
using System;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// Action for handling profile extractions
    /// </summary>
    internal class ProfileAction : IAction
    {
        /// <summary>
        /// Header name read to decide whether the received profile is a reload.
        /// </summary>
        public const String ReloadParam = "Reload";

        /// <summary>
        /// Executes the profile XML reader if success
        /// </summary>
        /// <param name="aActionContext">Action context</param>
        public void Execute(ActionContext aActionContext, SessionContext aSessionContext)
        {
            try
            {
                ProfileSaxHandler saxProfileHandler = new ProfileSaxHandler();
                saxProfileHandler.Parse(aActionContext.Body.Buffer, 0, aActionContext.Body.DataSize);
                SiteNode profileRoot = saxProfileHandler.ProfileRoot;
                // The current profile is replaced before the event is raised, so listeners see the
                // new profile.
                aSessionContext.ProfileService.SetCurrentProfile(profileRoot, saxProfileHandler.DeviceCache);
                // Calling Equals on the literal means a missing header never throws; only exactly
                // "true" counts, so "True" or an empty value gives false.
                bool isReload = "true".Equals(aActionContext.GetHeader(ProfileAction.ReloadParam));
                ProfileEventArgs eventArgs = new ProfileEventArgs(ProfileEventType.ProfileReceived, isReload);
                aSessionContext.ProfileService.NotifyProfileEventReceived(eventArgs);
            }
            catch (System.Exception ex)
            {
                aSessionContext.ErrorHandler.ProcessSessionException(ex);
            }
        }
    }
}
