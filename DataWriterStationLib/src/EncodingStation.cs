/*
 * Implements the client side of an encoding server connection. It opens WebSocket proxies for
 * sessions, tasks and crypto under the configured base URI, implements their callback interfaces
 * itself, and passes server replies on to events and the view form. Init initialises local readers
 * from shared configuration, then runs InitWS on the caller's thread or on a new thread. InitWS
 * only requests the API version; the handshake continues in the callback handlers up to
 * authentication, after which FinishOpenSession opens a readers channel. Requests are
 * asynchronous, and a few methods block for a reply on ManualResetEvents or by spinning on fields
 * the callbacks fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Timers;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Drawing.Printing;
using DataWriterReaderLib;
using DataWriterReaderLib.Printing;
using DataWriterEngineLib;
using DataWriterSelfUILib;
using WebSocketSharp;
using WebSocketSharp.Net;
using WebSocketSharp.Net.WebSockets;
using WebSocketSharp.Server;
using DataWriterStationLib.Properties;

namespace DataWriterStationLib
{
    public partial class EncodingStation : IWSEncodingSessions_Callbacks,
                                   IWS_Client,
                                   IWSEncodingTasks_Callbacks,
                                   IWSCryptoProvider_Callbacks,
                                   IWSEncodingProcessViews,
                                   IWSEncodingProcessRecordViews,
                                   IWSEncodingReaders,
                                   IStationView
    {
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(EncodingStation));

        /// <summary>
        /// Checked against the server's version in CheckAPIVersion and sent when the session is
        /// created.
        /// </summary>
        public static readonly string API_VERSION = "3.0.0.0";

        private readonly ClientLocalEntryPoint clientLocal;
        private bool autoReconnect = true;
        /// <summary>
        /// Set once the version check passes and session creation is requested, and cleared on
        /// every teardown. The retry timer and the management dialogs test it.
        /// </summary>
        private bool connected;
        /// <summary>
        /// Process that the record actions address. It is set by GetProcessView and
        /// GetProcessRecordView, and set to null by ChangeTask and ChangeToken after a detach.
        /// </summary>
        private string currentProcessId = string.Empty;
        /// <summary>
        /// Task the server reports as associated with this station; 0 means none.
        /// </summary>
        private long currentTaskIdentifier;
        private readonly IList<IEncodingDevice> devices = new List<IEncodingDevice>();
        private readonly IDictionary<string, EncodingContext> encodingContexts = new Dictionary<string, EncodingContext>();
        private readonly ServerEntryPoint entryPoint;
        internal WebSocketServer localClientWS;
        private string serverAPIVersion = "0.0.0";
        private string sessionId = string.Empty;
        private readonly bool supportEncode = true;
        private ClientSslConfiguration sslConfig;
        private readonly System.Timers.Timer timerServerCnx;
        /// <summary>
        /// Hand-off slots that the callbacks fill and that GetTemplateFieldsNames and GetServices
        /// poll and clear; null means no reply yet.
        /// </summary>
        private string[] tmpfields;
        private List<ServiceInfo> tmpservices;
        private bool withUI;
        private WorkController workController;
        private IWSCryptoProvider wsCrypto;
        private WSProxy<IWSCryptoProvider, IWSCryptoProvider_Callbacks> wsCryptoProxy;
        private IWSEncodingReaders_Callbacks wsReaders;
        private WSProxy<IWSEncodingReaders_Callbacks, IWSEncodingReaders> wsReadersProxy;
        private IWSEncodingSessions wsSessions;
        private WSProxy<IWSEncodingSessions, IWSEncodingSessions_Callbacks> wsSessionsProxy;
        private IWSEncodingTasks wsTasks;
        private WSProxy<IWSEncodingTasks, IWSEncodingTasks_Callbacks> wsTasksProxy;
        /// <summary>
        /// Reset by OpenSession, and set when password authentication succeeds or any API-key reply
        /// arrives.
        /// </summary>
        private readonly ManualResetEvent waitSession = new ManualResetEvent(false);
        /// <summary>
        /// Reset by RefreshTasks and set by each task list reply.
        /// </summary>
        private readonly ManualResetEvent waitTasks = new ManualResetEvent(false);

        /// <summary>
        /// Permissions reported by the server; each stays false until its reply arrives.
        /// </summary>
        private bool canControlRecords;
        private bool canControlTasks;
        private bool canControlServer;
        private readonly Dictionary<string, string> serverProperties = new Dictionary<string, string>();


        /// <summary>
        /// The retry timer is created stopped and fires every 5000 ms once started. Only InitWS
        /// failures and ReconnectToServer start it, and its Elapsed handler runs on a thread-pool
        /// thread.
        /// </summary>
        public EncodingStation(ServerEntryPoint entryPoint, bool supportEncode = true, ClientLocalEntryPoint clientLocal = null)
        {
            this.entryPoint = entryPoint;
            this.supportEncode = supportEncode;
            this.clientLocal = clientLocal;
            timerServerCnx = new System.Timers.Timer();
            timerServerCnx.Elapsed += timerServerCnx_Tick;
            timerServerCnx.Interval = 5000;
            timerServerCnx.Stop();
        }

        #region IWSEncodingSessions_Callbacks Members

        public void AttachToSessionCompleted(bool result)
        {
            //not used in the client...
        }

        #endregion

        #region IWSEncodingTasks_Callbacks Members

        public void GetTemplateFieldsNamesCompleted(object[] fields)
        {
            // Null entries become empty strings. The array reaches GetTemplateFieldsNames through
            // tmpfields.
            tmpfields = Array.ConvertAll(fields, ConvertObjectToString);
        }

        public void GetServicesCompleted(ServiceInfo[] services)
        {
            tmpservices = services.ToList();
        }

        #endregion

        #region IStationView Members

        /// <summary>
        /// Static, so every EncodingStation instance in the process shares one view form.
        /// </summary>
        public static IEncodingProcessViewForm ViewForm { get; set; }

        public void SetView(IEncodingProcessViewForm view)
        {
            ViewForm = view;

            if (ViewForm.View != null)
            {
                // Pushes the current flags at once, because permission replies that arrived while
                // no view was set only updated the fields.
                view.View.SetUIAccess(CanControlRecords(), CanControlTasks(), CanControlServer());
            }
        }

        /// <summary>
        /// Record actions target the process last requested through GetProcessView or
        /// GetProcessRecordView. They are not sent when the tasks channel is missing.
        /// </summary>
        public void NotifyCurrentRecordClientIsReady()
        {
            if (wsTasks != null)
                wsTasks.NotifyCurrentRecordClientIsReady(currentProcessId);
        }

        public void CancelCurrentRecord()
        {
            if (wsTasks != null)
                wsTasks.CancelCurrentRecord(currentProcessId);
        }

        public void SkipCurrentRecord()
        {
            if (wsTasks != null)
                wsTasks.SkipCurrentRecord(currentProcessId);
        }

        public void SetCurrentRecordActionStepState(
            StepType step,
            StepState state)
        {
            if (wsTasks != null)
                wsTasks.SetCurrentRecordActionStepState(
                    currentProcessId,
                    step,
                    state);
        }

        public void SetVerbose(bool verbose)
        {
            if (wsSessions != null)
                wsSessions.SetVerbose(verbose);
        }

        public IEncodingProcessView GetProcessView(string processId)
        {
            // Remembers the requested process as current, but the same shared view is returned
            // whatever the identifier.
            currentProcessId = processId;
            Trace.Assert(ViewForm != null, "Encoding process view form cannot be null.");
            return ViewForm.View;
        }

        public IEncodingProcessRecordView GetProcessRecordView(string processId)
        {
            currentProcessId = processId;
            Trace.Assert(ViewForm != null, "Encoding process view form cannot be null.");
            // Yields null when the view does not implement the record view interface.
            return ViewForm.View as IEncodingProcessRecordView;
        }

        public bool CanControlServer()
        {
            return canControlServer;
        }

        public bool CanControlTasks()
        {
            return canControlTasks;
        }

        public bool CanControlRecords()
        {
            return canControlRecords;
        }

        #endregion

        #region Connection management

        private void timerServerCnx_Tick(object sender, ElapsedEventArgs e)
        {
            // Stops the timer first, so only one attempt runs per tick. If the attempt fails,
            // InitWS restarts the timer, giving a retry every 5 seconds until a connection
            // succeeds.
            timerServerCnx.Stop();
            if (!connected)
            {
                log.Error("#Tray OnTimer# Retrying to connect to server...");
                try
                {
                    InitWS(true);
                }
                catch (Exception ex)
                {
                    log.Error("WS init error.", ex);
                }
            }
        }

        /// <summary>
        /// Readers are initialised first, on the calling thread, either way. With sync, the
        /// connection is made on the calling thread with auto-reconnect off and failures propagate;
        /// otherwise a new thread connects with auto-reconnect on and failures are only logged.
        /// </summary>
        public void Init(WorkController controller = null, bool withUI = false, bool sync = false)
        {
            workController = controller;
            this.withUI = withUI;

            if (supportEncode)
            {
                InitReaders();
            }

            if (sync)
            {
                InitWS(false);
            }
            else
            {
                var init = new Thread(
                    () =>
                    {
                        try
                        {
                            InitWS(true);
                        }
                        catch (Exception e)
                        {
                            log.Error("WS init error.", e);
                        }
                    }
                );

                init.Start();
            }
        }

        public void UnInit()
        {
            // The timer is stopped only when auto-reconnect is on; channels are torn down before
            // the readers.
            if (autoReconnect)
                timerServerCnx.Stop();

            UninitWS();
            if (supportEncode)
            {
                UnInitReaders();
            }
        }

        private void InitReaders()
        {
            // Creates one plugin instance from the shared driver for each configured reader, and
            // sets its config and initialises it before connecting.
            var chipDriverConfig = DWSharedConfiguration.GetSingletonInstance();
            var chipDriver = chipDriverConfig.ChipDriver;
            foreach (EncodingDeviceConfig config in chipDriverConfig.ChipDriverConfigs)
            {
                IEncodingDevice reader = chipDriver.CreatePlugin();
                reader.Config = config;
                reader.Initialize();
                Trace.Assert(reader.ConnectToReader(), "Cannot connect to the reader.");
                devices.Add(reader);
            }
        }

        private void UnInitReaders()
        {
            foreach (IEncodingDevice reader in devices)
            {
                reader.DisconnectFromReader();
                reader.Uninitialize();
            }

            devices.Clear();
        }

        /// <summary>
        /// Linear search that returns the first reader whose alias matches exactly. When none
        /// matches it throws, so callers never receive null.
        /// </summary>
        public IEncodingDevice GetDevice(string alias)
        {
            IEncodingDevice device = null;
            foreach (IEncodingDevice dev in devices)
            {
                if (dev.Config.Alias == alias)
                {
                    device = dev;
                    break;
                }
            }

            if (device == null)
            {
                throw new Exception(string.Format("Reader {0} cannot be found.", alias));
            }

            return device;
        }

        /// <summary>
        /// Client certificate selection for the TLS handshake. It picks the first local certificate
        /// whose issuer string exactly equals an acceptable issuer, otherwise the first local
        /// certificate, otherwise null.
        /// </summary>
        public static X509Certificate SelectLocalCertificate(
            object sender,
            string targetHost,
            X509CertificateCollection localCertificates,
            X509Certificate remoteCertificate,
            string[] acceptableIssuers
        )
        {
            log.Info("Client is selecting a local certificate.");
            if (acceptableIssuers != null &&
                acceptableIssuers.Length > 0 &&
                localCertificates != null &&
                localCertificates.Count > 0)
            {
                // Use the first certificate that is from an acceptable issuer.
                foreach (X509Certificate certificate in localCertificates)
                {
                    string issuer = certificate.Issuer;
                    if (Array.IndexOf(acceptableIssuers, issuer) != -1)
                    {
                        log.Info("Acceptable issuer found.");
                        return certificate;
                    }
                }
            }
            if (localCertificates != null &&
                localCertificates.Count > 0)
            {
                log.Info("Select first local certificate.");
                return localCertificates[0];
            }

            log.Info("No certificate found.");
            return null;
        }

        private void InitWS(bool autoReconnect = true)
        {
            log.Info("#InitWS# Started");
            // Stored for the whole connection: the failure path, UnInit and ReconnectToServer all
            // read it.
            this.autoReconnect = autoReconnect;

            OnServerConnectionStarted();
            // Every attempt tears down whatever a previous attempt left, so retries start from
            // reset fields.
            UninitWS();

            try
            {
                // With no URI nothing is connected and no failure event is raised. Execution falls
                // through to the timer stop below, so no retry follows.
                if (!string.IsNullOrEmpty(entryPoint.Uri))
                {
                    var uri = new System.Uri(entryPoint.Uri);

                    // Without a client certificate, sslConfig stays null after the teardown and
                    // the proxies receive null.
                    if (entryPoint.ClientCertificate.UseCertificate)
                    {
                        X509Certificate2Collection certCollection =
                            entryPoint.ClientCertificate.GetX509Certificates();

                        // Restricts the handshake to the TLS protocol flag, checks certificate
                        // revocation, and expects the URI's host as the server name.
                        sslConfig = new ClientSslConfiguration(uri.Host) {
                                        ClientCertificates = certCollection,
                                        EnabledSslProtocols = System.Security.Authentication.SslProtocols.Tls,
                                        CheckCertificateRevocation = true,
                                        ClientCertificateSelectionCallback = SelectLocalCertificate
                                    };
                    }

                    // Each service is a path under one base URI: a base B gives B/Sessions,
                    // B/Tasks and B/CryptoProviders.
                    string sessionUri = String.Format("{0}/Sessions", entryPoint.Uri);
                    wsSessionsProxy =
                        new WSProxy<IWSEncodingSessions, IWSEncodingSessions_Callbacks>(
                            sessionUri,
                            this,
                            this,
                            sslConfig
                        );

                    // The transparent proxy turns interface calls into messages on the channel,
                    // while the WSProxy object is kept for Connect and Disconnect.
                    wsSessions = ((RealProxy) wsSessionsProxy).GetTransparentProxy() as IWSEncodingSessions;
                    wsSessionsProxy.Connect();

                    //Associate task and process view
                    string taskUri = String.Format("{0}/Tasks", entryPoint.Uri);
                    wsTasksProxy =
                        new WSProxy<IWSEncodingTasks, IWSEncodingTasks_Callbacks>(
                            taskUri,
                            this,
                            this,
                            sslConfig
                        );

                    wsTasks = ((RealProxy) wsTasksProxy).GetTransparentProxy() as IWSEncodingTasks;
                    wsTasksProxy.Connect();

                    string cryptoUri = String.Format("{0}/CryptoProviders", entryPoint.Uri);
                    wsCryptoProxy =
                        new WSProxy<IWSCryptoProvider, IWSCryptoProvider_Callbacks>(
                            cryptoUri,
                            this,
                            this,
                            sslConfig
                        );

                    wsCrypto = ((RealProxy) wsCryptoProxy).GetTransparentProxy() as IWSCryptoProvider;
                    wsCryptoProxy.Connect();

                    log.Info("#InitWS# Creating new session...");
                    // Only the version is requested here. connected stays false until
                    // GetAPIVersionCompleted accepts the reply, so the handshake completes after
                    // InitWS has returned.
                    lock (this)
                    {
                        if (wsSessions != null)
                            wsSessions.GetAPIVersionAsync();
                    }

                    if (clientLocal != null && clientLocal.UseLocalReaderWS)
                    {
                        log.Info("#InitWS# Hosting local reader web socket...");
                        localClientWS =
                            new WebSocketServer(
                                System.Net.IPAddress.Parse(clientLocal.LocalReaderWSAddress),
                                clientLocal.LocalReaderWSPort);

                        // Set through a static property, so the hosted service sees the most
                        // recently connected station.
                        LocalReaderWSBehavior.Station = this;
                        localClientWS.AddWebSocketService<LocalReaderWSBehavior>("/");
                        localClientWS.Start();
                    }
                }
                else
                {
                    log.Error("#InitWS# Cannot get the station WS endpoint.");
                }
            }
            catch (Exception e)
            {
                // Any setup failure marks the connection down and starts the retry timer when
                // auto-reconnect is on, then rethrows. Timer and background-thread callers log the
                // exception; a synchronous Init caller receives it.
                log.Error("#InitWS# " + e.Message);
                OnServerConnectionFailed();
                connected = false;
                if (autoReconnect)
                    timerServerCnx.Start();

                throw e;
            }

            // A successful setup cancels any pending retry.
            if (autoReconnect)
                timerServerCnx.Stop();
        }

        /// <summary>
        /// Errors are logged rather than thrown, so the field reset below always runs and a later
        /// InitWS starts from a clean state. A session that cannot be closed over a dropped channel
        /// is passed over.
        /// </summary>
        private void UninitWS()
        {
            log.Info("#UnInitWS# Started");

            try
            {
                lock (this)
                {
                    if (wsSessions != null)
                    {
                        // CloseSession travels over the sessions channel, so it must precede
                        // wsSessionsProxy.Disconnect below. Over a dropped channel it throws: the
                        // channels and the local server below are released all the same.
                        try
                        {
                            wsSessions.CloseSession();
                        }
                        catch (Exception)
                        {
                        }
                        wsSessions = null;
                    }

                    if (wsCryptoProxy != null)
                    {
                        wsCryptoProxy.Disconnect();
                        wsCryptoProxy = null;
                    }

                    if (wsReadersProxy != null)
                    {
                        wsReadersProxy.Disconnect();
                        wsReadersProxy = null;
                    }

                    if (wsTasksProxy != null)
                    {
                        wsTasksProxy.Disconnect();
                        wsTasksProxy = null;
                    }

                    if (wsSessionsProxy != null)
                    {
                        wsSessionsProxy.Disconnect();
                        wsSessionsProxy = null;
                    }

                    if (localClientWS != null)
                        localClientWS.Stop();
                }
            }
            catch (Exception e)
            {
                log.Error("#Tray UnInitWS# ", e);
            }

            // These resets run even if the teardown above threw, so connected is always false
            // afterwards.
            connected = false;
            wsReaders = null;
            wsTasks = null;
            sslConfig = null;
            sessionId = string.Empty;
            localClientWS = null;
        }

        /// <summary>
        /// Called after a channel closes. With auto-reconnect the timer retries after 5 seconds;
        /// otherwise one immediate InitWS attempt is made, and its exception reaches
        /// NotifyConnectionClosed, which logs it.
        /// </summary>
        private void ReconnectToServer()
        {
            UninitWS();

            if (autoReconnect)
            {
                timerServerCnx.Start();
            }
            else
            {
                InitWS(autoReconnect);
            }
        }
        #endregion

        #region Session management
        /// <summary>
        /// With wait and a stored username, signs in with the stored credentials; otherwise shows a
        /// login dialog, whether or not wait is set. When wait is set and a request was sent, it
        /// blocks up to 2000 ms on waitSession and, if still not authenticated, shows the dialog
        /// once more without waiting.
        /// </summary>
        public void OpenSession(bool wait = false)
        {
            var opened = false;
            waitSession.Reset();
            if (wsSessions != null)
            {
                if (wait && !string.IsNullOrEmpty(entryPoint.Username))
                {
                    //Automatic open session
                    opened = true;
                    OpenSession(entryPoint.Username, entryPoint.GetPassword());
                }
                else
                {
                    //Display dialog to open session
                    var login = new UserPasswordForm();
                    if (login.ShowDialog(ViewForm != null ? ViewForm.FormOwner : null)
                        ==
                        DialogResult.OK)
                    {
                        opened = true;
                        OpenSession(login.Username, login.Password);
                        // Typed credentials are stored so that CreateSessionCompleted and later
                        // automatic opens reuse them.
                        entryPoint.Username = login.Username;
                        entryPoint.SetPassword(login.Password);
                    }
                }
            }

            //Wait result
            if (wait & opened)
            {
                waitSession.WaitOne(2000);
                if(!IsAuthenticated)
                    OpenSession(false);
            }
        }

        public void OpenSession(string username, string password)
        {
            if (wsSessions != null)
            {
                wsSessions.AuthenticateAsync(username, password);
            }
        }

        /// <summary>
        /// The entered key is stored, so on the next session creation it takes priority over a
        /// stored username.
        /// </summary>
        public void OpenSessionByAPIKey()
        {
            if (wsSessions != null)
            {
                var authenticator = new APIKeyForm();
                if (authenticator.ShowDialog(ViewForm != null ? ViewForm.FormOwner : null)
                    ==
                    DialogResult.OK)
                {
                    OpenSessionByAPIKey(authenticator.APIKey);
                    entryPoint.APIKey = authenticator.APIKey;
                }
            }
        }

        protected void OpenSessionByAPIKey(string apiKey)
        {
            if (wsSessions != null)
            {
                wsSessions.AuthenticateByAPIKeyAsync(apiKey);
            }
        }

        #endregion

        #region Details management

        /// <summary>
        /// The form subscribes before the list is requested so that the reply reaches it, and
        /// unsubscribes once the modal dialog closes.
        /// </summary>
        public void ManageSessions()
        {
            if (connected && wsSessions != null)
            {
                var sessionsForm = new SessionsForm(wsSessions, sessionId);
                ServerSessionListChanged += sessionsForm.SessionListChanged;
                wsSessions.GetSessionListAsync();
                sessionsForm.ShowDialog(ViewForm != null ? ViewForm.FormOwner : null);
                ServerSessionListChanged -= sessionsForm.SessionListChanged;
            }
        }

        public void ManageTasks()
        {
            if (connected && wsTasks != null)
            {
                var tasksForm = new TasksForm(wsTasks);
                ServerContextChanged += tasksForm.ServerContextChanged;
                wsTasks.GetTaskListAsync();
                tasksForm.ShowDialog(ViewForm != null ? ViewForm.FormOwner : null);
                ServerContextChanged -= tasksForm.ServerContextChanged;
            }
        }

        /// <summary>
        /// The five requests are asynchronous, and the form opens at once with the shared
        /// dictionary. Values stored by earlier calls are already there; GetServerPropertyCompleted
        /// adds new replies to the same dictionary.
        /// </summary>
        public void ShowServerProperties()
        {
            if (connected && wsSessions != null)
            {
                wsSessions.GetServerPropertyAsync("swversion");
                wsSessions.GetServerPropertyAsync("servername");
                wsSessions.GetServerPropertyAsync("companyname");
                wsSessions.GetServerPropertyAsync("companywebsite");
                wsSessions.GetServerPropertyAsync("companylogouri");

                var propertiesForm = new ServerPropertiesForm(serverProperties);
                propertiesForm.ShowDialog(ViewForm != null ? ViewForm.FormOwner : null);
            }
        }

        /// <summary>
        /// Marks the session authenticated, releases OpenSession waiters and asks for all three
        /// permissions. When encoding is supported it also opens the readers channel and starts the
        /// configured auto-start task if that is positive. IsAuthenticated is set first because
        /// ChangeTask, RefreshTasks and RefreshCryptoOperations all require it.
        /// </summary>
        private void FinishOpenSession()
        {
            if (wsSessions != null)
            {
                IsAuthenticated = true;
                waitSession.Set();
                OnAuthenticated();
                wsSessions.CanControlServerAsync();
                wsSessions.CanControlTasksAsync();
                wsSessions.CanControlRecordsAsync();

                if (supportEncode)
                {
                    AddReader();

                    var config = DWStationConfiguration.GetSingletonInstance();
                    if(config.AutoStartTask > 0)
                        ChangeTask(config.AutoStartTask);
                }

                RefreshTasks();
                RefreshCryptoOperations();

                OnInformationNotified(Resources.SessionOpened);
            }
        }

        /// <summary>
        /// Replaces any existing readers channel and reuses the SSL settings and session from the
        /// handshake. Its generic arguments are in the opposite order to the other proxies, with
        /// IWSEncodingReaders_Callbacks as the remote interface.
        /// </summary>
        private void AddReader()
        {
            if (wsReadersProxy != null)
                wsReadersProxy.Disconnect();

            string readerUri = String.Format("{0}/Readers", entryPoint.Uri);
            wsReadersProxy =
                new WSProxy<IWSEncodingReaders_Callbacks, IWSEncodingReaders>(
                    readerUri,
                    this,
                    this,
                    sslConfig
                );

            wsReaders = ((RealProxy) wsReadersProxy).GetTransparentProxy() as IWSEncodingReaders_Callbacks;
            wsReadersProxy.Connect();
            wsReaders.AttachToSessionAsync(sessionId);
        }

        internal void RefreshTasks(bool wait = false, bool ext = false)
        {
            // Reset before sending, so a Set left over from an earlier reply does not end the wait
            // at once. With wait, it blocks up to 3000 ms; ext selects the extended list request.
            waitTasks.Reset();
            if (wsSessions != null && wsTasks != null && IsAuthenticated)
            {
                if (ext)
                    wsTasks.GetTaskListAsyncEx(ext);
                else
                    wsTasks.GetTaskListAsync();

                if(wait)
                    waitTasks.WaitOne(3000);
            }
        }

        /// <summary>
        /// Blocking wrapper over an asynchronous request: it spins up to 5000 ms until the callback
        /// fills tmpfields, takes the value and clears the slot for the next call. On timeout or
        /// when not authenticated it returns an empty array.
        /// </summary>
        public string[] GetTemplateFieldsNames(long taskId)
        {
            var fields = new string[] { };

            if (wsSessions != null && wsTasks != null && IsAuthenticated)
            {
                wsTasks.GetTemplateFieldsNamesAsync(taskId);
                SpinWait.SpinUntil(() => tmpfields != null, 5000);
                if (tmpfields != null)
                {
                    fields = tmpfields;
                    tmpfields = null;
                }
            }

            return fields;
        }

        private string ConvertObjectToString(object obj)
        {
            if (obj != null)
                return obj.ToString();

            return string.Empty;
        }

        /// <summary>
        /// Same hand-off as GetTemplateFieldsNames, through tmpservices, returning an empty array
        /// on timeout or when not authenticated.
        /// </summary>
        public ServiceInfo[] GetServices(long taskId, string typeFilter)
        {
            var services = new List<ServiceInfo>();
            if (wsSessions != null && wsTasks != null && IsAuthenticated)
            {
                wsTasks.GetServicesAsync(taskId, typeFilter);
                SpinWait.SpinUntil(() => tmpservices != null, 5000);
                if (tmpservices != null)
                {
                    services = tmpservices;
                    tmpservices = null;
                }
            }
            return services.ToArray();
        }

        public void ChangeTask(TaskInfo taskInfo)
        {
            ChangeTask(taskInfo.Identifier);
        }

        /// <summary>
        /// Non-positive identifiers are ignored, and an unauthenticated station first tries
        /// OpenSession(true). Example: with current task 7, switching to 9 calls DetachTask(7);
        /// with current task 0 and process p, it calls DetachProcess(p); switching from 9 to 9
        /// detaches nothing. The associated-task query afterwards refreshes currentTaskIdentifier.
        /// </summary>
        public void ChangeTask(long taskIdentifier)
        {
            if (taskIdentifier > 0)
            {
                log.Info(string.Format("Switching station to task {0}", taskIdentifier));

                if (!IsAuthenticated)
                    OpenSession(true);

                if (wsSessions != null && wsTasks != null && IsAuthenticated)
                {
                    //Cleanup state
                    if (currentTaskIdentifier > 0 &&
                        taskIdentifier != currentTaskIdentifier)
                    {
                        wsTasks.DetachTask(currentTaskIdentifier);
                        currentProcessId = null;
                    }
                    else if (currentTaskIdentifier == 0 &&
                             !string.IsNullOrEmpty(currentProcessId))
                    {
                        wsTasks.DetachProcess(currentProcessId);
                        currentProcessId = null;
                    }

                    wsTasks.StartEncodingTask(taskIdentifier);
                    wsTasks.GetAssociatedTasksAsync();
                }
            }
        }

        /// <summary>
        /// Detaches any known process before starting one from the token. Unlike ChangeTask, it
        /// does not request the associated task afterwards.
        /// </summary>
        public void ChangeToken(string token)
        {
            log.Info(string.Format("Switching station to token {0}", token));

            if (!IsAuthenticated)
                OpenSession(true);

            if (wsSessions != null && wsTasks != null && IsAuthenticated)
            {
                //Cleanup state
                if (!string.IsNullOrEmpty(currentProcessId))
                {
                    wsTasks.DetachProcess(currentProcessId);
                    currentProcessId = null;
                }

                wsTasks.StartEncodingProcess(token);
            }
        }

        /// <summary>
        /// Detaches the current task when a different one is requested, leaving currentProcessId as
        /// it is. It copies the dictionary into FieldValue pairs in enumeration order and returns
        /// null when no values are given.
        /// </summary>
        private FieldValue[] CleanupTask(long taskId, IDictionary<string, object> applyFieldValues)
        {
            //Cleanup state
            if (currentTaskIdentifier > 0 &&
                taskId != currentTaskIdentifier)
            {
                wsTasks.DetachTask(currentTaskIdentifier);
            }

            FieldValue[] values = null;
            if (applyFieldValues != null)
            {
                values = new FieldValue[applyFieldValues.Count];
                var index = 0;
                foreach (var pair in applyFieldValues)
                {
                    values[index] = new FieldValue(pair.Key, pair.Value);
                    index = index + 1;
                }
            }

            return values;
        }

        public void EncodeOnCard(long taskId, IDictionary<string, object> applyFieldValues)
        {
            if (wsSessions != null && wsTasks != null && IsAuthenticated)
            {
                FieldValue[] values = CleanupTask(taskId, applyFieldValues);
                wsTasks.StartEncodeOnCard(taskId, values);
                wsTasks.GetAssociatedTasksAsync();
            }
        }

        public void EncodeSingleCard(long taskId, IDictionary<string, object> applyFieldValues)
        {
            if (wsSessions != null && wsTasks != null && IsAuthenticated)
            {
                FieldValue[] values = CleanupTask(taskId, applyFieldValues);
                wsTasks.StartEncodeSingleCard(taskId, values);
                wsTasks.GetAssociatedTasksAsync();
            }
        }
        #endregion

        #region Encoding management

        /// <summary>
        /// Looks up the context under the dictionary's lock. An unknown identifier throws rather
        /// than returning null.
        /// </summary>
        public EncodingContext GetEncodingContext(string contextID)
        {
            lock (encodingContexts)
            {
                if (encodingContexts.ContainsKey(contextID))
                {
                    return encodingContexts[contextID];
                }
            }

            throw new Exception(string.Format("Unknown encoding context ID `{0}`", contextID));
        }

        /// <summary>
        /// Returns an empty string when the context has no device.
        /// </summary>
        public string GetReaderAliasFromCardContext(string contextID)
        {
            EncodingContext encodingContext = GetEncodingContext(contextID);
            if (encodingContext != null && encodingContext.EncodingDevice != null)
            {
                return encodingContext.EncodingDevice.Config.Alias;
            }

            return string.Empty;
        }

		#endregion

        #region IWS_Client Members

        /// <summary>
        /// Acts only while wsSessions is set. UninitWS clears wsSessions before disconnecting the
        /// proxies, so a close reported after that point is ignored.
        /// </summary>
        public void NotifyConnectionClosed(Type serviceType)
        {
            //We are not connected anymore
            if (wsSessions != null)
            {
                OnServerConnectionFailed();

                try
                {
                    ReconnectToServer();
                }
                catch (Exception e)
                {
                    log.Error("Server reconnection failed.", e);
                }
            }
        }

        public void DisplayError(string message)
        {
            OnErrorNotified(message);
        }

        //Not supported in the desktop API
		public void CreateUserCompleted(long[] userId) { }
        public void UpdateUserStatusCompleted(bool updated) { }
        public void UpdatePasswordCompleted(bool updated) { }
        public void CreateTaskCompleted(long taskId) { }
        public void UpdateTaskCompleted(long taskId) { }
        public void RemoveTaskCompleted(bool removed) { }
        public void TransferGroupOwnershipCompleted(bool result) { }
        public void AddToGroupCompleted(bool result) { }
        public void RemoveFromGroupCompleted(bool result) { }
        public void DeleteGroupCompleted(bool result) { }
        public void GetUserIdCompleted(long userId) { }
        public void GetApiKeyCompleted(string apikey) { }
        public void GetUserApiKeyCompleted(string apikey) { }
        public void CreateGroupCompleted(long groupId) { }

        #endregion
    }
}
