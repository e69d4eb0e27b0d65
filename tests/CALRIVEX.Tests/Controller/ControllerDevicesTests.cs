using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CALRIVEX.Lib.Common;
using CALRIVEX.Lib.Cu950;
using CU950.Lib_IntArray;
using Xunit;

namespace CALRIVEX.Tests
{
    public class ControllerDevicesTests
    {
        [Fact]
        public void KeyedNumbersSelectMonitorsAndCamerasOfTheCu950()
        {
            var cu950 = new Cu950Controller();
            var errors = new List<int>();
            cu950.Error += (s, e) => errors.Add(e.Error);
            Cu950Device.Detach();
            Assert.False(cu950.Start());
            Assert.Equal(new[] { Cu950Controller.ERROR_NOT_FOUND }, errors.ToArray());

            Cu950Device unit = Cu950Device.Attach();
            try
            {
                var pressed = new List<Cu950KeyEventArgs>();
                var held = new List<string>();
                cu950.KeyPressEX += (s, e) => pressed.Add(e);
                cu950.KeyDownEX += (s, e) => held.Add("down " + e.Code);
                cu950.KeyUpEX += (s, e) => held.Add("up " + e.Code);
                Assert.True(cu950.Start());

                foreach (int key in new[] { 1, 0, Cu950Controller.KEY_CLEAR, 1, 0, 1, Cu950Controller.KEY_MON, 1, 2, Cu950Controller.KEY_CAM })
                {
                    unit.Input(Cu950Device.REPORT_KEY_DOWN, key);
                }
                unit.Input(Cu950Device.REPORT_KEY_DOWN, Cu950Controller.KEY_ZOOM_TELE);
                unit.Input(Cu950Device.REPORT_KEY_UP, Cu950Controller.KEY_ZOOM_TELE);

                Assert.Equal(2, pressed.Count);
                Assert.Equal(Cu950Function.MonitorSelect, pressed[0].Code);
                Assert.Equal(101, pressed[0].Number);
                Assert.Equal(Cu950Function.CameraRemoteSelect, pressed[1].Code);
                Assert.Equal(12, pressed[1].Number);
                Assert.Equal(new[] { "down ZoomTele", "up ZoomTele" }, held.ToArray());
            }
            finally
            {
                cu950.Stop();
                Cu950Device.Detach();
            }
        }

        [Fact]
        public void AFireAlarmIsReportedToTheBackupUnitWhenTheMainOneIsMissing()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var queue = new Queue<FireLorvolinAlarmItem>();
            var events = new SyncEvents();
            var sender = new MelbetecAlmSender(queue, events);
            var thread = new Thread(sender.ThreadRun);
            thread.Start();
            try
            {
                // As the controller enqueues a fire alarm of panel 2, zone 5, address 12.
                lock (((System.Collections.ICollection)queue).SyncRoot)
                {
                    queue.Enqueue(new FireLorvolinAlarmItem
                    {
                        b_year = 0x24, b_month = 0x01, b_day = 0x02, b_hour = 0x03, b_min = 0x04, b_sec = 0x05,
                        FireUnitID = 2, FireUnitIPAddr = "10.1.1.2", Zone = 5, Addr = 12, bCategory = 254, bMesID = 1,
                        mpuPort = ((IPEndPoint)listener.LocalEndpoint).Port, mpuMainIPA = "", mpuBackIPA = "127.0.0.1",
                    });
                    events.NewItemEvent.Set();
                }
                Assert.True(listener.Pending() || listener.Server.Poll(5000000, SelectMode.SelectRead));
                using (TcpClient unit = listener.AcceptTcpClient())
                {
                    var report = new MemoryStream();
                    unit.GetStream().CopyTo(report);
                    Assert.Equal(new byte[] { 254, 1, 0x24, 0x01, 0x02, 0x03, 0x04, 0x05, 0, 2, 0, 5, 0, 12, 8,
                        (byte)'1', (byte)'0', (byte)'.', (byte)'1', (byte)'.', (byte)'1', (byte)'.', (byte)'2' }, report.ToArray());
                }
            }
            finally
            {
                events.ExitThreadEvent.Set();
                Assert.True(thread.Join(5000));
                listener.Stop();
            }
        }
    }
}
