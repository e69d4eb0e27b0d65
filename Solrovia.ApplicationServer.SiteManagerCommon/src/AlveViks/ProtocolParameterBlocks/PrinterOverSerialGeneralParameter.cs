using System;
using System.ComponentModel;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    /// <summary>
    /// Represent a Printer Over Serial General Parameter.
    /// </summary>
    [Serializable]
    public class PrinterOverSerialGeneralParameter : ProtocolParameterBlock
    {
        /// <summary>
        /// Gets or sets the Scc Reset Time When Offline.
        /// </summary>
        /// <value>The Scc Reset Time When Offline.</value>
        [LocDisplayName("PrinterOverSerialGeneralParameter_Display_SccResetTimeWhenOffline")]
        [PropertyOrder(1)]
        [TypeConverter(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("PrinterOverSerialGeneralParameter_Description_SccResetTimeWhenOffline")]
        [RtuConfigurationBlock("RN*", 7, 1)]
        public TimeSpan SccResetTimeWhenOffline
        {
            // Edited in minutes; ValidateData allows 0 to 255 minutes.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to Append Linefeed.
        /// </summary>
        /// <value>A value indicating whether to Append Linefeed.</value>
        [LocDisplayName("PrinterOverSerialGeneralParameter_Display_AppendLinefeed")]
        [PropertyOrder(2)]
        [LocDescription("PrinterOverSerialGeneralParameter_Description_AppendLinefeed")]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public Boolean AppendLinefeed
        {
            // The append flags, EnablePolling, EnablePrinterNetworkFail, UseCondensedFormat and
            // CommandSupported all map to byte 5 of the RN* block.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to Append CarriageReturn.
        /// </summary>
        /// <value>A value indicating whether to Append CarriageReturn.</value>
        [LocDisplayName("PrinterOverSerialGeneralParameter_Display_AppendCarriageReturn")]
        [PropertyOrder(3)]
        [LocDescription("PrinterOverSerialGeneralParameter_Description_AppendCarriageReturn")]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public Boolean AppendCarriageReturn
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to Enable Polling.
        /// </summary>
        /// <value>A value indicating whether to Enable Polling.</value>
        [LocDisplayName("PrinterOverSerialGeneralParameter_Display_EnablePolling")]
        [PropertyOrder(4)]
        [LocDescription("PrinterOverSerialGeneralParameter_Description_EnablePolling")]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public Boolean EnablePolling
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to Enable Printer Network Fail.
        /// </summary>
        /// <value>A value indicating whether to Enable Printer Network Fail.</value>
        [LocDisplayName("PrinterOverSerialGeneralParameter_Display_EnablePrinterNetworkFail")]
        [PropertyOrder(5)]
        [LocDescription("PrinterOverSerialGeneralParameter_Description_EnablePrinterNetworkFail")]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public Boolean EnablePrinterNetworkFail
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to Filter Access Control.
        /// </summary>
        /// <value>A value indicating whether to Filter Access Control.</value>
        [LocDisplayName("PrinterOverSerialGeneralParameter_Display_FilterAccessControl")]
        [PropertyOrder(6)]
        [LocDescription("PrinterOverSerialGeneralParameter_Description_FilterAccessControl")]
        [RtuConfigurationBlock("RN*", 6, 1)]
        public Boolean FilterAccessControl
        {
            // The Filter flags all map to byte 6 of the RN* block.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to Filter ManNumber.
        /// </summary>
        /// <value>A value indicating whether to Filter ManNumber.</value>
        [LocDisplayName("PrinterOverSerialGeneralParameter_Display_FilterManNumber")]
        [PropertyOrder(7)]
        [LocDescription("PrinterOverSerialGeneralParameter_Description_FilterManNumber")]
        [RtuConfigurationBlock("RN*", 6, 1)]
        public Boolean FilterManNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to Filter Controller Status.
        /// </summary>
        /// <value>A value indicating whether to Filter Controller Status.</value>
        [LocDisplayName("PrinterOverSerialGeneralParameter_Display_FilterControllerStatus")]
        [PropertyOrder(8)]
        [LocDescription("PrinterOverSerialGeneralParameter_Description_FilterControllerStatus")]
        [RtuConfigurationBlock("RN*", 6, 1)]
        public Boolean FilterControllerStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to Filter  Internal Alarms.
        /// </summary>
        /// <value>A value indicating whether to Filter Internal Alarms.</value>
        [LocDisplayName("PrinterOverSerialGeneralParameter_Display_FilterInternalAlarms")]
        [PropertyOrder(9)]
        [LocDescription("PrinterOverSerialGeneralParameter_Description_FilterInternalAlarms")]
        [RtuConfigurationBlock("RN*", 6, 1)]
        public Boolean FilterInternalAlarms
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to Filter External Alarms.
        /// </summary>
        /// <value>A value indicating whether to Filter External Alarms.</value>
        [LocDisplayName("PrinterOverSerialGeneralParameter_Display_FilterExternalAlarms")]
        [PropertyOrder(10)]
        [LocDescription("PrinterOverSerialGeneralParameter_Description_FilterExternalAlarms")]
        [RtuConfigurationBlock("RN*", 6, 1)]
        public Boolean FilterExternalAlarms
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to Filter Output Messages.
        /// </summary>
        /// <value>A value indicating whether to Filter Output Messages.</value>
        [LocDisplayName("PrinterOverSerialGeneralParameter_Display_FilterOutputMessages")]
        [PropertyOrder(11)]
        [LocDescription("PrinterOverSerialGeneralParameter_Description_FilterOutputMessages")]
        [RtuConfigurationBlock("RN*", 6, 1)]
        public Boolean FilterOutputMessages
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use Condensed Format.
        /// </summary>
        /// <value>A value indicating whether to use Condensed Format.</value>
        [LocDisplayName("PrinterOverSerialGeneralParameter_Display_UseCondensedFormat")]
        [PropertyOrder(12)]
        [LocDescription("PrinterOverSerialGeneralParameter_Description_UseCondensedFormat")]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public Boolean UseCondensedFormat
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Command Level Supported.
        /// </summary>
        /// <value>The Command Level Supported.</value>
        [LocDisplayName("PrinterOverSerialGeneralParameter_Display_CommandSupported")]
        [PropertyOrder(13)]
        [LocDescription("PrinterOverSerialGeneralParameter_Description_CommandSupported")]
        [SolroviaResourceEnum("PrinterOverSerialGeneralParameter_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public PrinterCommandLevel CommandSupported
        {
            // The display text comes from resource keys built from the pattern
            // PrinterOverSerialGeneralParameter_Enum_{1}_{0}.
            get;
            set;
        }

        /// <summary>
        /// Get Printer Over Serial GeneralParameters into a datatable to save.
        /// </summary>
        /// <param name="propertyPath">The property path of the protocol block.</param>
        /// <param name="propertiesToFill">The Data table to fill the port properties.</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            // Saved as ticks; one minute is stored as 600000000.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "SccResetTimeWhenOffline", SccResetTimeWhenOffline.Ticks);
            // Booleans are passed as bool values, not text.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "AppendLinefeed", AppendLinefeed);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "AppendCarriageReturn", AppendCarriageReturn);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "EnablePolling", EnablePolling);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "EnablePrinterNetworkFail", EnablePrinterNetworkFail);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "FilterAccessControl", FilterAccessControl);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "FilterManNumber", FilterManNumber);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "FilterControllerStatus", FilterControllerStatus);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "FilterInternalAlarms", FilterInternalAlarms);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "FilterExternalAlarms", FilterExternalAlarms);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "FilterOutputMessages", FilterOutputMessages);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "UseCondensedFormat", UseCondensedFormat);
            // The enum value is passed directly, unlike the other blocks, which save enums with
            // ToString.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "CommandSupported", CommandSupported);
        }

        /// <summary>
        /// Determines whether the protocol parameter block is valid, and if not, provides a reason.
        /// </summary>
        /// <returns>True when the protocol parameter block is valid.</returns>
        public override bool ValidateData()
        {
            Boolean valid = true;
            // Unlike the other blocks, ErrorMessage is cleared first, so a valid result leaves no
            // stale message.
            this.ErrorMessage = String.Empty;

            // The 255-minute limit is written inline here rather than held in a named constant.
            if (SccResetTimeWhenOffline.TotalMinutes < 0 || SccResetTimeWhenOffline.TotalMinutes > 255)
            {
                this.ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("PrinterOverSerialGeneralParameter_Error_SccOutOfRange");
                valid = false;
            }

            return valid;
        }
    }
}
