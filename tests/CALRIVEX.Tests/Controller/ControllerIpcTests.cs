using System.Runtime.Remoting;
using System.Threading;
using CALRIVEX.control.MonWindow.CONST;
using CALRIVEX.Lib.RemoteTransObject;
using Xunit;
using MonitorServer = CALRIVEX.monitor.RemoteTransObject.ClsServer;

namespace CALRIVEX.Tests
{
    // The controller's side of the IPC with the monitor windows, on this machine.
    public class ControllerIpcTests
    {
        [Fact]
        public void AMonitorMessageReachesTheControllerWithItsData()
        {
            var server = new CALRIVEX.Lib.RemoteTransObject.ClsServer();
            server.create_server_channel();
            try
            {
                EventObj received = null;
                var arrived = new ManualResetEvent(false);
                server.SendReceiveMessage += m => { received = m; arrived.Set(); };

                // The monitor's client (030) reaches the controller at this address.
                var monitor = (CommonRemote)RemotingServices.Connect(typeof(CommonRemote), "ipc://controller_channel/message1");
                monitor.DataTrance(new EventObj
                {
                    MonitorWindowNumber = 2,
                    EventNo = (int)EventKind.BASIC,
                    FunctionNo = (int)FunctionKind.SELECT_MON_EVENT,
                    MonitorStateNotice = new clsMonitorStateNotification { chNo = 3, MonitorState = 1 },
                });

                Assert.True(arrived.WaitOne(5000));
                Assert.Equal((int)FunctionKind.SELECT_MON_EVENT, received.FunctionNo);
                Assert.Equal(3, received.MonitorStateNotice.chNo);
            }
            finally
            {
                server.Delete_server();
            }
        }

        [Fact]
        public void TheControllerClientSendsToTheMonitorItStarted()
        {
            // The controller starts monitor window 3 with the argument "3" (030's server).
            var monitor = new MonitorServer();
            monitor.create_server_channel("3");
            var client = new ClsClient();
            var absent = new ClsClient();
            try
            {
                EventObj received = null;
                var arrived = new ManualResetEvent(false);
                monitor.SendReceiveMessage += m => { received = m; arrived.Set(); };

                client.make_client_channel("3");
                Assert.True(client.sendmessage(new EventObj
                {
                    FunctionNo = (int)FunctionKind.START,
                    StartNotice = new clsStartNotification { UserID = 42, PortNo = 80, ASC970ServerIPAddress = "127.0.0.1" },
                }));
                Assert.True(arrived.WaitOne(5000));
                Assert.Equal(42, received.StartNotice.UserID);

                // No window was started with "7": the message can't be sent.
                absent.make_client_channel("7");
                Assert.False(absent.sendmessage(new EventObj()));
            }
            finally
            {
                client.Delete_Client();
                absent.Delete_Client();
                monitor.Delete_server();
            }
        }
    }
}
