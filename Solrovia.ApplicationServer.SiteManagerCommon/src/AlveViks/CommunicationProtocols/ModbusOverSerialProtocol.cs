/*
 * Holds the serial-line settings for a Modbus link in one LinkLevelModbusProtocol block. The
 * LinkLevel getter creates the block on first read and refreshes its display provider and
 * drop-down list on every read. Saving writes this type's name and then the block's entries under
 * ".LinkLevel". Validation returns the block's result. DefaultSetting is the only one of these
 * serial defaults to use even parity with 8 data bits. It also sets the Modbus transmission and
 * interface modes and a response timeout.
 */
using System;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable]
    public class ModbusOverSerialProtocol : SolroviaDefinedProtocol
    {
        private LinkLevelModbusProtocol linkLevel;

        [Solrovia.ApplicationServer.Common.LocDisplayName("ModbusOverSerialProtocol_Display_LinkLevel")]
        [Solrovia.ApplicationServer.Common.MainProperty(true)]
        [Solrovia.ApplicationServer.Common.LocDescription("ModbusOverSerialProtocol_Description_LinkLevel")]
        [Solrovia.ApplicationServer.Common.ObjectExplorerViewMode()]
        [Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN*")]
        public LinkLevelModbusProtocol LinkLevel
        {
            get
            {
                // A null field, including one cleared through the setter, is replaced here, so
                // DefaultSetting can write through LinkLevel without a null check.
                if (linkLevel == null)
                    linkLevel = new LinkLevelModbusProtocol();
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
            // Entries nest by path: for a path "P" the block writes under "P.LinkLevel".
            LinkLevel.GetPropertiesToSave(propertyPath + ".LinkLevel", propertiesToFill);
        }

        public override bool ValidateData()
        {
            bool isvalide = LinkLevel.ValidateData();
            // ErrorMessage changes only on failure; a success leaves an earlier message in place.
            if (!isvalide)
                ErrorMessage = LinkLevel.ErrorMessage;
            return isvalide;
        }
        public override void DefaultSetting()
        {
            // With 8 data bits, even parity and 1 stop bit, a character takes 11 bit times
            // counting the start bit, so 19200 bps carries about 1745 characters per second.
            LinkLevel.AsynchronousDriver.BaudRateSetting = 19200;
            LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;
            LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;
            LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.Even;
            // 32 is twice the 16 used by the Aperio, Iris and Likon defaults.
            LinkLevel.AsynchronousDriver.ReceiveBufferSize = 32;
            LinkLevel.AsynchronousDriver.MaximumIdleTime = 10;
            LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS485;
            LinkLevel.AsynchronousDriver.EncodingMode = EncodingMode.BinaryMode;

            // These two enum values are set together here.
            LinkLevel.GeneralParameterSetting.TransmissionMode = ModbusTransmissionMode.Controller;
            LinkLevel.GeneralParameterSetting.InterfaceMode = ModbusInterfaceMode.BusMaster;
            LinkLevel.GeneralParameterSetting.ResponseTimeout = new TimeSpan(0, 0, 1); // 1 sec
        }
    }
}
