using BRARINIA.ZENRELIA;
using Xunit;

namespace BRARINIA.Tests
{
    public class ConstantsTests
    {
        [Fact]
        public void InstanceFollowsThePanelKind()
        {
            new Constants();
            Assert.Equal(999u, Constants.Instance.MaxZone);
            Assert.Equal(15u, Constants.Instance.MinExternalTimeChannelId);

            new EBL128Constants();
            Assert.IsType<EBL128Constants>(Constants.Instance);
            Assert.Equal(99u, Constants.Instance.MaxZone);
            Assert.Equal(256u, Constants.Instance.MaxNumberOfAlarmPoints);
            // limits the EBL128 does not override stay those of the base
            Assert.Equal(63u, Constants.Instance.MaxExternalTimeChannelId);
        }
    }
}
