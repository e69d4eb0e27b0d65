/*
 * Holds the settings of one device loop as plain fields behind properties. Their attributes give
 * each property a display order, localized text keys, a type converter and RtuConfigurationBlock
 * arguments. GetPropertiesToSave writes every value into a DataTable under the caller's property
 * path through AlveVik.AddPropertyValue, starting with the class name. Time spans are saved as
 * tick counts, counts as integers, and the address range and loop mode as strings. The setters
 * accept any value, so range limits are enforced only when ValidateData runs. ValidateData checks
 * the fields in a fixed order, stops at the first one outside its limit and sets ErrorMessage from
 * a resource key.
 */
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    /// <summary>
    /// Represent a Device Loop General Parameter.
    /// </summary>
    [Serializable]
    public class DeviceLoopGeneralParameter : ProtocolParameterBlock
    {
        /// <summary>
        /// Persisted as its ToString text and handled in property grids through
        /// DeviceAddressRangeConverter.
        /// </summary>
        private DeviceAddressRange startDeviceAddressRange;

        /// <summary>
        /// Measured in seconds: ValidateData compares TotalSeconds with MaxPollAllDevicesDelay.
        /// Saved as ticks, so 5 seconds is stored as 50,000,000.
        /// </summary>
        private TimeSpan pollAllDevicesDelay;

        /// <summary>
        /// Held as a TimeSpan and checked in seconds against MaxPollCyclesBeforeOffline, the same
        /// way as pollAllDevicesDelay.
        /// </summary>
        private TimeSpan pollCyclesBeforeOffline;

        /// <summary>
        /// Measured in milliseconds, matching TimeSpanInMiliSecondConverter. A value of 0.3 s is
        /// 300 ms, which is above 255 and fails validation.
        /// </summary>
        private TimeSpan waitTimeForResp;

        /// <summary>
        /// Plain count with a valid range of 0 to 255. It is saved as the integer itself, not as
        /// ticks.
        /// </summary>
        private Int32 numberOfNoRespsTillOffline;

        /// <summary>
        /// Integer with a valid range of 0 to 15, saved directly.
        /// </summary>
        private Int32 txDelayWhenNotInContentionChar;

        /// <summary>
        /// Milliseconds with a valid range of 0 to 15. Setting 20 ms passes the setter, but
        /// ValidateData rejects it.
        /// </summary>
        private TimeSpan txDelayTimeWhenNotInContention;

        /// <summary>
        /// Integer with a valid range of 0 to 15, checked after the not-in-contention pair.
        /// </summary>
        private Int32 txDelayWhenInContentionChar;

        /// <summary>
        /// Milliseconds with a valid range of 0 to 15, checked through TotalMilliseconds.
        /// </summary>
        private TimeSpan txDelayTimeWhenInContention;

        /// <summary>
        /// Measured in minutes. Four hours is 240 minutes and passes the check; five hours is 300
        /// minutes and fails it.
        /// </summary>
        private TimeSpan sccResetTimeWhenOffline;

        /// <summary>
        /// Persisted by its enum name through ToString and displayed through
        /// LoopOperationModeConverter.
        /// </summary>
        private LoopOperationMode loopOperation;

        /// <summary>
        /// Upper bound in seconds, because it is compared with TotalSeconds.
        /// </summary>
        const int MaxPollAllDevicesDelay = 255;

        /// <summary>
        /// Upper bound in seconds for pollCyclesBeforeOffline.
        /// </summary>
        const int MaxPollCyclesBeforeOffline = 255;

        /// <summary>
        /// Upper bound in milliseconds, because it is compared with TotalMilliseconds.
        /// </summary>
        const int MaxWaitTimeForResp = 255;

        /// <summary>
        /// Upper bound as a plain count.
        /// </summary>
        const int MaxNumberOfNoRespsTillOffline = 255;

        /// <summary>
        /// Upper bound for the integer not-in-contention value.
        /// </summary>
        const int MaxTXDelayWhenNotInContentionChar = 15;

        /// <summary>
        /// Upper bound in milliseconds for the not-in-contention time.
        /// </summary>
        const int MaxTXDelayTimeWhenNotInContention = 15;

        /// <summary>
        /// Upper bound for the integer in-contention value.
        /// </summary>
        const int MaxTXDelayWhenInContentionChar = 15;

        /// <summary>
        /// Upper bound in milliseconds for the in-contention time.
        /// </summary>
        const int MaxTXDelayTimeWhenInContention = 15;

        /// <summary>
        /// Upper bound in minutes, because it is compared with TotalMinutes.
        /// </summary>
        const int MaxSccResetTimeWhenOffline = 255;

        #region Properties

        /// <summary>
        /// Gets or sets the Start Device Address Range.
        /// </summary>
        /// <value>The Start Device Address Range.</value>
        [LocDisplayName("DeviceLoopGeneralParameter_Display_StartDeviceAddressRange")]
        [PropertyOrder(1)]
        [TypeConverter(typeof(DeviceAddressRangeConverter))]
        [MainProperty(true)]
        [LocDescription("DeviceLoopGeneralParameter_Description_StartDeviceAddressRange")]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public DeviceAddressRange StartDeviceAddressRange
        {
            get
            {
                return this.startDeviceAddressRange;
            }
            set
            {
                // No check happens here. Any range is stored as given and written out by
                // GetPropertiesToSave through ToString.
                this.startDeviceAddressRange = value;
            }
        }

        /// <summary>
        /// Gets or sets the Poll All Devices Delay.
        /// </summary>
        /// <value>The Poll All Devices Delay.</value>
        [LocDisplayName("DeviceLoopGeneralParameter_Display_PollAllDevicesDelay")]
        [PropertyOrder(2)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("DeviceLoopGeneralParameter_Description_PollAllDevicesDelay")]
        [RtuConfigurationBlock("RN*", 6, 1)]
        public TimeSpan PollAllDevicesDelay
        {
            get
            {
                return this.pollAllDevicesDelay;
            }
            set
            {
                // Stored without a range check. A negative or over-limit span is only reported
                // when ValidateData runs.
                this.pollAllDevicesDelay = value;
            }
        }

        /// <summary>
        /// Gets or sets the Poll Cycles Before Offline.
        /// </summary>
        /// <value>The Poll Cycles Before Offline.</value>
        [LocDisplayName("DeviceLoopGeneralParameter_Display_PollCyclesBeforeOffline")]
        [PropertyOrder(3)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("DeviceLoopGeneralParameter_Description_PollCyclesBeforeOffline")]
        [RtuConfigurationBlock("RN*", 7, 1)]
        public TimeSpan PollCyclesBeforeOffline
        {
            get
            {
                return this.pollCyclesBeforeOffline;
            }
            set
            {
                this.pollCyclesBeforeOffline = value;
            }
        }

        /// <summary>
        /// Gets or sets the Wait Time For Resp.
        /// </summary>
        /// <value>The Wait Time For Resp.</value>
        [LocDisplayName("DeviceLoopGeneralParameter_Display_WaitTimeForResp")]
        [PropertyOrder(4)]
        [TypeConverter(typeof(TimeSpanInMiliSecondConverter))]
        [LocDescription("DeviceLoopGeneralParameter_Description_WaitTimeForResp")]
        [RtuConfigurationBlock("RN*", 8, 1)]
        public TimeSpan WaitTimeForResp
        {
            get
            {
                return this.waitTimeForResp;
            }
            set
            {
                // A value of one second is accepted here even though ValidateData later rejects
                // it, because 1000 ms is above 255.
                this.waitTimeForResp = value;
            }
        }

        /// <summary>
        /// Gets or sets the Number Of No Resps Till Offline.
        /// </summary>
        /// <value>The Number Of No Resps Till Offline.</value>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly",
                         MessageId = "Resps")]
        [LocDisplayName("DeviceLoopGeneralParameter_Display_NumberOfNoRespsTillOffline")]
        [PropertyOrder(5)]
        [LocDescription("DeviceLoopGeneralParameter_Description_NumberOfNoRespsTillOffline")]
        [RtuConfigurationBlock("RN*", 9, 1)]
        public Int32 NumberOfNoRespsTillOffline
        {
            get
            {
                return this.numberOfNoRespsTillOffline;
            }
            set
            {
                // Any Int32 is stored, including negative values. Only ValidateData enforces 0 to
                // 255.
                this.numberOfNoRespsTillOffline = value;
            }
        }

        /// <summary>
        /// Gets or sets the TX Delay When Not In Contention Char.
        /// </summary>
        /// <value>The TX Delay When Not In Contention Char.</value>
        [LocDisplayName("DeviceLoopGeneralParameter_Display_TXDelayWhenNotInContentionChar")]
        [PropertyOrder(6)]
        [LocDescription("DeviceLoopGeneralParameter_Description_TXDelayWhenNotInContentionChar")]
        [RtuConfigurationBlock("RN*", 10, 1)]
        public Int32 TXDelayWhenNotInContentionChar
        {
            get
            {
                return this.txDelayWhenNotInContentionChar;
            }
            set
            {
                this.txDelayWhenNotInContentionChar = value;
            }
        }

        /// <summary>
        /// Gets or sets the TX Delay Time When Not In Contention.
        /// </summary>
        /// <value>The TX Delay Time When Not In Contention.</value>
        [LocDisplayName("DeviceLoopGeneralParameter_Display_TXDelayTimeWhenNotInContention")]
        [PropertyOrder(7)]
        [TypeConverter(typeof(TimeSpanInMiliSecondConverter))]
        [LocDescription("DeviceLoopGeneralParameter_Description_TXDelayTimeWhenNotInContention")]
        [RtuConfigurationBlock("RN*", 10, 1)]
        public TimeSpan TXDelayTimeWhenNotInContention
        {
            // Carries the same RtuConfigurationBlock arguments ("RN*", 10, 1) as
            // TXDelayWhenNotInContentionChar.
            get
            {
                return this.txDelayTimeWhenNotInContention;
            }
            set
            {
                this.txDelayTimeWhenNotInContention = value;
            }
        }

        /// <summary>
        /// Gets or sets the TX Delay When In Contention Char.
        /// </summary>
        /// <value>The TX Delay When In Contention Char.</value>
        [LocDisplayName("DeviceLoopGeneralParameter_Display_TXDelayWhenInContentionChar")]
        [PropertyOrder(8)]
        [LocDescription("DeviceLoopGeneralParameter_Description_TXDelayWhenInContentionChar")]
        [RtuConfigurationBlock("RN*", 11, 1)]
        public Int32 TXDelayWhenInContentionChar
        {
            get
            {
                return this.txDelayWhenInContentionChar;
            }
            set
            {
                this.txDelayWhenInContentionChar = value;
            }
        }

        /// <summary>
        /// Gets or sets the TX Delay Time When In Contention.
        /// </summary>
        /// <value>The TX Delay Time When In Contention.</value>
        [LocDisplayName("DeviceLoopGeneralParameter_Display_TXDelayTimeWhenInContention")]
        [PropertyOrder(9)]
        [TypeConverter(typeof(TimeSpanInMiliSecondConverter))]
        [LocDescription("DeviceLoopGeneralParameter_Description_TXDelayTimeWhenInContention")]
        [RtuConfigurationBlock("RN*", 11, 1)]
        public TimeSpan TXDelayTimeWhenInContention
        {
            // Carries the same RtuConfigurationBlock arguments ("RN*", 11, 1) as
            // TXDelayWhenInContentionChar.
            get
            {
                return this.txDelayTimeWhenInContention;
            }
            set
            {
                this.txDelayTimeWhenInContention = value;
            }
        }

        /// <summary>
        /// Gets or sets the Scc Reset Time When Offline.
        /// </summary>
        /// <value>The Scc Reset Time When Offline.</value>
        [LocDisplayName("DeviceLoopGeneralParameter_Display_SccResetTimeWhenOffline")]
        [PropertyOrder(10)]
        [TypeConverter(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("DeviceLoopGeneralParameter_Description_SccResetTimeWhenOffline")]
        [RtuConfigurationBlock("RN*", 12, 1)]
        public TimeSpan SccResetTimeWhenOffline
        {
            get
            {
                return this.sccResetTimeWhenOffline;
            }
            set
            {
                // Stored as given. The minute-based limit is applied only in ValidateData.
                this.sccResetTimeWhenOffline = value;
            }
        }

        /// <summary>
        /// Gets or sets the Loop Operation.
        /// </summary>
        /// <value>The Loop Operation.</value>
        [LocDisplayName("DeviceLoopGeneralParameter_Display_LoopOperation")]
        [MainProperty(true)]
        [PropertyOrder(11)]
        [TypeConverter(typeof(LoopOperationModeConverter))]
        [LocDescription("DeviceLoopGeneralParameter_Description_LoopOperation")]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public LoopOperationMode LoopOperation
        {
            get
            {
                // Shares RtuConfigurationBlock ("RN*", 5, 1) with StartDeviceAddressRange, and
                // both are marked as main properties.
                return this.loopOperation;
            }
            set
            {
                this.loopOperation = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Get Device Loop General Parameters into a datatable to save.
        /// </summary>
        /// <param name="propertyPath">The property path of the protocol block.</param>
        /// <param name="propertiesToFill">The Data table to fill the port properties.</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // Saves general properties
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            // Written as the range's string form, so reading it back depends on parsing that same
            // text.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "StartDeviceAddressRange", this.StartDeviceAddressRange.ToString());
            // TimeSpan values go out as Ticks in 100-nanosecond units, not in the seconds or
            // milliseconds used by the converters and limits.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "PollAllDevicesDelay", this.PollAllDevicesDelay.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "PollCyclesBeforeOffline", this.PollCyclesBeforeOffline.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "WaitTimeForResp", this.WaitTimeForResp.Ticks);
            // Integer settings are passed as-is, unlike the time spans, which are converted to
            // ticks.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "NumberOfNoRespsTillOffline", this.NumberOfNoRespsTillOffline);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TXDelayWhenNotInContentionChar", this.TXDelayWhenNotInContentionChar);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TXDelayTimeWhenNotInContention", this.TXDelayTimeWhenNotInContention.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TXDelayWhenInContentionChar", this.TXDelayWhenInContentionChar);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TXDelayTimeWhenInContention", this.TXDelayTimeWhenInContention.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "SccResetTimeWhenOffline", this.SccResetTimeWhenOffline.Ticks);
            // The enum is saved by its member name, so renaming a LoopOperationMode member changes
            // the stored text.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "LoopOperation", this.LoopOperation.ToString());
        }

        /// <summary>
        /// Determines whether the protocol parameter block is valid, and if not, provides a reason.
        /// </summary>
        /// <returns>True when the protocol parameter block is valid.</returns>
        public override bool ValidateData()
        {
            // Starts as valid, and only a failing branch clears it. The else-if chain means at
            // most one message is set.
            bool bIsValid = true;

            // TotalSeconds is a double, so 255 s passes while 255.5 s fails. Any negative TimeSpan
            // fails the lower bound.
            if (this.PollAllDevicesDelay.TotalSeconds < 0 ||
                this.PollAllDevicesDelay.TotalSeconds > DeviceLoopGeneralParameter.MaxPollAllDevicesDelay)
            {
                // The message is looked up by resource key at validation time. Fields after this
                // one are not examined.
                this.ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DeviceLoopGeneralParameter_Error_PollAllDevicesDelay");
                bIsValid = false;
            }
            else if (this.PollCyclesBeforeOffline.TotalSeconds < 0 ||
                this.PollCyclesBeforeOffline.TotalSeconds > DeviceLoopGeneralParameter.MaxPollCyclesBeforeOffline)
            {
                // Reached only when pollAllDevicesDelay passed. For example, 300 s gives
                // TotalSeconds 300, which is above 255, so this message is chosen.
                this.ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DeviceLoopGeneralParameter_Error_PollCyclesBeforeOffline");
                bIsValid = false;
            }
            else if (this.WaitTimeForResp.TotalMilliseconds < 0 ||
                this.WaitTimeForResp.TotalMilliseconds > DeviceLoopGeneralParameter.MaxWaitTimeForResp)
            {
                // Milliseconds are compared here, so a value that reads as 0.25 s is 250 ms and
                // passes, while 0.26 s is 260 ms and fails.
                this.ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DeviceLoopGeneralParameter_Error_WaitTimeForResp");
                bIsValid = false;
            }
            else if (this.NumberOfNoRespsTillOffline < 0 ||
                this.NumberOfNoRespsTillOffline > DeviceLoopGeneralParameter.MaxNumberOfNoRespsTillOffline)
            {
                // Chosen for any count below 0 or above 255, provided all earlier time checks
                // passed.
                this.ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DeviceLoopGeneralParameter_Error_NumberOfNoRespsTillOffline");
                bIsValid = false;
            }
            else if (this.TXDelayWhenNotInContentionChar < 0 ||
                this.TXDelayWhenNotInContentionChar > DeviceLoopGeneralParameter.MaxTXDelayWhenNotInContentionChar)
            {
                // The integer limit is 15, so a value of 16 selects this message.
                this.ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DeviceLoopGeneralParameter_Error_TXDelayWhenNotInContentionChar");
                bIsValid = false;
            }
            else if (this.TXDelayTimeWhenNotInContention.TotalMilliseconds < 0 ||
                this.TXDelayTimeWhenNotInContention.TotalMilliseconds > DeviceLoopGeneralParameter.MaxTXDelayTimeWhenNotInContention)
            {
                // A value of 15 ms passes, and 15.5 ms fails because TotalMilliseconds keeps the
                // fraction.
                this.ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DeviceLoopGeneralParameter_Error_TXDelayTimeWhenNotInContention");
                bIsValid = false;
            }
            else if (this.TXDelayWhenInContentionChar < 0 ||
                this.TXDelayWhenInContentionChar > DeviceLoopGeneralParameter.MaxTXDelayWhenInContentionChar)
            {
                // Checked only after both not-in-contention values passed.
                this.ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DeviceLoopGeneralParameter_Error_TXDelayWhenInContentionChar");
                bIsValid = false;
            }
            else if (this.TXDelayTimeWhenInContention.TotalMilliseconds <0 ||
                this.TXDelayTimeWhenInContention.TotalMilliseconds > DeviceLoopGeneralParameter.MaxTXDelayTimeWhenInContention)
            {
                // Uses the same 15 ms ceiling as the not-in-contention time.
                this.ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DeviceLoopGeneralParameter_Error_TXDelayTimeWhenInContention");
                bIsValid = false;
            }
            else if (this.SccResetTimeWhenOffline.TotalMinutes < 0 ||
                this.SccResetTimeWhenOffline.TotalMinutes > DeviceLoopGeneralParameter.MaxSccResetTimeWhenOffline)
            {
                // The last check in the chain. For example, 4.5 hours is 270 minutes, which is
                // above 255, so this message is set.
                this.ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DeviceLoopGeneralParameter_Error_SccResetTimeWhenOffline");
                bIsValid = false;
            }

            // True only when every check in the chain passed. When false, ErrorMessage names the
            // first failing field in the checking order.
            return bIsValid;
        }

        #endregion
    }
}
