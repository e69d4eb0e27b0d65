/*
 * Holds the general settings of a pager-over-serial protocol parameter block: pager number, buzzer
 * type, message spacing, Scc reset time, two line-ending switches and six message filters. Each
 * property carries localized display text, an order and an RtuConfigurationBlock attribute, and
 * several properties share one attribute position: both line-ending flags name 14 and all six
 * filters name 15. GetPropertiesToSave flattens every value into a DataTable under one property
 * path. ValidateData checks the pager number length and the two time ranges, and reports only the
 * first failure in ErrorMessage.
 */
using System;
using Solrovia.ApplicationServer.Common;
using System.Windows.Forms;
using System.Data;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    [Serializable]
    public class PagerOverSerialGeneralParameter: ProtocolParameterBlock
    {
        /// <summary>
        /// Limits for ValidateData: the pager number limit is a length in characters, the reset
        /// time is in minutes and the message spacing is in seconds; all bounds are inclusive.
        /// </summary>
        private const int MaxPagerNumber = 7;
        private const int MaxSccResetTimeWhenOffline = 255;
        private const int MaxTimeBetweenSendingMessages = 255;
        /// <summary>
        /// Free text; only its length is validated, and a null or empty value passes.
        /// </summary>
        [LocDisplayName("PagerOverSerialGeneralParameter_Display_PagerNumber")]
        [PropertyOrder(1)]
        [LocDescription("PagerOverSerialGeneralParameter_Description_PagerNumber")]
        [RtuConfigurationBlock("RN*", 5, 7)]
        public string PagerNumber { get; set; }

        /// <summary>
        /// Not validated; it is saved as the char itself.
        /// </summary>
        [LocDisplayName("PagerOverSerialGeneralParameter_Display_BuzzerType")]
        [PropertyOrder(2)]
        [LocDescription("PagerOverSerialGeneralParameter_Description_BuzzerType")]
        [RtuConfigurationBlock("RN*", 12, 1)]
        public char BuzzerType { get; set; }

        /// <summary>
        /// Measured in seconds by ValidateData, unlike the minute-based reset time, so 255 seconds
        /// passes and 256 seconds fails.
        /// </summary>
        [LocDisplayName("PagerOverSerialGeneralParameter_Display_TimeBetweenSendingMessages")]
        [PropertyOrder(3)]
        [System.ComponentModel.TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("PagerOverSerialGeneralParameter_Description_TimeBetweenSendingMessages")]
        [RtuConfigurationBlock("RN*", 13, 1)]
        public TimeSpan TimeBetweenSendingMessages { get; set; }

        [LocDisplayName("PagerOverSerialGeneralParameter_Display_SccResetTimeWhenOffline")]
        [PropertyOrder(3)]
        [System.ComponentModel.TypeConverter(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("PagerOverSerialGeneralParameter_Description_SccResetTimeWhenOffline")]
        [RtuConfigurationBlock("RN*", 16, 1)]
        public TimeSpan SccResetTimeWhenOffline { get; set; }

        /// <summary>
        /// Carries the same RtuConfigurationBlock arguments as AppendCarriageReturn.
        /// </summary>
        [LocDisplayName("PagerOverSerialGeneralParameter_Display_AppendLinefeed")]
        [PropertyOrder(4)]
        [LocDescription("PagerOverSerialGeneralParameter_Description_AppendLinefeed")]
        [RtuConfigurationBlock("RN*", 14, 1)]
        public bool AppendLinefeed { get; set; }

        [LocDisplayName("PagerOverSerialGeneralParameter_Display_AppendCarriageReturn")]
        [PropertyOrder(5)]
        [LocDescription("PagerOverSerialGeneralParameter_Description_AppendCarriageReturn")]
        [RtuConfigurationBlock("RN*", 14, 1)]
        public bool AppendCarriageReturn { get; set; }

        /// <summary>
        /// This flag and the five filter flags after it all carry the same RtuConfigurationBlock
        /// arguments.
        /// </summary>
        [LocDisplayName("PagerOverSerialGeneralParameter_Display_FilterAccessControl")]
        [PropertyOrder(6)]
        [LocDescription("PagerOverSerialGeneralParameter_Description_FilterAccessControl")]
        [RtuConfigurationBlock("RN*", 15, 1)]
        public bool FilterAccessControl { get; set; }

        [LocDisplayName("PagerOverSerialGeneralParameter_Display_FilterManNumber")]
        [PropertyOrder(7)]
        [LocDescription("PagerOverSerialGeneralParameter_Description_FilterManNumber")]
        [RtuConfigurationBlock("RN*", 15, 1)]
        public bool FilterManNumber { get; set; }

        [LocDisplayName("PagerOverSerialGeneralParameter_Display_FilterControllerStatus")]
        [PropertyOrder(8)]
        [LocDescription("PagerOverSerialGeneralParameter_Description_FilterControllerStatus")]
        [RtuConfigurationBlock("RN*", 15, 1)]
        public bool FilterControllerStatus { get; set; }

        [LocDisplayName("PagerOverSerialGeneralParameter_Display_FilterInternalAlarms")]
        [PropertyOrder(9)]
        [LocDescription("PagerOverSerialGeneralParameter_Description_FilterInternalAlarms")]
        [RtuConfigurationBlock("RN*", 15, 1)]
        public bool FilterInternalAlarms { get; set; }

        [LocDisplayName("PagerOverSerialGeneralParameter_Display_FilterExternalAlarms")]
        [PropertyOrder(10)]
        [LocDescription("PagerOverSerialGeneralParameter_Description_FilterExternalAlarms")]
        [RtuConfigurationBlock("RN*", 15, 1)]
        public bool FilterExternalAlarms { get; set; }

        [LocDisplayName("PagerOverSerialGeneralParameter_Display_FilterOutputMessages")]
        [PropertyOrder(11)]
        [LocDescription("PagerOverSerialGeneralParameter_Description_FilterOutputMessages")]
        [RtuConfigurationBlock("RN*", 15, 1)]
        public bool FilterOutputMessages { get; set; }


        /// <summary>
        /// Writes the runtime type's full name first and then every property in declaration order.
        /// TimeSpans are stored as Ticks, so 30 seconds becomes 300,000,000, and a null PagerNumber
        /// is passed to AddPropertyValue as is.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);

            AddPropertyValue(propertiesToFill, propertyPath, "PagerNumber", PagerNumber);
            AddPropertyValue(propertiesToFill, propertyPath, "BuzzerType", BuzzerType);
            AddPropertyValue(propertiesToFill, propertyPath, "TimeBetweenSendingMessages", TimeBetweenSendingMessages.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "SccResetTimeWhenOffline", SccResetTimeWhenOffline.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "AppendLinefeed", AppendLinefeed);
            AddPropertyValue(propertiesToFill, propertyPath, "AppendCarriageReturn", AppendCarriageReturn);
            AddPropertyValue(propertiesToFill, propertyPath, "FilterAccessControl", FilterAccessControl);
            AddPropertyValue(propertiesToFill, propertyPath, "FilterManNumber", FilterManNumber);
            AddPropertyValue(propertiesToFill, propertyPath, "FilterControllerStatus", FilterControllerStatus);
            AddPropertyValue(propertiesToFill, propertyPath, "FilterInternalAlarms", FilterInternalAlarms);
            AddPropertyValue(propertiesToFill, propertyPath, "FilterExternalAlarms", FilterExternalAlarms);
            AddPropertyValue(propertiesToFill, propertyPath, "FilterOutputMessages", FilterOutputMessages);
        }

        public override bool ValidateData()
        {
            bool isDataValid = true;

            // Reset so that a message from an earlier failed call is not left behind when this
            // call passes.
            ErrorMessage = string.Empty;

            // An eight-character number fails; a null or empty number skips the length check
            // entirely and counts as valid.
            if (!string.IsNullOrEmpty(PagerNumber) && PagerNumber.Length > MaxPagerNumber)
            {
                ErrorMessage = ResourceManagement.ResourceManager.GetString("PagerOverSerialGeneralParameter_Error_PagerNumberTooLong");
                isDataValid = false;
            }
            else if (SccResetTimeWhenOffline.TotalMinutes < 0 || SccResetTimeWhenOffline.TotalMinutes > MaxSccResetTimeWhenOffline)
            {
                // Reached only when the pager number passed; a negative TimeSpan or anything over
                // 255 minutes, fractions included, fails here.
                ErrorMessage = ResourceManagement.ResourceManager.GetString("PagerOverSerialGeneralParameter_Error_SccOutOfRange");
                isDataValid = false;
            }
            else if (TimeBetweenSendingMessages.TotalSeconds < 0 || TimeBetweenSendingMessages.TotalSeconds > MaxTimeBetweenSendingMessages)
            {
                // Checked last, so when several values are bad only the message from the first
                // failing check survives.
                ErrorMessage = ResourceManagement.ResourceManager.GetString("PagerOverSerialGeneralParameter_Error_TimeOutOfRange");
                isDataValid = false;
            }

            return isDataValid;
        }
    }
}
