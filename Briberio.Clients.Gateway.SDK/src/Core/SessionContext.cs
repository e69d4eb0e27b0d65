using Briberio.Clients.Gateway.SDK.Actions;
using Briberio.Clients.Gateway.SDK.Recorder.Alarm;
using Briberio.Clients.Gateway.SDK.Recorder.MediaExport;
using Briberio.Clients.Gateway.SDK.Recorder.PtzCamera;
using Briberio.Clients.Gateway.SDK.Recorder.RecorderEvent;
using Briberio.Clients.Gateway.SDK.Recorder.RecordingActivity;
using Briberio.Clients.Gateway.SDK.Recorder.Streaming;
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Briberio.Clients.Gateway.SDK.Core
{
    /// <summary>
    /// One session with a gateway server: the TCP connection, the services that send through it,
    /// and a receive thread that hands every server message to its action.
    /// </summary>
    public class SessionContext
    {
        private readonly ActionController _actionController = new ActionController();
        private readonly object _sendLock = new object();
        private TcpClient _client;
        private Stream _stream;
        private Thread _receiveThread;
        private volatile bool _closing;

        /// <summary>
        /// Raised when the server answers a connection test
        /// </summary>
        public event EventHandler TestResponseReceived;

        public SessionContext()
        {
            ErrorHandler = new ErrorHandler(this);
            ProfileService = new ProfileService(this);
            StreamingService = new StreamingService(this);
            PtzCameraService = new PtzCameraService(this);
            RecorderEventService = new RecorderEventService(this);
            RecordingActivityService = new RecordingActivityService(this);
            MediaExportService = new MediaExportService(this);
            AlarmService = new AlarmService(this);
        }

        public ErrorHandler ErrorHandler { get; private set; }
        public ProfileService ProfileService { get; private set; }
        public StreamingService StreamingService { get; private set; }
        public PtzCameraService PtzCameraService { get; private set; }
        public RecorderEventService RecorderEventService { get; private set; }
        public RecordingActivityService RecordingActivityService { get; private set; }
        public MediaExportService MediaExportService { get; private set; }
        public AlarmService AlarmService { get; private set; }

        /// <summary>
        /// Name of the server, as given on authentication
        /// </summary>
        public string ServerName { get; internal set; }

        public bool IsConnected
        {
            get { return _stream != null; }
        }

        /// <summary>
        /// Connects to the gateway server and starts receiving.
        /// </summary>
        public void Connect(string aHost, int aPort)
        {
            _closing = false;
            _client = new TcpClient(aHost, aPort);
            _client.NoDelay = true;
            // Messages are written whole to the network stream; only reading goes through a
            // buffer, as one buffered stream cannot serve two threads.
            _stream = _client.GetStream();
            _receiveThread = new Thread(Receive);
            _receiveThread.IsBackground = true;
            _receiveThread.Name = "Gateway session " + aHost + ":" + aPort;
            _receiveThread.Start(new BufferedStream(_stream));
        }

        /// <summary>
        /// Closes the connection; no status event is raised.
        /// </summary>
        public void Disconnect()
        {
            Close();
        }

        /// <summary>
        /// Asks the server to answer; the answer raises TestResponseReceived.
        /// </summary>
        public void Test()
        {
            SendMessage(new Message("test"));
        }

        internal void SendMessage(Message aMessage)
        {
            byte[] data = aMessage.ToBytes();
            lock (_sendLock)
            {
                Stream stream = _stream;
                if (stream == null)
                {
                    throw new InvalidOperationException("The session is not connected");
                }
                stream.Write(data, 0, data.Length);
            }
        }

        internal void Close()
        {
            _closing = true;
            lock (_sendLock)
            {
                if (_client != null)
                {
                    try
                    {
                        // Shutdown wakes the receive thread, which a plain Close may leave blocked.
                        _client.Client.Shutdown(SocketShutdown.Both);
                    }
                    catch (SocketException)
                    {
                        // already disconnected
                    }
                    _client.Close();
                }
                _client = null;
                _stream = null;
            }
        }

        internal void NotifyTestResponse()
        {
            EventHandler handler = TestResponseReceived;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Receive loop: one message at a time, each handled before the next is read. The body
        /// buffer goes back to the pool unless a handler acquired it.
        /// </summary>
        private void Receive(object aStream)
        {
            Stream stream = (Stream)aStream;
            try
            {
                ActionContext context;
                while ((context = Message.Read(stream)) != null)
                {
                    try
                    {
                        _actionController.ExecuteAction(context, this);
                    }
                    catch (Exception ex)
                    {
                        ErrorHandler.ProcessSessionException(ex);
                    }
                    finally
                    {
                        if (context.Body != null && context.Body.Release() == 0)
                        {
                            context.Body.Recycle();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A session closed on purpose ends silently, whatever reading the closed stream raised.
                if (!_closing && !(ex is IOException || ex is ObjectDisposedException || ex is SocketException))
                {
                    ErrorHandler.ProcessSessionException(ex);
                }
            }
            // The server closed the connection or it broke: the user is logged off.
            if (!_closing)
            {
                ErrorHandler.LogOff(UserStatus.LoggedOff, AuthenticationStatus.ConnectionLost);
            }
        }
    }
}
