using System.Numerics;
using BRARINIA.ZENRELIA.Math;
using Xunit;

namespace BRARINIA.Tests
{
    public class MathTests
    {
        [Fact]
        public void BitField32SectionWritesOnlyItsBits()
        {
            var f = new BitField32(unchecked((int)0xFFFFFFFF));
            var s = new BitField32.Section(4, 3);
            f[s] = 0x0A; // only the low 3 bits (2) fit
            Assert.Equal(2, f[s]);
            Assert.Equal(unchecked((int)0xFFFFFFAF), f.Data);
            f[0] = false;
            Assert.False(f[0]);
            Assert.StartsWith("0111", f.ToString());
        }

        [Fact]
        public void BigIntegerDigitsIgnoreSignButLengthCountsIt()
        {
            var b = BigInteger.Parse("-1234567890123456789");
            Assert.Equal(new BigInteger(90), b.SumOfDigits());
            Assert.Equal(new BigInteger(20), b.Length());
        }
    }
}
