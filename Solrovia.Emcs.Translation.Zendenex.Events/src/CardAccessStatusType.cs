namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// The card access status type.
    /// </summary>
    public enum CardAccessStatusType
    {
        /// <summary>
        /// The valid card transaction.
        /// </summary>
        ValidCardTransaction,
        
        /// <summary>
        /// The card duress.
        /// </summary>
        CardDuress,
        
        /// <summary>
        /// The invalid time zone.
        /// </summary>
        InvalidTimeZone,
        
        /// <summary>
        /// The invalid area group.
        /// </summary>
        InvalidAreaGroup,
        
        /// <summary>
        /// The card blocked.
        /// </summary>
        CardBlocked,
        
        /// <summary>
        /// The expired card.
        /// </summary>
        ExpiredCard,
        
        /// <summary>
        /// The passback.
        /// </summary>
        Passback,
        
        /// <summary>
        /// The pin code error.
        /// </summary>
        PinCodeError,
        
        /// <summary>
        /// The invalid day.
        /// </summary>
        InvalidDay,
        
        /// <summary>
        /// The invalid system number.
        /// </summary>
        InvalidSystemNumber,
        
        /// <summary>
        /// The card not programmed.
        /// </summary>
        CardNotProgrammed,
        
        /// <summary>
        /// The card dual entry.
        /// </summary>
        CardDualEntry,
        
        /// <summary>
        /// The invalid issue level.
        /// </summary>
        InvalidIssueLevel,
        
        /// <summary>
        /// The invalid department.
        /// </summary>
        InvalidDepartment,
        
        /// <summary>
        /// The card escort.
        /// </summary>
        CardEscort,
        
        /// <summary>
        /// The card deleted.
        /// </summary>
        CardDeleted,

        /// <summary>
        /// The card enroll.
        /// </summary>
        CardEnroll,

        /// <summary>
        /// The card in or out error.
        /// </summary>
        CardInOutError,

        /// <summary>
        /// The reader interlocked.
        /// </summary>
        ReaderInterlocked,

        /// <summary>
        /// The card supervisor error.
        /// </summary>
        CardSupervisorError,

        /// <summary>
        /// The valid pin transaction.
        /// </summary>
        ValidPinTransaction,

        /// <summary>
        /// The card count used up.
        /// </summary>
        CardCountUsedUp,

        /// <summary>
        /// The time attendance entry.
        /// </summary>
        TimeAttendanceEntry,

        /// <summary>
        /// The time attendance exit.
        /// </summary>
        TimeAttendanceExit,

        /// <summary>
        /// The card queuing.
        /// </summary>
        CardQueuing,

        /// <summary>
        /// The invalid mode.
        /// </summary>
        InvalidMode,

        /// <summary>
        /// The card data full.
        /// </summary>
        CardDataFull,

        /// <summary>
        /// The card egress.
        /// </summary>
        CardEgress,

        /// <summary>
        /// The invalid pin.
        /// </summary>
        InvalidPin,

        /// <summary>
        /// The temporary access level deleted.
        /// </summary>
        TemporaryAccessLevelDeleted,

        /// <summary>
        /// The card invalid temporary schedule.
        /// </summary>
        CardInvalidTemporarySchedule,

        /// <summary>
        /// The guard tour transaction.
        /// </summary>
        GuardTourTransaction,

        /// <summary>
        /// The invalid mode change.
        /// </summary>
        InvalidModeChange,

        /// <summary>
        /// The card database warning 90 percent full.
        /// </summary>
        CardDatabaseWarning90PercentFull,

        /// <summary>
        /// The invalid security level.
        /// </summary>
        InvalidSecurityLevel,

        /// <summary>
        /// The card type blocked.
        /// </summary>
        CardTypeBlocked,

        /// <summary>
        /// The invalid dual entry.
        /// </summary>
        InvalidDualEntry,

        /// <summary>
        /// The card download status update.
        /// </summary>
        CardDownloadStatusUpdate,

        /// <summary>
        /// The tamper.
        /// </summary>
        Tamper,

        /// <summary>
        /// The card lost.
        /// </summary>
        CardLost,

        /// <summary>
        /// The card canceled.
        /// </summary>
        CardCanceled,

        /// <summary>
        /// The card valid command.
        /// </summary>
        CardValidCommand,

        /// <summary>
        /// The door blocked.
        /// </summary>
        DoorBlocked,

        /// <summary>
        /// The egress denied.
        /// </summary>
        EgressDenied,

        // Names the Zendenex translators (077) use.
        AccessDelayed = 44,
        AccessDenied = 45,
        AccessDeniedActivate = 46,
        AccessDeniedAntipass = 47,
        AccessDeniedAreasDisarmed = 48,
        AccessDeniedCardNotInDb = 49,
        AccessDeniedDifferentCardOnPortTimeOut = 50,
        AccessDeniedDifferentCardOnReader = 51,
        AccessDeniedDisabled = 52,
        AccessDeniedDisarm = 53,
        AccessDeniedDoubleTrap = 54,
        AccessDeniedDuressMisMatch = 55,
        AccessDeniedExpired = 56,
        AccessDeniedFloor = 57,
        AccessDeniedForcedEntry = 58,
        AccessDeniedHighLow = 59,
        AccessDeniedIllegalCode = 60,
        AccessDeniedInvalidPIN = 61,
        AccessDeniedNeedInput = 62,
        AccessDeniedNoCard = 63,
        AccessDeniedNoEgress = 64,
        AccessDeniedNoSite = 65,
        AccessDeniedNotDue = 66,
        AccessDeniedPINTimeout = 67,
        AccessDeniedPortDisabled = 68,
        AccessDeniedSiteActivate = 69,
        AccessDeniedSiteDenied = 70,
        AccessDeniedSoftwareLCD = 71,
        AccessDeniedTimeZone = 72,
        AccessDoorTamper = 73,
        AccessGranted = 74,
        AccessMusteringPoint = 75,
        AccessOk = 76,
        AccessSentinel = 77,
        AccessShortOpen = 78,
        AccessUnknown = 79,
        AlternateAccess = 80,
        Antipassback = 81,
        ApbViolation = 82,
        Arming = 83,
        BroadcastAccessStateResponse = 84,
        CardAccepted = 85,
        CardExpired = 86,
        CardRejected = 87,
        CardSuspended = 88,
        DenialofAccessNoAccessRights = 89,
        DenialofAccessNoAccessRightsPin = 90,
        Disarming = 91,
        DoorLedTransition = 92,
        DuressAccess = 93,
        DuressAtClose = 94,
        ExitPINChanged = 95,
        ExtendDoorOpenTime = 96,
        ForcedDoorAlarmInhibited = 97,
        InvalidCard = 98,
        InvalidFacilityCode = 99,
        LatchingTimeExtended = 100,
        LessCashPending = 101,
        NoCardGrant = 102,
        NoRequestToExit = 103,
        OutOfSchedule = 104,
        PINChanged = 105,
        RTUGeneralAlarm = 106,
        RTULowBattery = 107,
        RemoteUnlock = 108,
        RequestToExitReceived = 109,
        RexReceivedWhileDoorOpen = 110,
        RxDataAccepted = 111,
        RxDataRejected = 112,
        SetLandlinesFail = 113,
        SetNoCodeWarning = 114,
        SetNoResponseWarning = 115,
        SetSpecialDay = 116,
        SiteLockDownAccessInhibited = 117,
        WrongArea = 118,
    }
}
