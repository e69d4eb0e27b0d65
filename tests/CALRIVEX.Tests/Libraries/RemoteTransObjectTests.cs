using System.Runtime.Remoting;
using System.Threading;
using CALRIVEX.Lib.RemoteTransObject;
using CALRIVEX.monitor.RemoteTransObject;
using Xunit;

namespace CALRIVEX.Tests
{
    // The monitor's IPC server (030) on this machine. The controller end is a proxy made the way
    // 030's ClsClient makes its own.
    public class RemoteTransObjectTests
    {
        [Fact]
        public void ControllerMessageReachesTheMonitorServerOverItsIpcChannel()
        {
            var server = new CALRIVEX.monitor.RemoteTransObject.ClsServer();
            server.create_server_channel("1");
            try
            {
                EventObj received = null;
                var arrived = new ManualResetEvent(false);
                server.SendReceiveMessage += m => { received = m; arrived.Set(); };

                var controller = (CommonRemote)RemotingServices.Connect(typeof(CommonRemote), "ipc://monitor_channel1/message1");
                Assert.True(RemotingServices.IsTransparentProxy(controller));
                controller.DataTrance(new EventObj { MonitorWindowNumber = 2 });

                Assert.True(arrived.WaitOne(5000));
                Assert.Equal(2, received.MonitorWindowNumber);
            }
            finally
            {
                server.Delete_server();
            }
        }
    }
}
