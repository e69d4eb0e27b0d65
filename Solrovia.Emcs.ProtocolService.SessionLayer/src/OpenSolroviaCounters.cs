namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    using System.Diagnostics;

    using Solrovia.Emcs.ProtocolService.CommonProtocol;

    /// <summary>
    /// Performance counters for the OpenSolrovia Port.
    /// </summary>
    public sealed class OpenSolroviaCounters : PortPerformanceCategoryBase
    {
        #region Counter Name Constants

        /// <summary>
        /// Number of bytes received name constant.
        /// </summary>
        public const string BytesReceivedName = "BytesReceived";

        /// <summary>
        /// Number of bytes sent name constant.
        /// </summary>
        public const string BytesSentName = "BytesSent";
       
        /// <summary>
        /// Number of deserialisation errors name constant.
        /// </summary>
        public const string DeserializationError = "DeserializationError";

        /// <summary>
        /// Data transfer session, number of bad transfer Ids detected.
        /// </summary>
        public const string DataTransferBadTransferIdError = "DataTransfer.BadTransferIdError";

        /// <summary>
        /// Data transfer session, pointer error with the download stream.
        /// </summary>
        public const string DataTransferStreamPointerError = "DataTransfer.StreamPointerError";

        /// <summary>
        /// Data transfer session, a message was scheduled and timed-out.
        /// </summary>
        public const string DataTransferTimeoutError = "DataTransfer.TimeoutError";

        /// <summary>
        /// Data transfer session, all retries exhausted and no response received.
        /// </summary>
        public const string DataTransferNoResponseError = "DataTransfer.NoResponseError";

        /// <summary>
        /// Data transfer session exited abnormally.
        /// </summary>
        public const string DataTransferSessionAborted = "DataTransfer.SessionAborted";

        /// <summary>
        /// Data transfer request data size exceed protocol limits.
        /// </summary>
        public const string DataTransferDataSizeTooLarge = "DataTransfer.DataSizeTooLarge";

        /// <summary>
        /// Command session, number of bad session Ids detected.
        /// </summary>
        public const string CommandBadSessionIdError = "Command.BadSessionIdError";

        /// <summary>
        /// Command session, number of bad Command Ids detected.
        /// </summary>
        public const string CommandCommandIdError = "Command.CommandIdError";

        /// <summary>
        /// Command session, number of bad Response Ids detected.
        /// </summary>
        public const string CommandResponseIdError = "Command.ResponseIdError";

        /// <summary>
        /// Command session, a message was scheduled and timed-out.
        /// </summary>
        public const string CommandTimeoutError = "Command.TimeoutError";

        /// <summary>
        /// Command session, all retries exhausted and no response received.
        /// </summary>
        public const string CommandNoResponseError = "Command.NoResponseError";

        /// <summary>
        /// Command session exited abnormally.
        /// </summary>
        public const string CommandSessionAborted = "Command.SessionAborted";

        /// <summary>
        /// Command session Log-On operation failed.
        /// </summary>
        public const string CommandLogOnFailure = "Command.LogOnFailure";

        /// <summary>
        /// Event session number of bad Conversation Ids.
        /// </summary>
        public const string EventBadConversationIdError = "Event.BadConversationIdError";

        /// <summary>
        /// Event session number of bad Sequence Ids.
        /// </summary>
        public const string EventEventIdError = "Event.EventIdError";

        /// <summary>
        /// Event session number of bad Sequence Ids on Keep Alive messages.
        /// </summary>
        public const string EventKeepAliveIdError = "Event.KeepAliveIdError";

        /// <summary>
        /// Event session, a message was scheduled and timed-out.
        /// </summary>
        public const string EventTimeoutError = "Event.TimeoutError";

        /// <summary>
        /// Event session, all retries exhausted and no response received.
        /// </summary>
        public const string EventNoResponseError = "Event.NoResponseError";

        /// <summary>
        /// Event session exited abnormally.
        /// </summary>
        public const string EventSessionAborted = "Event.SessionAborted";

        /// <summary>
        /// Event session unrecognized message format.
        /// </summary>
        public const string EventUnrecognizedDataFormat = "Event.UnrecognizedDataFormat";

        /// <summary>
        /// Number of data synchronization error events name constant.
        /// </summary>
        public const string ReceiveSyncErrorsName = "ReceiveSyncErrors";

        /// <summary>
        /// Number of Message Authentication errors name constant.
        /// </summary>
        public const string MacErrorsName = "MacErrors";

        /// <summary>
        /// Number of other errors name constant.
        /// </summary>
        public const string OtherErrorsName = "OtherErrors";

        /// <summary>
        /// Number of blacklisted Controller name constant.
        /// </summary>
        public const string BlacklistedControllerName = "BlacklistedController";

        /// <summary>
        /// Number of unrecognized Controller name constant.
        /// </summary>
        public const string UnrecognizedControllerName = "UnrecognizedController";
        #endregion

        /// <summary>
        /// Counter creation data.
        /// </summary>
        private readonly CounterCreationData[] counterCreationData = new CounterCreationData[]
                                                                         {
                                                                          new                  CounterCreationData(BytesReceivedName, "Number of bytes received on the Open Solrovia port.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(BytesSentName, "Number of bytes sent on the Open Solrovia port.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(DeserializationError, "Number of deserialization errors on the Open Solrovia port.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(DataTransferBadTransferIdError, "Number of bad transfer ID errors on the Open Solrovia port.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(DataTransferStreamPointerError, "Error with the open solrovia data transfer stream pointer.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(DataTransferTimeoutError, "No response received within the timeout for the open solrovia data transfer.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(DataTransferNoResponseError, "No response received after retries for the open solrovia data transfer.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(DataTransferSessionAborted, "Open solrovia data transfer session abnormally terminated.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(DataTransferDataSizeTooLarge, "Open solrovia data transfer session data size is too large.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(CommandBadSessionIdError, "Error with the open solrovia command session ID.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(CommandCommandIdError, "Error with the open solrovia command Command Id.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(CommandResponseIdError, "Error with the open solrovia command Response Id.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(CommandTimeoutError, "No response received within the timeout for the open solrovia command.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(CommandNoResponseError, "No response received after retries for the open solrovia command.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(CommandSessionAborted, "Open solrovia command session abnormally terminated.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(CommandLogOnFailure, "Open solrovia command session refused by Controller.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(EventBadConversationIdError, "Error with the open solrovia event conversation ID.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(EventEventIdError, "Error with the open solrovia event Sequence Id.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(EventKeepAliveIdError, "Error with the open solrovia event Keep Alive Sequence Id.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(EventTimeoutError, "No response received within the timeout for the open solrovia event.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(EventNoResponseError, "No response received after retries for the open solrovia event.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(EventSessionAborted, "Open solrovia event session abnormally terminated.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(EventUnrecognizedDataFormat, "Open solrovia event session data format unrecognized.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(ReceiveSyncErrorsName, "Number of data synchronisation errors on the OpenSolrovia connection.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(MacErrorsName, "Number of Message Authentication errors on the OpenSolrovia port.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(OtherErrorsName, "Number of other errors on the OpenSolrovia port.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(BlacklistedControllerName, "Number of blacklisted controller connection attempts.", PerformanceCounterType.NumberOfItems64),
                                                                          new                  CounterCreationData(UnrecognizedControllerName, "Number of unrecognized controller connection attempts.", PerformanceCounterType.NumberOfItems64)
                                                                         };

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSolroviaCounters"/> class.
        /// </summary>
        public OpenSolroviaCounters()
            : base(true)
        {
            // Counters are zeroed on construction because NumberOfItems64 counters keep their raw
            // values in the shared category, and leftover totals from an earlier instance would
            // otherwise carry into this one.
            this.ResetAllCounters();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSolroviaCounters"/> class.
        /// Constructor for testing.
        /// </summary>
        /// <param name="initialize">
        /// The initialize.
        /// </param>
        public OpenSolroviaCounters(bool initialize)
            : base(initialize)
        {
            // The flag is passed straight to the base class, which decides whether the category is
            // set up; the reset still runs whatever the flag says, so both constructors start from
            // zero.
            this.ResetAllCounters();
        }
        #region PerformanceCategoryBase inherited members

        /// <summary>
        /// Gets the counter creation data.
        /// </summary>
        protected override CounterCreationData[] CounterCreationData
        {
            // Every entry uses NumberOfItems64, so each counter is a plain 64-bit running total
            // and not a rate; byte counts can grow past the 32-bit range on a long-lived
            // connection without wrapping.
            get
            {
                // The base class builds the category from this array, so every name returned by
                // the counter name properties here must have a matching entry, and each name must
                // appear only once or category creation fails.
                return this.counterCreationData;
            }
        }

        /// <summary>
        /// Gets the category counter name.
        /// </summary>
        /// <value>The name of the category counter.</value>
        public override string CategoryName
        {
            get
            {
                // The category name extends whatever the base class returns, so these counters sit
                // in their own category beside those of other ports; renaming the suffix creates a
                // separate category and leaves counters recorded under the old name behind.
                return base.CategoryName + ".OpenSolrovia";
            }
        }


        /// <summary>
        /// Gets the counter name for the number of bytes received.
        /// </summary>
        public override string BytesReceivedCounterName
        {
            get
            {
                return BytesReceivedName;
            }
        }

        /// <summary>
        /// Gets the counter name for the number of bytes sent.
        /// </summary>
        public override string BytesSentCounterName
        {
            get
            {
                return BytesSentName;
            }
        }

        /// <summary>
        /// Gets the read error counter name.
        /// </summary>
        /// <value>The read error counter name.</value>
        public override string ReadErrorCounterName
        {
            get
            {
                // Returning an empty name tells the base class this port has no separate read
                // error counter; protocol receive failures are counted by the specific
                // DataTransfer, Command and Event counters instead.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the write error counter name.
        /// </summary>
        /// <value>The write error counter name.</value>
        public override string WriteErrorCounterName
        {
            get
            {
                // As with reads, an empty name means no write error counter is registered for this
                // port, so none appears in the counter creation data.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the other error counter name.
        /// </summary>
        /// <value>The other error counter name.</value>
        public override string OtherErrorCounterName
        {
            get
            {
                // This must name a counter that is present in the creation data array; the
                // "OtherErrors" entry is what makes the base class's other-error counter exist in
                // this category.
                return OtherErrorsName;
            }
        }
        #endregion

    }
}
