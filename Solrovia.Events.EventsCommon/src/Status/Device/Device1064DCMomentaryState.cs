using Solrovia.Core.Contracts;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a 1064 DC device (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.Device1064DC"/>:<see cref="EventType.Momentary"/>).
    /// Note that a separate instance of this object exists for each 1064 DC node.
    /// </summary>
    public sealed class Device1064DCMomentaryState : DeviceMomentaryState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.Device1064DC;

        /// <summary>
        /// Gets or sets a value indicating whether the device has had software downloaded, is trying to download or not.
        /// </summary>
        [DefaultValue(SoftwareDownloadState.None)]
        public SoftwareDownloadState SoftwareDownload { get; set; }
    }
}
