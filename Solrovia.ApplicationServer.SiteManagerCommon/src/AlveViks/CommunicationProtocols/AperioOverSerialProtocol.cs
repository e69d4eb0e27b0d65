/*
 * Holds the settings for an Aperio link carried over a serial line as one link-level block owned
 * by this protocol object. Saving, validating and defaulting all go through the LinkLevel getter.
 * That getter creates the block on first read and, on every read, hands it this object's
 * DisplayProvider and SelectionListForDropDown. DefaultSetting fills in an RS-485 line at 19200
 * bps and a zero offset.
 */
using System;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable]
    public class AperioOverSerialProtocol : SolroviaDefinedProtocol
    {
        private LinkLevelAperioProtocol linkLevel;

        [Solrovia.ApplicationServer.Common.LocDisplayName("AperioOverSerialProtocol_Display_LinkLevel")]
        [Solrovia.ApplicationServer.Common.MainProperty(true)]
        [Solrovia.ApplicationServer.Common.LocDescription("AperioOverSerialProtocol_Description_LinkLevel")]
        [Solrovia.ApplicationServer.Common.ObjectExplorerViewMode()]
        [Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN*")]
        public LinkLevelAperioProtocol LinkLevel
        {
            get
            {
                // A null field is replaced by a new block here, including one set to null through
                // the setter, so this getter does not return null.
                if (linkLevel == null)
                    linkLevel = new LinkLevelAperioProtocol();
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
            // The type name is written under __ClassName at this path before the child's entries,
            // which go one level down: for a path "P" the child writes under "P.LinkLevel".
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            LinkLevel.GetPropertiesToSave(propertyPath + ".LinkLevel", propertiesToFill);
        }

        public override bool ValidateData()
        {
            bool isvalide = LinkLevel.ValidateData();
            if (!isvalide)
                ErrorMessage = LinkLevel.ErrorMessage;
            return isvalide;
        }
        public override void DefaultSetting()
        {
            // With 8 data bits, no parity and 1 stop bit, each character takes 10 bit times
            // counting the start bit, so 19200 bps carries about 1920 characters per second.
            LinkLevel.AsynchronousDriver.BaudRateSetting = 19200;   // 19200 bps
            LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;    // 8 bits
            LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;    // 1 bits
            LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.None;
            LinkLevel.AsynchronousDriver.ReceiveBufferSize = 16;
            LinkLevel.AsynchronousDriver.MaximumIdleTime = 10;
            LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS485;
            LinkLevel.AsynchronousDriver.EncodingMode = EncodingMode.BinaryMode;

            // Offset is the only general parameter this method sets; the other general parameters
            // keep whatever values they already hold.
            LinkLevel.GeneralParameterSetting.Offset = 0;
        }
    }
}
