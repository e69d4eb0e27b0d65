using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Xunit;

namespace BRARINIA.Tests
{
    public class StringConverterTests
    {
        [Fact]
        public void SwedishTextToPanelBytesAndBack()
        {
            var c = new SwedishStringConverter("Svenska");
            byte[] b = c.ToControlUnitString("Åsa ö");
            Assert.Equal(new byte[] { 0x02, (byte)'s', (byte)'a', (byte)' ', 0x05 }, b);
            Assert.Equal("Åsa ö", c.FromControlUnitString(b));
            Assert.True(c.ValidString("Ärla"));
            Assert.False(c.ValidString("Жук"));
        }

        [Fact]
        public void RussianTextToPanelBytes()
        {
            var c = new RussianStringConverter("Russian");
            Assert.Equal(new byte[] { 0xE0, 0xB6, (byte)'1' }, c.ToControlUnitString("Дж1"));
            Assert.Equal("Дж1", c.FromControlUnitString(new byte[] { 0xE0, 0xB6, (byte)'1', 0, 0x41 }));
        }

        [Fact]
        public void UnicodePanelTextIsTwoBytesPerCharacter()
        {
            var c = new EBL512G3StringConverter("G3");
            Assert.Equal(new byte[] { 0x41, 0x00, 0x16, 0x04 }, c.ToControlUnitString("AЖ"));
            Assert.Equal(2, c.ControlUnitCharacterLength);
        }
    }
}
