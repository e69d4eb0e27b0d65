using BRARINIA.ZENRELIA.DotNetResources;
using Xunit;

namespace BRARINIA.Tests
{
    public class ResManagerTests
    {
        [Fact]
        public void ResManagerReturnsTextForAKey()
        {
            ResManager.SetLanguage("en-US");
            Assert.Equal("Loop units", BRARINIA.ZENRELIA.Resources.LoopUnits);
            Assert.False(string.IsNullOrEmpty(ResManager.ValidateResultWarning));
            // a format text keeps the placeholders its callers fill in
            Assert.Contains("{0}", ResManager.ValidateAlarmPointUseDelayedAlarm);
            // ResManager.3 reads through DotNetResources.Properties.Resources
            Assert.False(string.IsNullOrEmpty(ResManager.LoopUnitTypeNameShort2333));
        }
    }
}
