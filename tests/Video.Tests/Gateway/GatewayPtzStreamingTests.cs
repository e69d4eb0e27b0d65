using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Events;
using Briberio.Clients.Gateway.SDK.Recorder.Common;
using Briberio.Clients.Gateway.SDK.Recorder.Profile;
using Briberio.Clients.Gateway.SDK.Recorder.PtzCamera;
using Briberio.Clients.Gateway.SDK.Recorder.Streaming;
using Xunit;

namespace Video.Tests
{
    // 034 PTZ and live video against the gateway server stand-in.
    public partial class GatewaySessionTests
    {
        static SessionContext LoggedOnWithProfile(BriberioGatewayServer.GatewayServer aServer)
        {
            var session = new SessionContext();
            var loaded = new AutoResetEvent(false);
            session.ProfileService.ProfileEventReceived += (s, e) => { if (e.EventType == ProfileEventType.ProfileReceived) loaded.Set(); };
            session.ProfileService.UserStatusChanged += (s, e) => { if (e.UserStatus == UserStatus.LoggedIn) session.ProfileService.LoadProfile("Main"); };
            session.Connect("127.0.0.1", aServer.Port);
            session.ProfileService.Authenticate("operator", "secret");
            Assert.True(loaded.WaitOne(5000));
            return session;
        }

        [Fact]
        public void OpenedDomeGetsItsPropertiesAndAMoveItsEvent()
        {
            using (var server = Server(false))
            {
                SessionContext session = LoggedOnWithProfile(server);
                var properties = new AutoResetEvent(false);
                var events = new List<PtzCameraEventArgs>();
                var evented = new AutoResetEvent(false);
                var errors = new List<ExceptionEventArgs>();
                session.ErrorHandler.SessionException += (s, e) => errors.Add(e);
                PtzCameraChannel dome = session.PtzCameraService.CreatePtzCameraChannel((PtzCameraNode)session.ProfileService.GetDevice("dome1"));
                dome.PtzPropertiesReceived += (s, e) => properties.Set();
                dome.PtzEventReceived += (s, e) => { lock (events) events.Add(e); evented.Set(); };
                Assert.False(dome.CanZoom);

                dome.Open();
                Assert.True(properties.WaitOne(5000));
                Assert.True(dome.CanZoom);
                Assert.False(dome.CanFocus || dome.CanIris);
                Assert.True(evented.WaitOne(5000));
                // The receive thread resets the countdown after raising PtzPropertiesReceived; the event that follows comes after it.
                Assert.Equal(30, dome.Countdown);
                dome.Move(MotionDirection.Left, MotionSpeed.Fast);
                Assert.True(evented.WaitOne(5000));
                dome.Stop();
                Assert.True(evented.WaitOne(5000));

                Assert.Equal(3, events.Count);
                Assert.All(events, e => Assert.Equal("operator", e.UserName));
                Assert.All(events, e => Assert.Equal(PtzStatus.DomeOpened, e.PtzStatus));
                Assert.Equal(PtzStatus.DomeOpened, dome.PtzStatus);
                Assert.Empty(errors);
                session.Disconnect();
            }
        }

        [Fact]
        public void RealtimeSubscriptionStreamsFramesOfTheAskedSize()
        {
            using (var server = Server(false))
            {
                SessionContext session = LoggedOnWithProfile(server);
                var frames = new List<byte[]>();
                var third = new AutoResetEvent(false);
                long time = 0;
                RealtimeStreamingGroup group = session.StreamingService.CreateRealtimeStreamingGroup();
                VideoStreamingChannel channel = session.StreamingService.CreateVideoStreamingChannel(
                    (CameraNode)session.ProfileService.GetDevice("cam1"), group, null,
                    VideoStreamingType.Primary, VideoStreamingFormat.Jpeg, new Briberio.Clients.Gateway.SDK.Utils.Size(160, 120));
                channel.VideoFrame += (s, e) =>
                {
                    byte[] frame = new byte[e.Frame.DataSize];
                    Buffer.BlockCopy(e.Frame.Buffer, 0, frame, 0, frame.Length);
                    time = e.Timestamp;
                    lock (frames) { frames.Add(frame); if (frames.Count == 3) third.Set(); }
                };

                Assert.Equal(SubscriptionResult.OK, channel.Subscribe());
                Assert.True(third.WaitOne(5000));
                channel.Unsubscribe();

                Assert.Equal(DeviceChannelStatus.OK, channel.DeviceChannelStatus);
                Assert.Equal(StreamingGroupStatus.StreamingStopped, group.StreamingGroupStatus);
                Assert.True(Math.Abs(Briberio.Clients.Gateway.SDK.Utils.Helper.CurrentTimeMillis() - time) < 60000);
                using (var picture = Image.FromStream(new MemoryStream(frames[2])))
                    Assert.Equal(new System.Drawing.Size(160, 120), picture.Size);
                session.Disconnect();
            }
        }
    }
}
