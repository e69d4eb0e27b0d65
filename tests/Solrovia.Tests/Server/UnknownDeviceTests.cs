using System.Data;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.ProtocolService.SessionLayer.Authentication;
using Solrovia.Messaging;
using Xunit;

namespace Solrovia.Tests
{
    public class UnknownDeviceTests
    {
        // The protocol service's known-device list (the GetKnownDevices table) decides whether a
        // controller's session may start: one not in the table is refused while unknown devices
        // are not allowed; one in it is served.
        [Fact]
        public void SessionOfAnUnknownControllerIsRefused()
        {
            var table = new DataTable();
            table.Columns.Add("SiteNumber", typeof(long));
            table.Columns.Add("SerialNumber", typeof(string));
            table.Rows.Add(12L, "SN12");
            var unknown = new LogicalAddress(3, NodeType.Site, 13, OpenAlveVikType.Controller, 1);

            using (var devices = new DeviceConfigurationListMonitor())
            using (var security = new ControllerSecurityMonitor())
            {
                DeviceConfigurationListDatabase.UpdateData(table, false, devices);
                security.ApplyConfiguration(TestSessionPort.Secrets);
                var factory = new AuthenticatorFactory(new TestDeviceHost(), security, new ControllerBlacklistMonitor(), devices, AuthenticationSection.DefaultSettings);

                byte[] key;
                Assert.Null(factory.BuildSessionAuthenticator(unknown, 1, out key));
                Assert.NotNull(factory.BuildSessionAuthenticator(TestSessionPort.Controller, 2, out key));
                Assert.True(devices.IsDeviceKnown(TestSessionPort.Controller, "sn12"));
                Assert.False(devices.IsDeviceKnown(TestSessionPort.Controller, "SN99"));
            }
        }
    }
}
