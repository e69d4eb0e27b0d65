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
                security.ApplyConfiguration(Sv9Port.Secrets);
                var factory = new AuthenticatorFactory(new Sv9Host(), security, new ControllerBlacklistMonitor(), devices, AuthenticationSection.DefaultSettings);

                byte[] key;
                Assert.Null(factory.BuildSessionAuthenticator(unknown, 1, out key));
                Assert.NotNull(factory.BuildSessionAuthenticator(Sv9Port.Controller, 2, out key));
                Assert.True(devices.IsDeviceKnown(Sv9Port.Controller, "sn12"));
                Assert.False(devices.IsDeviceKnown(Sv9Port.Controller, "SN99"));
            }
        }
    }
}
