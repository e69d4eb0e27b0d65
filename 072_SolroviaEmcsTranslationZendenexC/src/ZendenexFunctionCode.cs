namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Values are spread across numbered bands with gaps, not single bits, so they must not be
    /// OR-combined. Each member after an explicit value counts up by one from it. Inserting or
    /// reordering a member shifts every later implicit code until the next explicit value.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Enum is not meant to be flags.")]
    public enum ZendenexFunctionCode
    {
        /// <summary>
        /// The first band runs 0 to 5. Value 6 is left out, so no member maps to it.
        /// </summary>
        LocalAlarmEvent,
        ExternalAlarmSetEvent,
        ExternalAlarmResetEvent,
        InternalAlarmSetEvent,
        InternalAlarmResetEvent,
        CardAccessAlarmEvent,

        /// <summary>
        /// Restarts at 7, so this band runs 7 (PendingAlarmSetEvent) to 54 (MessageToKeypad).
        /// </summary>
        PendingAlarmSetEvent = 7,
        PendingAlarmResetEvent,
        ExternalPointIsolateEvent,
        ExternalPointDeisolateEvent,
        InternalPointIsolateEvent,
        InternalPointDeisolateEvent,
        RtuStatusReport,
        ManNumberReport,
        OutputReport,
        CommunicationsAlarmSetEvent,
        CommunicationsAlarmResetEvent,
        NetworkAlarmSetEvent,
        NetworkAlarmResetEvent,
        NetworkStatusReport,
        SystemCommand,
        TimeSetCommand,
        ExternalPointIsolate,
        ExternalPointDeisolate,
        InternalPointIsolate,
        InternalPointDeisolate,
        UploadAlarmParameters,
        DownloadAlarmParameters,
        UploadCommunicationsParameters,
        DownloadCommunicationsParameters,
        OutputOnOrIsolate,
        OutputOffOrDeisolate,
        RequestRtuVersion,
        UploadUserIds,
        DownloadUserIds,
        RequestInputFilterTransfer,
        DownloadInputFilterDelays,
        RequestErrorStatistics,
        RequestTimeScheduleTransfer,
        DownloadTimeSchedule,
        RequestTemporaryId,
        DownloadTemporaryId,
        RtuReportCutoff,
        RequestSpecialVocabularyTransfer,
        DownloadSpecialVocabulary,
        RtuDiagnosticFunction,
        UploadPointStatus,
        HeartbeatMessage,
        UploadConfigUsingStreaming,
        DownloadConfigUsingStreaming,
        RequestSoftwareUsingStreaming,
        DownloadSoftwareUsingStreaming,
        StoreMasterCode,
        /// <summary>
        /// MessageToKeypad is 54. A member added after it would take 55, which the explicit 56
        /// below leaves unassigned.
        /// </summary>
        MessageToKeypad,

        // skip 55:
        RemotePanelCommand = 56,
        /// <summary>
        /// Continues from 56, so SetMasterKeyCommand is 57 and RtuToRtuMessage ends this band at
        /// 70. Values 71 to 95 are unassigned.
        /// </summary>
        SetMasterKeyCommand,
        RequestExtraParameterTransfer,
        DownloadExtraParameters,
        RequestStatusUsingStreaming,
        ProgramNewRtuAddress,
        StreamingControlToRtu,
        RequestSetTimeZone,
        CommandToFromDisasterSystem,
        DownloadTrendBmsData,
        DownloadBranchInformation,
        UploadConfig,
        DownloadConfig,
        DownloadGmsDataToWorkstation,
        RtuToRtuMessage,

        // Encompass Nest Commands:
        ActivateBranchAccount = 96,
        /// <summary>
        /// Continues from 96. GmsInterServerCommunications ends this band at 120, and 121 to 127
        /// are unassigned.
        /// </summary>
        DeactivateBranchAccount,
        MessageToAlarmPanel,
        RequestCpuDatabase,
        DownloadCpuDatabase,
        NetworkElementReportCutoff,
        NetworkDiagnosticFunctions,
        CpuNetworkCommand,
        RequestCpuParameters,
        DownloadCpuParameters,
        RequestCpuErrorStatistics,
        CpuNetworkLineCommands,
        CpuSetTimeCommand,
        DownloadStatusInformation,
        RequestCpuStatusInformation,
        SolroviaStreamingControlOrResponse,
        RequestBaseStationSoftwareTransfer,
        DownloadBaseStationSoftwareUsingStreaming,
        CpuConsoleCommandToGms,
        RequestElementConfiguration,
        DownloadElementConfiguration,
        RequestRtuBroadcastSoftwareDownload,
        BroadcastDownloadRtuSoftware,
        DownloadSerialNumber,
        GmsInterServerCommunications,

        /// <summary>
        /// This band runs 128 to 165 (PeopleCountInfo). Every code from here up has the high bit of
        /// a byte set.
        /// </summary>
        HighLevelRtuResponse = 128,
        RtuErrorStatus,
        UserCodes,
        InputFilterDelay,
        RtuStatus,
        RtuSerialNumbers,
        SoftwareVersionInfo,
        RtuStatusUsingStreaming,
        TimeSchedule,
        TemporaryIdCode,
        AlarmParameters,
        CommunicationsParameters,
        RtuAlarmReport,
        SpecialVocabulary,
        RtuDiagnostics,
        RtuBlockSizeParameters,
        PointStatus,
        HeartbeatResponse,
        ConfigVersionNumber,
        Configuration,
        Software,
        EncryptKeyChangeResponse,
        MasterKvc,
        StoredMessages,
        RtuDialBackInfo,
        ExtraParameters,
        StreamControlFromRtu,
        RtuSummaryStatus,
        RtuTimeZoneParameters,
        RemotePanelMessage,
        TrendBmsData,
        BranchInfo,
        ConfigurationParameters,
        ZoneUnmaskedStatus,
        GmsDataFromWorkstation,
        BmsInfo,
        ElevatorInfo,
        PeopleCountInfo,

        // Encompass Nest Responses:
        UploadCpuDatabase = 192,
        /// <summary>
        /// Continues from 192 to 206 (TextConfigurationResponse). Values 207 to 223 are unassigned.
        /// </summary>
        UploadCpuErrorStatistics,
        HighLevelNetworkResponse,
        NetworkAlarmReminderReport,
        UploadNetworkDiagnosticsData,
        UploadElementStatus,
        UploadCpuSoftwareVersionNumber,
        UploadSerialNumber,
        UploadOperatingParameters,
        NetworkElementStatusResponse,
        StreamingControlResponse,
        UploadSoftware,
        UploadElementConfiguration,
        MessageFromAlarmDiallerPanel,
        TextConfigurationResponse,

        /// <summary>
        /// Runs 224 to 228 (Solrovia8003Status). Every code, including NotUsed at 255, fits in one
        /// unsigned byte.
        /// </summary>
        RequestConfigurationTransfer = 224,
        RequestSoftwareTransfer,
        ReportIdChange,
        RequestBranchInformation,
        Solrovia8003Status,
        NotUsed = 255
    }
}
