using BRARINIA.ZENRELIA.Resource;
using Xunit;

namespace BRARINIA.Tests
{
    public class OldResManagerTests
    {
        [Fact]
        public void TextsPerCulture()
        {
            OldResManager.SetCulture("en-US");
            Assert.Equal("File", OldResManager.GetString(OldResManager.TextIdentifiers.MenuFile));
            Assert.Equal((int)OldResManager.TextIdentifiers.LastIdentifier, OldResManager.English.Length);
            OldResManager.SetCulture("sv-SE");
            Assert.Equal(OldResManager.Swedish[3], OldResManager.GetString(OldResManager.TextIdentifiers.MenuFile));
            // an identifier past the table gives the placeholder
            Assert.Equal("<No string>", OldResManager.GetString((OldResManager.TextIdentifiers)5000));
            OldResManager.SetCulture("en-US");
        }
    }
}
