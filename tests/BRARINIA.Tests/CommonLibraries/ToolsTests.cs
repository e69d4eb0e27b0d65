using System;
using System.Text;
using BRARINIA.ZENRELIA.Common.Tools;
using Xunit;

namespace BRARINIA.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void Crc16OverAFrame()
        {
            byte[] d = Encoding.ASCII.GetBytes("x123456789");
            Assert.Equal((ushort)0x29B1, Tools.CRC16(d, 1, 9));
            d[5] ^= 1;
            Assert.NotEqual((ushort)0x29B1, Tools.CRC16(d, 1, 9));
        }

        [Fact]
        public void WriterAndReaderRoundTrip()
        {
            var w = new ExpandableByteArrayWriter();
            w.NextByte = 0x12;
            w.NextWord = 0xABCD;
            w.NextLongWord = 0x01020304;
            w.NextBool = true;
            Assert.Equal(8, w.Length);
            Assert.Equal(new byte[] { 0x12, 0xCD, 0xAB, 0x04, 0x03, 0x02, 0x01, 0x01 }, w.Data);

            var r = new ByteArrayReader(w.Data);
            Assert.Equal(0x12, r.NextByte());
            Assert.Equal(0xABCD, r.NextWord());
            Assert.Equal(0x01020304u, r.NextLongWord());
            Assert.True(r.NextBool());
            Assert.Equal(0, r.Remaining);
            Assert.Throws<IndexOutOfRangeException>(() => r.NextByte());
        }

        [Fact]
        public void StoredPasswordsDecryptWithTheirKeyOnly()
        {
            string c = Tools.EncryptString("secret", "ENCRYPTION_KEY_PLACEHOLDER");
            Assert.NotEqual("secret", c);
            Assert.Equal("secret", Tools.DecryptString(c, "ENCRYPTION_KEY_PLACEHOLDER"));
            Assert.ThrowsAny<Exception>(() => Tools.DecryptString(c, "other key"));
            Assert.Equal("0042", Tools.DecryptIntString(Tools.EncryptIntString("0042")));
        }

        [Fact]
        public void EblAddressIsTakenApartSegmentBySegment()
        {
            string a = "L2U15";
            Tools.NextFromEBLAddress(ref a, out char c, out int i);
            Assert.Equal('L', c);
            Assert.Equal(2, i);
            Assert.Equal("U15", a);
            Assert.Equal(new[] { 3, 1, 2 }, Tools.GetIntsFromString("3, 1, 2").ToArray());
        }
    }
}
