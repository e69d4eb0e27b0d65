/*
 * Holds the serial-line settings for a DVR link as a single LinkLevelDvrProtocol block. The
 * LinkLevel getter creates the block lazily and refreshes its display provider and drop-down list
 * from this object on each read. Saving records this type's name and then lets the block write
 * under ".LinkLevel". Validation returns the block's result and lifts its error text on failure.
 * DefaultSetting sets an RS-232C line at 9600 bps with a five-minute SccResetTimeWhenOffline.
 */
using System;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable]
    public class DvrOverSerialProtocol : SolroviaDefinedProtocol
    {
        private LinkLevelDvrProtocol linkLevel;

        [Solrovia.ApplicationServer.Common.LocDisplayName("DvrOverSerialProtocol_Display_LinkLevel")]
        [Solrovia.ApplicationServer.Common.MainProperty(true)]
        [Solrovia.ApplicationServer.Common.LocDescription("DvrOverSerialProtocol_Description_LinkLevel")]
        [Solrovia.ApplicationServer.Common.ObjectExplorerViewMode()]
        [Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN*")]
        public LinkLevelDvrProtocol LinkLevel
        {
            get
            {
                if (linkLevel == null)
                    linkLevel = new LinkLevelDvrProtocol();
                // These are reassigned on every read, not only at creation, so a block given
                // through the setter still picks up this object's current providers.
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
            LinkLevel.GetPropertiesToSave(propertyPath + ".LinkLevel", propertiesToFill);
        }

        public override bool ValidateData()
        {
            // The child's result is returned unchanged; its ErrorMessage is copied up only when
            // the check fails.
            bool isvalide = LinkLevel.ValidateData();
            if (!isvalide)
                ErrorMessage = LinkLevel.ErrorMessage;
            return isvalide;
        }
        public override void DefaultSetting()
        {
            // At 9600 bps with 8 data bits, no parity and 1 stop bit, a character takes 10 bit
            // times, which is about 960 characters per second.
            LinkLevel.AsynchronousDriver.BaudRateSetting = 9600;
            LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;
            LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;
            LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.None;
            LinkLevel.AsynchronousDriver.ReceiveBufferSize = 17;
            LinkLevel.AsynchronousDriver.MaximumIdleTime = 10;
            LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS232C;
            LinkLevel.AsynchronousDriver.EncodingMode = EncodingMode.BinaryMode;

            // The TimeSpan arguments are (hours, minutes, seconds), so (0, 5, 0) is 300 seconds.
            LinkLevel.GeneralParameterSetting.SccResetTimeWhenOffline = new TimeSpan(0, 5, 0);  // 5 min
        }
    }
}
