/*
 * A device event named "SoftwareDownload" at warning level, whose state is a SoftwareDownloadState
 * value held in the StateValue of its generic enum base.
 */
using System;
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
    public class SoftwareDownloadEvent : EnumDeviceEvent<SoftwareDownloadState>
    {
        public override string EventName => "SoftwareDownload";

        /// <summary>
        /// DownloadState reads and writes StateValue, so both names address one stored value.
        /// </summary>
        [Obsolete("Please use StateValue property instead.")]
        public SoftwareDownloadState DownloadState
        {
            get { return StateValue; }
            set { StateValue = value; }
        }

        public override EventLevel Level => EventLevel.Warning;
    }
}
