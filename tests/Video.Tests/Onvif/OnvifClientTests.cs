using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using Microsoft.FSharp.Control;
using onvif.services;
using onvif10_device;
using onvif10_media;
using OnvifCamera;
using Xunit;

namespace Video.Tests
{
    // 035 clients (and the 036 DeviceAsync wrapper over them) against the ONVIF camera stand-in on 127.0.0.1.
    public class OnvifClientTests : IDisposable
    {
        readonly OnvifCameraStandIn camera = new OnvifCameraStandIn();

        public void Dispose()
        {
            camera.Dispose();
        }

        static Binding Soap12()
        {
            return new CustomBinding(new TextMessageEncodingBindingElement(MessageVersion.Soap12, Encoding.UTF8), new HttpTransportBindingElement());
        }

        MediaClient Media()
        {
            return new MediaClient(Soap12(), new EndpointAddress(camera.MediaServiceUri));
        }

        static StreamSetup RtspUnicast()
        {
            return new StreamSetup { Stream = StreamType.RTPUnicast, Transport = new Transport { Protocol = TransportProtocol.RTSP } };
        }

        [Fact]
        public void GetDeviceInformation_ReturnsTheDevicesRecord()
        {
            camera.SerialNumber = "SN-4711";
            var device = new DeviceClient(Soap12(), new EndpointAddress(camera.DeviceServiceUri));

            GetDeviceInformationResponse info = device.GetDeviceInformation(new GetDeviceInformationRequest());

            Assert.Equal(new[] { camera.Manufacturer, camera.Model, camera.FirmwareVersion, "SN-4711", camera.HardwareId },
                new[] { info.Manufacturer, info.Model, info.FirmwareVersion, info.SerialNumber, info.HardwareId });
        }

        [Fact]
        public void GetProfiles_ReturnsEachProfileWithItsSourceAndEncoder()
        {
            Profile[] profiles = Media().GetProfiles(new GetProfilesRequest()).Profiles;

            Assert.Equal(camera.Profiles.Select(p => p.Token), profiles.Select(p => p.token));
            Assert.True(profiles[0].fixedSpecified && profiles[0].@fixed);
            Profile sub = profiles[1];
            Assert.Equal("SubStream", sub.Name);
            Assert.Equal(360, sub.VideoSourceConfiguration.Bounds.height);
            Assert.Equal(VideoEncoding.JPEG, sub.VideoEncoderConfiguration.Encoding);
            Assert.Equal(640, sub.VideoEncoderConfiguration.Resolution.Width);
            Assert.Equal(10, sub.VideoEncoderConfiguration.RateControl.FrameRateLimit);
            Assert.Equal(IPType.IPv4, sub.VideoEncoderConfiguration.Multicast.Address.Type);
        }

        // The README example, against the stand-in started as the README says (mono OnvifCamera.exe, port 8080).
        [Fact]
        public void GetStreamUri_ForTheFirstProfile()
        {
            var start = new ProcessStartInfo("mono", "OnvifCamera.exe")
            {
                WorkingDirectory = Path.GetDirectoryName(typeof(OnvifCameraStandIn).Assembly.Location),
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using (Process started = Process.Start(start))
            {
                try
                {
                    Assert.Contains("http://127.0.0.1:8080/onvif/device_service", started.StandardOutput.ReadLine());

                    var binding = new CustomBinding(new TextMessageEncodingBindingElement(MessageVersion.Soap12, Encoding.UTF8),
                                                    new HttpTransportBindingElement());
                    var device = new DeviceClient(binding, new EndpointAddress("http://127.0.0.1:8080/onvif/device_service"));
                    var media = new MediaClient(binding, new EndpointAddress("http://127.0.0.1:8080/onvif/media_service"));
                    var info = device.GetDeviceInformation(new GetDeviceInformationRequest());
                    Profile profile = media.GetProfiles(new GetProfilesRequest()).Profiles[0];
                    var setup = new StreamSetup { Stream = StreamType.RTPUnicast, Transport = new Transport { Protocol = TransportProtocol.RTSP } };
                    string uri = media.GetStreamUri(new GetStreamUriRequest(setup, profile.token)).MediaUri.Uri;

                    Assert.Equal("OnvifCamera", info.Model);
                    Assert.Equal("rtsp://127.0.0.1:554/profile_1", uri);
                }
                finally
                {
                    started.StandardInput.WriteLine();
                    if (!started.WaitForExit(10000))
                        started.Kill();
                }
            }
        }

        [Fact]
        public void GetStreamUri_UnknownProfile_SurfacesTheSoapFault()
        {
            var ex = Assert.Throws<FaultException>(() => Media().GetStreamUri(new GetStreamUriRequest(RtspUnicast(), "no_such_profile")));

            Assert.True(ex.Code.IsSenderFault);
            Assert.Equal("InvalidArgVal", ex.Code.SubCode.Name);
            Assert.Contains("profile", ex.Message);
        }

        [Fact]
        public void AsyncCalls_RaiseCompleted_WithResultOrFault()
        {
            SynchronizationContext saved = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                MediaClient media = Media();
                GetProfilesCompletedEventArgs profiles = null;
                GetStreamUriCompletedEventArgs stream = null;
                using (var done = new AutoResetEvent(false))
                {
                    media.GetProfilesCompleted += (s, e) => { profiles = e; done.Set(); };
                    media.GetStreamUriCompleted += (s, e) => { stream = e; done.Set(); };
                    media.GetProfilesAsync(new GetProfilesRequest(), "profiles");
                    Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)));
                    media.GetStreamUriAsync(new GetStreamUriRequest(RtspUnicast(), "no_such_profile"), "stream");
                    Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)));
                }

                Assert.Null(profiles.Error);
                Assert.Equal("profiles", profiles.UserState);
                Assert.Equal(camera.Profiles.Count, profiles.Result.Profiles.Length);
                Assert.IsType<FaultException>(stream.Error);
                Assert.Throws<System.Reflection.TargetInvocationException>(() => stream.Result);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(saved);
            }
        }

        [Fact]
        public void DeviceAsync_GetDeviceInformation_RunsThroughTheProxy()
        {
            var device = new odm.onvif.DeviceAsync(new DeviceClient(Soap12(), new EndpointAddress(camera.DeviceServiceUri)));

            GetDeviceInformationResponse info = FSharpAsync.RunSynchronously(device.GetDeviceInformation(), null, null);

            Assert.Equal(camera.Manufacturer, info.Manufacturer);
        }
    }
}
