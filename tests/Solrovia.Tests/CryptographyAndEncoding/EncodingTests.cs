using System;
using System.IO;
using System.Text;
using Solrovia.Emcs.Translation.Encoding;
using Xunit;

namespace Solrovia.Tests
{
    public class EncodingTests
    {
        [Fact]
        public void BcdNumbersPackAndReadBack()
        {
            Assert.Equal(new byte[] { 0x00, 0x00, 0x12, 0x34 }, BcdConverter.ToBytes(1234u));
            Assert.Equal(new byte[] { 0x99, 0x99, 0x99, 0x99 }, BcdConverter.ToBytes(99999999));
            Assert.Equal(new byte[] { 0x99 }, BcdConverter.ToBytes((byte)99));
            Assert.Equal(1234u, BcdConverter.ToValue(new byte[] { 0x00, 0x00, 0x12, 0x34 }, 0, 4));
            Assert.Equal(99999999u, BcdConverter.ToValue(BcdConverter.ToBytes(99999999u), 0, 4));
            Assert.Equal("12AB", BcdConverter.ToHexString(new byte[] { 0xFF, 0x12, 0xAB }, 1, 2));

            Assert.Throws<ArgumentOutOfRangeException>(() => BcdConverter.ToBytes((byte)100));
            Assert.Throws<ArgumentOutOfRangeException>(() => BcdConverter.ToBytes(100000000u));
            Assert.Throws<ArgumentOutOfRangeException>(() => BcdConverter.ToBytes(-1));
            Assert.Throws<ArgumentOutOfRangeException>(() => BcdConverter.ToValue(new byte[2], 1, 2));
            Assert.Throws<ArgumentOutOfRangeException>(() => BcdConverter.ToValue(new byte[2], 0, 0));
        }

        [Fact]
        public void BcdDialStringsPadAndStopAtTheEndMark()
        {
            // Phone numbers of the dial-out commands: digits and dial marks, padded with 0xFF.
            Assert.Equal(new byte[] { 0x01, 0x2A, 0xBC, 0xDF, 0xFF }, BcdConverter.ToBytes("012,W*# x", 5));
            Assert.Null(BcdConverter.ToBytes("123456", 2));
            Assert.Equal(new byte[] { 0xFF }, BcdConverter.ToBytes((string)null));
            Assert.Equal("012,W*#", BcdConverter.ToStringValue(BcdConverter.ToBytes("012,W*#", 8), 0, 8));
            Assert.Equal("+0-1", BcdConverter.ToStringValue(new byte[] { 0x0E, 0x1F, 0x23 }, 0, 3));
        }

        [Fact]
        public void CcittCrcsGiveTheStandardCheckValues()
        {
            byte[] check = Encoding.ASCII.GetBytes("123456789");

            Assert.Equal((ushort)0x29B1, BitConverter.ToUInt16(new CcittCrc16().ComputeChecksum(check), 0));
            Assert.Equal(0xCBF43926u, BitConverter.ToUInt32(new CcittCrc32().ComputeChecksum(check), 0));
            Assert.Equal((ushort)0x31C3, new Crc16Ccitt(InitialCrc16Value.Zeros).ComputeChecksum(check));
            Assert.Equal((ushort)0xE5CC, new Crc16Ccitt(InitialCrc16Value.Nonzero2).ComputeChecksum(check));

            // A range of a frame and the next bytes of a stream give the same value as the bytes alone.
            byte[] frame = Encoding.ASCII.GetBytes("xx123456789yy");
            Assert.Equal(new CcittCrc32().ComputeChecksum(check), new CcittCrc32().ComputeChecksum(frame, 2, 9));
            var stream = new MemoryStream(frame) { Position = 2 };
            Assert.Equal(new CcittCrc16().ComputeChecksum(check), new CcittCrc16().ComputeChecksum(stream, 9));
            Assert.Throws<EndOfStreamException>(() => new CcittCrc16().ComputeChecksum(new MemoryStream(check), 10));
        }

        [Fact]
        public void SequenceGeneratorsFollowTheirRules()
        {
            var modulo = new ModuloSequenceGenerator();
            Assert.Equal(6107, modulo.GenerateNextValue(0));
            Assert.Equal(3214, modulo.GenerateNextValue(6107));
            Assert.Equal(5, new ModuloSequenceGenerator(7, 1, 10).GenerateNextValue(6));

            var incremental = new IncrementalSequenceGenerator();
            Assert.Equal(0xE719, incremental.GenerateNextValue(0));
            Assert.Equal(11, incremental.GenerateNextValue(10));
            Assert.Equal(11, incremental.GenerateNextValue(0));
            Assert.Equal(int.MinValue, incremental.GenerateNextValue(int.MaxValue));

            var random = new RandomSequenceGenerator();
            long previous = 0;
            for (int i = 0; i < 200; i++)
            {
                long next = random.GenerateNextValue(previous);
                Assert.True(next > 0 && next != previous);
                previous = next;
            }
        }
    }
}
