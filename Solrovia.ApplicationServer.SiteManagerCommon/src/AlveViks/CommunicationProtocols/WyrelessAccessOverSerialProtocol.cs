/*
 * Holds the serial-line settings for a Wyreless access link in one LinkLevelWyrelessAccessProtocol
 * block. The LinkLevel getter creates that block on first read and hands it this object's display
 * provider and drop-down list on every read. Saving records this type's name, then the block's
 * entries under ".LinkLevel". Validation returns the block's result and message. DefaultSetting
 * sets a 9600 bps line with a 17-byte receive buffer, plus equal poll and response times.
 */
using System;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable]
    public class WyrelessAccessOverSerialProtocol : SolroviaDefinedProtocol
    {
        private LinkLevelWyrelessAccessProtocol linkLevel;

        [Solrovia.ApplicationServer.Common.LocDisplayName("WyrelessAccessOverSerialProtocol_Display_LinkLevel")]
        [Solrovia.ApplicationServer.Common.MainProperty(true)]
        [Solrovia.ApplicationServer.Common.LocDescription("WyrelessAccessOverSerialProtocol_Description_LinkLevel")]
        [Solrovia.ApplicationServer.Common.ObjectExplorerViewMode()]
        [Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN*")]
        public LinkLevelWyrelessAccessProtocol LinkLevel
        {
            get
            {
                // A null field, including one set through the setter, is replaced with a new block
                // here.
                if (linkLevel == null)
                    linkLevel = new LinkLevelWyrelessAccessProtocol();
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
            // For a path "P" the block writes under "P.LinkLevel".
            LinkLevel.GetPropertiesToSave(propertyPath + ".LinkLevel", propertiesToFill);
        }

        public override bool ValidateData()
        {
            bool isvalide = LinkLevel.ValidateData();
            // The block's ErrorMessage is copied up only on failure.
            if (!isvalide)
                ErrorMessage = LinkLevel.ErrorMessage;
            return isvalide;
        }
        public override void DefaultSetting()
        {
            // 9600 bps with 8 data bits, no parity and 1 stop bit is 10 bit times per character,
            // about 960 characters per second.
            LinkLevel.AsynchronousDriver.BaudRateSetting = 9600;
            LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;
            LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;
            LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.None;
            LinkLevel.AsynchronousDriver.ReceiveBufferSize = 17;
            LinkLevel.AsynchronousDriver.MaximumIdleTime = 10;
            // RS-485 line, unlike the RS-232C Velvero and DVR defaults that otherwise match
            // these line settings.
            LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS485;
            // Binary encoding, as in the other serial defaults.
            LinkLevel.AsynchronousDriver.EncodingMode = EncodingMode.BinaryMode;

            // The TimeSpan arguments are (days, hours, minutes, seconds, milliseconds), so both
            // values are 0.3 seconds. The poll period and response timeout are set to the same
            // length.
            LinkLevel.GeneralParameterSetting.PollPeriod = new TimeSpan(0, 0, 0, 0, 300); // 300ms
            LinkLevel.GeneralParameterSetting.ResponseTimeout = new TimeSpan(0, 0, 0, 0, 300); // 300ms
        }
    }
}
