/*
 * Holds the settings for an elevator interface reached over a serial line, and lets them be saved
 * and checked. GetPropertiesToSave writes each setting as a named row under a property path into a
 * DataTable, starting with the concrete type's full name and storing TimeSpan values as Ticks.
 * ValidateData checks the numeric settings in a fixed order and stops at the first one out of
 * range, leaving a localized message in ErrorMessage. Units differ by field: PollTime is checked
 * in seconds, ResponseTime and PollDelay in tenths of a second, and ResendAccessedFloorsTime in
 * minutes.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing.Design;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ResourceManagement;

    /// <summary>
    /// MaxRetries, ProcessMultipleResponses and IgnoreNoResponse carry the same
    /// RtuConfigurationBlock arguments, as do PollTime, PollDelay and ResendAccessedFloorsTime.
    /// </summary>
    [Serializable]
    public class ElevatorInterfaceOverSerialGeneralParameter : ProtocolParameterBlock
    {
        /// <summary>
        /// Inclusive upper bound on MaxLevels, so any value from 0 to 255 passes.
        /// </summary>
        private const int MaxMaxLevels = 255;
        /// <summary>
        /// Compared with PollTime.TotalSeconds as a double, so 255.5 seconds fails even though it
        /// rounds down to 255.
        /// </summary>
        private const int MaxPollTime = 255;
        /// <summary>
        /// Counted in tenths of a second after truncation, so 255 allows up to 25.5 seconds of
        /// ResponseTime.
        /// </summary>
        private const int MaxResponseTime = 255;
        /// <summary>
        /// Inclusive upper bound on MaxRetries.
        /// </summary>
        private const int MaxMaxRetries = 255;
        /// <summary>
        /// Counted in tenths of a second, so 15 allows 1.5 seconds; 1.59 seconds truncates to 15
        /// and still passes.
        /// </summary>
        private const int MaxPollDelay = 15;
        /// <summary>
        /// Compared with ResendAccessedFloorsTime.TotalMinutes, so 255 minutes is the largest
        /// accepted value.
        /// </summary>
        private const int MaxResendAccessedFloorsTime = 255;

        /// <summary>
        /// Gets or sets the elevator type.
        /// </summary>
        [LocDisplayName("ElevatorInterfaceOverSerialGeneralParameter_Display_ElevatorType")]
        [PropertyOrder(1)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("ElevatorInterfaceOverSerialGeneralParameter_Description_ElevatorType")]
        [SolroviaResourceEnum("ElevatorInterfaceOverSerialGeneralParameter_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public ElevatorType ElevatorType { get; set; }

        /// <summary>
        /// Gets or sets the groups.
        /// </summary>
        [LocDisplayName("ElevatorInterfaceOverSerialGeneralParameter_Display_Groups")]
        [PropertyOrder(2)]
        [Editor(typeof(ElevatorGroupsEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ReadOnlyCollectionConverter))]
        [LocDescription("ElevatorInterfaceOverSerialGeneralParameter_Description_Groups")]
        [RtuConfigurationBlock("RN*", 6, 1)]
        public string Groups { get; set; }

        /// <summary>
        /// Gets or sets the number of levels serviced by this elevator.
        /// </summary>
        [LocDisplayName("ElevatorInterfaceOverSerialGeneralParameter_Display_MaxLevels")]
        [PropertyOrder(3)]
        [LocDescription("ElevatorInterfaceOverSerialGeneralParameter_Description_MaxLevels")]
        [RtuConfigurationBlock("RN*", 7, 1)]
        public int MaxLevels { get; set; }

        /// <summary>
        /// Gets or sets the poll time.
        /// </summary>
        /// <value>
        /// The poll time.
        /// </value>
        [LocDisplayName("ElevatorInterfaceOverSerialGeneralParameter_Display_PollTime")]
        [PropertyOrder(4)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("ElevatorInterfaceOverSerialGeneralParameter_Description_PollTime")]
        [RtuConfigurationBlock("RN*", 8, 1)]
        public TimeSpan PollTime { get; set; }

        /// <summary>
        /// Gets or sets the response time.
        /// </summary>
        [LocDisplayName("ElevatorInterfaceOverSerialGeneralParameter_Display_ResponseTime")]
        [PropertyOrder(5)]
        [TypeConverter(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("ElevatorInterfaceOverSerialGeneralParameter_Description_ResponseTime")]
        [RtuConfigurationBlock("RN*", 9, 1)]
        public TimeSpan ResponseTime { get; set; }

        /// <summary>
        /// Gets or sets the max retries.
        /// </summary>
        [LocDisplayName("ElevatorInterfaceOverSerialGeneralParameter_Display_MaxRetries")]
        [PropertyOrder(6)]
        [LocDescription("ElevatorInterfaceOverSerialGeneralParameter_Description_MaxRetries")]
        [RtuConfigurationBlock("RN*", 10, 1)]
        public int MaxRetries { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [process multiple responses].
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("ElevatorInterfaceOverSerialGeneralParameter_Display_ProcessMultipleResponses")]
        [PropertyOrder(7)]
        [TypeConverter(typeof(ElevatorTypeDependentBoolConverter))]
        [LocDescription("ElevatorInterfaceOverSerialGeneralParameter_Description_ProcessMultipleResponses")]
        [RtuConfigurationBlock("RN*", 10, 1)]
        public bool ProcessMultipleResponses { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [ignore no response].
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("ElevatorInterfaceOverSerialGeneralParameter_Display_IgnoreNoResponse")]
        [PropertyOrder(8)]
        [TypeConverter(typeof(ElevatorTypeDependentBoolConverter))]
        [LocDescription("ElevatorInterfaceOverSerialGeneralParameter_Description_IgnoreNoResponse")]
        [RtuConfigurationBlock("RN*", 10, 1)]
        public bool IgnoreNoResponse { get; set; }

        /// <summary>
        /// Gets or sets the poll delay.
        /// </summary>
        [LocDisplayName("ElevatorInterfaceOverSerialGeneralParameter_Display_PollDelay")]
        [PropertyOrder(9)]
        [TypeConverter(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("ElevatorInterfaceOverSerialGeneralParameter_Description_PollDelay")]
        [RtuConfigurationBlock("RN*", 8, 1)]
        public TimeSpan PollDelay { get; set; }

        /// <summary>
        /// Gets or sets the Resend to RTU Accessed Floors Time
        /// </summary>
        [LocDisplayName("ElevatorInterfaceOverSerialGeneralParameter_Display_ResendAccessedFloorsTime")]
        [PropertyOrder(10)]
        [TypeConverter(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("ElevatorInterfaceOverSerialGeneralParameter_Description_ResendAccessedFloorsTime")]
        [RtuConfigurationBlock("RN*", 8, 1)]
        public TimeSpan ResendAccessedFloorsTime { get; set; }

        /// <summary>
        /// Gets the properties to save.
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <param name="propertiesToFill">The properties to fill.</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The concrete type's full name is stored first, so a saved block records which
            // parameter class it came from.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "ElevatorType", this.ElevatorType);
            // Groups is stored as the string it holds, including null.
            AddPropertyValue(propertiesToFill, propertyPath, "Groups", Groups);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxLevels", MaxLevels);
            // TimeSpan values are stored as Ticks rather than seconds; one second is 10,000,000
            // ticks, so a 5 second PollTime is saved as 50,000,000.
            AddPropertyValue(propertiesToFill, propertyPath, "PollTime", PollTime.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "ResponseTime", ResponseTime.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxRetries", MaxRetries);
            // Boolean settings are stored as they are; no range check in ValidateData applies to
            // them.
            AddPropertyValue(propertiesToFill, propertyPath, "ProcessMultipleResponses", ProcessMultipleResponses);
            AddPropertyValue(propertiesToFill, propertyPath, "IgnoreNoResponse", IgnoreNoResponse);
            AddPropertyValue(propertiesToFill, propertyPath, "PollDelay", PollDelay.Ticks);
            // ResendAccessedFloorsTime is saved in Ticks like the other TimeSpan settings,
            // although it is validated in minutes.
            AddPropertyValue(propertiesToFill, propertyPath, "ResendAccessedFloorsTime", ResendAccessedFloorsTime.Ticks);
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
            // Stays true unless one of the range checks below fails.
            bool result = true;
            // Cleared first so a message left by an earlier failed validation does not survive a
            // passing one.
            ErrorMessage = string.Empty;

            // The cast truncates toward zero: 2.57 seconds is 2570 ms, 25.7 tenths, and becomes
            // 25; a small negative value such as -0.05 seconds becomes 0 and passes the lower
            // bound.
            int responseTime = (int)(ResponseTime.TotalMilliseconds / 100);
            // Same truncation as responseTime, so PollDelay is checked in whole tenths of a
            // second.
            int pollDelay = (int)(PollDelay.TotalMilliseconds / 100);

            // The checks form one else-if chain, so only the first out-of-range setting sets
            // ErrorMessage and later ones are not examined.
            if (MaxLevels < 0 || MaxLevels > MaxMaxLevels)
            {
                ErrorMessage = ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Error_MaxLevelsOutOfRange");
                result = false;
            }
            else if (PollTime.TotalSeconds < 0 || PollTime.TotalSeconds > MaxPollTime)
            {
                ErrorMessage = ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Error_PollTimeOutOfRange");
                result = false;
            }
            else if (responseTime < 0 || responseTime > MaxResponseTime)
            {
                ErrorMessage = ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Error_ResponseTimeOutOfRange");
                result = false;
            }
            else if (MaxRetries < 0 || MaxRetries > MaxMaxRetries)
            {
                ErrorMessage = ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Error_MaxRetriesOutOfRange");
                result = false;
            }
            else if (pollDelay < 0 || pollDelay > MaxPollDelay)
            {
                ErrorMessage = ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Error_PollDelayOutOfRange");
                result = false;
            }
            else if (ResendAccessedFloorsTime.TotalMinutes < 0.0d || ResendAccessedFloorsTime.TotalMinutes > MaxResendAccessedFloorsTime)
            {
                ErrorMessage = ResourceManager.GetString("ElevatorInterfaceOverSerialGeneralParameter_Error_ResendAccessedFloorsTimeOutOfRange");
                result = false;
            }

            // False means ErrorMessage names the first failed check; true leaves it empty.
            return result;
        }
    }
}
