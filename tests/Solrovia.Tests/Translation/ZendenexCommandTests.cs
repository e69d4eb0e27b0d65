using System;
using Solrovia.Emcs.Translation.Zendenex;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.Commands.Reader;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Responses;
using Xunit;

namespace Solrovia.Tests
{
    public class ZendenexCommandTests
    {
        private static IZendenexPayload roundTrip(IZendenexPayload command)
        {
            byte[] bytes = new ZendenexMessage(64, 1, false, false, command).GetBytes();
            return new ZendenexMessage(bytes, 0).Payload;
        }

        [Fact]
        public void CommandsParseBackWithTheirOwnFields()
        {
            var mask = new ReaderReportingMask();
            mask.AddReportingReader(2);
            Assert.IsType<ModifyReaderStatusReportingCommand>(roundTrip(new ModifyReaderStatusReportingCommand(ReaderStatusReportType.AddReaders, mask)));

            var floor = Assert.IsType<ActivateFloorCommand>(roundTrip(new ActivateFloorCommand(300, 10)));
            Assert.Equal(300, floor.ActivateTime);
            Assert.Equal(new byte[] { 0, 0x02, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, floor.FloorMask);

            var vault = Assert.IsType<VaultControllerCommand>(roundTrip(new VaultControllerCommand(VaultCommandType.SeismicTest, 2, VaultOpenMode.Temporary)));
            Assert.Equal(VaultCommandType.SeismicTest, vault.CommandType);

            var keypad = Assert.IsType<KeypadSendMessageCommand>(roundTrip(new SendMessageToKeypadCommand(3, new byte[] { (byte)'A', (byte)'B', 0 })));
            Assert.Equal(3, keypad.Keypad);
            Assert.Equal("AB", keypad.KeypadMessage);
        }

        [Fact]
        public void DebugTextNamesEachByteByItsField()
        {
            string text = new RebootPortProtocolCommand(3, 1, 2, 5, 4).ToDebugString();
            Assert.Contains("applicationProtocolParameters=2;", text);
            Assert.Contains("linkProtocolParameters=04;", text);
        }

        [Fact]
        public void ConfigurationValuesReadBackAsLastSet()
        {
            var description = new AreaDescriptions(1) { Description = "Basement" };
            description.Description = "Roof";
            Assert.Equal("Roof", description.Description);

            var areas = new AreaDefinitions();
            areas.SetAlarmUserType(1, CardAccessUserType.MediumSecurity);
            areas.SetAlarmUserType(1, CardAccessUserType.None);
            Assert.Equal(CardAccessUserType.None, areas.GetAlarmUserType(1));

            var ethernet = new UdpIPProtocolOnEthernet { EnableLocalMacAddress = true, MacAddress = "0.1A.2B.FF.3.4" };
            Assert.Equal("0.1A.2B.FF.3.4", ethernet.MacAddress);
            byte[] before = ethernet.GetBinaryData();
            ethernet.MacAddress = ethernet.MacAddress;
            Assert.Equal(before, ethernet.GetBinaryData());
        }

        [Fact]
        public void ConfigurationBlocksCarryTheirOwnType()
        {
            Assert.Equal(ConfigurationType.PagerSerial, new PagerSerial().ObjectType);
            Assert.Equal(ConfigurationType.AperioSerial, new AperioSerial().ObjectType);
            Assert.Equal(ConfigurationType.PeerParameters, new PeerParameters().ObjectType);
            Assert.Equal(ConfigurationType.ReaderTimeZones, new ReaderTimeZones(1).ObjectType);
            Assert.Equal(ConfigurationType.UserDefinedInputVocabulary, new UserDefinedInputVocabulary().ObjectType);
            Assert.Equal(ConfigurationType.YearlyCalendarData, new YearlyCalendarData().ObjectType);
            Assert.Equal(ConfigurationType.DvrSerial, new DvrSerial().ObjectType);
            Assert.Equal(ConfigurationType.GentSerial, new GentSerial().ObjectType);
            Assert.Equal(ConfigurationType.ModemStrings, new ModemStrings().ObjectType);
            Assert.Equal(ConfigurationType.RemoteMaintenance, new RemoteMaintenanceDates().ObjectType);
        }

        [Fact]
        public void DeviceStatusIsReadFromTheTypesOwnMaskRun()
        {
            // One IO device and one card door controller; only the card door controller is offline.
            var info = new DeviceInformation(new byte[] { 0, 0x22, 1, 1, 0x00, 0x01, 0, 0 }, 1, false, true, false);
            Assert.False(info.IsOffline(StatusDeviceType.IoDevice, 1));
            Assert.True(info.IsOffline(StatusDeviceType.CardDoorController, 1));

            // A second flag byte adds one Inovonics receiver, whose run follows the card door run.
            info = new DeviceInformation(new byte[] { 0, 0x62, 0x01, 1, 1, 1, 0x00, 0x01, 0x00, 0, 0, 0 }, 1, false, true, false);
            Assert.False(info.IsOffline(StatusDeviceType.InovonicsReceiver, 1));
        }

        [Fact]
        public void SettersFollowAShiftedSessionBlock()
        {
            // A controller that reports a 16-byte application block moves every later field by two.
            byte[] fresh = new UdpIPProtocolOnPpp().GetBinaryData();
            byte[] data = new byte[fresh.Length + 2];
            Array.Copy(fresh, 0, data, 0, 19);
            Array.Copy(fresh, 19, data, 21, fresh.Length - 19);
            data[4] = 16;

            var block = new UdpIPProtocolOnPpp(data, false) { TimeToLive = 9, Pings = 7 };
            Assert.Equal(9, block.TimeToLive);
            Assert.Equal(7, block.Pings);
            Assert.Equal(NetworkIPParameters.SessionBlockSize, block.SessionSize);
        }
    }
}
