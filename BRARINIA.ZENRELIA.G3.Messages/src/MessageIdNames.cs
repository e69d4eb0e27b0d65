namespace BRARINIA.ZENRELIA.G3.Messages
{
    /// <summary>
    /// The message classes name their ids through these tables. They are MessageIdDefs under the
    /// names the callers use: an id the table already holds under the same name comes from it,
    /// the others are listed here with the MessageIdDefs id they stand for.
    /// </summary>
    public class MessageIDs : MessageIdDefs
    {
        public const ushort ActivateZoneTestRequest = ActivateTestModeRequest;
        public const ushort DeActivateZoneTestRequest = DeActivateTestModeRequest;
        public const ushort ZoneTestActivatedMessage = TestModeAlarmZoneActivatedEvent;
        public const ushort ZoneTestDeActivatedMessage = TestModeAlarmZoneDeActivatedEvent;
        public const ushort ApplicationSleepingMessage = ApplicationSleeping;
        public const ushort ApplicationStartupMessage = ApplicationStartup;
        public const ushort BlockNMASTLoopRequest = BlockLoopRequest;
        public const ushort UnBlockNMASTLoopRequest = UnBlockLoopRequest;
        public const ushort NMASTLoopBlocked = LoopBlockedMessage;
        public const ushort NMASTLoopUnBlocked = LoopUnBlockedMessage;
        public const ushort FaultAlarmExternalEvent = ExternalFaultMessage;
        public const ushort FaultAlarmExternalUnicodeEvent = ExternalUnicodeTextFaultMessage;
        public const ushort GetSensorRequest = SensorInformationRequest;
        public const ushort GetSensorInformationReply = SensorInformationReply;
        public const ushort PrepareSSDDownloadRequest = PrepareSSDDownload;
        public const ushort ReadyForDownloadReply = ReadyForDownload;
    }

    public class NMASTMessageIDs : MessageIdDefs
    {
        /// <summary>
        /// The ids from here up, those of the monitoring-system and web client link (sync request
        /// 30000, status request 30005, licence key 31000, status flags 31004, RS232 status 32000,
        /// quit 32005), carry no timestamp and user after the origin.
        /// </summary>
        public const ushort EBLWebClientDataOffset = 30000;
        public const ushort NoAlarmsInZone = NoAlarmInZoneMessage;
    }

    public class MessageClasses : MessageIdDefs
    {
        public const ushort EBL512ExpansionBoardFault = EBL512ExpansionBoardFaultMessage;
        public const ushort EBL512FanControlFault = EBL512FanControlFaultMessage;
        public const ushort DisplayUnitFault = EBL512DUFaultMessage;
        public const ushort DisableEBL512LoopRequest = BlockEBL512LoopRequest;
        public const ushort EnableEBL512LoopRequest = UnBlockEBL512LoopRequest;
        public const ushort EBL512LoopDisabled = EBL512LoopBlockedMessage;
        public const ushort EBL512LoopEnabled = EBL512LoopUnBlockedMessage;
        public const ushort TechnicalLoopNumberFault = TechnicalLoopNumberFaultMessage;
    }

    public class ParameterIDs : MessageIdDefs
    {
        public const ushort SetLoopUnitLED = ActivateLoopUnitLEDRequest;
        public const ushort LoopUnitLEDFeedback = LoopUnitLEDFeedbackMessage;
        public const ushort LoopUnitInformation = LoopUnitInformationMessage;
        public const ushort AutoAddressLoopRequest = AutoAdressLoopRequest;
        public const ushort ServiceDoorOpen = ServiceDoorOpenEvent;
        public const ushort ServiceDoorClosed = ServiceDoorCloseEvent;
        public const ushort BlockAlarmPointReply = AlarmPointBlockedMessage;
        public const ushort UnBlockAlarmPointReply = AlarmPointUnBlockedMessage;
        public const ushort AlarmPointBlockedByTC = AlarmPointBlockedByTCMessage;
        public const ushort AlarmPointUnBlockedByTC = AlarmPointUnBlockedByTCMessage;
        public const ushort ServiceSignalActivate = DirtySensorActivateMessage;
    }

    public enum MessageId : ushort
    {
        LoopUnitFault = MessageIdDefs.LoopUnitFaultEvent,
        TechnicalWarningActivation = MessageIdDefs.TechnicalWarningActivateEvent,
        TechnicalWarningDeActivation = MessageIdDefs.TechnicalWarningDeActivateEvent
    }

    public enum eC3MessageTypes : ushort
    {
        InterlockingInputActivated = MessageIdDefs.InterlockingInputActivateMessage
    }

    public enum eCode : ushort
    {
        ReEnableAlertAnnunciationFunctionRequest = MessageIdDefs.EnableAlertAnnunciationRequest,
        AlertAnnunciationFunctionReenabled = MessageIdDefs.AlertAnnunciationEnabledMessage,
        RS485UnitInformationRequest = MessageIdDefs.DisplayUnitInformationRequest,
        RS485UnitInformationReply = MessageIdDefs.DisplayUnitInformationReply
    }

    /// <summary>
    /// The message id an alarm point message is built with for each kind of point.
    /// </summary>
    public static class ePointType
    {
        public const ushort Detector = MessageIdDefs.AlarmPointFire;
    }

    /// <summary>Address values with a meaning of their own.</summary>
    public enum ePoint
    {
        /// <summary>No address: the fault concerns the whole zone.</summary>
        None = 0
    }

    /// <summary>
    /// The alarm state byte of a fire alarm message; the values are those of eAlarmState 0-13.
    /// </summary>
    public enum FireAlarmState : byte
    {
        Alarm = 0,
        PreAlarm = 1,
        MuchSmokeAlarm = 2,
        HighHeatAlarm = 3,
        WaitForDependectAlarm = 4,
        WaitForAcknowledgmentAlarm = 5,
        WaitForInvestigationAlarm = 6,
        SensorTestAlarm = 7,
        Test = 8,
        DelayedAlarm = 9,
        QuietAlarm = 10,
        Isolated = 11,
        QuietSensorTest = 12,
        AVFAlarm = 13
    }

    /// <summary>Ids of the messages that version 2.9 of the panel software added.</summary>
    public static class Message_V2_9
    {
        public enum eMessageId : ushort
        {
            ActivateControlGroup = MessageIdDefs.ControlGroupActivateMessage,
            DeActivateControlGroup = MessageIdDefs.ControlGroupDeActivateMessage,
            AcknowledgeControlGroupDelayCommand = MessageIdDefs.AcknowledgeControlGroupDelayMessage,
            SetControlGroupOperationMode = MessageIdDefs.SetControlGroupOperationModeMessage,
            ExitLightTestMessage = V3_7.ExitLightTestMessage.MessageId,
            ActivateExtendedFreetextMessage = ExtendedFreeTextMessage.MessageId
        }
    }

    /// <summary>Ids of the messages that version 2.10 of the panel software added.</summary>
    public static class Message_V2_10
    {
        public enum eMessageId : ushort
        {
            LoopUnitWithTextFaultMessage = MessageIdDefs.LoopUnitWithTextFaultEvent,
            TwoAlarmPointsLoopUnitWithTextFaultMessage = 1723
        }
    }
}
