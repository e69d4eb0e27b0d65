using System;
using Solrovia.Emcs.Translation.Zendenex;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation;
using Solrovia.Emcs.Translation.Zendenex.Commands.Reader;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Xunit;

namespace Solrovia.Tests
{
    public class ZendenexFrameTests
    {
        // RTU 130 is group 2, address 2; port 3 goes on the wire as 2.
        private static readonly byte[] internalAlarmFrame =
        {
            20, 0x03, 2, 2, 2,                 // size, InternalAlarmSet, group, address, port - 1
            31, 5, 6,                          // Door, alarm type 5, device 7
            0x80 | 14, 30, 15,                 // 14:30:15, extra parameters follow
            5, 3, 9, 2, 0, 11,                 // 5 bytes: area 4, address 9, controller 2, status, device id 12
            21, 6, 5,                          // 21 June, Friday
        };

        [Fact]
        public void AlarmEventFrameParsesIntoItsEvent()
        {
            var message = new ZendenexMessage(internalAlarmFrame, 0);

            Assert.Equal(20, message.ByteCount);
            Assert.Equal(ZendenexFunctionCode.InternalAlarmSet, message.FunctionCode);
            Assert.Equal(ZendenexMessageCategory.RtuAlarm, message.Category);
            Assert.Equal(130, message.RtuNumber);
            Assert.Equal(3, message.Port);
            Assert.False(message.IsInternalMessage);

            var alarm = Assert.IsType<InternalAlarmSetEvent>(message.Payload);
            Assert.Equal(SolroviaDeviceType.Door, alarm.DeviceType);
            Assert.Equal((InternalAlarmType)5, alarm.AlarmType);
            Assert.Equal(7, alarm.DeviceNumber);
            Assert.Equal(14, alarm.Time.Hours);
            Assert.Equal(30, alarm.Time.Minutes);
            Assert.Equal(15, alarm.Time.Seconds);
            Assert.Equal(4, alarm.Area);
            Assert.Equal(9, alarm.DevicePhysicalAddress);
            Assert.Equal(2, alarm.ControllerNumber);
            Assert.Equal(12, alarm.DeviceId);
            Assert.Equal(21, alarm.Date.Day);
            Assert.Equal(6, alarm.Date.Month);

            // The event encodes back to the payload it was read from.
            var payload = new byte[internalAlarmFrame.Length - ZendenexMessage.HeaderSize];
            Array.Copy(internalAlarmFrame, ZendenexMessage.HeaderSize, payload, 0, payload.Length);
            Assert.Equal(payload, alarm.GetBytes());
        }

        [Fact]
        public void ExtraParametersOfDoorLengthAreReadAsADoorAlarm()
        {
            byte[] frame =
            {
                24, 0x03, 0, 9, 0,
                34, 3, 0,                          // card reader 1, alarm type 3
                0x80 | 8, 0, 0,
                9, 0, 1, 1, 0, 0, 0, 2, 0x21, 4,   // 9 bytes: ..., access point 3, door type + out reader, device 5
                1, 1, 2,
            };

            var alarm = Assert.IsType<InternalAlarmSetEvent>(new ZendenexMessage(frame, 0).Payload);

            Assert.Equal(3, alarm.AccessPointId);
            Assert.Equal(CardAccessPointType.Door, alarm.AccessPointType);
            Assert.True(alarm.IsOutReader);
            Assert.Equal(5, alarm.DeviceId);
            Assert.Equal(1, alarm.Date.Day);
        }

        [Fact]
        public void IsolateEventSharesOneByteBetweenIsolateAndAlarmType()
        {
            var built = new InternalPointIsolateEvent(SolroviaDeviceType.Door, (InternalIsolateEventType)2, (InternalAlarmType)5, 7, new DateTime(2024, 3, 1, 10, 0, 0));
            byte[] bytes = new ZendenexMessage(1, 1, false, false, built).GetBytes();

            Assert.Equal(0x0B, bytes[1]);
            Assert.Equal(0x85, bytes[ZendenexMessage.HeaderSize + 1]);
            var parsed = Assert.IsType<InternalPointIsolateEvent>(new ZendenexMessage(bytes, 0).Payload);
            Assert.Equal((InternalIsolateEventType)2, parsed.IsolateType);
            Assert.Equal((InternalAlarmType)5, parsed.AlarmType);
            Assert.Equal(7, parsed.DeviceNumber);
        }

        [Fact]
        public void CommandsBuildIntoFramesAndParseBack()
        {
            var setTime = new ZendenexMessage(130, 3, false, false, new SetTimeCommand(new DateTime(2024, 2, 29, 23, 59, 58)));
            Assert.Equal(new byte[] { 12, 0x16, 2, 2, 2, 58, 59, 23, 29, 2, 24, 4 }, setTime.GetBytes());
            Assert.Equal(ZendenexMessageCategory.RtuCommand, setTime.Category);
            Assert.True(setTime.IsCommand);

            // A system command is read back through the system and access control command tables.
            byte[] accessBytes = new ZendenexMessage(64, 1, false, false, new AccessReaderCommand(3, 10)).GetBytes();
            Assert.Equal(new byte[] { 9, 0x15, 1, 0, 0, 0x24, 2, 2, 10 }, accessBytes);
            var access = Assert.IsType<AccessReaderCommand>(new ZendenexMessage(accessBytes, 0).Payload);
            Assert.Equal(AccessControlCommandType.AccessReaderForAndTAndD, access.AccessControlCommandType);
            Assert.Equal(3, access.ReaderNumber);
            Assert.Equal(10, access.ExtraAccessTime);

            // A gate command names the reply it waits for ahead of the wrapped command.
            var gate = new RtuGateCommand(new RequestFirmwareVersionCommand());
            Assert.Equal(ZendenexFunctionCode.FirmwareVersionResponse, gate.ResponseCode);
            Assert.Equal(new byte[] { 0x86, 0x21, 1, 0 }, gate.GetBytes());
        }

        [Fact]
        public void ElementHeaderPacksTypePortElementAndFlags()
        {
            var time = new DateTime(2023, 12, 31, 8, 5, 0);
            var message = new ZendenexMessage(NetworkElementType.Cpu, 2, 5, 1, true, true, new CpuSetTimeCommand(time));
            byte[] bytes = message.GetBytes();

            Assert.Equal(0x11, bytes[2]);   // CPU card port 2 in the upper nibble, element type in the lower
            Assert.Equal(4, bytes[3]);      // element 5
            Assert.Equal(0xC0, bytes[4]);   // port 1, internal and streaming flags
            Assert.True(message.IsBaseStationMessage);

            var parsed = new ZendenexMessage(bytes, 0);
            Assert.Equal(NetworkElementType.Cpu, parsed.ElementType);
            Assert.Equal(2, parsed.CpuCardPort);
            Assert.Equal(5, parsed.ElementNumber);
            Assert.True(parsed.IsStreamingMessage);
            Assert.Equal(time, Assert.IsType<CpuSetTimeCommand>(parsed.Payload).Time);
        }

        [Fact]
        public void FrameRulesOnBadOrSpecialInput()
        {
            Assert.Throws<ArgumentException>(() => new ZendenexMessage(new byte[] { 4, 1, 0, 0, 0 }, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => new ZendenexMessage(10001, 1, false, false, new SetTimeCommand(DateTime.Now)));

            // A code with no payload class gives no payload, and the text falls back to the code.
            var unknown = new ZendenexMessage(new byte[] { 6, 0x06, 0, 1, 0, 0 }, 0);
            Assert.Null(unknown.Payload);
            Assert.Equal(ZendenexFunctionCode.RtuAlarm.ToString(), unknown.ToString());

            // A device protocol message is an alarm unless it comes from the base station; a
            // Solrovia-internal one from the base station with sub-code 1 is an RTU response.
            const byte deviceProtocol = (byte)ZendenexFunctionCode.DeviceProtocolMessage;
            Assert.Equal(ZendenexMessageCategory.BaseStationAlarm, new ZendenexMessage(new byte[] { 8, deviceProtocol, 0, 0, 0, 0x00, 7, 1 }, 0).Category);
            Assert.Equal(ZendenexMessageCategory.RtuResponse, new ZendenexMessage(new byte[] { 8, deviceProtocol, 0, 0, 0, 0x80, 7, 1 }, 0).Category);
            Assert.Equal(ZendenexMessageCategory.BaseStationResponse, new ZendenexMessage(new byte[] { 7, deviceProtocol, 0, 0, 0, 0x00, 7 }, 0).Category);

            var broadcast = new ZendenexMessage(new byte[] { 5, 0x16, 3, 0x45, 0 }, 0);
            Assert.True(broadcast.IsBroadcast);
            Assert.Equal(0, broadcast.RtuNumber);

            // The frame copies from its offset and keeps what arrived when the size byte claims more.
            var clipped = new ZendenexMessage(new byte[] { 0xFF, 9, 0x16, 0, 1, 0, 1, 2 }, 1);
            Assert.Equal(7, clipped.GetBytes().Length);
            Assert.Equal(9, clipped.ByteCount);
        }
    }
}
