using Solrovia.ResourceManagement;
using Xunit;
using Strings = Solrovia.ResourceManagement.Properties.Resources.Resources;

namespace Solrovia.Tests
{
    public class ResourceManagerTests
    {
        [Fact]
        public void ReturnsTheTextOfAKeyUnderBothResourceNames()
        {
            Assert.Equal("Version", ResourceManager.GetString("AboutBox_Version"));
            Assert.Equal("Enable Automatic Licensing", ResourceManager.GetString("Site_Display_EnableAutomaticLicensing"));
            Assert.Equal("Version", Strings.AboutBox_Version);
        }

        [Fact]
        public void SubstitutesArgumentsAndFallsBackToTheKey()
        {
            Assert.Contains("Rule 4", ResourceManager.GetString("Macro_Error_ObjectIdRequired", "Rule", "4", "Door"));
            Assert.Equal("No_Such_Key", ResourceManager.GetString("No_Such_Key"));
            Assert.Throws<ResourceManagementException>(() => ResourceManager.GetObject("No_Such_Key"));
        }
    }
}
