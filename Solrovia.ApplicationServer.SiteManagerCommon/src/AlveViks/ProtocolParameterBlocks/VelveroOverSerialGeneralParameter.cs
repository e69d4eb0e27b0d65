namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ResourceManagement;

    /// <summary>
    /// This class implements a parameter block to communicate with a Velvero receiver over serialline.
    /// </summary>
    [Serializable]
    public class VelveroOverSerialGeneralParameter : ProtocolParameterBlock
    {
        /// <summary>
        /// Offline time is checked in seconds. Update time and SCC reset time are checked in
        /// minutes. AccountId is checked as a number of characters.
        /// </summary>
        private const int MaxOfflineTime = 255;
        private const int MaxUpdateTime = 255;
        private const int MaxAccountId = 4;
        private const int MaxSccResetTimeWhenOffline = 255;

        /// <summary>
        /// Gets or sets the offline time.
        /// </summary>
        [LocDisplayName("VelveroOverSerialGeneralParameter_Display_OfflineTime")]
        [PropertyOrder(1)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("VelveroOverSerialGeneralParameter_Description_OfflineTime")]
        [RtuConfigurationBlock("RN*", 7, 1)]
        public TimeSpan OfflineTime { get; set; }

        /// <summary>
        /// Gets or sets the update time.
        /// </summary>
        [LocDisplayName("VelveroInterfaceOverSerialGeneralParameter_Display_UpdateTime")]
        [PropertyOrder(2)]
        [TypeConverter(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("VelveroInterfaceOverSerialGeneralParameter_Description_UpdateTime")]
        [RtuConfigurationBlock("RN*", 8, 1)]
        public TimeSpan UpdateTime { get; set; }

        /// <summary>
        /// Gets or sets the account id.
        /// </summary>
        [LocDisplayName("VelveroInterfaceOverSerialGeneralParameter_Display_AccountId")]
        [PropertyOrder(3)]
        [LocDescription("VelveroInterfaceOverSerialGeneralParameter_Description_AccountId")]
        [RtuConfigurationBlock("RN*", 8, 2)]
        public string AccountId { get; set; }

        /// <summary>
        /// Gets or sets the SCC reset time when offline
        /// </summary>
        [LocDisplayName("VelveroOverSerialGeneralParameter_Display_SccResetTimeWhenOffline")]
        [PropertyOrder(4)]
        [TypeConverter(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("VelveroOverSerialGeneralParameter_Description_SccResetTimeWhenOffline")]
        [RtuConfigurationBlock("RN*", 11, 1)]
        public TimeSpan SccResetTimeWhenOffline { get; set; }

        /// <summary>
        /// Gets or sets the type of the receiver.
        /// </summary>
        [LocDisplayName("VelveroOverSerialGeneralParameter_Display_ReceiverType")]
        [PropertyOrder(5)]
        [LocDescription("VelveroOverSerialGeneralParameter_Description_ReceiverType")]
        [SolroviaResourceEnum("VelveroOverSerialGeneralParameter_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public VelveroReceiverType ReceiverType { get; set; }

        /// <summary>
        /// Gets the properties to save.
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <param name="propertiesToFill">The properties to fill.</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The class name is saved with the values. Loading needs it to tell the concrete block
            // type.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            // Time values are stored as ticks. For example, 2 minutes is 1,200,000,000 ticks.
            AddPropertyValue(propertiesToFill, propertyPath, "OfflineTime", OfflineTime.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "UpdateTime", UpdateTime.Ticks);
            // AccountId is stored as the string itself and may be null.
            AddPropertyValue(propertiesToFill, propertyPath, "AccountId", this.AccountId);
            AddPropertyValue(propertiesToFill, propertyPath, "SccResetTimeWhenOffline", SccResetTimeWhenOffline.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "ReceiverType", ReceiverType);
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
            // Any earlier message is cleared first, so a passing check leaves ErrorMessage empty.
            ErrorMessage = string.Empty;

            // The checks form an else-if chain, so only the first value out of range is reported.
            if (OfflineTime.TotalSeconds < 0.0d || OfflineTime.TotalSeconds > MaxOfflineTime)
            {
                ErrorMessage = ResourceManager.GetString(
                    "VelveroOverSerialGeneralParameter_Error_OfflineOutOfRange");
                result = false;
            }
            else if (UpdateTime.TotalMinutes < 0.0d || UpdateTime.TotalMinutes > MaxUpdateTime)
            {
                ErrorMessage = ResourceManager.GetString(
                    "VelveroOverSerialGeneralParameter_Error_UpdateTimeOutOfRange");
                result = false;
            }
            else if (AccountId != null && AccountId.Length > MaxAccountId)
            {
                ErrorMessage = ResourceManager.GetString(
                    "VelveroOverSerialGeneralParameter_Error_AccountIdTooLong");
                result = false;
            }
            else if (SccResetTimeWhenOffline.TotalMinutes < 0.0d || SccResetTimeWhenOffline.TotalMinutes > MaxSccResetTimeWhenOffline)
            {
                ErrorMessage = ResourceManager.GetString(
                    "VelveroOverSerialGeneralParameter_Error_SccOutOfRange");
                result = false;
            }
            return result;
        }
    }
}
