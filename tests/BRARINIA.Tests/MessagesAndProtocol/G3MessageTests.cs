using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.Types;
using FaultState = BRARINIA.ZENRELIA.IMsgDev.FaultState;
using Xunit;

namespace BRARINIA.Tests
{
    public class G3MessageTests
    {
        /// <summary>A frame: length/sequence byte, id (little endian), data, CRC16 of all before it.</summary>
        internal static byte[] Frame(byte lengthAndSequence, ushort id, params byte[] data)
        {
            var b = new List<byte> { lengthAndSequence, (byte)id, (byte)(id >> 8) };
            b.AddRange(data);
            ushort crc = Tools.CRC16(b.ToArray(), 0, b.Count);
            b.Add((byte)crc);
            b.Add((byte)(crc >> 8));
            return b.ToArray();
        }

        // Fire alarm from origin 5 at 2024-03-15 10:20:30, no user; zone 12 address 3, state 0 (fire),
        // source 1, misc 0x10 (house alarm), technical number 1/2/7, algorithm 4, one pad byte.
        internal static byte[] FireAlarmFrame()
        {
            uint ts = 24u << 26 | 3u << 22 | 15u << 17 | 10u << 12 | 20u << 6 | 30u;
            return Frame(0x80 | 17, 1004, 5, (byte)ts, (byte)(ts >> 8), (byte)(ts >> 16), (byte)(ts >> 24), 0xFF,
                12, 0, 3, 0, 1, 0x10, 1, 2, 7, 4, 0);
        }

        [Fact]
        public void FireAlarmIsParsedFromItsBytesAndWrittenBackToThem()
        {
            byte[] frame = FireAlarmFrame();

            var fire = Assert.IsType<AlarmPointFireMessage>(new BRARINIA.ZENRELIA.G3.Messages.V3_7.SerialMessageFactory().CreateMessage(frame));

            Assert.Equal(1004, fire.ExtendedId);
            Assert.Equal(1, fire.SequenceNumber);
            Assert.Equal(5, fire.OriginId);
            Assert.Equal(new DateTime(2024, 3, 15, 10, 20, 30), fire.TimeStamp);
            Assert.Equal(12, fire.Zone);
            Assert.Equal(3, fire.Address);
            Assert.True(fire.HausAlarm);
            Assert.False(fire.AcknowledgedAlarm);
            Assert.Equal(eAlarmSource.MCP, fire.AlarmSource);
            Assert.Equal(12007, fire.TechNo.ToInt());
            Assert.Equal(4, fire.Algorithm);
            Assert.Equal(frame, fire.GetData());
        }

        private static ByteArrayReader Written(Message m)
        {
            return new ByteArrayReader(m.GetData());
        }

        [Fact]
        public void MessagesBuiltInCodeAreReadBackWithTheirFields()
        {
            var dt = new DateTime(2024, 3, 15, 10, 20, 30);

            var ack = new AcknowledgeAlarmPointRequest(Written(new AcknowledgeAlarmPointRequest(12, 3, new TechnicalNumber(1, 2, 7))));
            Assert.Equal(12007, ack.TechNo.ToInt());

            Assert.Equal(0x01020304u, new FireDoorsClosedEvent(Written(new FireDoorsClosedEvent(5, dt, false, 0x01020304))).ExtendedOrigin);

            var disabled = new OutputDisabledMessage(5, dt, false, 1, 4, 0, 2, eDisableReason.TimeChannel) { DeviceType = eOutputType.Alarm, SirenOrSounderbase = true };
            var disabledRead = new OutputDisabledMessage(Written(disabled));
            Assert.Equal(5, disabledRead.OriginId);
            Assert.Equal(dt, disabledRead.TimeStamp);
            Assert.Equal(eOutputType.Alarm, disabledRead.DeviceType);
            Assert.Equal(eDisableReason.TimeChannel, disabledRead.Reason);
            Assert.True(disabledRead.SirenOrSounderbase);

            Assert.Equal(9, new ClearWeeklyAverageReplyEvent(Written(new ClearWeeklyAverageReplyEvent(new TechnicalNumber(1, 2, 7), new ZoneAddress(12, 3), 9))).Receiver);
            Assert.Equal(COMLoopServiceModeMessage.eServiceMode.BDir,
                new SetServiceModeForCOMLoopRequest(Written(new SetServiceModeForCOMLoopRequest(COMLoopServiceModeMessage.eServiceMode.BDir, 1, 2))).ServiceMode);
            Assert.Equal(0xCAFEu, new SignOnReply(Written(new SignOnReply(1, 0xCAFE))).Random);
            Assert.Equal(3, new LogoutReply(Written(new LogoutReply(1, 3))).Result);

            // The with-text technical warning keeps its own id, so its factory reads it back as itself.
            var warning = Assert.IsType<TechnicalWarningWithTextActivateMessage>(new BRARINIA.ZENRELIA.G3.Messages.V3_6.SerialMessageFactory().CreateMessage(
                new TechnicalWarningWithTextActivateMessage(TechnicalWarningWithTextActivateMessage.MessageId, 7).GetData()));
            Assert.Equal(7, warning.TechnicalWarningNumber);
            Assert.IsType<BRARINIA.ZENRELIA.G3.Messages.V3_7.TechnicalWarningWithTextActivateMessage>(new BRARINIA.ZENRELIA.G3.Messages.V3_7.SerialMessageFactory().CreateMessage(
                new BRARINIA.ZENRELIA.G3.Messages.V3_7.TechnicalWarningWithTextActivateMessage(5, TechnicalWarningWithTextActivateMessage.MessageId, dt, false, 7).GetData()));

            Assert.Equal(eEBLCommunicationPort.MMI, new PortInformationReply(Written(new PortInformationReply(1, eEBLCommunicationPort.MMI, 5, 6, 7, 8))).Port);
        }

        [Fact]
        public void FirstVersionMessagesKeepTheirTimeAndFieldsWhenWrittenAndRead()
        {
            var dt = new DateTime(2024, 3, 15, 10, 20, 30);
            var reply = new BRARINIA.ZENRELIA.G3.Messages.V1_1.SignOnReply(1, 0xCAFE);
            reply.AssignTimeStamp(dt);
            var replyRead = new BRARINIA.ZENRELIA.G3.Messages.V1_1.SignOnReply(new ByteArrayReader(reply.GetData()));
            Assert.Equal(dt, reply.TimeStamp);
            Assert.Equal(dt, replyRead.TimeStamp);
            Assert.Equal(0xCAFEu, replyRead.Random);

            var port = new BRARINIA.ZENRELIA.G3.Messages.V1_1.PortInformationReply { Port = eEBLCommunicationPort.MMI };
            var portRead = new BRARINIA.ZENRELIA.G3.Messages.V1_1.PortInformationReply(new ByteArrayReader(port.GetData()));
            Assert.Equal(eEBLCommunicationPort.MMI, portRead.Port);
            Assert.Equal(4, portRead.LostInMessages);

            // The re-enable texts are not the disable texts.
            Assert.NotEqual(new BRARINIA.ZENRELIA.G3.Messages.V1_1.ExpansionBoardZoneLineInputBlockedMessage(1, 2, 3).EventDescription,
                new BRARINIA.ZENRELIA.G3.Messages.V1_1.ExpansionBoardZoneLineInputUnBlockedMessage(1, 2, 3).EventDescription);
            Assert.Equal(new EnableAlertAnnunciationRequest().EventDescription, new ReEnableAlertAnnunciationRequest().EventDescription);
        }

        [Fact]
        public void ShortFramesGiveNoMessage()
        {
            var factories = new BRARINIA.ZENRELIA.IMsgDev.IMessageFactory[]
            {
                new BRARINIA.ZENRELIA.G3.Messages.V2_1.SerialMessageFactory(), new BRARINIA.ZENRELIA.G3.Messages.V2_3.SerialMessageFactory(),
                new BRARINIA.ZENRELIA.G3.Messages.V2_4.SerialMessageFactory(), new BRARINIA.ZENRELIA.G3.Messages.V2_5.SerialMessageFactory(),
                new BRARINIA.ZENRELIA.G3.Messages.V3_1.SerialMessageFactory(), new BRARINIA.ZENRELIA.G3.Messages.V3_5.SerialMessageFactory(),
                new BRARINIA.ZENRELIA.G3.Messages.V3_6.SerialMessageFactory(), new BRARINIA.ZENRELIA.G3.Messages.V3_7.SerialMessageFactory(),
            };
            byte[] cut = FireAlarmFrame();
            Array.Resize(ref cut, cut.Length - 3);
            foreach (var factory in factories)
            {
                Assert.Null(factory.CreateMessage(new byte[0]));
                Assert.Null(factory.CreateMessage(cut));
            }
        }

        [Fact]
        public void FactoryPicksTheClassByIdAndVersion()
        {
            // Technical warning 7 on (id 2200) with the flag, log category and EMEX bytes of the newer versions.
            byte[] frame = Frame(11, 2200, 5, 0, 0, 0, 0, 0xFF, 7, 0, 0x05, 1, 2);

            Assert.Equal(typeof(TechnicalWarningActivateEvent), new BRARINIA.ZENRELIA.G3.Messages.V2_5.SerialMessageFactory().CreateMessage(frame).GetType());
            var v28 = new BRARINIA.ZENRELIA.G3.Messages.V2_8.SerialMessageFactory().CreateMessage(frame);
            Assert.Equal(typeof(BRARINIA.ZENRELIA.G3.Messages.V2_8.TechnicalWarningActivateEvent), v28.GetType());
            Assert.True(((BRARINIA.ZENRELIA.G3.Messages.V2_8.TechnicalWarningActivateEvent)v28).Buzzer);
            Assert.Equal(typeof(BRARINIA.ZENRELIA.G3.Messages.V3_7.TechnicalWarningActivateEvent), new BRARINIA.ZENRELIA.G3.Messages.V3_7.SerialMessageFactory().CreateMessage(frame).GetType());

            // Version 3.6 reads the with-text fire alarm (id 1001); an older version passes the id on as plain data.
            Assert.IsType<DataMessage>(new BRARINIA.ZENRELIA.G3.Messages.V3_5.SerialMessageFactory().CreateMessage(Frame(7, 1001, 5, 0, 0, 0, 0, 0xFF, 0)));
        }

        [Fact]
        public void DamagedFramesAreReportedAsMessages()
        {
            var factory = new BRARINIA.ZENRELIA.G3.Messages.V3_7.SerialMessageFactory();
            byte[] frame = FireAlarmFrame();
            frame[10] ^= 0x01;

            Assert.IsType<CRC16FaultMessage>(factory.CreateMessage(frame));
            Assert.IsType<OddLengthMessage>(factory.CreateMessage(Frame(2, 1004, 0, 0)));
        }

        [Fact]
        public void FaultIdsGiveTheFaultState()
        {
            var factory = new BRARINIA.ZENRELIA.G3.Messages.V3_7.SerialMessageFactory();
            // Two-alarm-points loop unit fault: ids 1720, 1721, 1722 are active, serviced, acknowledged.
            byte[] data = { 5, 0, 0, 0, 0, 0xFF, 0, 1, 2, 7, 0, 12, 0, 3, 13, 0, 4 };
            var states = new List<FaultState>();
            for (ushort id = 1720; id <= 1722; id++)
            {
                states.Add(Assert.IsAssignableFrom<BRARINIA.ZENRELIA.IMsgDev.IFaultMessage>(factory.CreateMessage(Frame(17, id, data))).State);
            }

            Assert.Equal(new[] { FaultState.Activated, FaultState.Serviced, FaultState.Acknowledged }, states.ToArray());

            // A supervised input fault (control unit 3, input 2) is described as the fault built from it.
            Assert.Equal(new BRARINIA.ZENRELIA.G3.Deviation.MonitoredInputFault(5, FaultState.Activated, 2024, 3, 15, 10, 20, 30, 3, 2).ToString(),
                new MonitoredInputFaultMessage(3, 2, 1).FaultEventDescription);
        }
    }
}
