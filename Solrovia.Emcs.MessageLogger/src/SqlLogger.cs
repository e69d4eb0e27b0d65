namespace Solrovia.Emcs.MessageLogger
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using Solrovia.Diagnostics;
    using Solrovia.Emcs.MessageLogger.Configuration;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;
    using Solrovia.Server.Configuration;
    using Solrovia.Threading;

    /// <summary>
    /// Logs messages to the configured SQL server.
    /// </summary>
    public class SqlLogger : IDisposable, ISqlLogger
    {
        /// <summary>
        /// Specifies the range of exceptions that can potentially occur when formatting a Log4Net message.
        /// </summary>
        internal enum ExceptionType
        {
            /// <summary>The critical.</summary>
            Critical, 

            /// <summary>The config.</summary>
            Config, 

            /// <summary>The database.</summary>
            Database, 

            /// <summary>The ack sender.</summary>
            AckSender, 

            /// <summary>The process message.</summary>
            ProcessMessage,
        }

        /// <summary>
        /// Specifies the range of message categories for logging to Log4Net.
        /// </summary>
        internal enum Log4NetType
        {
            /// <summary>The info.</summary>
            Info, 

            /// <summary>The warn.</summary>
            Warn, 

            /// <summary>The error.</summary>
            Error, 

            /// <summary>The fatal.</summary>
            Fatal,
        }

        /// <summary>
        /// The NOT allowed to pass regex.  This regex is used by the SOLROVIA code to prevent any messages from and to the Logger
        /// and also for any router messages from being logged by the Logger.
        /// </summary>
        public static readonly string LoggerMessageMatch =
            @"(^messageType=(Event|Command|Response|System);.*logicalSourceAddress=\d+," + NodeType.Logger + ",)" +
            "|route=[1-9]";

        /// <summary>
        /// The max num sql retry attempts.
        /// </summary>
        private const int MAX_NUM_SQL_WRITE_ATTEMPTS = 2;

        /// <summary>
        /// The sql retry interval.
        /// </summary>
        private const int SQL_RETRY_INTERVAL = 5; // millseconds

        /// <summary>
        /// The log.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The logger address.  The source address for an ACK that the Logger returns.
        /// </summary>
        private static readonly LogicalAddress loggerAddress = new LogicalAddress(ComponentIdentification.Current.SystemId, NodeType.Logger);

        /// <summary>
        /// The number messages to receive.
        /// </summary>
        internal int NumMessagesToReceive;

        /// <summary>
        /// The disposed.
        /// </summary>
        internal int Disposed;

        /// <summary>
        /// The performance category.
        /// </summary>
        internal MessageLoggerPerformanceCategory PerformanceCategory;

        /// <summary>
        /// The connection string.
        /// </summary>
        internal string ConnectionString;

        /// <summary>
        /// The is local mode.
        /// </summary>
        private bool isLocalMode;

        /// <summary>
        /// The data access.
        /// </summary>
        private LoggerDataAccess dataAccess;

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlLogger"/> class.
        /// </summary>
        /// <param name="serverUId">The server UID.</param>
        public SqlLogger(string serverUId)
        {
            // ServerUId is stored with every inserted message and used as the key for saved state
            // data.
            this.ServerUId = serverUId;

            this.PerformanceCategory = new MessageLoggerPerformanceCategory();

            if (this.PerformanceCategory != null)
            {
                // Set every counter here to make sure they get created in the perf monitor now.
                this.PerformanceCategory.SetRawValue("#MessagesReceived", PerfCounterInstanceType.Global, 0);
                // These names are the ones later used with Increment, so creating them here means
                // they show up at zero before the first message.
                this.PerformanceCategory.SetRawValue("#MessagesReceived/sec", PerfCounterInstanceType.Global, 0);
                this.PerformanceCategory.SetRawValue("#ACKMessagesSent", PerfCounterInstanceType.Global, 0);
                this.PerformanceCategory.SetRawValue("#ACKMessagesSent/sec", PerfCounterInstanceType.Global, 0);
                this.PerformanceCategory.SetRawValue("#BulkCopyRetries", PerfCounterInstanceType.Global, 0);
                this.PerformanceCategory.SetRawValue("#FilteredMessages", PerfCounterInstanceType.Global, 0);
                this.PerformanceCategory.SetRawValue("#FilteredMessages/sec", PerfCounterInstanceType.Global, 0);
                this.PerformanceCategory.SetRawValue("#Duplicates", PerfCounterInstanceType.Global, 0);
                this.PerformanceCategory.SetRawValue("#Duplicates/Sec", PerfCounterInstanceType.Global, 0);
                this.PerformanceCategory.SetRawValue("#Messages Logged", PerfCounterInstanceType.Global, 0);
                this.PerformanceCategory.SetRawValue("#Messages Logged/sec", PerfCounterInstanceType.Global, 0);
                this.PerformanceCategory.SetRawValue("#Attributes Logged", PerfCounterInstanceType.Global, 0);
                this.PerformanceCategory.SetRawValue("#Attributes Logged/sec", PerfCounterInstanceType.Global, 0);
            }
        }

        /// <summary>
        /// Occurs when [message to publish].
        /// </summary>
        public event EventHandler<IMessage> MessageToPublish;

        /// <summary>
        /// Gets or sets a value indicating whether [performance counter enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [performance counter enabled]; otherwise, <c>false</c>.
        /// </value>
        internal bool PerfCounterEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is local mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is local mode; otherwise, <c>false</c>.
        /// </value>
        public bool IsLocalMode
        {
            // Local mode only affects whether ACKs are published; messages are still logged.
            get { return this.isLocalMode; }
            set { this.isLocalMode = value; }
        }

        /// <summary>
        /// Gets the server UID.
        /// </summary>
        /// <value>The server UID.</value>
        public string ServerUId { get; private set; }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Start()
        {
            this.Initialize();
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public void Stop()
        {
        }

        /// <summary>
        /// Processes the current message.
        /// </summary>
        /// <param name="message">The message being passed to the logger from the main application.</param>
        /// <param name="stateData">Any state data, which needs to be saved.</param>
        /// <returns>
        /// Message database ID
        /// </returns>
        public long ProcessCurrentMessage(IMessage message, string stateData)
        {
            // -1 means nothing was stored: either the input is not a Message or it is marked
            // DoNotLog.
            long id = -1;

            var m = message as Message;
            if (m != null)
            {
                // Log this message only if we aren't suppressing it.
                if (m.DoNotLog)
                {
                    // Send the ACK nonetheless!
                    this.sendAckIfRequired(m);
                    id = -1;
                }
                else
                {
                    // The ACK is sent only after the insert returns, so for an event the sender's
                    // ACK follows storage. If storage fails, the process is killed before any ACK
                    // goes out.
                    id = this.logMessageToDatabase(m, stateData);

                    // Send an ACK to this guy that we got his EventMessage.
                    this.sendAckIfRequired(m);
                }
            }

            return id;
        }

        /// <summary>
        /// Loads the message  backlog from the given id, not inclusive.
        /// </summary>
        /// <param name="fromMessageId">From message id.</param>
        /// <returns>
        /// A list of KeyValuePairs that make up database id and messages.
        /// </returns>
        public System.Collections.Generic.IList<System.Collections.Generic.KeyValuePair<long, IMessage>> LoadMessageBacklog(long fromMessageId)
        {
            // dataAccess is null until Start has run, so this and the other data calls need Start
            // first.
            DataTable dataTable = this.dataAccess.GetMessages(fromMessageId);

            // Create the message list.
            return
                dataTable.Rows.Cast<DataRow>().Select(
                    r => new System.Collections.Generic.KeyValuePair<long, IMessage>((long)r["Id"], ((byte[])r["MessageBlob"]).DeserializeMessageUsingAsn1DerFormatter())).ToList();
        }

        /// <summary>
        /// Saves the state data.
        /// </summary>
        /// <param name="stateData">The state data.</param>
        public void SaveStateData(string stateData)
        {
            // State data is saved under this instance's ServerUId, the same id stored with each
            // logged message.
            this.dataAccess.SaveStateData(this.ServerUId, stateData);
        }

        /// <summary>
        /// Gets the message sentinels.
        /// </summary>
        /// <returns>Datatable of results.</returns>
        public DataTable GetMessageSentinels()
        {
            return this.dataAccess.GetSolroviaStatus();
        }

        /// <summary>
        /// Gets the last message id.
        /// </summary>
        /// <returns>The last message id.</returns>
        public long GetLastMessageId()
        {
            return this.dataAccess.GetLastMessageId();
        }

        /// <summary>
        /// Initializes the message logger beginning sending messages.
        /// </summary>
        internal void Initialize()
        {
            // The configuration must be read first, because LoggerDataAccess is built from
            // ConnectionString.
            this.getStartupConfigInfo();

            this.dataAccess = new LoggerDataAccess(this.ConnectionString);
        }

        /// <summary>
        /// Sends the ACK.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        internal void SendACK(ResponseMessage msg)
        {
            // Don't try to send an ACK if the message sent in is null (probably a message we don't care about).
            if (!this.IsLocalMode && msg != null && this.Disposed != 1)
            {
                // Nothing is published in local mode, for a null message, or once Dispose has set
                // Disposed to 1.
                this.notify(msg);
                if (this.PerfCounterEnabled)
                {
                    // These names must match the ones zeroed in the constructor exactly, or a
                    // different counter is updated.
                    this.PerformanceCategory.Increment("#ACKMessagesSent", PerfCounterInstanceType.Global);
                    this.PerformanceCategory.Increment("#ACKMessagesSent/sec", PerfCounterInstanceType.Global);
                }
            }
        }

        /// <summary>
        /// Gets the ack message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>EventAcknowledge message.</returns>
        private static ResponseMessage getAckMessage(EventMessage message)
        {
            // The ACK carries the event's UniqueId and SequenceNumber so the sender can match it
            // to the event. It is marked DoNotLog so that, if it comes back through
            // ProcessCurrentMessage, it is not stored.
            return new EventAcknowledge(loggerAddress, message.LogicalSourceAddress, message.UniqueId)
                {
                    ResponseSequenceNumber = message.SequenceNumber,
                    ProtocolServiceDestination = message.ProtocolServiceSource,
                    DoNotLog = true
                };
        }

        /// <summary>
        /// Sends the ACK if required.
        /// </summary>
        /// <param name="message">The message.</param>
        private void sendAckIfRequired(Message message)
        {
            if (message.Type == MessageType.Event)
            {
                // The cast relies on every message of type Event being an EventMessage. Other
                // types never get an ACK.
                this.SendACK(getAckMessage((EventMessage)message));
            }
        }

        /// <summary>
        /// Logs this message to the database.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="messagesProcessed">The state data to save with the message.</param>
        /// <returns>Logged record ID.</returns>
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        private long logMessageToDatabase(Message message, string messagesProcessed)
        {
            long id = 0;

            // Non-event messages keep DBNull.Value, so these columns are written as SQL NULL
            // rather than as 0.
            object eventCode = DBNull.Value;
            object eventLocalNodeId = DBNull.Value;
            object eventLocalObjectId = DBNull.Value;

            // The blob is serialized once, outside the retry loop, so retries resend the same
            // bytes.
            byte[] bytes = message.SerializeMessageUsingAsn1DerFormatter();

            if (message.Type == MessageType.Event)
            {
                var eventMessage = message as EventMessage;
                // Node and object ids are only filled in for IOContainer event addresses. A null
                // EventAddress leaves them NULL but still records the event code.
                if (eventMessage.EventAddress != null && eventMessage.EventAddress.NodeType == NodeType.IOContainer)
                {
                    eventLocalNodeId = (int)eventMessage.EventAddress.NodeId;
                    eventLocalObjectId = (long)eventMessage.EventAddress.ObjectId;
                }

                // Convert.ToInt32 stores the enum's numeric value, not its name.
                eventCode = Convert.ToInt32(eventMessage.EventTypeEnum);
            }

            // Each attempt counts as failed when InsertNewMessage returns 0. With
            // MAX_NUM_SQL_WRITE_ATTEMPTS = 2 and SQL_RETRY_INTERVAL = 5, a message that never
            // stores costs two inserts and two 5 ms sleeps, about 10 ms, before the fatal log. The
            // sleep also runs after the last failed attempt.
            for (int i = 0; i < MAX_NUM_SQL_WRITE_ATTEMPTS && id == 0; i++)
            {
                // LoggedTime is reset on every attempt, so the time passed to the insert is the
                // time of the attempt that actually wrote the row.
                message.LoggedTime = DateTime.UtcNow;

                id = this.dataAccess.InsertNewMessage(
                    message.GetType().Name, 
                    message.LoggedTime, 
                    bytes, 
                    eventCode, 
                    eventLocalNodeId, 
                    eventLocalObjectId,
                    this.ServerUId,
                    messagesProcessed);

                if (id == 0)
                {
                    Thread.Sleep(SQL_RETRY_INTERVAL);
                }
            }

            // The loop leaves id at 0 only when every attempt failed. The process is then killed
            // so it does not go on accepting messages it cannot store.
            if (id == 0)
            {
                // Exited loop without a success.
                log.FatalFormat(LoggerEvents.LoggerOverloadedSuicide, "Exceeded number of attempts={0}", MAX_NUM_SQL_WRITE_ATTEMPTS);

                // Kill the Logger
                ProcessorBase.PerformSuicide();
            }

            return id;
        }

        /// <summary>
        /// Gets the startup configuration information.
        /// </summary>
        private void getStartupConfigInfo()
        {
            // Take our setting out of the app.config and put it in a property, since we may want to put it somewhere else later.
            if (ConfigurationManager.ConnectionStrings["Log"] == null)
            {
                log.Fatal(
                    LoggerEvents.MissingConnectionString,
                    "'Log' connectionString is missing from the config file." + Environment.NewLine + Environment.StackTrace);

                // Kill the Logger
                ProcessorBase.PerformSuicide();
            }

            // The connection string is read from the "Log" entry, the same name checked above.
            this.ConnectionString = ConfigurationManager.ConnectionStrings["Log"].ConnectionString;

            // This flag controls whether SendACK updates the ACK counters.
            this.PerfCounterEnabled = MessageLoggerSection.Current.PerformanceCounterEnabled;
        }

        /// <summary>
        /// Notifies the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        private void notify(IMessage message)
        {
            // The handler is copied first so that an unsubscribe between the null check and the
            // call cannot leave a null delegate to invoke.
            EventHandler<IMessage> handler = this.MessageToPublish;
            if (handler != null)
            {
                handler(this, message);
            }
        }

        #region Dispose

        /// <summary>
        ///   Finalizes a raw instance of the <see cref = "SqlLogger" /> class before it is reclaimed for garbage collection.
        /// </summary>
        /// <remarks>
        ///   Implementing a finalizer is not required. This class is only finalizable to use as a last measure 
        ///   safety-net in case this class has not been disposed by the consumer of this class. In any
        ///   other scenario <see cref = "Dispose()" /> method should be called on an instance of this class.
        /// </remarks>
        ~SqlLogger()
        {
            // This runs only when Dispose was never called, because Dispose suppresses
            // finalization.
            this.Dispose(false);
        }

        /// <summary>
        ///   Performs the default life-cycle management tasks of an object that
        ///   implements the <see cref = "IDisposable" /> interface.
        /// </summary>
        public void Dispose()
        {
            // The Dispose method call must not explicitly re-finalize the object because the object's 
            // finalizer was suppressed by the call to SuppressFinalize during the initial call 
            // to Dispose. In addition, due the System.GC.ReRegisterForFinalize method, 
            // an object may be finalized more than once, so the Finalize method must guard 
            // against code that is run more than once. Either of these conditions can occur if 
            // an object's Dispose method is called multiple times
            this.Dispose(true);
            // Finalization is suppressed only after Dispose(true) returns.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="SqlLogger"/> class.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> is disposing.</param>
        private void Dispose(bool disposing)
        {
            // multiple Dispose may prove problematic when nested.  Only let one of the Dispose calls below.
            if (Interlocked.CompareExchange(ref this.Disposed, 1, 0) == 1)
            {
                // CompareExchange lets only the first Dispose call or finalizer run proceed. Any
                // later call returns here, and SendACK then stops publishing.
                return;
            }

            // The finalizer passes false, so managed objects are only released on an explicit
            // Dispose.
            if (disposing)
            {
                // Release managed resources.
                if (this.PerformanceCategory != null)
                {
                    if (this.dataAccess != null)
                    {
                        // dataAccess is only disposed inside this check, so it is released only
                        // while PerformanceCategory is still set.
                        this.dataAccess.Dispose();
                    }

                    this.PerformanceCategory.Dispose();
                    // Clearing the reference keeps a later check from disposing the category
                    // twice.
                    this.PerformanceCategory = null;
                }
            }
        }
        #endregion
    }
}
