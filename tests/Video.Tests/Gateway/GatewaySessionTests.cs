using System;
using System.Threading;
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Events;
using Briberio.Clients.Gateway.SDK.Recorder.MediaExport;
using Briberio.Clients.Gateway.SDK.Recorder.Profile;
using Briberio.Clients.Gateway.SDK.Utils;
using BriberioGatewayServer;
using Xunit;

namespace Video.Tests
{
    // 034 against the gateway server stand-in on 127.0.0.1.
    public partial class GatewaySessionTests
    {
        const string Profile = "<Profile name=\"Main\"><Site name=\"Hall\">" +
            "<Camera pid=\"cam1\" name=\"Entrance\" state=\"OK\" permissions=\"OpenRealtime,OpenPlayback\"/>" +
            "<PtzCamera pid=\"dome1\" name=\"Lobby\" state=\"OK\" permissions=\"OpenRealtime,DomeControl\"/></Site></Profile>";

        static GatewayServer Server(bool encrypted)
        {
            var server = new GatewayServer(0) { UseEncryption = encrypted };
            server.AddUser("operator", "secret");
            server.AddProfile("Main", Profile);
            server.AddDome("dome1", 30, "Pan", "Tilt", "Zoom");
            server.Start();
            return server;
        }

        // The README example: log on, load a profile, export media and receive the completion event.
        [Fact]
        public void SessionExportsMediaAndReceivesItsEvent()
        {
            using (var server = Server(false))
            {
                var session = new SessionContext();
                var names = new AutoResetEvent(false);
                var profile = new AutoResetEvent(false);
                var exported = new AutoResetEvent(false);
                session.ProfileService.ProfileEventReceived += (s, e) =>
                    (e.EventType == ProfileEventType.ProfileNamesReceived ? names : profile).Set();
                session.Connect("127.0.0.1", server.Port);
                session.ProfileService.Authenticate("operator", "secret");
                Assert.True(names.WaitOne(5000));
                session.ProfileService.LoadProfile(session.ProfileService.ProfileNames[0]);
                Assert.True(profile.WaitOne(5000));

                MediaExportChannel export = session.MediaExportService.CreateMediaExportChannel();
                export.DeviceIds.Add("cam1");
                export.FilePath = "entrance.mp4";
                export.ExportFormat = MediaExportFormat.Mp4;
                export.StartTime = DateTime.UtcNow.AddMinutes(-10);
                export.StopTime = DateTime.UtcNow;
                export.MediaExportCompleted += (s, e) => exported.Set();
                export.ExportMedia();
                Assert.True(exported.WaitOne(5000));

                Assert.Equal(MediaExportStatus.Completed, export.Status);
                Assert.Equal(UserStatus.LoggedIn, session.ProfileService.UserStatus);
                Assert.True(((CameraNode)session.ProfileService.GetDevice("cam1")).CanCreateRealtimeStream);
                session.Disconnect();
            }
        }

        [Fact]
        public void EncryptedLogOnAndSubscribedRecorderEvent()
        {
            using (var server = Server(true))
            {
                var session = new SessionContext();
                var loggedIn = new AutoResetEvent(false);
                var answered = new AutoResetEvent(false);
                RecorderEventArgs received = null;
                session.ProfileService.UserStatusChanged += (s, e) => { if (e.UserStatus == UserStatus.LoggedIn) loggedIn.Set(); };
                session.TestResponseReceived += (s, e) => answered.Set();
                session.RecorderEventService.RecorderEventReceived += (s, e) => { received = e; answered.Set(); };
                session.Connect("127.0.0.1", server.Port);
                session.ProfileService.Authenticate("operator", "secret");
                Assert.True(loggedIn.WaitOne(5000));

                session.RecorderEventService.SubscribeRecorderEvents(new[] { RecorderEventType.Motion });
                session.Test();                     // answered after the subscription was handled
                Assert.True(answered.WaitOne(5000));
                server.RaiseRecorderEvent("DiskFull", "", 1);
                server.RaiseRecorderEvent("Motion", "cam1", 1234);
                Assert.True(answered.WaitOne(5000));

                Assert.Equal(RecorderEventType.Motion, received.EventType);
                Assert.Equal("cam1", received.ProfileId);
                Assert.Equal(1234, received.Time);
                session.Disconnect();
            }
        }

        [Fact]
        public void WrongPasswordEndsSessionWithLogOnError()
        {
            using (var server = Server(false))
            {
                var session = new SessionContext();
                var changed = new AutoResetEvent(false);
                var error = new AutoResetEvent(false);
                UserStatusEventArgs status = null;
                session.ProfileService.UserStatusChanged += (s, e) => { status = e; changed.Set(); };
                session.ErrorHandler.SessionException += (s, e) => error.Set();
                session.Connect("127.0.0.1", server.Port);
                session.ProfileService.Authenticate("operator", "wrong");
                Assert.True(changed.WaitOne(5000));
                // The session the SDK closed itself ends without an error report.
                Assert.False(error.WaitOne(1000));

                Assert.Equal(UserStatus.LogOnError, status.UserStatus);
                Assert.Equal(AuthenticationStatus.InvalidCredentials, status.AuthenticationStatus);
                Assert.False(session.IsConnected);
            }
        }

        [Fact]
        public void RefusedRequestAndLostConnectionAreReported()
        {
            var server = Server(false);
            var session = new SessionContext();
            var names = new AutoResetEvent(false);
            var error = new AutoResetEvent(false);
            var off = new AutoResetEvent(false);
            ExceptionEventArgs refused = null;
            UserStatusEventArgs status = null;
            session.ProfileService.ProfileEventReceived += (s, e) => names.Set();
            session.ErrorHandler.SessionException += (s, e) => { refused = e; error.Set(); };
            session.ProfileService.UserStatusChanged += (s, e) => { status = e; if (e.UserStatus == UserStatus.LoggedOff) off.Set(); };
            session.Connect("127.0.0.1", server.Port);
            session.ProfileService.Authenticate("operator", "secret");
            Assert.True(names.WaitOne(5000));

            session.ProfileService.LoadProfile("Unknown");
            Assert.True(error.WaitOne(5000));
            Assert.Equal("user/profile", refused.Exception);

            server.Dispose();
            Assert.True(off.WaitOne(5000));
            Assert.Equal(AuthenticationStatus.ConnectionLost, status.AuthenticationStatus);
        }

        // AuthenticateAction takes any status text it does not know as success (Unknown).
        [Fact]
        public void StatusTextParsesIgnoringCaseAndUnknownTextIsDefault()
        {
            Assert.Equal(AuthenticationStatus.LoggedIn, "loggedin".ToEnum<AuthenticationStatus>());
            Assert.Equal(AuthenticationStatus.Unknown, "OK".ToEnum<AuthenticationStatus>());
            Assert.Equal(AuthenticationStatus.Unknown, ((string)null).ToEnum<AuthenticationStatus>());
        }
    }
}
