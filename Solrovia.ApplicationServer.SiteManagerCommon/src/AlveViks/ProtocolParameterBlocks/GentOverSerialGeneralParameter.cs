/*
 * Holds the general settings of a Gent-over-serial protocol parameter block: an offline waiting
 * time, a point count, a panel count and an Scc reset time. Each property carries localized
 * display text, an order and an RtuConfigurationBlock attribute. GetPropertiesToSave flattens the
 * values into a DataTable under one property path. ValidateData range-checks them and leaves at
 * most one error message in ErrorMessage.
 */
using System;
using Solrovia.ApplicationServer.Common;
using System.Windows.Forms;
using System.Data;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    [Serializable]
    public class GentOverSerialGeneralParameter : ProtocolParameterBlock
    {
        /// <summary>
        /// Inclusive upper bounds used by ValidateData; every one of the four values also has a
        /// lower bound of zero.
        /// </summary>
        private const int MaxWaitingTimeBeforeOffline = 255;
        private const int MaxNumberOfPoints = 255;
        private const int MaxNumberOfPanels = 8;
        private const int MaxSccResetTimeWhenOffline = 255;

        /// <summary>
        /// Validated in whole and fractional minutes, so 255 minutes passes but 255 minutes and 30
        /// seconds fails.
        /// </summary>
        [LocDisplayName("GentOverSerialGeneralParameter_Display_WaitingTimeBeforeOffline")]
        [PropertyOrder(1)]
        [System.ComponentModel.TypeConverter(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("GentOverSerialGeneralParameter_Description_WaitingTimeBeforeOffline")]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public TimeSpan WaitingTimeBeforeOffline { get; set; }

        [LocDisplayName("GentOverSerialGeneralParameter_Display_NumberOfPoints")]
        [PropertyOrder(2)]
        [LocDescription("GentOverSerialGeneralParameter_Description_NumberOfPoints")]
        [RtuConfigurationBlock("RN*", 6, 1)]
        public int NumberOfPoints { get; set; }

        [LocDisplayName("GentOverSerialGeneralParameter_Display_NumberOfPanels")]
        [PropertyOrder(3)]
        [LocDescription("GentOverSerialGeneralParameter_Description_NumberOfPanels")]
        [RtuConfigurationBlock("RN*", 7, 1)]
        public int NumberOfPanels { get; set; }

        /// <summary>
        /// Uses the same minute-based range as WaitingTimeBeforeOffline and is checked last in
        /// ValidateData.
        /// </summary>
        [LocDisplayName("GentOverSerialGeneralParameter_Display_SccResetTimeWhenOffline")]
        [PropertyOrder(4)]
        [System.ComponentModel.TypeConverter(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("GentOverSerialGeneralParameter_Description_SccResetTimeWhenOffline")]
        [RtuConfigurationBlock("RN*", 8, 1)]
        public TimeSpan SccResetTimeWhenOffline { get; set; }


        /// <summary>
        /// Writes the runtime type's full name first and then each value; TimeSpans are stored as
        /// Ticks, so five minutes is written as 3,000,000,000.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);

            AddPropertyValue(propertiesToFill, propertyPath, "WaitingTimeBeforeOffline", WaitingTimeBeforeOffline.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "NumberOfPoints", NumberOfPoints);
            AddPropertyValue(propertiesToFill, propertyPath, "NumberOfPanels", NumberOfPanels);
            AddPropertyValue(propertiesToFill, propertyPath, "SccResetTimeWhenOffline", SccResetTimeWhenOffline.Ticks);
        }

        public override bool ValidateData()
        {
            bool isDataValid = true;

            // Cleared first so that a message from an earlier failed call does not survive a call
            // that passes.
            ErrorMessage = string.Empty;

            // The checks run in order and stop at the first failure, so only that value's message
            // is reported; a negative TimeSpan fails the lower bound.
            if (WaitingTimeBeforeOffline.TotalMinutes < 0 || WaitingTimeBeforeOffline.TotalMinutes > MaxWaitingTimeBeforeOffline)
            {
                ErrorMessage = ResourceManagement.ResourceManager.GetString("GentOverSerialGeneralParameter_Error_OfflineTimeOutOfRange");
                isDataValid = false;
            }
            else if (NumberOfPoints < 0 || NumberOfPoints > MaxNumberOfPoints)
            {
                ErrorMessage = ResourceManagement.ResourceManager.GetString("GentOverSerialGeneralParameter_Error_PointsOutOfRange");
                isDataValid = false;
            }
            else if (NumberOfPanels < 0 || NumberOfPanels > MaxNumberOfPanels)
            {
                ErrorMessage = ResourceManagement.ResourceManager.GetString("GentOverSerialGeneralParameter_Error_PanelsOutOfRange");
                isDataValid = false;
            }
            else if (SccResetTimeWhenOffline.TotalMinutes < 0 || SccResetTimeWhenOffline.TotalMinutes > MaxSccResetTimeWhenOffline)
            {
                ErrorMessage = ResourceManagement.ResourceManager.GetString("GentOverSerialGeneralParameter_Error_SccOutOfRange");
                isDataValid = false;
            }

            return isDataValid;
        }
    }
}
