using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using DataWriterLib;
using WebSocketSharp.Server;

namespace DataWriterEngineSvc
{
    /// <summary>
    /// The DataWriter server: the WebSocket services that encoding stations connect to (/Sessions, /Tasks,
    /// /CryptoProviders, /Readers), on the address and port of the server configuration, and the sessions the
    /// stations open on it.
    /// </summary>
    public class RemoteEncodingServer
    {
        /// <summary>API version of this server; a client of another major version gets no session.</summary>
        public const string API_VERSION = "3.0.0.0";

        private static readonly ConcurrentDictionary<string, ServerSession> sessions = new ConcurrentDictionary<string, ServerSession>();
        private static WebSocketServiceManager services;

        private readonly WebSocketServer server;

        public RemoteEncodingServer(DWServerConfiguration config)
        {
            server = new WebSocketServer(IPAddress.Parse(config.Ip), config.Port, config.UseSSL);
            if (config.UseSSL)
            {
                server.SslConfiguration.ServerCertificate = new X509Certificate2(config.CertificatePath, config.CertificatePassword);
                server.SslConfiguration.ClientCertificateRequired = config.ClientCertificateRequired;
                server.SslConfiguration.CheckCertificateRevocation = config.CheckClientCertificateRevocation;
            }
            server.AddWebSocketService<SessionsWSBehavior>("/Sessions");
            server.AddWebSocketService<TasksWSBehavior>("/Tasks");
            server.AddWebSocketService<CryptoProvidersWSBehavior>("/CryptoProviders");
            server.AddWebSocketService<ReadersWSBehavior>("/Readers");
            services = server.WebSocketServices;
        }

        public void Start()
        {
            server.Start();
        }

        public void Stop()
        {
            server.Stop();
            sessions.Clear();
        }

        public static IEnumerable<ServerSession> Sessions
        {
            get { return sessions.Values; }
        }

        public static ServerSession CreateSession(string apiVersion, string clientApplication, string clientName)
        {
            var session = new ServerSession(Guid.NewGuid().ToString());
            session.Session.APIVersion = apiVersion;
            session.Session.ClientApplication = clientApplication;
            session.Session.ClientName = clientName;
            sessions[session.Id] = session;
            return session;
        }

        /// <summary>The open session of that id, or null.</summary>
        public static ServerSession GetSession(string sessionId)
        {
            ServerSession session = null;
            if (!string.IsNullOrEmpty(sessionId))
                sessions.TryGetValue(sessionId, out session);
            return session;
        }

        /// <summary>The session ends: it leaves the encoding processes it followed, with its readers.</summary>
        public static void CloseSession(string sessionId)
        {
            ServerSession session;
            if (!string.IsNullOrEmpty(sessionId) && sessions.TryRemove(sessionId, out session))
                ServerProcess.DetachAll(session);
        }

        /// <summary>The sockets of a service (endpoint "Tasks" is the service /Tasks), or null.</summary>
        public static WebSocketSessionManager GetSessionManager(string endpoint)
        {
            WebSocketServiceHost host;
            return services != null && services.TryGetServiceHost("/" + endpoint, out host) ? host.Sessions : null;
        }
    }

    /// <summary>A station's session: who is logged on from which client, and the readers the station offers.</summary>
    public class ServerSession
    {
        public ServerSession(string id)
        {
            Id = id;
            Session = new EncodingSession();
            DevicesAliases = new string[0];
            Devices = new List<RemoteEncodingDevice>();
        }

        public string Id { get; private set; }
        public EncodingSession Session { get; private set; }
        public string Language { get; set; }
        public string[] DevicesAliases { get; set; }

        /// <summary>The station's readers, once its readers channel has joined the session.</summary>
        public List<RemoteEncodingDevice> Devices { get; private set; }

        public User User
        {
            get { return Session.AuthenticatedUser; }
        }
    }
}
