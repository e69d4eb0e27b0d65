using System;
using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.G3.MsgDevBridge;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Xunit;

namespace BRARINIA.Tests
{
    public class MsgDevBridgeTests
    {
        private static MsgDevBridgeV3_7 Bridge()
        {
            return new MsgDevBridgeV3_7("EBL 1", new EBL512G3StringConverter("Unicode")) { MessageFactory = new BRARINIA.ZENRELIA.G3.Messages.V3_7.SerialMessageFactory() };
        }

        [Fact]
        public void FireAlarmBecomesAnAlarmWhoseAcknowledgeResetsThePoint()
        {
            var fire = new AlarmPointFireMessage(5, new DateTime(2024, 3, 15, 10, 20, 30), false, 12, 3, 1, 2, 7, eAlarmSource.MCP, 4, (byte)eAlarmState.FIRE_1);
            var bridge = Bridge();

            var alarm = Assert.IsType<Alarm>(fire.CreateDeviation(bridge));
            Assert.Equal("EBL 1", alarm.EBLSystemName);
            Assert.Equal(12, alarm.Zone);
            Assert.Equal(3, alarm.Address);

            IMessage reset = bridge.CreateAcknowledgeMessage(alarm);
            Assert.Equal(MessageIdDefs.ResetAlarmPointRequest, reset.ExtendedId);
            Assert.Equal(12, reset.GetZoneParameter());
            Assert.Equal(3, reset.GetAddressParameter());
        }

        [Fact]
        public void FaultBecomesAFaultAcknowledgedUnderItsAcknowledgeId()
        {
            // Two-alarm-points loop unit fault (id 1720): technical number 1/2/7, zones 12/3 and 13/4.
            byte[] data = { 5, 0, 0, 0, 0, 0xFF, 0, 1, 2, 7, 0, 12, 0, 3, 13, 0, 4 };
            IMessage message = new BRARINIA.ZENRELIA.G3.Messages.V3_7.SerialMessageFactory().CreateMessage(G3MessageTests.Frame(17, 1720, data));
            var bridge = Bridge();

            var fault = Assert.IsAssignableFrom<IFault>(bridge.CreateDeviation(message));
            Assert.Equal(FaultState.Activated, fault.State);

            IMessage ack = bridge.CreateAcknowledgeMessage(fault);
            Assert.Equal(1722, ack.ExtendedId);
            Assert.Equal(12007, ack.GetTechnicalNumberParameter().ToInt());
            Assert.Equal(13, ack.GetZone2Parameter());
        }

        [Fact]
        public void ZoneLineLoopDisablementIsReEnabledOnItsOwnBoardAndInput()
        {
            var bridge = new BRARINIA.ZENRELIA.G3.MsgDevBridge.MsgDevBridge("EBL 1", new EBL512G3StringConverter("Unicode"));
            var disabled = new EBL512LoopDisabledMessage(5, new DateTime(2024, 3, 15, 10, 20, 30), false, new TechnicalLoopNumber(1, eTechnicalLoopNumberType.ExpansionBoardZoneline, 2, 7));

            var disablement = Assert.IsType<EBL512ExpansionBoardZoneLineDisablement>(bridge.CreateDeviation(disabled));
            Assert.Equal(2, disablement.Board);
            Assert.Equal(7, disablement.Input);

            var enable = Assert.IsType<EnableEBL512LoopRequest>(bridge.CreateAcknowledgeMessage(disablement));
            Assert.Equal(2, enable.TechLoopNumber.Board);
            Assert.Equal(7, enable.TechLoopNumber.Loop);
        }
    }
}
