namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ResourceManagement;

    /// <summary>
    /// This class implements a parameter block to communicate with a Modbus device over serialline.
    /// </summary>
    [Serializable]
    public class ModbusOverSerialGeneralParameter : ProtocolParameterBlock
    {
        /// <summary>
        /// PollRate may be up to 127 seconds. ResponseTimeout may be up to 255 seconds.
        /// </summary>
        private const int MaxPollRate = 127;
        private const int MaxResponseTimeout = 255;

        /// <summary>
        /// Gets or sets the type of the transmission mode.
        /// </summary>
        [LocDisplayName("ModbusOverSerialGeneralParameter_Display_TransmissionMode")]
        [PropertyOrder(1)]
        [LocDescription("ModbusOverSerialGeneralParameter_Description_TransmissionMode")]
        [SolroviaResourceEnum("ModbusOverSerialGeneralParameter_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public ModbusTransmissionMode TransmissionMode { get; set; }

        /// <summary>
        /// Gets or sets the type of the InterfaceMode.
        /// </summary>
        [LocDisplayName("ModbusOverSerialGeneralParameter_Display_InterfaceMode")]
        [PropertyOrder(2)]
        [LocDescription("ModbusOverSerialGeneralParameter_Description_InterfaceMode")]
        [SolroviaResourceEnum("ModbusOverSerialGeneralParameter_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RtuConfigurationBlock("RN*", 6, 1)]
        public ModbusInterfaceMode InterfaceMode { get; set; }

        /// <summary>
        /// Gets or sets the poll rate.
        /// </summary>
        [LocDisplayName("ModbusOverSerialGeneralParameter_Display_PollRate")]
        [PropertyOrder(3)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("ModbusOverSerialGeneralParameter_Description_PollRate")]
        [RtuConfigurationBlock("RN*", 7, 1)]
        public TimeSpan PollRate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [poll rate in seconds or samples]
        /// </summary>
        [LocDisplayName("ModbusOverSerialGeneralParameter_Display_PollRateInSeconds")]
        [PropertyOrder(4)]
        [TypeConverter(typeof(PollRateInSecondsConverter))]
        [LocDescription("ModbusOverSerialGeneralParameter_Description_PollRate")]
        [RtuConfigurationBlock("RN*", 7, 1)]
        public bool PollRateInSeconds { get; set; }

        /// <summary>
        /// Gets or sets the response timeout.
        /// </summary>
        [LocDisplayName("ModbusOverSerialGeneralParameter_Display_ResponseTimeout")]
        [PropertyOrder(5)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("ModbusOverSerialGeneralParameter_Description_ResponseTimeout")]
        [RtuConfigurationBlock("RN*", 0, 1)]
        public TimeSpan ResponseTimeout { get; set; }

        /// <summary>
        /// Gets the properties to save.
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <param name="propertiesToFill">The properties to fill.</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The class name is stored with the values. The keys below must not change, or blocks
            // saved earlier will no longer match.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "TransmissionMode", this.TransmissionMode);
            AddPropertyValue(propertiesToFill, propertyPath, "InterfaceMode", this.InterfaceMode);
            // PollRate is stored as ticks. For example, 10 s is 100,000,000 ticks.
            AddPropertyValue(propertiesToFill, propertyPath, "PollRate", PollRate.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "PollRateInSeconds", PollRateInSeconds);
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
            // The earlier message is cleared, so ErrorMessage only shows the result of this call.
            ErrorMessage = string.Empty;

            // If the poll rate fails, the response timeout is not checked. Values are compared as
            // fractional seconds, so 127.5 fails.
            if (PollRate.TotalSeconds < 0.0d || PollRate.TotalSeconds > MaxPollRate)
            {
                ErrorMessage = ResourceManager.GetString("ModbusOverSerialGeneralParameter_Error_PollRateOutOfRange");
                result = false;
            }
            else if (ResponseTimeout.TotalSeconds < 0.0d || ResponseTimeout.TotalSeconds > MaxResponseTimeout)
            {
                ErrorMessage = ResourceManager.GetString("ModbusOverSerialGeneralParameter_Error_ResponseTimeoutOutOfRange");
                result = false;
            }

            return result;
        }
    }
}
