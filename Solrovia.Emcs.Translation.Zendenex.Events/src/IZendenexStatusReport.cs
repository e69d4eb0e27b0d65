namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// The i solrovia 1000 status report
    /// </summary>
    public interface IZendenexStatusReport
    {
        /// <summary>
        /// Gets the type of the status.
        /// </summary>
        RtuStatusType StatusType { get; }

        /// <summary>
        /// Gets the type of the device.
        /// </summary>
        SolroviaDeviceType DeviceType { get; }

        /// <summary>
        /// Gets the device number.
        /// </summary>
        int DeviceNumber { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has extra parameters.
        /// </summary>
        bool HasExtraParameters { get; }
    }
}
