namespace Solrovia.Messaging
{
    using System;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Device point status.
    /// </summary>
    [Serializable]
    public class DeviceShortStatus : PointStatus<DeviceEventType>
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the DeviceShortStatus class.
        /// </summary>
        public DeviceShortStatus()
        {
        }
        #endregion
    }
}
