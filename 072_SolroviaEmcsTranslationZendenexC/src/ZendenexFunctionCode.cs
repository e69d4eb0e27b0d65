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
        IsolateExternalPoint,
        DeisolateExternalPoint,
        IsolateDevice,
        DeisolateDevice,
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
        NotUsed = 255,

        /// <summary>
        /// The names the message, command, event and response classes use. Most are other names
        /// of the codes above, as the message builder's table pairs them with their classes. The
        /// codes that have no counterpart above take unassigned codes of their band.
        /// </summary>
        Invalid = 0,
        Unknown = NotUsed,
        LocalAlarm = LocalAlarmEvent,
        ExternalAlarmSet = ExternalAlarmSetEvent,
        ExternalAlarmReset = ExternalAlarmResetEvent,
        InternalAlarmSet = InternalAlarmSetEvent,
        InternalAlarmReset = InternalAlarmResetEvent,
        RtuAlarm = 6,
        PendingAlarmSet = PendingAlarmSetEvent,
        PendingAlarmReset = PendingAlarmResetEvent,
        ExternalPointIsolate = ExternalPointIsolateEvent,
        ExternalPointDeisolate = ExternalPointDeisolateEvent,
        InternalPointIsolate = InternalPointIsolateEvent,
        InternalPointDeisolate = InternalPointDeisolateEvent,
        CommunicationsAlarmSet = CommunicationsAlarmSetEvent,
        CommunicationsAlarmReset = CommunicationsAlarmResetEvent,
        NetworkAlarmSet = NetworkAlarmSetEvent,
        NetworkAlarmReset = NetworkAlarmResetEvent,

        // RTU commands
        System = SystemCommand,
        Writeeeprom = SystemCommand,
        SetTime = TimeSetCommand,
        CommParameterRequest = UploadCommunicationsParameters,
        RequestCommunicationParametersCommand = UploadCommunicationsParameters,
        DownloadCommParameters = DownloadCommunicationsParameters,
        DownloadCommunicationParametersCommand = DownloadCommunicationsParameters,
        ActivateOrIsolateOutput = OutputOnOrIsolate,
        DeactivateOrDeisolateOutput = OutputOffOrDeisolate,
        RequestFirmwareVersion = RequestRtuVersion,
        RequestFirmwareVersionCommand = RequestRtuVersion,
        DownloadUserIdRequest = DownloadUserIds,
        DownloadUserIdsCommand = DownloadUserIds,
        RtuDiagnosticFunctionResponse = RtuDiagnosticFunction,
        StreamedConfigurationTransaction = UploadConfigUsingStreaming,
        StreamedConfigurationTransferBlock = DownloadConfigUsingStreaming,
        SendMessageToKeypad = MessageToKeypad,
        SetMasterKey = SetMasterKeyCommand,
        InterrogateRtu = RequestStatusUsingStreaming,
        RequestRtuStatusUsingStreamingCommand = RequestStatusUsingStreaming,
        PromGetStrmCtlToRTU = StreamingControlToRtu,
        ToFromDisaster = CommandToFromDisasterSystem,
        RequestConfiguration = UploadConfig,
        RequestConfigurationCommand = UploadConfig,
        DownloadConfiguration = DownloadConfig,
        DownloadConfigurationCommand = DownloadConfig,
        RtuDownloadGmsData = DownloadGmsDataToWorkstation,
        RtuToRtu = RtuToRtuMessage,
        GetRtuAlarms = 71,
        RequestRtuAddressCommand = 72,

        // Base station commands
        ActivateRtuAccount = ActivateBranchAccount,
        LineCardActivateRtuAccountCommand = ActivateBranchAccount,
        NipDeactivateRtuAccountCommand = DeactivateBranchAccount,
        DeviceProtocolCommand = MessageToAlarmPanel,
        CpuDatabase = RequestCpuDatabase,
        BaseRequestCpuDatabase = RequestCpuDatabase,
        BaseDownloadCpuDatabase = DownloadCpuDatabase,
        CpuRtuCommand = CpuNetworkLineCommands,
        CpuRequestRtuCommunicationsStatusCommand = CpuNetworkLineCommands,
        CpuSetTime = CpuSetTimeCommand,
        LineCardDownloadStatusInformation = DownloadStatusInformation,
        NipStatusReportCommands = DownloadStatusInformation,
        CpuRequestStatusInformationCommand = RequestCpuStatusInformation,
        GetBaseStationStatus = 121,

        // RTU responses
        HighLevelResponse = HighLevelRtuResponse,
        ThirdPartyPanelStatusResponse = RtuStatus,
        SerialNumberResponse = RtuSerialNumbers,
        FirmwareVersionResponse = SoftwareVersionInfo,
        RtuFirmwareVersionResponse = SoftwareVersionInfo,
        RtuStatusResponse = RtuStatusUsingStreaming,
        CommunicationParametersResponse = CommunicationsParameters,
        GetCommunicationsParametersCommandResponse = CommunicationsParameters,
        RtuAlarmReminderReport = RtuAlarmReport,
        ConfigurationResponse = Configuration,
        PromPutStrmCtlFm = StreamControlFromRtu,
        StreamControlCommandFromRtu = StreamControlFromRtu,
        GetTimeZonesCommandResponse = RtuTimeZoneParameters,
        RtuUploadGmsData = GmsDataFromWorkstation,
        AcknowledgeRtuAlarm = 166,
        ReadHardwareInventory,
        ReadIoDigitalByteStatus,
        RtuAddressResponse,
        RtuFullStatus,

        // Base station responses and alarms
        BaseUploadDatabase = UploadCpuDatabase,
        CcuUploadDatabaseResponse = UploadCpuDatabase,
        NipUploadDatabaseResponse = UploadCpuDatabase,
        NetworkElementStatus = NetworkElementStatusResponse,
        NetworkStatusResponse = NetworkElementStatusResponse,
        ThirdPartyEvent = MessageFromAlarmDiallerPanel,
        ThirdPartyPanelEvent = MessageFromAlarmDiallerPanel,
        BaseStationAlarm = 207,
        CpuAlarmWithDuplicateAddress,
        DeviceProtocolMessage,
        SetRtuControl,

        // RTU initiated
        DeviceStatusEvent = Solrovia8003Status,
        ReadIoDigitalByteErrorStatus = 229,
        LogAlarm,

        // Byte 0 of the RTU diagnostic function that rewrites a port's firmware.
        RebootPort = 254,
    }
}
