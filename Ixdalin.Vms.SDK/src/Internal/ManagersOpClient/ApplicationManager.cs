/*
 * Exposes operator-client application actions: reading the user and group name, live and playback
 * mode, alarm and normal display, messages, speech and user events. Each public method forwards to
 * an IApplicationManagerService through the inherited Execute wrapper. Opposite switches share one
 * service call and differ only in a bool: true selects playback or alarm display, false selects
 * live or normal. The injected service is the only state.
 */
using System;
using System.Globalization;
using Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;

#pragma warning disable 1591

namespace Ixdalin.Vms.SDK.Internal.ManagersOpClient
{
    internal class ApplicationManager : SdkManagerBase, IApplicationManager
    {
        /// <summary>
        /// Lowest user event number accepted; anything smaller is rejected before the service is
        /// reached.
        /// </summary>
        private const int MinimumUserEventNumberValue = 1;
        private readonly IApplicationManagerService service;

        internal ApplicationManager(IApplicationManagerService service)
        {
            this.service = service;
        }

        public string GetUserGroup()
        {
            return Execute(service.GetUserGroupName);
        }

        public string GetUserName()
        {
            return Execute(service.GetUserName);
        }

        public void FireUserEvent(int nr)
        {
            // Validation runs before Execute, so a number such as 0 or -5 never reaches the
            // service.
            ValidateUserEventNumberOrThrow(nr);
            // The event is fired with Guid.Empty as the second argument.
            Execute(() => service.FireUserEvent(nr, Guid.Empty));
        }

        public bool IsInPlaybackMode()
        {
            return Execute(service.IsInPlaybackMode);
        }

        public bool IsInLiveMode()
        {
            return Execute(service.IsInLiveMode);
        }

        public void SwitchToPlayback()
        {
            // True selects playback; SwitchToLive passes false to the same call.
            Execute(() => service.SwitchToLiveOrPlayback(true));
        }

        public void SwitchToLive()
        {
            Execute(() => service.SwitchToLiveOrPlayback(false));
        }

        public void ShowMessage(string message)
        {
            Execute(() => service.ShowMessage(message));
        }

        public void Speak(string text)
        {
            Execute(() => service.Speak(text));
        }

        public void SwitchToNormalDisplay()
        {
            // False selects the normal display; SwitchToAlarmDisplay passes true to the same call.
            Execute(() => service.SwitchToAlarmOrNormal(false));
        }

        public void SwitchToAlarmDisplay()
        {
            Execute(() => service.SwitchToAlarmOrNormal(true));
        }

        public bool AreAnyAlarmsShownInAlarmDisplay()
        {
            return Execute(service.AreAnyAlarmsShownInAlarmDisplay);
        }

        /// <summary>
        /// For nr = 0 the SdkException message names the rejected 0 and the minimum 1, formatted
        /// with the current culture.
        /// </summary>
        private void ValidateUserEventNumberOrThrow(int nr)
        {
            if (nr < MinimumUserEventNumberValue)
            {
                throw new SdkException(string.Format(CultureInfo.CurrentCulture,
                    "UserEvent number ('{0}') should be equal or more then {1}.", nr, MinimumUserEventNumberValue));
            }
        }
    }
}
