// Stand-in for the Briberio clients gateway server (the recorder side that part 034's SDK talks to).
// It listens on 127.0.0.1 and answers the requests the SDK sends: authentication and logon
// (digest or RSA), profiles, recorder event subscriptions, media export, the connection test, the
// domes added with AddDome (open, move, stop, close) and realtime video subscriptions.
// Recorder events are raised by calling RaiseRecorderEvent; no recorder or export file exists, and
// a subscribed camera streams a test picture of its own as JPEG frames.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;

namespace BriberioGatewayServer
{
    public class GatewayServer : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly Dictionary<string, string> _users = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _profiles = new Dictionary<string, string>();
        private readonly List<Session> _sessions = new List<Session>();
        private readonly Dictionary<string, Dome> _domes = new Dictionary<string, Dome>();
        private readonly RSACryptoServiceProvider _rsa = new RSACryptoServiceProvider(1024);
        private Thread _acceptThread;

        /// <summary>
        /// Listens on 127.0.0.1; port 0 takes a free port (see Port).
        /// </summary>
        public GatewayServer(int aPort)
        {
            _listener = new TcpListener(IPAddress.Loopback, aPort);
            ServerName = "Gateway";
        }

        public string ServerName { get; set; }

        /// <summary>
        /// When true the authentication answer carries the RSA public key and the client sends
        /// its password encrypted; else it sends a salted hash.
        /// </summary>
        public bool UseEncryption { get; set; }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public void AddUser(string aName, string aPassword)
        {
            _users[aName] = aPassword;
        }

        /// <summary>
        /// Adds a profile every user may load; aXml is its Profile element.
        /// </summary>
        public void AddProfile(string aName, string aXml)
        {
            _profiles[aName] = aXml;
        }

        /// <summary>
        /// Makes the PTZ camera aProfileId a dome with the given actions (Pan, Tilt, Zoom, Focus,
        /// Iris ...). A session holds it from opening until it closes it or disconnects.
        /// </summary>
        public void AddDome(string aProfileId, int aTimeout, params string[] aActions)
        {
            lock (_domes)
            {
                _domes[aProfileId] = new Dome { Timeout = aTimeout, Actions = aActions };
            }
        }

        public void Start()
        {
            _listener.Start();
            _acceptThread = new Thread(Accept) { IsBackground = true };
            _acceptThread.Start();
        }

        /// <summary>
        /// Sends a recorder event to every logged-on session that subscribed to its type.
        /// </summary>
        public void RaiseRecorderEvent(string aEventType, string aProfileId, long aTime)
        {
            foreach (Session session in Sessions())
            {
                bool subscribed;
                lock (session.RecorderEvents)
                {
                    subscribed = session.RecorderEvents.Contains(aEventType);
                }
                if (session.LoggedOn && subscribed)
                {
                    session.Send(new[] { "Response", "recorder/event", "Event", aEventType, "Pid", aProfileId, "Time", aTime.ToString() }, null);
                }
            }
        }

        public void Dispose()
        {
            _listener.Stop();
            foreach (Session session in Sessions())
            {
                // Shutdown first: a plain Close leaves a socket that another thread reads open.
                session.Client.Client.Shutdown(SocketShutdown.Both);
                session.Client.Close();
            }
        }

        private List<Session> Sessions()
        {
            lock (_sessions)
            {
                return new List<Session>(_sessions);
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    Session session = new Session(_listener.AcceptTcpClient());
                    lock (_sessions)
                    {
                        _sessions.Add(session);
                    }
                    new Thread(() => Serve(session)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // listener stopped
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(Session aSession)
        {
            try
            {
                Dictionary<string, string> request;
                while ((request = aSession.Read()) != null)
                {
                    Answer(aSession, request);
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                lock (_sessions)
                {
                    _sessions.Remove(aSession);
                }
                lock (_domes)
                {
                    foreach (Dome dome in _domes.Values)
                    {
                        if (dome.Owner == aSession)
                        {
                            dome.Owner = null;
                        }
                    }
                }
                lock (aSession.Streams)
                {
                    aSession.Streams.Clear();
                }
                aSession.Client.Close();
            }
        }

        private void Answer(Session aSession, Dictionary<string, string> aRequest)
        {
            string command = Get(aRequest, "Request");
            if (command == "user/authenticate")
            {
                Authenticate(aSession, Get(aRequest, "user"));
            }
            else if (command == "user/logon")
            {
                LogOn(aSession, aRequest);
            }
            else if (command == "test")
            {
                aSession.Send(new[] { "Response", "test", "Status", "OK" }, null);
            }
            else if (!aSession.LoggedOn)
            {
                Refuse(aSession, command, "Not logged on");
            }
            else if (command == "user/profile")
            {
                string name = Get(aRequest, "name");
                if (_profiles.ContainsKey(name))
                {
                    aSession.ProfileXml = _profiles[name];
                    aSession.Send(new[] { "Response", "user/profile", "Status", "OK" }, Encoding.UTF8.GetBytes(_profiles[name]));
                }
                else
                {
                    Refuse(aSession, command, "Unknown profile " + name);
                }
            }
            else if (command == "recorder/event/subscribe" || command == "recorder/event/unsubscribe")
            {
                lock (aSession.RecorderEvents)
                {
                    foreach (string eventType in Get(aRequest, "events").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (command.EndsWith("/subscribe"))
                        {
                            aSession.RecorderEvents.Add(eventType);
                        }
                        else
                        {
                            aSession.RecorderEvents.Remove(eventType);
                        }
                    }
                }
            }
            else if (command == "media/export")
            {
                aSession.Send(new[] { "Response", "media/export", "Exid", Get(aRequest, "exid"), "Status", Export(aSession, aRequest) }, null);
            }
            else if (command.StartsWith("camera/ptz/") && _moves.ContainsKey(command.Substring(11)))
            {
                Ptz(aSession, command, Get(aRequest, "pid"));
            }
            else if (command == "video/realtime/subscribe")
            {
                Subscribe(aSession, aRequest);
            }
            else if (command == "video/realtime/unsubscribe")
            {
                lock (aSession.Streams)
                {
                    aSession.Streams.Remove(Get(aRequest, "gid") + "/" + Get(aRequest, "cid"));
                }
            }
            else
            {
                Refuse(aSession, command, "Not supported");
            }
        }

        /// <summary>
        /// Actions a dome needs for each PTZ command; open, close and stop need none.
        /// </summary>
        private static readonly Dictionary<string, string[]> _moves = new Dictionary<string, string[]>
        {
            { "open", new string[0] }, { "close", new string[0] }, { "stop", new string[0] },
            { "left", new[] { "Pan" } }, { "right", new[] { "Pan" } }, { "up", new[] { "Tilt" } }, { "down", new[] { "Tilt" } },
            { "upleft", new[] { "Pan", "Tilt" } }, { "upright", new[] { "Pan", "Tilt" } },
            { "downleft", new[] { "Pan", "Tilt" } }, { "downright", new[] { "Pan", "Tilt" } },
            { "zoomin", new[] { "Zoom" } }, { "zoomout", new[] { "Zoom" } }, { "focusnear", new[] { "Focus" } },
            { "focusfar", new[] { "Focus" } }, { "irisopen", new[] { "Iris" } }, { "irisclose", new[] { "Iris" } }
        };

        /// <summary>
        /// A PTZ command on a dome of the session's profile that it may control. Open takes a free
        /// dome and sends its properties, close gives it back; no motor moves here. Each command is
        /// answered by the dome's ownership as the session sees it (reserved: another user holds it).
        /// </summary>
        private void Ptz(Session aSession, string aCommand, string aProfileId)
        {
            XmlElement device = Device(aSession, aProfileId);
            Dome dome;
            lock (_domes)
            {
                _domes.TryGetValue(aProfileId, out dome);
            }
            string action = aCommand.Substring(11);
            if (dome == null || device == null || device.Name != "PtzCamera" || !Permissions(device).Contains("DomeControl"))
            {
                Refuse(aSession, aCommand, "No dome control of " + aProfileId);
                return;
            }
            if (Array.Exists(_moves[action], a => Array.IndexOf(dome.Actions, a) < 0))
            {
                Refuse(aSession, aCommand, "The dome cannot " + action);
                return;
            }
            string status, user;
            lock (_domes)
            {
                if (action == "open" && dome.Owner == null)
                {
                    dome.Owner = aSession;
                }
                else if (action == "close" && dome.Owner == aSession)
                {
                    dome.Owner = null;
                }
                status = dome.Owner == null ? "DomeReleased" : dome.Owner == aSession ? "DomeOpened" : "DomeReserved";
                user = dome.Owner != null ? dome.Owner.User : aSession.User;
            }
            if (action == "open" && status == "DomeOpened")
            {
                StringBuilder body = new StringBuilder("<PtzProperties timeout=\"").Append(dome.Timeout).Append("\">");
                foreach (string name in dome.Actions)
                {
                    body.Append("<Action name=\"").Append(System.Security.SecurityElement.Escape(name)).Append("\"/>");
                }
                aSession.Send(new[] { "Response", "camera/ptz/properties", "Pid", aProfileId }, Encoding.UTF8.GetBytes(body.Append("</PtzProperties>").ToString()));
            }
            aSession.Send(new[] { "Response", "camera/ptz/event", "Pid", aProfileId, "Status", status, "User", user }, null);
        }

        /// <summary>
        /// A realtime subscription of a camera of the session's profile: a camera that may not be
        /// opened is reported AccessDenied, one not OK by its state; an OK camera streams frames
        /// of the asked size until the subscription ends. Native and Jpeg are both JPEG here.
        /// </summary>
        private void Subscribe(Session aSession, Dictionary<string, string> aRequest)
        {
            string format = Get(aRequest, "format");
            if (format != "Native" && format != "Jpeg")
            {
                Refuse(aSession, "video/realtime/subscribe", "Format " + format + " not supported");
                return;
            }
            XmlElement device = Device(aSession, Get(aRequest, "pid"));
            string[] headers = { "Response", "video/stream", "Gid", Get(aRequest, "gid"), "Cid", Get(aRequest, "cid"), "Status", "OK", "Time", "" };
            if (device == null || !Permissions(device).Contains("OpenRealtime"))
            {
                headers[7] = "AccessDenied";
            }
            else if (device.GetAttribute("state") != "OK")
            {
                headers[7] = device.GetAttribute("state");
            }
            if (headers[7] != "OK")
            {
                aSession.Send(headers, null);
                return;
            }
            int width, height;
            if (!int.TryParse(Get(aRequest, "width"), out width) || width <= 0 || !int.TryParse(Get(aRequest, "height"), out height) || height <= 0)
            {
                width = 320;
                height = 240;
            }
            string stream = headers[3] + "/" + headers[5];
            lock (aSession.Streams)
            {
                aSession.Streams.Add(stream);
            }
            new Thread(() => SendFrames(aSession, stream, headers, width, height)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Sends five frames a second: a white bar that moves across a dark picture.
        /// </summary>
        private static void SendFrames(Session aSession, string aStream, string[] aHeaders, int aWidth, int aHeight)
        {
            try
            {
                for (int frame = 0; ; frame++)
                {
                    lock (aSession.Streams)
                    {
                        if (!aSession.Streams.Contains(aStream))
                        {
                            return;
                        }
                    }
                    using (Bitmap picture = new Bitmap(aWidth, aHeight))
                    using (MemoryStream jpeg = new MemoryStream())
                    {
                        using (Graphics graphics = Graphics.FromImage(picture))
                        {
                            graphics.Clear(Color.DarkSlateGray);
                            graphics.FillRectangle(Brushes.White, frame * 8 % aWidth, 0, Math.Max(1, aWidth / 8), aHeight);
                        }
                        picture.Save(jpeg, ImageFormat.Jpeg);
                        aHeaders[9] = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
                        aSession.Send(aHeaders, jpeg.ToArray());
                    }
                    Thread.Sleep(200);
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// The device aProfileId of the profile the session loaded, or null.
        /// </summary>
        private static XmlElement Device(Session aSession, string aProfileId)
        {
            if (aSession.ProfileXml == null)
            {
                return null;
            }
            XmlDocument profile = new XmlDocument();
            profile.LoadXml(aSession.ProfileXml);
            foreach (XmlElement device in profile.SelectNodes("//*[@pid]"))
            {
                if (device.GetAttribute("pid") == aProfileId)
                {
                    return device;
                }
            }
            return null;
        }

        private static List<string> Permissions(XmlElement aDevice)
        {
            return new List<string>(Array.ConvertAll(aDevice.GetAttribute("permissions").Split(','), p => p.Trim()));
        }

        private void Authenticate(Session aSession, string aUser)
        {
            if (!_users.ContainsKey(aUser))
            {
                aSession.Send(new[] { "Response", "user/authenticate", "Status", "InvalidCredentials" }, null);
                return;
            }
            aSession.User = aUser;
            aSession.DigestKey = Guid.NewGuid().ToString("N");
            List<string> headers = new List<string> { "Response", "user/authenticate", "Status", "OK", "Server", ServerName, "DigestKey", aSession.DigestKey };
            if (UseEncryption)
            {
                RSAParameters key = _rsa.ExportParameters(false);
                headers.AddRange(new[] { "PublicKey", ToHex(key.Modulus) + "," + ToHex(key.Exponent) });
            }
            aSession.Send(headers.ToArray(), null);
        }

        private void LogOn(Session aSession, Dictionary<string, string> aRequest)
        {
            string user = Get(aRequest, "user");
            bool valid = aSession.User == user && _users.ContainsKey(user);
            if (valid && UseEncryption)
            {
                try
                {
                    byte[] password = _rsa.Decrypt(FromHex(Get(aRequest, "password")), false);
                    valid = Encoding.UTF8.GetString(password) == _users[user];
                }
                catch (CryptographicException)
                {
                    valid = false;
                }
            }
            else if (valid)
            {
                // The digest is SHA-1 over the UTF-16LE bytes of password + digest key, in hex.
                using (SHA1 sha = SHA1.Create())
                {
                    string digest = ToHex(sha.ComputeHash(Encoding.Unicode.GetBytes(_users[user] + aSession.DigestKey)));
                    valid = digest == Get(aRequest, "digest");
                }
            }
            if (!valid)
            {
                aSession.Send(new[] { "Response", "user/logon", "Status", "InvalidCredentials" }, null);
                return;
            }
            aSession.LoggedOn = true;
            StringBuilder body = new StringBuilder("<Session maxrealtime=\"16\" maxplayback=\"4\" language=\"en\">");
            foreach (string name in _profiles.Keys)
            {
                body.Append("<Profile name=\"").Append(System.Security.SecurityElement.Escape(name)).Append("\"/>");
            }
            body.Append("</Session>");
            aSession.Send(new[] { "Response", "user/logon", "Status", "LoggedIn" }, Encoding.UTF8.GetBytes(body.ToString()));
        }

        /// <summary>
        /// An export completes when it names a file, a period with start before stop, and only
        /// devices of the profile the session loaded.
        /// </summary>
        private static string Export(Session aSession, Dictionary<string, string> aRequest)
        {
            long start, stop;
            string[] devices = Get(aRequest, "deviceids").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (String.IsNullOrEmpty(Get(aRequest, "file")) || devices.Length == 0
                || !long.TryParse(Get(aRequest, "start"), out start) || !long.TryParse(Get(aRequest, "stop"), out stop) || start >= stop)
            {
                return "Failed";
            }
            HashSet<string> known = new HashSet<string>();
            if (aSession.ProfileXml != null)
            {
                XmlDocument profile = new XmlDocument();
                profile.LoadXml(aSession.ProfileXml);
                foreach (XmlAttribute pid in profile.SelectNodes("//@pid"))
                {
                    known.Add(pid.Value);
                }
            }
            foreach (string device in devices)
            {
                if (!known.Contains(device))
                {
                    return "NoPermission";
                }
            }
            return "Completed";
        }

        private static void Refuse(Session aSession, string aCommand, string aMessage)
        {
            aSession.Send(new[] { "Response", "request/validation", "Request", aCommand, "Message", aMessage }, null);
        }

        private static string Get(Dictionary<string, string> aHeaders, string aKey)
        {
            string value;
            return aHeaders.TryGetValue(aKey, out value) ? value : String.Empty;
        }

        private static string ToHex(byte[] aData)
        {
            StringBuilder text = new StringBuilder();
            foreach (byte b in aData)
            {
                text.Append(b.ToString("x2"));
            }
            return text.ToString();
        }

        private static byte[] FromHex(string aText)
        {
            byte[] result = new byte[aText.Length / 2];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = Convert.ToByte(aText.Substring(2 * i, 2), 16);
            }
            return result;
        }

        private class Dome
        {
            public int Timeout;
            public string[] Actions;
            public Session Owner;
        }

        /// <summary>
        /// One client connection: "Key: value" header lines, an empty line, Content-Length bytes.
        /// </summary>
        private class Session
        {
            private readonly Stream _stream;
            private readonly Stream _input;

            public Session(TcpClient aClient)
            {
                Client = aClient;
                _stream = aClient.GetStream();
                _input = new BufferedStream(_stream);
                RecorderEvents = new HashSet<string>();
                Streams = new HashSet<string>();
            }

            public TcpClient Client { get; private set; }
            public string User { get; set; }
            public string DigestKey { get; set; }
            public bool LoggedOn { get; set; }
            public string ProfileXml { get; set; }
            public HashSet<string> RecorderEvents { get; private set; }

            /// <summary>
            /// Realtime subscriptions that stream, as "gid/cid"
            /// </summary>
            public HashSet<string> Streams { get; private set; }

            public Dictionary<string, string> Read()
            {
                Dictionary<string, string> headers = new Dictionary<string, string>();
                string line = ReadLine();
                if (line == null)
                {
                    return null;
                }
                for (; !String.IsNullOrEmpty(line); line = ReadLine())
                {
                    int separator = line.IndexOf(':');
                    if (separator > 0)
                    {
                        headers[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                    }
                }
                int length;
                if (headers.ContainsKey("Content-Length") && int.TryParse(headers["Content-Length"], out length))
                {
                    byte[] body = new byte[length];
                    for (int read = 0, count; read < length; read += count)
                    {
                        count = _input.Read(body, read, length - read);
                        if (count <= 0)
                        {
                            return null;
                        }
                    }
                }
                return headers;
            }

            public void Send(string[] aHeaders, byte[] aBody)
            {
                StringBuilder text = new StringBuilder();
                for (int i = 0; i < aHeaders.Length; i += 2)
                {
                    text.Append(aHeaders[i]).Append(": ").Append(aHeaders[i + 1]).Append('\n');
                }
                text.Append("Content-Length: ").Append(aBody != null ? aBody.Length : 0).Append("\n\n");
                byte[] head = Encoding.UTF8.GetBytes(text.ToString());
                lock (_stream)
                {
                    _stream.Write(head, 0, head.Length);
                    if (aBody != null)
                    {
                        _stream.Write(aBody, 0, aBody.Length);
                    }
                }
            }

            private string ReadLine()
            {
                MemoryStream line = new MemoryStream();
                int value;
                while ((value = _input.ReadByte()) >= 0 && value != '\n')
                {
                    line.WriteByte((byte)value);
                }
                return value < 0 && line.Length == 0 ? null : Encoding.UTF8.GetString(line.ToArray()).TrimEnd('\r');
            }
        }
    }
}
