using BRARINIA.ZENRELIA.Formula;
using Xunit;

namespace BRARINIA.Tests
{
    public class FormulaTests
    {
        [Fact]
        public void SerialResistanceIsTruncatedAndClampedToItsRange()
        {
            Assert.Equal(23, Formula.ComputeSerialResistance(10, 3, 24));
            Assert.Equal(200, Formula.ComputeSerialResistance(10, 0, 24));
            Assert.Equal(0, Formula.ComputeSerialResistance(24, 1, 10));
        }
    }
}
