/*
 * Holds the serial-line settings for a Likon link in one LinkLevelLikonProtocol block reached
 * through the LinkLevel getter. That getter builds the block on first read and copies this
 * object's display provider and drop-down list into it each time. Saving records this type's name
 * and then delegates under ".LinkLevel". Validation returns the block's own verdict.
 * DefaultSetting touches only the asynchronous driver, leaving every general parameter at its
 * current value.
 */
using System;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable]
    public class LikonOverSerialProtocol : SolroviaDefinedProtocol
    {
        private LinkLevelLikonProtocol linkLevel;

        [Solrovia.ApplicationServer.Common.LocDisplayName("LikonOverSerialProtocol_Display_LinkLevel")]
        [Solrovia.ApplicationServer.Common.MainProperty(true)]
        [Solrovia.ApplicationServer.Common.LocDescription("LikonOverSerialProtocol_Description_LinkLevel")]
        [Solrovia.ApplicationServer.Common.ObjectExplorerViewMode()]
        [Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN*")]
        public LinkLevelLikonProtocol LinkLevel
        {
            get
            {
                // A null field, whether never set or cleared through the setter, is replaced here,
                // so DefaultSetting can reach AsynchronousDriver without a null check.
                if (linkLevel == null)
                    linkLevel = new LinkLevelLikonProtocol();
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
            // Entries are keyed by path, so for a path "P" the block writes under "P.LinkLevel".
            LinkLevel.GetPropertiesToSave(propertyPath + ".LinkLevel", propertiesToFill);
        }

        public override bool ValidateData()
        {
            bool isvalide = LinkLevel.ValidateData();
            // On failure the block's ErrorMessage is copied up; on success this object's message
            // is left untouched.
            if (!isvalide)
                ErrorMessage = LinkLevel.ErrorMessage;
            return isvalide;
        }
        public override void DefaultSetting()
        {
            // 9600 bps at 8 data bits, no parity, 1 stop bit means 10 bit times per character,
            // about 960 characters per second.
            LinkLevel.AsynchronousDriver.BaudRateSetting = 9600;
            LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;
            LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;
            LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.None;
            LinkLevel.AsynchronousDriver.ReceiveBufferSize = 16;
            LinkLevel.AsynchronousDriver.MaximumIdleTime = 10;
            // The line is set to RS-485.
            LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS485;
            LinkLevel.AsynchronousDriver.EncodingMode = EncodingMode.BinaryMode;
        }
    }
}
