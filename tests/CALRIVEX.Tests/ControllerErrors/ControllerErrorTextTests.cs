using CALRIVEX.control.GUI.MainWindow;
using Xunit;
using Res = CALRIVEX.control.GUI.MainWindow.Properties.Resources;

namespace CALRIVEX.Tests
{
    /// <summary>
    /// The controller's device-error messages (001 ClsOutputError, as Window1 shows an ErrorNotice
    /// of an event message): text from the controller's resources, the code and the device address.
    /// </summary>
    public class ControllerErrorTextTests
    {
        [Fact]
        public void DeviceApiErrorGetsItsTextCodeAndDeviceAddress()
        {
            var errors = new ClsOutputError();
            Assert.False(string.IsNullOrEmpty(Res.msg4558));
            string expected = Res.msg4558 + "(12164) " + Res.msg4576 + "=127.0.0.1";
            Assert.Equal(expected, errors.opeOutputPSAPIError(2164, "127.0.0.1"));
            // A negative code selects the same message.
            Assert.Equal(expected, errors.opeOutputPSAPIError(-2164, "127.0.0.1"));
            // Details without a message show nothing.
            Assert.Null(errors.opeOutputPSAPIError(2100, "127.0.0.1"));
        }
    }
}
