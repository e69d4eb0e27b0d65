/*
 * Holds the serial-line settings for a Velvero link in one LinkLevelVelveroProtocol block reached
 * through LinkLevel. The getter creates the block on first read and passes this object's display
 * provider and drop-down list down each time. Saving writes this type's name, then the block under
 * ".LinkLevel". Validation returns the block's verdict. DefaultSetting sets the RS-232C line, then
 * the largest set of general parameters here: offline and update times, account, reset time and
 * receiver type.
 */
using System;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable]
    public class VelveroOverSerialProtocol : SolroviaDefinedProtocol
    {
        private LinkLevelVelveroProtocol linkLevel;

        [Solrovia.ApplicationServer.Common.LocDisplayName("VelveroOverSerialProtocol_Display_LinkLevel")]
        [Solrovia.ApplicationServer.Common.MainProperty(true)]
        [Solrovia.ApplicationServer.Common.LocDescription("VelveroOverSerialProtocol_Description_LinkLevel")]
        [Solrovia.ApplicationServer.Common.ObjectExplorerViewMode()]
        [Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN*")]
        public LinkLevelVelveroProtocol LinkLevel
        {
            get
            {
                // A null field is replaced with a new block, so DefaultSetting and the save path
                // can dereference LinkLevel directly.
                if (linkLevel == null)
                    linkLevel = new LinkLevelVelveroProtocol();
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
            // For a path "P" the block's entries go under "P.LinkLevel".
            LinkLevel.GetPropertiesToSave(propertyPath + ".LinkLevel", propertiesToFill);
        }

        public override bool ValidateData()
        {
            bool isvalide = LinkLevel.ValidateData();
            // ErrorMessage is overwritten only when the block fails.
            if (!isvalide)
                ErrorMessage = LinkLevel.ErrorMessage;
            return isvalide;
        }
        public override void DefaultSetting()
        {
            // 9600 bps at 8 data bits, no parity and 1 stop bit is 10 bit times per character,
            // about 960 characters per second.
            LinkLevel.AsynchronousDriver.BaudRateSetting = 9600;
            LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;
            LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;
            LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.None;
            LinkLevel.AsynchronousDriver.ReceiveBufferSize = 17;
            LinkLevel.AsynchronousDriver.MaximumIdleTime = 10;
            LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS232C;
            LinkLevel.AsynchronousDriver.EncodingMode = EncodingMode.BinaryMode;

            // OfflineTime is 10 seconds while the reset time below is 300 seconds, thirty times
            // longer.
            LinkLevel.GeneralParameterSetting.OfflineTime = new TimeSpan(0, 0, 10);  // 10s
            LinkLevel.GeneralParameterSetting.UpdateTime = new TimeSpan(0, 1, 0);  // 1 min
            // AccountId is set as the string "1", not a number.
            LinkLevel.GeneralParameterSetting.AccountId = "1";
            LinkLevel.GeneralParameterSetting.SccResetTimeWhenOffline = new TimeSpan(0, 5, 0);  // 5 min
            // The receiver type is the last general parameter this method sets.
            LinkLevel.GeneralParameterSetting.ReceiverType = VelveroReceiverType.Mcm;
        }
    }
}
