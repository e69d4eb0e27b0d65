// Stand-in for an ONVIF camera: serves the device and media service operations that the onvif10_device
// clients call (GetDeviceInformation, GetProfiles, GetProfile, GetStreamUri) as SOAP 1.2 over HTTP on
// 127.0.0.1, answering from the state it keeps. Any other operation gets an ActionNotSupported fault.
// Start: mono OnvifCamera.exe [port] (default 8080).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace OnvifCamera
{
    /// <summary>One media profile of the camera: a video source and the encoder settings used on it.</summary>
    public class CameraProfile
    {
        public string Token;
        public string Name;
        public bool Fixed;
        public string SourceToken = "VideoSource_1";
        public string Encoding = "H264";
        public int Width;
        public int Height;
        public int FrameRate = 25;
        public int Bitrate = 4096;
        public float Quality = 5;
    }

    public sealed class OnvifCameraStandIn : IDisposable
    {
        static readonly XNamespace Soap = "http://www.w3.org/2003/05/soap-envelope";
        static readonly XNamespace Tds = "http://www.onvif.org/ver10/device/wsdl";
        static readonly XNamespace Trt = "http://www.onvif.org/ver10/media/wsdl";
        static readonly XNamespace Tt = "http://www.onvif.org/ver10/schema";
        static readonly XNamespace Ter = "http://www.onvif.org/ver10/error";

        public string Manufacturer = "StandIn";
        public string Model = "OnvifCamera";
        public string FirmwareVersion = "1.0";
        public string SerialNumber = "0001";
        public string HardwareId = "1";
        public int RtspPort = 554;
        public readonly List<CameraProfile> Profiles = new List<CameraProfile> {
            new CameraProfile { Token = "profile_1", Name = "MainStream", Fixed = true, Width = 1920, Height = 1080 },
            new CameraProfile { Token = "profile_2", Name = "SubStream", Encoding = "JPEG", Width = 640, Height = 360, FrameRate = 10, Bitrate = 512 },
        };

        readonly HttpListener listener = new HttpListener();
        readonly int port;

        /// <summary>Listens on a free port.</summary>
        public OnvifCameraStandIn() : this(0)
        {
        }

        public OnvifCameraStandIn(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            this.port = port;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/onvif/");
            listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "OnvifCameraStandIn" }.Start();
        }

        public Uri DeviceServiceUri { get { return new Uri("http://127.0.0.1:" + port + "/onvif/device_service"); } }
        public Uri MediaServiceUri { get { return new Uri("http://127.0.0.1:" + port + "/onvif/media_service"); } }

        public void Dispose()
        {
            listener.Close();
        }

        public static void Main(string[] args)
        {
            using (var camera = new OnvifCameraStandIn(args.Length > 0 ? int.Parse(args[0]) : 8080))
            {
                Console.WriteLine("ONVIF camera stand-in: {0} and {1}. Enter stops it.", camera.DeviceServiceUri, camera.MediaServiceUri);
                // Started in the background its input is empty: it then runs until it is stopped.
                if (Console.ReadLine() == null)
                    Thread.Sleep(Timeout.Infinite);
            }
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                try { Answer(context); }
                catch (Exception) { context.Response.Abort(); }
            }
        }

        void Answer(HttpListenerContext context)
        {
            XElement request;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                request = XDocument.Parse(reader.ReadToEnd()).Root.Element(Soap + "Body").Elements().First();
            string service = context.Request.Url.AbsolutePath.TrimEnd('/').Split('/').Last();
            XElement reply;
            lock (Profiles)
                reply = Dispatch(service, request);
            bool fault = reply.Name == Soap + "Fault";
            byte[] body = Encoding.UTF8.GetBytes(new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "s", Soap), new XAttribute(XNamespace.Xmlns + "tds", Tds),
                new XAttribute(XNamespace.Xmlns + "trt", Trt), new XAttribute(XNamespace.Xmlns + "tt", Tt),
                new XElement(Soap + "Body", reply)).ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = fault ? 500 : 200;
            context.Response.ContentType = "application/soap+xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        XElement Dispatch(string service, XElement request)
        {
            if (service == "device_service" && request.Name == Tds + "GetDeviceInformation")
                return new XElement(Tds + "GetDeviceInformationResponse",
                    new XElement(Tds + "Manufacturer", Manufacturer), new XElement(Tds + "Model", Model),
                    new XElement(Tds + "FirmwareVersion", FirmwareVersion), new XElement(Tds + "SerialNumber", SerialNumber),
                    new XElement(Tds + "HardwareId", HardwareId));
            if (service == "media_service" && request.Name == Trt + "GetProfiles")
                return new XElement(Trt + "GetProfilesResponse", Profiles.Select(p => ProfileXml(Trt + "Profiles", p)));
            if (service == "media_service" && request.Name == Trt + "GetProfile")
            {
                CameraProfile profile = Find((string)request.Element(Trt + "ProfileToken"));
                return profile == null ? NoProfile() : new XElement(Trt + "GetProfileResponse", ProfileXml(Trt + "Profile", profile));
            }
            if (service == "media_service" && request.Name == Trt + "GetStreamUri")
            {
                CameraProfile profile = Find((string)request.Element(Trt + "ProfileToken"));
                if (profile == null)
                    return NoProfile();
                string protocol = (string)request.Descendants(Tt + "Protocol").FirstOrDefault();
                string uri = protocol == "HTTP"
                    ? "http://127.0.0.1:" + port + "/onvif/rtsp-tunnel/" + profile.Token
                    : "rtsp://127.0.0.1:" + RtspPort + "/" + profile.Token;
                return new XElement(Trt + "GetStreamUriResponse", new XElement(Trt + "MediaUri",
                    new XElement(Tt + "Uri", uri), new XElement(Tt + "InvalidAfterConnect", "false"),
                    new XElement(Tt + "InvalidAfterReboot", "false"), new XElement(Tt + "Timeout", "PT0S")));
            }
            return Fault("s:Receiver", "ter:ActionNotSupported", null, "Operation " + request.Name.LocalName + " is not supported by " + service);
        }

        CameraProfile Find(string token)
        {
            return Profiles.FirstOrDefault(p => p.Token == token);
        }

        XElement ProfileXml(XName name, CameraProfile p)
        {
            return new XElement(name, new XAttribute("token", p.Token), new XAttribute("fixed", p.Fixed ? "true" : "false"),
                new XElement(Tt + "Name", p.Name),
                new XElement(Tt + "VideoSourceConfiguration", new XAttribute("token", "vsc_" + p.Token),
                    new XElement(Tt + "Name", "VideoSource " + p.SourceToken),
                    new XElement(Tt + "UseCount", Profiles.Count(q => q.SourceToken == p.SourceToken)),
                    new XElement(Tt + "SourceToken", p.SourceToken),
                    new XElement(Tt + "Bounds", new XAttribute("x", 0), new XAttribute("y", 0),
                        new XAttribute("width", p.Width), new XAttribute("height", p.Height))),
                new XElement(Tt + "VideoEncoderConfiguration", new XAttribute("token", "vec_" + p.Token),
                    new XElement(Tt + "Name", p.Name + " encoder"), new XElement(Tt + "UseCount", 1),
                    new XElement(Tt + "Encoding", p.Encoding),
                    new XElement(Tt + "Resolution", new XElement(Tt + "Width", p.Width), new XElement(Tt + "Height", p.Height)),
                    new XElement(Tt + "Quality", p.Quality),
                    new XElement(Tt + "RateControl", new XElement(Tt + "FrameRateLimit", p.FrameRate),
                        new XElement(Tt + "EncodingInterval", 1), new XElement(Tt + "BitrateLimit", p.Bitrate)),
                    new XElement(Tt + "Multicast",
                        new XElement(Tt + "Address", new XElement(Tt + "Type", "IPv4"), new XElement(Tt + "IPv4Address", "0.0.0.0")),
                        new XElement(Tt + "Port", 0), new XElement(Tt + "TTL", 1), new XElement(Tt + "AutoStart", "false")),
                    new XElement(Tt + "SessionTimeout", "PT60S")));
        }

        XElement NoProfile()
        {
            return Fault("s:Sender", "ter:InvalidArgVal", "ter:NoProfile", "The requested profile token does not exist");
        }

        // The ter prefix is declared on the Fault itself, so that a reader that takes the fault out of
        // its envelope can still resolve the subcode names.
        static XElement Fault(string code, string subcode, string subsubcode, string reason)
        {
            XElement sub = new XElement(Soap + "Subcode", new XElement(Soap + "Value", subcode));
            if (subsubcode != null)
                sub.Add(new XElement(Soap + "Subcode", new XElement(Soap + "Value", subsubcode)));
            return new XElement(Soap + "Fault", new XAttribute(XNamespace.Xmlns + "ter", Ter),
                new XElement(Soap + "Code", new XElement(Soap + "Value", code), sub),
                new XElement(Soap + "Reason", new XElement(Soap + "Text", new XAttribute(XNamespace.Xml + "lang", "en"), reason)));
        }
    }
}
