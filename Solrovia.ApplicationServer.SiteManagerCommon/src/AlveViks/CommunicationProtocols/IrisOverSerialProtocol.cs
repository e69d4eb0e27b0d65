/*
 * Holds the serial-line settings for an Iris link inside a single LinkLevelIrisProtocol block,
 * which the LinkLevel getter creates on first use. Every read of LinkLevel pushes this object's
 * display provider and drop-down list into the block, so later calls see current values. Saving
 * writes this type's name first and then the block's entries under ".LinkLevel". Validation defers
 * entirely to the block. DefaultSetting configures the line at 9600 bps over RS-232C and sets both
 * the retry count and the offline reset time.
 */
using System;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    /// <summary>
    /// Serial link configuration for Iris; uses a 16-byte receive buffer where Velvero and DVR
    /// use 17.
    /// </summary>
    [Serializable]
    public class IrisOverSerialProtocol : SolroviaDefinedProtocol
    {
        private LinkLevelIrisProtocol linkLevel;

        [Solrovia.ApplicationServer.Common.LocDisplayName("IrisOverSerialProtocol_Display_LinkLevel")]
        [Solrovia.ApplicationServer.Common.MainProperty(true)]
        [Solrovia.ApplicationServer.Common.LocDescription("IrisOverSerialProtocol_Description_LinkLevel")]
        [Solrovia.ApplicationServer.Common.ObjectExplorerViewMode()]
        [Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN*")]
        public LinkLevelIrisProtocol LinkLevel
        {
            get
            {
                // Reading LinkLevel after it has been set to null yields a fresh block with its
                // own defaults rather than null.
                if (linkLevel == null)
                    linkLevel = new LinkLevelIrisProtocol();
                linkLevel.DisplayProvider = DisplayProvider;
                linkLevel.SelectionListForDropDown = SelectionListForDropDown;
                return linkLevel;
            }
            set
            {
                linkLevel = value;
            }
        }

        public override void GetPropertiesToSave(string propertyPath, System.Data.DataTable propertiesToFill)
        {
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            // For a path "P" the block writes its entries under "P.LinkLevel", so the paths nest
            // one level per layer.
            LinkLevel.GetPropertiesToSave(propertyPath + ".LinkLevel", propertiesToFill);
        }

        public override bool ValidateData()
        {
            bool isvalide = LinkLevel.ValidateData();
            // The block's message replaces this object's ErrorMessage only when validation fails.
            if (!isvalide)
                ErrorMessage = LinkLevel.ErrorMessage;
            return isvalide;
        }
        public override void DefaultSetting()
        {
            // 9600 bps with 8 data bits, no parity and 1 stop bit gives 10 bit times per
            // character, about 960 characters per second.
            LinkLevel.AsynchronousDriver.BaudRateSetting = 9600;
            LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;
            LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;
            LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.None;
            LinkLevel.AsynchronousDriver.ReceiveBufferSize = 16;
            LinkLevel.AsynchronousDriver.MaximumIdleTime = 10;
            LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS232C;
            LinkLevel.AsynchronousDriver.EncodingMode = EncodingMode.BinaryMode;

            // Three retries come before offline. The reset time that follows is (hours, minutes,
            // seconds) = (0, 5, 0), i.e. 300 seconds.
            LinkLevel.GeneralParameterSetting.RetriesBeforeOffline = 3;
            LinkLevel.GeneralParameterSetting.SccResetTimeWhenOffline = new TimeSpan(0, 5, 0);
        }
    }
}
