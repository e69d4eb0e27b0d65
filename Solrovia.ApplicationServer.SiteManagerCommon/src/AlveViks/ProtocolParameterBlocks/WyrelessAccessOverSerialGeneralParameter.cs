namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ResourceManagement;

    /// <summary>
    /// This class implements a parameter block to communicate with a wireless access interface over serialline.
    /// </summary>
    [Serializable]
    public class WyrelessAccessOverSerialGeneralParameter : ProtocolParameterBlock
    {
        /// <summary>
        /// Both limits count 100 ms steps. 100 allows a poll period of about 10 s, and 255 allows a
        /// response timeout of about 25.5 s.
        /// </summary>
        private const int MaxPollPeriod = 100;
        private const int MaxResponseTimeout = 255;

        /// <summary>
        /// Gets or sets the AddressRange.
        /// </summary>
        [LocDisplayName("WyrelessAccessOverSerialGeneralParameter_Display_AddressRange")]
        [PropertyOrder(1)]
        [LocDescription("WyrelessAccessOverSerialGeneralParameter_Description_AddressRange")]
        [SolroviaResourceEnum("WyrelessAccessOverSerialGeneralParameter_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public WyrelessAddressRange AddressRange { get; set; }

        /// <summary>
        /// Gets or sets the poll period.
        /// </summary>
        [LocDisplayName("WyrelessAccessOverSerialGeneralParameter_Display_PollPeriod")]
        [PropertyOrder(2)]
        [TypeConverter(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("WyrelessAccessOverSerialGeneralParameter_Description_PollPeriod")]
        [RtuConfigurationBlock("RN*", 6, 1)]
        public TimeSpan PollPeriod { get; set; }

        /// <summary>
        /// Gets or sets the response timeout.
        /// </summary>
        [LocDisplayName("WyrelessAccessOverSerialGeneralParameter_Display_ResponseTimeout")]
        [PropertyOrder(3)]
        [TypeConverter(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("WyrelessAccessOverSerialGeneralParameter_Description_ResponseTimeout")]
        [RtuConfigurationBlock("RN*", 7, 1)]
        public TimeSpan ResponseTimeout { get; set; }

        /// <summary>
        /// Gets the properties to save.
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <param name="propertiesToFill">The properties to fill.</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The class name is saved first so the loader can rebuild this type. Time values are
            // stored as ticks.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "AddressRange", this.AddressRange);
            AddPropertyValue(propertiesToFill, propertyPath, "PollPeriod", PollPeriod.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "ResponseTimeout", ResponseTimeout.Ticks);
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
            // The earlier message is cleared, so a passing call leaves ErrorMessage empty.
            ErrorMessage = string.Empty;

            // Both values are turned into 100 ms steps and cut down by the cast. For example,
            // 10,099 ms gives 100 and passes, while 10,100 ms gives 101 and fails.
            int pollPeriod = (int)(PollPeriod.TotalMilliseconds / 100);
            int responseTime = (int)(ResponseTimeout.TotalMilliseconds / 100);

            // The response timeout is only checked after the poll period passes, so only one error
            // is reported.
            if (pollPeriod < 0 || pollPeriod > MaxPollPeriod)
            {
                ErrorMessage = ResourceManager.GetString("WyrelessAccessOverSerialGeneralParameter_Error_PollPeriodOutOfRange");
                result = false;
            }
            else if (responseTime < 0 || responseTime > MaxResponseTimeout)
            {
                ErrorMessage = ResourceManager.GetString("WyrelessAccessOverSerialGeneralParameter_Error_ResponseTimeoutOutOfRange");
                result = false;
            }
            return result;
        }
    }
}
