using CALRIVEX.Lib.RegistryAccess;
using Xunit;

namespace CALRIVEX.Tests
{
    public class RegistryAccessTests
    {
        const string Key = ClsRegAccess.STR_REG + "\\UnitTest";

        [Fact]
        public void SettingIsStoredAndReadBackAndOutOfRangeFallsBackToTheDefault()
        {
            var reg = new ClsRegAccess();
            reg.setRegData(Key, "Interval", 7);
            Assert.Equal(7, reg.getRegData(Key, "Interval", 3, 0, 10));

            reg.setRegData(Key, "Interval", 42);
            Assert.Equal(3, reg.getRegData(Key, "Interval", 3, 0, 10));
            Assert.Equal(3, reg.getRegDataPos(Key, "Interval", 99));

            reg.DeleteRegistry(Key, "Missing");
            Assert.Equal("10.0.0.1", reg.getRegData(Key, "Missing", "10.0.0.1"));
            Assert.Equal("10.0.0.1", reg.getRegIpData(Key, "Missing"));
        }

        [Fact]
        public void LogonDataIsKeptEncodedAndReadBackDecoded()
        {
            var reg = new ClsRegAccess();
            reg.SetRegLogonData(Key, "UserPW", "secret");
            string stored;
            Assert.True(reg.getRegist(Key, "UserPW", out stored));
            Assert.NotEqual("secret", stored);
            Assert.Equal("secret", reg.GetRegLogonData(Key, "UserPW"));
        }
    }
}
