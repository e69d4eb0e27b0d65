using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using CALRIVEX.control.MonWindow.CONST;
using CALRIVEX.Lib.EvApi;
using CALRIVEX.Lib.RemoteTransObject;
using Xunit;

namespace CALRIVEX.Tests
{
    // The monitor program (ASM970.monitor.exe) started as the controller starts it, talking to the
    // controller's IPC server and client in this process. Its viewer lacks EVAPI.DLL, so the
    // viewer's error is what the camera messages give back.
    public class MonitorProgramTests
    {
        private static EventObj Next(BlockingCollection<EventObj> received, Predicate<EventObj> match)
        {
            EventObj msg;
            while (received.TryTake(out msg, 20000))
            {
                if (match(msg))
                {
                    return msg;
                }
            }
            throw new TimeoutException("no such message from the monitor");
        }

        [Fact]
        public void TheMonitorWindowCallsItsViewerForTheCameraAndAnswersTheController()
        {
            var received = new BlockingCollection<EventObj>();
            var server = new ClsServer();
            server.create_server_channel();
            server.SendReceiveMessage += m => received.Add(m);
            var client = new ClsClient();
            Process monitor = null;
            try
            {
                string exe = Path.Combine(Path.GetDirectoryName(typeof(MonitorProgramTests).Assembly.Location), "ASM970.monitor.exe");
                monitor = Process.Start(new ProcessStartInfo(exe, "2") { UseShellExecute = false });

                // Window index 2 announces itself as window 3; the controller answers START.
                Assert.Equal(3, Next(received, m => m.FunctionNo == (int)FunctionKind.START).MonitorWindowNumber);
                client.make_client_channel("2");
                Assert.True(client.sendmessage(new EventObj
                {
                    EventNo = (int)EventKind.BASIC,
                    FunctionNo = (int)FunctionKind.START,
                    StartNotice = new clsStartNotification { UserID = 42, PortNo = 8080, ASC970ServerIPAddress = "127.0.0.1" },
                    MonDivNotice = new clsMonitorDivNotification { MonitorDivID = 4, MonitorDispPattern = 1 },
                }));
                Assert.Equal((int)UserEvAPI.ErrorType.DllNotFound, Next(received, m => m.EventNo == (int)EventKind.ERROR).ErrorNotice.ErrorCode);
                Next(received, m => m.FunctionNo == (int)FunctionKind.SYS_INIT_NOTICE);

                // A recorder's camera to play on the window.
                Assert.True(client.sendmessage(new EventObj
                {
                    EventNo = (int)EventKind.BASIC,
                    FunctionNo = (int)FunctionKind.SYNC_TARGET_MONITOR,
                    SyncPlayNoticeList = new List<clsSyncPlaySetNotification>
                    {
                        new clsSyncPlaySetNotification { ChNo = 1, IPAddress = "127.0.0.1", PortNum = 80, UserName = "admin", PassWD = "pw", DispCH = 5, PlayDateTime = "2020/03/05U05:27:00" },
                    },
                }));
                EventObj error = Next(received, m => m.EventNo == (int)EventKind.ERROR);
                Assert.Equal((int)UserEvAPI.ErrorType.DllNotFound, error.ErrorNotice.ErrorCode);
                Assert.Equal(3, error.MonitorWindowNumber);

                // MONITOR_OFF: the window hands in the layout it was started with and ends.
                Assert.True(client.sendmessage(new EventObj { FunctionNo = (int)EVENT_FUNCTION_NO.MONITOR_OFF }));
                Assert.Equal(4, Next(received, m => m.FunctionNo == (int)FunctionKind.END_NOTICE).MonDivNotice.MonitorDivID);
                Assert.True(monitor.WaitForExit(20000));
            }
            finally
            {
                if (monitor != null && !monitor.HasExited)
                {
                    monitor.Kill();
                }
                client.Delete_Client();
                server.Delete_server();
            }
        }
    }
}
