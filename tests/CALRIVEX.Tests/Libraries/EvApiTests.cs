using CALRIVEX.Lib.EvApi;
using Xunit;

namespace CALRIVEX.Tests
{
    // The viewer (032) without its native EVAPI.DLL: opening reports the missing library through the
    // return value and the evError event.
    public class EvApiTests
    {
        [Fact]
        public void OpenWithoutTheNativeLibraryReportsDllNotFound()
        {
            using (var viewer = new UserEvAPI { ErrorEnable = 1 })
            {
                ErrorArgs error = null;
                viewer.evError += (s, e) => error = e;
                Assert.Equal((int)UserEvAPI.ErrorType.DllNotFound, viewer.Open());
                Assert.Equal((int)UserEvAPI.ErrorType.DllNotFound, error.ErrorCode);
            }
        }
    }
}
