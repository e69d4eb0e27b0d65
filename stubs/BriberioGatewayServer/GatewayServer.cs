// Stand-in for the Briberio clients gateway server (the recorder side that part 034's SDK talks to).
// It listens on 127.0.0.1 and answers the requests the SDK sends: authentication and logon
// (digest or RSA), profiles, recorder event subscriptions, media export and the connection test.
// Recorder events are raised by calling RaiseRecorderEvent; no recorder, video or export file exists.
using System;
using System.Collections.Generic;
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
            else
            {
                Refuse(aSession, command, "Not supported");
            }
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
            }

            public TcpClient Client { get; private set; }
            public string User { get; set; }
            public string DigestKey { get; set; }
            public bool LoggedOn { get; set; }
            public string ProfileXml { get; set; }
            public HashSet<string> RecorderEvents { get; private set; }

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
