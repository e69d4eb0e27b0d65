using System;
using System.Linq;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using Xunit;

namespace BRARINIA.Tests
{
    public class EventLogTests
    {
        private const int LogSize = 19998, Header = 18, Entry = 20;

        private static void PutInt(byte[] d, int at, int value)
        {
            BitConverter.GetBytes(value).CopyTo(d, at);
        }

        /// <summary>
        /// The event log memory of a G3 unit: general, alarm and interlocking ring buffers (18 byte
        /// header: full flag, data start, data end, oldest entry, end of newest entry) and the CRC16.
        /// The alarm log holds the given messages, each entry the frame after its length byte.
        /// </summary>
        private static byte[] Block(params IMessage[] alarms)
        {
            var d = new byte[3 * LogSize + 2];
            for (int log = 0; log < 3; log++)
            {
                int b = log * LogSize, n = log == 1 ? alarms.Length : 0;
                PutInt(d, b + 2, b);
                PutInt(d, b + 6, b + LogSize);
                PutInt(d, b + 10, n == 0 ? b : b + Header);
                PutInt(d, b + 14, b + Header + n * Entry);
            }
            for (int i = 0; i < alarms.Length; i++)
            {
                byte[] frame = alarms[i].GetData();
                Array.Copy(frame, 1, d, LogSize + Header + i * Entry, Math.Min(Entry, frame.Length - 3));
            }
            ushort crc = Tools.CRC16(d, 0, d.Length - 2);
            d[d.Length - 2] = (byte)crc;
            d[d.Length - 1] = (byte)(crc >> 8);
            return d;
        }

        [Fact]
        public void AlarmLogBlockIsDecodedIntoItsMessages()
        {
            var log = new BRARINIA.ZENRELIA.G3.EventLog(new BRARINIA.ZENRELIA.G3.Messages.V3_7.MessageFactory());
            log.Data = Block(new AlarmPointFireMessage(1, new DateTime(2024, 3, 15, 10, 20, 30), false, 12, 3, 1, 1, 17, eAlarmSource.Detector, 0, 0),
                             new AlarmPointFireMessage(1, new DateTime(2024, 3, 15, 10, 21, 0), false, 14, 5, 1, 1, 18, eAlarmSource.Detector, 0, 0));

            Assert.True(log.ChecksumOK);
            Assert.Empty(log.General);
            Assert.Equal(new[] { 12, 14 }, log.Alarm.Select(m => m.GetZoneParameter()));
            Assert.Equal(new DateTime(2024, 3, 15, 10, 21, 0), log.Alarm[1].TimeStamp);
        }

        [Fact]
        public void BlockWithBadChecksumGivesNoMessages()
        {
            var log = new BRARINIA.ZENRELIA.G3.EventLog(new BRARINIA.ZENRELIA.G3.Messages.V3_7.MessageFactory());
            byte[] block = Block(new AlarmPointFireMessage(1, DateTime.Now, false, 12, 3, 1, 1, 17, eAlarmSource.Detector, 0, 0));
            block[LogSize + Header] ^= 0xFF;
            log.Data = block;

            Assert.False(log.ChecksumOK);
            Assert.Empty(log.Alarm);

            var newLog = new BRARINIA.ZENRELIA.NewEventLog(new BRARINIA.ZENRELIA.G3.Messages.V3_7.MessageFactory(),
                3 * LogSize, 0, 0, LogSize, 2 * LogSize, 999, 999, 999, Entry, Entry, Entry);
            newLog.Data = block;
            Assert.False(newLog.ChecksumOK);
            Assert.Empty(newLog.Alarm);
        }
    }
}
