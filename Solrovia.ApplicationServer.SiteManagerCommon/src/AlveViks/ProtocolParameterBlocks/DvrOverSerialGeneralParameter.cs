namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ResourceManagement;

    /// <summary>
    /// This class implements a parameter block to communicate with a DVR over serialline.
    /// </summary>
    [Serializable]
    public class DvrOverSerialGeneralParameter : ProtocolParameterBlock
    {
        /// <summary>
        /// Every limit is 255. SCC reset time is checked in minutes, idle polls in seconds, and NAK
        /// count and device id as plain numbers.
        /// </summary>
        private const int MaxSccResetTimeWhenOffline = 255;
        private const int MaxIdlePolls = 255;
        private const int MaxMaxNegativeAcknowledgements = 255;
        private const int MaxDeviceId = 255;

        /// <summary>
        /// Gets or sets the dvr protocol type.
        /// </summary>
        [LocDisplayName("DvrOverSerialGeneralParameter_Display_DvrType")]
        [PropertyOrder(1)]
        [LocDescription("DvrOverSerialGeneralParameter_Description_DvrType")]
        [SolroviaResourceEnum("DvrOverSerialGeneralParameter_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public DvrType DvrType { get; set; }

        /// <summary>
        /// Gets or sets the SCC reset time when offline
        /// </summary>
        [LocDisplayName("DvrOverSerialGeneralParameter_Display_SccResetTimeWhenOffline")]
        [PropertyOrder(2)]
        [TypeConverter(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("DvrOverSerialGeneralParameter_Description_SccResetTimeWhenOffline")]
        [RtuConfigurationBlock("RN*", 7, 1)]
        public TimeSpan SccResetTimeWhenOffline { get; set; }

        /// <summary>
        /// Gets or sets the idle polls.
        /// </summary>
        [LocDisplayName("DvrOverSerialGeneralParameter_Display_IdlePolls")]
        [PropertyOrder(3)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("DvrOverSerialGeneralParameter_Description_IdlePolls")]
        [RtuConfigurationBlock("RN*", 16, 1)]
        public TimeSpan IdlePolls { get; set; }

        /// <summary>
        /// Gets or sets the max negative acknowledgements.
        /// </summary>
        [LocDisplayName("DvrOverSerialGeneralParameter_Display_MaxNegativeAcknowledgements")]
        [PropertyOrder(4)]
        [LocDescription("DvrOverSerialGeneralParameter_Description_MaxNegativeAcknowledgements")]
        [RtuConfigurationBlock("RN*", 17, 1)]
        public int MaxNegativeAcknowledgements { get; set; }

        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        [LocDisplayName("DvrOverSerialGeneralParameter_Display_DeviceId")]
        [PropertyOrder(5)]
        [LocDescription("DvrOverSerialGeneralParameter_Description_DeviceId")]
        [RtuConfigurationBlock("RN*", 15, 1)]
        public int DeviceId { get; set; }

        /// <summary>
        /// Gets the properties to save.
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <param name="propertiesToFill">The properties to fill.</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The saved keys must stay the same as the keys used to read back earlier saves. The
            // class name comes first and is used to rebuild the type.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "DvrType", this.DvrType);
            // Time values are stored as ticks. For example, 10 minutes is 6,000,000,000 ticks.
            AddPropertyValue(propertiesToFill, propertyPath, "SccResetTimeWhenOffline", this.SccResetTimeWhenOffline.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "IdlePolls", IdlePolls.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxNegativeAcknowledgements", MaxNegativeAcknowledgements);
            AddPropertyValue(propertiesToFill, propertyPath, "DeviceId", DeviceId);
        }

        /// <summary>
        /// Validates the data.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if data is valid, <c>false</c> otherwise.
        ///   The <see cref="ProtocolParameterBlock.ErrorMessage"/> property holds a message describing the error in the
        ///   block in case the validation failed.
        /// </returns>
        public override bool ValidateData()
        {
            bool result = true;
            // The previous message is cleared so that a call which passes leaves none behind.
            ErrorMessage = string.Empty;

            // The checks run in display order and stop at the first failure, so later values are
            // not checked until earlier ones pass.
            if (this.SccResetTimeWhenOffline.TotalMinutes < 0.0d || this.SccResetTimeWhenOffline.TotalMinutes > MaxSccResetTimeWhenOffline)
            {
                ErrorMessage = ResourceManager.GetString("DvrOverSerialGeneralParameter_Error_SccOutOfRange");
                result = false;
            }
            else if (this.IdlePolls.TotalSeconds < 0.0d || this.IdlePolls.TotalSeconds > MaxIdlePolls)
            {
                ErrorMessage = ResourceManager.GetString("DvrOverSerialGeneralParameter_Error_IdlePollsOutOfRange");
                result = false;
            }
            else if (this.MaxNegativeAcknowledgements < 0 || this.MaxNegativeAcknowledgements > MaxMaxNegativeAcknowledgements)
            {
                ErrorMessage = ResourceManager.GetString("DvrOverSerialGeneralParameter_Error_MaxNaksOutOfRange");
                result = false;
            }
            else if (this.DeviceId < 0 || this.DeviceId > MaxDeviceId)
            {
                ErrorMessage = ResourceManager.GetString("DvrOverSerialGeneralParameter_Error_DeviceIdOutOfRange");
                result = false;
            }

            return result;
        }
    }
}
