using System;
using Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ManagersOpClient
{
    internal class TimelineManager : SdkManagerBase, ITimelineManager
    {
        private readonly ITimelineManagerService service;

        internal TimelineManager(ITimelineManagerService service)
        {
            this.service = service;
        }

        #region ITimelineManager Members

        /// <summary>
        /// Toggles play/stop in video player(s).
        /// Valid for VideoSdk.
        /// </summary>
        public void PlayStop()
        {
            // Each command is sent to the service as the integer value of its
            // TimelineCommand member.
            Execute(() => service.ExecuteCommandInTimeline((int) TimelineCommand.PlayStop));
        }

        public void PlayBackward()
        {
            Execute(() => service.ExecuteCommandInTimeline((int) TimelineCommand.PlayBackward));
        }

        public void PlayForward()
        {
            Execute(() => service.ExecuteCommandInTimeline((int) TimelineCommand.PlayForward));
        }


        /// <summary>
        /// Set player(s) to the beginning/end of recording.
        /// Valid for player(s) in Playback mode only). 
        /// </summary>
        public void PlayMoveToBegin()
        {
            Execute(() => service.ExecuteCommandInTimeline((int) TimelineCommand.PlayMoveToBegin));
        }

        public void PlayMoveToEnd()
        {
            Execute(() => service.ExecuteCommandInTimeline((int) TimelineCommand.PlayMoveToEnd));
        }


        /// <summary>
        /// Step back/forward one single image.
        /// Valid for player(s) in Playback mode only). 
        /// </summary>
        public void PlaySingleBackward()
        {
            Execute(() => service.ExecuteCommandInTimeline((int) TimelineCommand.PlaySingleBackward));
        }

        public void PlaySingleForward()
        {
            Execute(() => service.ExecuteCommandInTimeline((int) TimelineCommand.PlaySingleForward));
        }


        /// <summary>
        /// Gets/sets the current play speed.
        /// Valid for player(s) in Playback mode only. 
        /// </summary>
        public double GetPlaySpeed()
        {
            return Execute(() => service.GetPlaySpeed());
        }

        public void SetPlaySpeed(double value)
        {
            // The value is passed on unchanged; any range check is left to the service.
            Execute(() => service.SetPlaySpeed(value));
        }

        /// <summary>
        /// Sets the position in the timeline to a certain time given in UTC.
        /// Valid for all modes.
        /// </summary>
        /// <param name="positionUtc"></param>
        public void SetCurrentPositionUtc(System.DateTime positionUtc)
        {
            // The flag is false for UTC and true for the local-time variants, in both the setter
            // and the getter.
            Execute(() => service.SetCurrentPosition(positionUtc, false));
        }

        public void SetCurrentPosition(System.DateTime position)
        {
            Execute(() => service.SetCurrentPosition(position, true));
        }

        public System.DateTime GetCurrentPosition()
        {
            return Execute(() => service.GetCurrentPosition(true));
        }

        public System.DateTime GetCurrentPositionUtc()
        {
            return Execute(() => service.GetCurrentPosition(false));
        }
        #endregion ITimelineManager Members
    }
}
