/*
 * Holds the serial-line settings for a Timecon access link in one LinkLevelTimeconAccessProtocol
 * block. The LinkLevel getter builds the block lazily and hands it this object's display provider
 * and drop-down list each time it is read. Saving records this type's name and then the block's
 * entries under ".LinkLevel". Validation lifts the block's verdict and message. DefaultSetting
 * sets the slowest line of these protocols, 2400 bps with 7 data bits and even parity. It also
 * sets the retry count, a one-second response timeout and the connection type.
 */
using System;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable]
    public class TimeconAccessOverSerialProtocol : SolroviaDefinedProtocol
    {
        private LinkLevelTimeconAccessProtocol linkLevel;

        [Solrovia.ApplicationServer.Common.LocDisplayName("TimeconAccessOverSerialProtocol_Display_LinkLevel")]
        [Solrovia.ApplicationServer.Common.MainProperty(true)]
        [Solrovia.ApplicationServer.Common.LocDescription("TimeconAccessOverSerialProtocol_Description_LinkLevel")]
        [Solrovia.ApplicationServer.Common.ObjectExplorerViewMode()]
        [Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN*")]
        public LinkLevelTimeconAccessProtocol LinkLevel
        {
            get
            {
                // A null field is rebuilt here, so the getter does not return null.
                if (linkLevel == null)
                    linkLevel = new LinkLevelTimeconAccessProtocol();
                // Reassigned on each read so a block passed to the setter still gets this object's
                // providers.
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
            // For a path "P" the block writes under "P.LinkLevel", after this type's name at "P".
            LinkLevel.GetPropertiesToSave(propertyPath + ".LinkLevel", propertiesToFill);
        }

        public override bool ValidateData()
        {
            bool isvalide = LinkLevel.ValidateData();
            // The block's message is copied up only when its check fails.
            if (!isvalide)
                ErrorMessage = LinkLevel.ErrorMessage;
            return isvalide;
        }
        /// <summary>
        /// 7 data bits, even parity and 1 stop bit make 10 bit times per character with the start
        /// bit, so 2400 bps is about 240 characters per second.
        /// </summary>
        public override void DefaultSetting()
        {
            // baud rate to SiteManager to 2400 BPS
            LinkLevel.AsynchronousDriver.BaudRateSetting = 2400;
            // 7 bits data bits to SiteManager 
            LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 7;
            // 1 bit stop bits to SiteManager
            LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;
            // 'Even' for parity bit to SiteManager
            LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.Even;
            // Receive buffer size to 17 bytes
            LinkLevel.AsynchronousDriver.ReceiveBufferSize = 17;
            // set 10 seconds for Maximum Idle Time
            LinkLevel.AsynchronousDriver.MaximumIdleTime = 10;
            // RS232C to SiteManager
            LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS232C;
            // Binary encoding is set here as in the other serial defaults.
            LinkLevel.AsynchronousDriver.EncodingMode = EncodingMode.BinaryMode;

            // Two message retries.
            LinkLevel.GeneralParameterSetting.MessageRetries = 2;
            // The TimeSpan arguments are (days, hours, minutes, seconds, milliseconds), so 1000 ms
            // here is one second.
            LinkLevel.GeneralParameterSetting.ResponseTimeout = new TimeSpan(0, 0, 0, 0, 1000);
            LinkLevel.GeneralParameterSetting.ConnectedTo = TimeconConnectionType.Ttc;
        }
    }
}
