/*
 * Assigns a fixed number to each diagnostic event so loggers can tag messages with a stable
 * identifier. Every member takes its value explicitly, so inserting or reordering names does not
 * shift existing numbers. Blank lines separate the groups. The low block runs from 0 to 90, and
 * the protocol-service block starts at 1004.
 */
namespace Solrovia.Diagnostics
{
    public enum EventId
    {
        /// <summary>
        /// Zero is the enum's default value, so an uninitialized EventId field or variable reads as
        /// Unspecified.
        /// </summary>
        Unspecified = 0,


        /// <summary>
        /// Each value up to 90 is one more than the one before it, so the next free low-range id is
        /// 91.
        /// </summary>
        ApplicationServerSessionEnded = 1,
        ApplicationServerUnrecognizedCommand = 2,
        ApplicationServerCommandFromUnregisteredClient = 3,
        ApplicationServerFailedShuttingDownHouseKeepingThread = 4,
        ApplicationServerFailedToStart = 5,
        ApplicationServerFailedToStartInnerException = 6,
        DuplicateComponentInstanceRunning = 7,
        MessageBusFailedToStart = 8,
        MessageBusConfigurationError = 9,
        MessageBusFailedToStartCommandController = 10,
        MessageBusFailedToStartRulesEngine = 11,
        MessageBusFailedToProcessStatusChange = 12,
        SqlLoggerExceededLimitOfDatabaseWriteAttempts = 13,
        ConnectionStringSectionMissing = 14,
        FailoverManagerExceededLimitOfDatabaseHeartbeatAttempts = 15,
        FailoverManagerTooManyFailoverAttempts = 16,
        ApplicationServerFailedCheckServicesStatus = 17,
        DeadlockSavingAlveVik = 18,
        InvalidAlveViks = 19,

        InvalidCredentials = 20,
        FailedToRestoreLayout = 21,
        FailedToLoadOperatorDetailsAfterSelection = 22,
        FailedToLoadOperatorDetailsAfterF5 = 23,
        FailedToLoadOperatorDetailsOnOpen = 24,
        FailedToLoadOperatorDetailsOnRefresh = 25,
        FailedToAssignOperatorToRole = 26,
        FailedToRemoveOperatorFromRole = 27,
        FailedToUpdateOperatorData = 28,
        FailedToInvokeHelpInOperatorRolesDialog = 29,
        FailedToResetPassword = 30,
        FailedToUpdateOperatorProperties = 31,
        FailedToUpdateAndCloseOperatorProperties = 32,
        FailedToChangeAutoLogOnRestrictions = 33,
        FailedToRefreshOperatorProperties = 34,
        FailedToDoubleClickSystemRoleInOperatorProperties = 35,
        FailedToDoubleClickSiteRoleInOperatorProperties = 36,
        FailedToDoubleClickSystemRoleInRightPanelInOperatorProperties = 37,
        FailedToDoubleClickSiteRoleInRightPanelInOperatorProperties = 38,
        FailedToSelectImageInOperatorProperties = 39,
        FailedToClearImageInOperatorProperties = 40,
        FailedToDoubleClickImageInOperatorProperties = 41,
        FailedToInvokeHelpInOperatorProperties = 42,
        InvalidLicenseFormat = 43,
        InvalidLicenseFile = 44,
        ErrorSavingLicense = 45,
        FailedToSelectExpression = 46,

        InvalidCommissionedState = 47,
        BadMasterKeySize = 48,
        FailedToMatchNewSubscriptionAfterResubscribing = 49,
        FailedToMatchOldSubscriptionAfterResubscribing = 50,
        FailedToResubscribeToComponent = 51,
        ErrorResubscribing = 52,
        ServiceFailedToReportStatus = 53,

        SystemManagementNoComponents = 54,
        ErrorPingingActiveActiveComponent = 55,
        NoActiveActiveComponentsToCall = 56,
        ErrorGettingApplicationVersions = 57,
        ErrorCreatingWcfChannel = 58,
        ErrorOpeningWcfHost = 59,

        LogMessageIsNotString = 60,
        XmlConfiguratorAttributeNotFound = 61,
        NoAppenderWithLevelRangeFilter = 62,
        NoLevelRangeFilterWithLevelMin = 63,
        MultipleLevelMinValues = 64,
        InvalidLevelStringValue = 65,

        PreviousSessionLogTransfer = 66,
        InvalidLogRequestId = 67,
        LogTransferError = 68,
        RepetitiveTransferComplete = 69,
        FailedToRequestLog = 70,
        FailedToHandleLogRequest = 71,
        FailedToCreateCachedLogFile = 72,

        WcfPortNotFoundInConfig = 73,
        StateSnapshot = 74,
        LongServerOperation = 75,
        InvalidClusterId = 76,
        InvalidProtocolServiceSystemId = 77,
        BadLinkBetweenProtocolServiceAndSite = 78,
        PingingStandbyActiveActiveComponent = 79,
        NoApplicationVersions = 80,

        SystemStateInfo = 81,

        Generic = 82,
        UploadError = 83,
        Server_WCF_FaultException = 84,
        ResubscribeSingle = 85,
        ResubscribeMultiple = 86,
        AAResubscribe = 87,
        AAResubscribeError = 88,
        FailoverManagerHeartbeatError = 89,
        /// <summary>
        /// Ids 16 and 90 are separate values, so a filter on one number does not catch events
        /// logged under the other.
        /// </summary>
        FailoverManagerToManyFailoverAttempts = 90,

        /// <summary>
        /// The protocol-service block uses values from 1004 upward with gaps (1100, 1200, 1300). It
        /// stays clear of the 0 to 90 range above only while new low-range ids stay below 1004.
        /// </summary>
        ProtocolServiceInvalidMac = 1004,
        /// <summary>
        /// MacError is an alias that shares the value 1004 with ProtocolServiceInvalidMac. Both
        /// names compare equal, and Enum.ToString or a log formatter may print either name for that
        /// value.
        /// </summary>
        MacError = ProtocolServiceInvalidMac,
        ProtocolServiceIncomingQueueFull = 1005,
        ProtocolServiceTranslationError = 1006,
        ProtocolServiceInvalidPassword = 1007,
        ProtocolServiceInvalidMasterkey = 1008,
        ProtocolServiceTcpStartFail = 1100,
        ProtocolServiceDigitalRxTimeOut = 1200,
        ProtocolServiceOpenSolroviaSessionIdError = 1300,
        ProtocolServiceOpenSolroviaSessionBusy = 1301
    }
}
