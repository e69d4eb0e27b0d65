/*
 * Exposes the texts of the EBLG3 unit as static string properties and lets callers pick the
 * culture they are read in. Each property does nothing but return the member of EBLG3Texts with
 * the same name. SetLanguage is the only method. It replaces EBLG3Texts.Culture, which is the only
 * shared state involved. Because that member is static, a language set by one caller is seen by
 * every later property read in the process, on any thread. Properties can be read without calling
 * SetLanguage first; they then return whatever EBLG3Texts gives for the culture it already holds.
 */
namespace BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3
{
    /// <summary>
    /// Texts has no fields and no instance members, so an instance carries no state and every use
    /// goes through the type name. Each property name must match a member of EBLG3Texts exactly.
    /// Adding a property without that member, or renaming one side only, breaks the build rather
    /// than failing at run time.
    /// </summary>
    public class Texts
    {
        /// <summary>
        /// Builds a CultureInfo from the given name and stores it where EBLG3Texts reads it. The
        /// change is global, not tied to the caller, so two parts of the program that want
        /// different languages cannot both have them at once. For example, after
        /// SetLanguage("de-DE"), EBLG3Texts.Culture holds a CultureInfo whose Name is "de-DE", and
        /// any property read from then on is resolved by EBLG3Texts with that object in place.
        /// </summary>
        public static void SetLanguage(string Language)
        {
            // The CultureInfo constructor runs before the assignment. A null name throws
            // ArgumentNullException, and a name the runtime does not recognise throws
            // CultureNotFoundException. In both cases the exception leaves the method before the
            // store, so the culture set earlier stays in effect. There is no lock, so if calls
            // overlap, the one whose assignment runs last decides the culture.
            EBLG3Texts.Culture = new System.Globalization.CultureInfo(Language);
        }

        /// <summary>
        /// Each getter reads EBLG3Texts on every access and keeps no copy. Reading the same
        /// property before and after SetLanguage can therefore give two different strings. A string
        /// a caller has already taken keeps its value, because .NET strings are immutable, so text
        /// already on screen or in a buffer is not re-translated by a later language change. The
        /// getter adds no null or empty check; whatever EBLG3Texts returns is passed through
        /// unchanged.
        /// </summary>
        public static string AAFZoneAlarmActivated { get {return EBLG3Texts.AAFZoneAlarmActivated; } }

        public static string AAFZoneAlarmInvestigation { get {return EBLG3Texts.AAFZoneAlarmInvestigation; } }

        /// <summary>
        /// The three AAU entries differ only by Comm, SSD or nothing between AAU and FaultPattern.
        /// The EPU and FBP entries further down repeat the same scheme and add an Event form of
        /// each. Choosing the wrong sibling still compiles and only shows up as the wrong text, so
        /// check the full name when wiring one in.
        /// </summary>
        public static string AAUCommFaultPattern { get {return EBLG3Texts.AAUCommFaultPattern; } }

        public static string AAUFaultPattern { get {return EBLG3Texts.AAUFaultPattern; } }

        public static string AAUSSDFaultPattern { get {return EBLG3Texts.AAUSSDFaultPattern; } }

        public static string AckAlertAnnunciationSoftKey { get {return EBLG3Texts.AckAlertAnnunciationSoftKey; } }

        /// <summary>
        /// Unlike the Disablement, General, LogList, OpenDoorList and SensorList entries, AckList
        /// has only the SequenceNumberPattern form and no SingleSequenceNumberPattern partner in
        /// this class.
        /// </summary>
        public static string AckListSequenceNumberPattern { get {return EBLG3Texts.AckListSequenceNumberPattern; } }

        public static string AcknowledgeAlarmSoftKey { get {return EBLG3Texts.AcknowledgeAlarmSoftKey; } }

        public static string AcknowledgeFaultsString { get {return EBLG3Texts.AcknowledgeFaultsString; } }

        public static string AcknowledgeRestartFaultEventPattern { get {return EBLG3Texts.AcknowledgeRestartFaultEventPattern; } }

        public static string AcknowledgeSERVICESignalString { get {return EBLG3Texts.AcknowledgeSERVICESignalString; } }

        /// <summary>
        /// Several texts come in a plain form and a form with CU in the name, such as the two
        /// ActivateAlarmDevices test commands here and their DeActivate partners. Each form
        /// forwards to its own member of EBLG3Texts, so the two can hold different wording, and
        /// code that picks one by a condition must name both explicitly.
        /// </summary>
        public static string ActivateAlarmDevicesCUTestCommandString { get {return EBLG3Texts.ActivateAlarmDevicesCUTestCommandString; } }

        public static string ActivateAlarmDevicesTestCommandString { get {return EBLG3Texts.ActivateAlarmDevicesTestCommandString; } }

        public static string ActivateATRCommandEventString { get {return EBLG3Texts.ActivateATRCommandEventString; } }

        public static string ActivatedInterlockingInputOutputPattern { get {return EBLG3Texts.ActivatedInterlockingInputOutputPattern; } }

        public static string ActivatedInterlockingInputPattern { get {return EBLG3Texts.ActivatedInterlockingInputPattern; } }

        public static string ActivatedInterlockingOutputPattern { get {return EBLG3Texts.ActivatedInterlockingOutputPattern; } }

        /// <summary>
        /// ActivatedInterlockingString and the three ActivatedInterlocking patterns above it are
        /// four separate members. They are not built from one another, so changing one leaves the
        /// others as they were.
        /// </summary>
        public static string ActivatedInterlockingString { get {return EBLG3Texts.ActivatedInterlockingString; } }

        public static string ActivateEventString { get {return EBLG3Texts.ActivateEventString; } }

        public static string ActivateFTRCommandEventString { get {return EBLG3Texts.ActivateFTRCommandEventString; } }

        public static string ActivateInterlockingOutputCommandEventPattern { get {return EBLG3Texts.ActivateInterlockingOutputCommandEventPattern; } }

        public static string ActivateInterlockingOutputPattern { get {return EBLG3Texts.ActivateInterlockingOutputPattern; } }

        public static string ActivateInterlockingOutputString { get {return EBLG3Texts.ActivateInterlockingOutputString; } }

        public static string ActivateRealTestModeCommandEventPattern { get {return EBLG3Texts.ActivateRealTestModeCommandEventPattern; } }

        public static string ActivateTestModeCommandEventPattern { get {return EBLG3Texts.ActivateTestModeCommandEventPattern; } }

        public static string AlarmCounterPattern { get {return EBLG3Texts.AlarmCounterPattern; } }

        /// <summary>
        /// The AlarmDevices, Control, Extinguisher and Ventilation states each have four entries:
        /// Blocked and UnBlocked, each with and without CU. The ATR, FTR, Interlocking and Neutral
        /// states have only the Blocked and UnBlocked pair, without a CU form.
        /// </summary>
        public static string AlarmDevicesBlockedCUEventString { get {return EBLG3Texts.AlarmDevicesBlockedCUEventString; } }

        public static string AlarmDevicesBlockedEventString { get {return EBLG3Texts.AlarmDevicesBlockedEventString; } }

        public static string AlarmDevicesKeyOffEventString { get {return EBLG3Texts.AlarmDevicesKeyOffEventString; } }

        public static string AlarmDevicesKeyOnEventString { get {return EBLG3Texts.AlarmDevicesKeyOnEventString; } }

        public static string AlarmDevicesOnOffCUPattern { get {return EBLG3Texts.AlarmDevicesOnOffCUPattern; } }

        public static string AlarmDevicesOnOffString { get {return EBLG3Texts.AlarmDevicesOnOffString; } }

        public static string AlarmDevicesUnBlockedCUEventString { get {return EBLG3Texts.AlarmDevicesUnBlockedCUEventString; } }

        public static string AlarmDevicesUnBlockedEventString { get {return EBLG3Texts.AlarmDevicesUnBlockedEventString; } }

        public static string AlarmNumberPattern { get {return EBLG3Texts.AlarmNumberPattern; } }

        public static string AlarmPointBlockedByTCEventPattern { get {return EBLG3Texts.AlarmPointBlockedByTCEventPattern; } }

        public static string AlarmPointBlockedEventPattern { get {return EBLG3Texts.AlarmPointBlockedEventPattern; } }

        public static string AlarmPointEncapsulateEventPattern { get {return EBLG3Texts.AlarmPointEncapsulateEventPattern; } }

        public static string AlarmPointNormalEventPattern { get {return EBLG3Texts.AlarmPointNormalEventPattern; } }

        public static string AlarmPointUnBlockedEventPattern { get {return EBLG3Texts.AlarmPointUnBlockedEventPattern; } }

        /// <summary>
        /// The seven AlarmSource entries have no Pattern or String suffix. Nothing in this class
        /// maps a source kind to one of them; the choice belongs to the caller.
        /// </summary>
        public static string AlarmSourceExtinguishing { get {return EBLG3Texts.AlarmSourceExtinguishing; } }

        public static string AlarmSourceHeat { get {return EBLG3Texts.AlarmSourceHeat; } }

        public static string AlarmSourceMCP { get {return EBLG3Texts.AlarmSourceMCP; } }

        public static string AlarmSourceMulti { get {return EBLG3Texts.AlarmSourceMulti; } }

        public static string AlarmSourceOther { get {return EBLG3Texts.AlarmSourceOther; } }

        public static string AlarmSourceSmoke { get {return EBLG3Texts.AlarmSourceSmoke; } }

        public static string AlarmSourceUnknown { get {return EBLG3Texts.AlarmSourceUnknown; } }

        public static string AlarmZoneBlockedEventPattern { get {return EBLG3Texts.AlarmZoneBlockedEventPattern; } }

        public static string AlarmZoneNormalEventPattern { get {return EBLG3Texts.AlarmZoneNormalEventPattern; } }

        public static string AlarmZoneUnBlockedEventPattern { get {return EBLG3Texts.AlarmZoneUnBlockedEventPattern; } }

        public static string AlertAnnunciationAcknowledgeEventString { get {return EBLG3Texts.AlertAnnunciationAcknowledgeEventString; } }

        public static string AlertAnnunciationDisabledEventPattern { get {return EBLG3Texts.AlertAnnunciationDisabledEventPattern; } }

        public static string AlertAnnunciationDisablePattern { get {return EBLG3Texts.AlertAnnunciationDisablePattern; } }

        public static string AlertAnnunciationDisableString { get {return EBLG3Texts.AlertAnnunciationDisableString; } }

        public static string AlertAnnunciationReEnabledEventPattern { get {return EBLG3Texts.AlertAnnunciationReEnabledEventPattern; } }

        public static string AlertAnnunciationResetEventString { get {return EBLG3Texts.AlertAnnunciationResetEventString; } }

        public static string AllInterlockingOutputBlockedEventPattern { get {return EBLG3Texts.AllInterlockingOutputBlockedEventPattern; } }

        public static string AllInterlockingOutputUnBlockedEventPattern { get {return EBLG3Texts.AllInterlockingOutputUnBlockedEventPattern; } }

        /// <summary>
        /// The four ApplicationStartup entries, plain plus 98, 99 and 100, are separate members
        /// rather than one text with a number slot. Picking one by a number needs a branch in the
        /// caller, because no property here takes an argument.
        /// </summary>
        public static string ApplicationShutDownEventPattern { get {return EBLG3Texts.ApplicationShutDownEventPattern; } }

        public static string ApplicationSleepingEventPattern { get {return EBLG3Texts.ApplicationSleepingEventPattern; } }

        public static string ApplicationStartup100EventPattern { get {return EBLG3Texts.ApplicationStartup100EventPattern; } }

        public static string ApplicationStartup98EventPattern { get {return EBLG3Texts.ApplicationStartup98EventPattern; } }

        public static string ApplicationStartup99EventPattern { get {return EBLG3Texts.ApplicationStartup99EventPattern; } }

        public static string ApplicationStartupEventPattern { get {return EBLG3Texts.ApplicationStartupEventPattern; } }

        public static string AreaPointPattern { get {return EBLG3Texts.AreaPointPattern; } }

        public static string ATRBlockedEventString { get {return EBLG3Texts.ATRBlockedEventString; } }

        public static string ATRFuseFaultPattern { get {return EBLG3Texts.ATRFuseFaultPattern; } }

        public static string ATROutputBlockedEventPattern { get {return EBLG3Texts.ATROutputBlockedEventPattern; } }

        public static string ATROutputUnBlockedEventPattern { get {return EBLG3Texts.ATROutputUnBlockedEventPattern; } }

        public static string ATRUnBlockedEventString { get {return EBLG3Texts.ATRUnBlockedEventString; } }

        /// <summary>
        /// The ConventionString entries are spread through the list by alphabetical order rather
        /// than grouped together. Like every other entry, they are read through EBLG3Texts under
        /// the culture set by SetLanguage; nothing in this class ties a convention entry to that
        /// culture.
        /// </summary>
        public static string AustralianConventionString { get {return EBLG3Texts.AustralianConventionString; } }

        public static string AutomaticReEnablePattern { get {return EBLG3Texts.AutomaticReEnablePattern; } }

        public static string AutomaticReEnablePrintPattern { get {return EBLG3Texts.AutomaticReEnablePrintPattern; } }

        public static string AutomaticReEnableTimePattern { get {return EBLG3Texts.AutomaticReEnableTimePattern; } }

        public static string BatteryLoopUnitFaultPattern { get {return EBLG3Texts.BatteryLoopUnitFaultPattern; } }

        public static string BatteryNotConnectedFaultPattern { get {return EBLG3Texts.BatteryNotConnectedFaultPattern; } }

        public static string BatteryTempIllegalPattern { get {return EBLG3Texts.BatteryTempIllegalPattern; } }

        public static string BatteryTempPattern { get {return EBLG3Texts.BatteryTempPattern; } }

        public static string BelgiumConventionString { get {return EBLG3Texts.BelgiumConventionString; } }

        /// <summary>
        /// Block commands appear in variants whose names differ by ByFBP, BySwitch or CU, for
        /// example the three BlockAlarmDevicesCommand entries and
        /// BlockCUAlarmDevicesCommandEventString. Each has its own EBLG3Texts member, so the
        /// variant is fixed by which property is named, not by any parameter.
        /// </summary>
        public static string BlockAlarmDevicesCommandByFBPEventString { get {return EBLG3Texts.BlockAlarmDevicesCommandByFBPEventString; } }

        public static string BlockAlarmDevicesCommandBySwitchEventString { get {return EBLG3Texts.BlockAlarmDevicesCommandBySwitchEventString; } }

        public static string BlockAlarmDevicesCommandEventString { get {return EBLG3Texts.BlockAlarmDevicesCommandEventString; } }

        public static string BlockAlarmPointCommandEventPattern { get {return EBLG3Texts.BlockAlarmPointCommandEventPattern; } }

        public static string BlockAlarmZoneCommandEventPattern { get {return EBLG3Texts.BlockAlarmZoneCommandEventPattern; } }

        public static string BlockAllInterlockingOutputCommandEventPattern { get {return EBLG3Texts.BlockAllInterlockingOutputCommandEventPattern; } }

        public static string BlockATRCommandByFBPEventString { get {return EBLG3Texts.BlockATRCommandByFBPEventString; } }

        public static string BlockATRCommandEventString { get {return EBLG3Texts.BlockATRCommandEventString; } }

        public static string BlockControlCommandByFBPEventString { get {return EBLG3Texts.BlockControlCommandByFBPEventString; } }

        public static string BlockControlCommandEventString { get {return EBLG3Texts.BlockControlCommandEventString; } }

        public static string BlockCUAlarmDevicesCommandEventString { get {return EBLG3Texts.BlockCUAlarmDevicesCommandEventString; } }

        public static string BlockCUATRCommandEventString { get {return EBLG3Texts.BlockCUATRCommandEventString; } }

        public static string BlockCUControlCommandEventString { get {return EBLG3Texts.BlockCUControlCommandEventString; } }

        public static string BlockCUExtinguisherCommandEventString { get {return EBLG3Texts.BlockCUExtinguisherCommandEventString; } }

        public static string BlockCUFTRCommandEventString { get {return EBLG3Texts.BlockCUFTRCommandEventString; } }

        public static string BlockCUInterlockingCommandEventString { get {return EBLG3Texts.BlockCUInterlockingCommandEventString; } }

        public static string BlockCUVentilationCommandEventString { get {return EBLG3Texts.BlockCUVentilationCommandEventString; } }

        /// <summary>
        /// Most Block entries here have an UnBlock counterpart later in the list, with the same
        /// name after the prefix. BlockUnBlockATRPattern and BlockUnBlockATRString have none,
        /// because they carry both words themselves. UnBlockLoopPattern has no Block counterpart.
        /// </summary>
        public static string BlockDET8LoopCommandEventPattern { get {return EBLG3Texts.BlockDET8LoopCommandEventPattern; } }

        public static string BlockExpansionBoardOutputCommandEventPattern { get {return EBLG3Texts.BlockExpansionBoardOutputCommandEventPattern; } }

        public static string BlockExtinguisherCommandByFBPEventString { get {return EBLG3Texts.BlockExtinguisherCommandByFBPEventString; } }

        public static string BlockExtinguisherCommandEventString { get {return EBLG3Texts.BlockExtinguisherCommandEventString; } }

        public static string BlockFTRCommandEventString { get {return EBLG3Texts.BlockFTRCommandEventString; } }

        public static string BlockInterlockingCommandEventString { get {return EBLG3Texts.BlockInterlockingCommandEventString; } }

        public static string BlockInterlockingOutputCommandEventPattern { get {return EBLG3Texts.BlockInterlockingOutputCommandEventPattern; } }

        public static string BlockLoopString { get {return EBLG3Texts.BlockLoopString; } }

        public static string BlockLoopUnitLoopCommandEventPattern { get {return EBLG3Texts.BlockLoopUnitLoopCommandEventPattern; } }

        public static string BlockLoopUnitLoopPattern { get {return EBLG3Texts.BlockLoopUnitLoopPattern; } }

        public static string BlockLoopUnitOutputCommandEventPattern { get {return EBLG3Texts.BlockLoopUnitOutputCommandEventPattern; } }

        public static string BlockNeutralCommandEventString { get {return EBLG3Texts.BlockNeutralCommandEventString; } }

        public static string BlockNMASTLoopCommandEventPattern { get {return EBLG3Texts.BlockNMASTLoopCommandEventPattern; } }

        public static string BlockNMASTLoopPattern { get {return EBLG3Texts.BlockNMASTLoopPattern; } }

        public static string BlockROutputCommandEventPattern { get {return EBLG3Texts.BlockROutputCommandEventPattern; } }

        public static string BlockSOutputCommandEventPattern { get {return EBLG3Texts.BlockSOutputCommandEventPattern; } }

        /// <summary>
        /// BlockUnBlockATRPattern and BlockUnBlockATRString sit among the Block entries only
        /// because of their names; each is a single member and does not combine the Block and
        /// UnBlock ATR texts.
        /// </summary>
        public static string BlockUnBlockATRPattern { get {return EBLG3Texts.BlockUnBlockATRPattern; } }

        public static string BlockUnBlockATRString { get {return EBLG3Texts.BlockUnBlockATRString; } }

        public static string BlockVentilationCommandByFBPEventString { get {return EBLG3Texts.BlockVentilationCommandByFBPEventString; } }

        public static string BlockVentilationCommandEventString { get {return EBLG3Texts.BlockVentilationCommandEventString; } }

        public static string BlockZoneLineInputPattern { get {return EBLG3Texts.BlockZoneLineInputPattern; } }

        /// <summary>
        /// Board1590FaultPattern and SecondBoard1590FaultPattern are unrelated by position in this
        /// list, because the second starts with S. Look for both when changing board fault texts.
        /// </summary>
        public static string Board1590FaultPattern { get {return EBLG3Texts.Board1590FaultPattern; } }

        public static string BootingString { get {return EBLG3Texts.BootingString; } }

        public static string BulgarianConventionString { get {return EBLG3Texts.BulgarianConventionString; } }

        public static string CalibrationInProgressString { get {return EBLG3Texts.CalibrationInProgressString; } }

        public static string CalibrationOutputsCommandEventPattern { get {return EBLG3Texts.CalibrationOutputsCommandEventPattern; } }

        public static string CalibrationOutputsString { get {return EBLG3Texts.CalibrationOutputsString; } }

        public static string ChangeAlgorithmCommandEventPattern { get {return EBLG3Texts.ChangeAlgorithmCommandEventPattern; } }

        public static string ChangeAlgorithmRestartEventPattern { get {return EBLG3Texts.ChangeAlgorithmRestartEventPattern; } }

        /// <summary>
        /// Only 1 and 3 exist for the numbered ChangeAuthorization entries. There is no
        /// ChangeAuthorization2String in this class, so code that builds the choice from a number
        /// has no entry to return for 2.
        /// </summary>
        public static string ChangeAuthorization1String { get {return EBLG3Texts.ChangeAuthorization1String; } }

        public static string ChangeAuthorization3String { get {return EBLG3Texts.ChangeAuthorization3String; } }

        public static string ChangeAuthorizationCodeCommandEventPattern { get {return EBLG3Texts.ChangeAuthorizationCodeCommandEventPattern; } }

        public static string ChangeAuthorizationCodeFailedString { get {return EBLG3Texts.ChangeAuthorizationCodeFailedString; } }

        public static string ChangeAuthorizationForPCPattern { get {return EBLG3Texts.ChangeAuthorizationForPCPattern; } }

        public static string ChangeAuthorizationForPCString { get {return EBLG3Texts.ChangeAuthorizationForPCString; } }

        public static string ChangeAuthorizationPattern { get {return EBLG3Texts.ChangeAuthorizationPattern; } }

        public static string ChargeFaultPattern { get {return EBLG3Texts.ChargeFaultPattern; } }

        public static string ChargeLoopUnitFaultPattern { get {return EBLG3Texts.ChargeLoopUnitFaultPattern; } }

        public static string ChecksumMMIFaultPattern { get {return EBLG3Texts.ChecksumMMIFaultPattern; } }

        public static string ChecksumProgramFaultPattern { get {return EBLG3Texts.ChecksumProgramFaultPattern; } }

        public static string ChineseConventionString { get {return EBLG3Texts.ChineseConventionString; } }

        public static string ChineseLanguageString { get {return EBLG3Texts.ChineseLanguageString; } }

        public static string ClearWeeklyAveragePattern { get {return EBLG3Texts.ClearWeeklyAveragePattern; } }

        public static string ClearWeeklyAverageString { get {return EBLG3Texts.ClearWeeklyAverageString; } }

        public static string ConfigurationList1Pattern { get {return EBLG3Texts.ConfigurationList1Pattern; } }

        public static string ControlBlockedCUEventString { get {return EBLG3Texts.ControlBlockedCUEventString; } }

        public static string ControlBlockedEventString { get {return EBLG3Texts.ControlBlockedEventString; } }

        public static string ControlsOnOffPattern { get {return EBLG3Texts.ControlsOnOffPattern; } }

        public static string ControlsOnOffString { get {return EBLG3Texts.ControlsOnOffString; } }

        public static string ControlUnBlockedCUEventString { get {return EBLG3Texts.ControlUnBlockedCUEventString; } }

        public static string ControlUnBlockedEventString { get {return EBLG3Texts.ControlUnBlockedEventString; } }

        public static string ControlUnitNumberPattern { get {return EBLG3Texts.ControlUnitNumberPattern; } }

        public static string CzechConventionString { get {return EBLG3Texts.CzechConventionString; } }

        public static string DanishConventionString { get {return EBLG3Texts.DanishConventionString; } }

        /// <summary>
        /// The date and time texts come in four entries: plain and WithSecond, each also with a
        /// Reverse form further down. They are separate members, so keeping them consistent is up
        /// to EBLG3Texts and not to this class.
        /// </summary>
        public static string DateAndTimePattern { get {return EBLG3Texts.DateAndTimePattern; } }

        public static string DateAndTimeWithSecondPattern { get {return EBLG3Texts.DateAndTimeWithSecondPattern; } }

        public static string DeActivateAlarmDevicesCUTestCommandString { get {return EBLG3Texts.DeActivateAlarmDevicesCUTestCommandString; } }

        public static string DeActivateAlarmDevicesTestCommandString { get {return EBLG3Texts.DeActivateAlarmDevicesTestCommandString; } }

        public static string DeActivateATRCommandEventString { get {return EBLG3Texts.DeActivateATRCommandEventString; } }

        public static string DeActivateEventString { get {return EBLG3Texts.DeActivateEventString; } }

        public static string DeActivateFTRCommandEventString { get {return EBLG3Texts.DeActivateFTRCommandEventString; } }

        public static string DeActivateTestModeCommandEventPattern { get {return EBLG3Texts.DeActivateTestModeCommandEventPattern; } }

        public static string DelayedAlarmEventPattern { get {return EBLG3Texts.DelayedAlarmEventPattern; } }

        public static string DET8FuseFaultPattern { get {return EBLG3Texts.DET8FuseFaultPattern; } }

        public static string DET8GeneralFaultPattern { get {return EBLG3Texts.DET8GeneralFaultPattern; } }

        public static string DET8LoopBlockedEventPattern { get {return EBLG3Texts.DET8LoopBlockedEventPattern; } }

        public static string DET8LoopUnBlockedEventPattern { get {return EBLG3Texts.DET8LoopUnBlockedEventPattern; } }

        public static string DetectorRemovedFaultPattern { get {return EBLG3Texts.DetectorRemovedFaultPattern; } }

        public static string DirtySensorActivateEventPattern { get {return EBLG3Texts.DirtySensorActivateEventPattern; } }

        public static string DirtySensorDeActivateEventPattern { get {return EBLG3Texts.DirtySensorDeActivateEventPattern; } }

        public static string DirtySensorPattern { get {return EBLG3Texts.DirtySensorPattern; } }

        /// <summary>
        /// Disable, Disabled and DisableReEnable entries differ by a single letter or word in some
        /// cases, such as DisableAddressPattern and DisabledAddressPattern. Each forwards to its
        /// own member, so a mistyped pick gives a different text with no compile error.
        /// </summary>
        public static string DisableAddressPattern { get {return EBLG3Texts.DisableAddressPattern; } }

        public static string DisableAddressString { get {return EBLG3Texts.DisableAddressString; } }

        public static string DisabledAddressPattern { get {return EBLG3Texts.DisabledAddressPattern; } }

        public static string DisabledAlarmDevicesBySwitchPattern { get {return EBLG3Texts.DisabledAlarmDevicesBySwitchPattern; } }

        public static string DisabledAllAlarmDevicesByFBPPattern { get {return EBLG3Texts.DisabledAllAlarmDevicesByFBPPattern; } }

        public static string DisabledAllAlarmDevicesPattern { get {return EBLG3Texts.DisabledAllAlarmDevicesPattern; } }

        public static string DisabledAllControlOutputsByFBPPattern { get {return EBLG3Texts.DisabledAllControlOutputsByFBPPattern; } }

        public static string DisabledAllControlOutputsPattern { get {return EBLG3Texts.DisabledAllControlOutputsPattern; } }

        public static string DisabledAllExtinguisherOutputsByFBPPattern { get {return EBLG3Texts.DisabledAllExtinguisherOutputsByFBPPattern; } }

        public static string DisabledAllExtinguisherOutputsPattern { get {return EBLG3Texts.DisabledAllExtinguisherOutputsPattern; } }

        public static string DisabledAllFaultAlarmTransmittersPattern { get {return EBLG3Texts.DisabledAllFaultAlarmTransmittersPattern; } }

        public static string DisabledAllFireAlarmTransmittersByFBPPattern { get {return EBLG3Texts.DisabledAllFireAlarmTransmittersByFBPPattern; } }

        public static string DisabledAllFireAlarmTransmittersPattern { get {return EBLG3Texts.DisabledAllFireAlarmTransmittersPattern; } }

        public static string DisabledAllFireVentilationOutputsByFBPPattern { get {return EBLG3Texts.DisabledAllFireVentilationOutputsByFBPPattern; } }

        public static string DisabledAllFireVentilationOutputsPattern { get {return EBLG3Texts.DisabledAllFireVentilationOutputsPattern; } }

        public static string DisabledAllInterlockingOutputsPattern { get {return EBLG3Texts.DisabledAllInterlockingOutputsPattern; } }

        public static string DisabledCUAlarmDevicesPattern { get {return EBLG3Texts.DisabledCUAlarmDevicesPattern; } }

        public static string DisabledCUATRPattern { get {return EBLG3Texts.DisabledCUATRPattern; } }

        public static string DisabledCUControlOutputsPattern { get {return EBLG3Texts.DisabledCUControlOutputsPattern; } }

        public static string DisabledCUExtinguisherOutputsPattern { get {return EBLG3Texts.DisabledCUExtinguisherOutputsPattern; } }

        public static string DisabledCUFireVentilationOutputsPattern { get {return EBLG3Texts.DisabledCUFireVentilationOutputsPattern; } }

        public static string DisabledCUFTRPattern { get {return EBLG3Texts.DisabledCUFTRPattern; } }

        public static string DisabledCUInterlockingPattern { get {return EBLG3Texts.DisabledCUInterlockingPattern; } }

        public static string DisabledExpBoardOutputPattern { get {return EBLG3Texts.DisabledExpBoardOutputPattern; } }

        public static string DisabledFaultAlarmTransmittersBySwitchPattern { get {return EBLG3Texts.DisabledFaultAlarmTransmittersBySwitchPattern; } }

        public static string DisabledFireAlarmTransmittersBySwitchPattern { get {return EBLG3Texts.DisabledFireAlarmTransmittersBySwitchPattern; } }

        public static string DisabledInterlockingOutputPattern { get {return EBLG3Texts.DisabledInterlockingOutputPattern; } }

        /// <summary>
        /// The LU3361_3364 and LU3377_3379 names appear in Disabled, Disable, ReEnable and
        /// Selection forms. The digits are part of the member names and are passed through as they
        /// stand.
        /// </summary>
        public static string DisabledLU3361_3364Pattern { get {return EBLG3Texts.DisabledLU3361_3364Pattern; } }

        public static string DisabledLU3377_3379Pattern { get {return EBLG3Texts.DisabledLU3377_3379Pattern; } }

        public static string DisabledROutputPattern { get {return EBLG3Texts.DisabledROutputPattern; } }

        public static string DisabledSOutputPattern { get {return EBLG3Texts.DisabledSOutputPattern; } }

        public static string DisabledZonePattern { get {return EBLG3Texts.DisabledZonePattern; } }

        public static string DisableExpansionBoardOutputPattern { get {return EBLG3Texts.DisableExpansionBoardOutputPattern; } }

        public static string DisableInterlockingOutputPattern { get {return EBLG3Texts.DisableInterlockingOutputPattern; } }

        public static string DisableInterlockingOutputString { get {return EBLG3Texts.DisableInterlockingOutputString; } }

        public static string DisableLU3361_3364Pattern { get {return EBLG3Texts.DisableLU3361_3364Pattern; } }

        public static string DisableLU3377_3379Pattern { get {return EBLG3Texts.DisableLU3377_3379Pattern; } }

        /// <summary>
        /// Disablement, General, LogList, OpenDoorList and SensorList each have a
        /// SequenceNumberPattern and a SingleSequenceNumberPattern entry. The two are independent
        /// members, so the caller decides which one fits a given count.
        /// </summary>
        public static string DisablementListSequenceNumberPattern { get {return EBLG3Texts.DisablementListSequenceNumberPattern; } }

        /// <summary>
        /// The Single form sits right after its plural partner because it sorts there. The same
        /// happens for the other list kinds, which helps when checking that a pair is complete.
        /// </summary>
        public static string DisablementListSingleSequenceNumberPattern { get {return EBLG3Texts.DisablementListSingleSequenceNumberPattern; } }

        public static string DisableOutputPattern { get {return EBLG3Texts.DisableOutputPattern; } }

        public static string DisableOutputString { get {return EBLG3Texts.DisableOutputString; } }

        public static string DisableReEnableString { get {return EBLG3Texts.DisableReEnableString; } }

        public static string DisableROutputPattern { get {return EBLG3Texts.DisableROutputPattern; } }

        public static string DisableSOutputPattern { get {return EBLG3Texts.DisableSOutputPattern; } }

        public static string DisableZonePattern { get {return EBLG3Texts.DisableZonePattern; } }

        public static string DisableZoneString { get {return EBLG3Texts.DisableZoneString; } }

        public static string DisconnectionByTCPattern { get {return EBLG3Texts.DisconnectionByTCPattern; } }

        public static string DisplayLoopCurrentString { get {return EBLG3Texts.DisplayLoopCurrentString; } }

        public static string DisplayLoopStatisticsAnswerPattern { get {return EBLG3Texts.DisplayLoopStatisticsAnswerPattern; } }

        public static string DisplayLoopStatisticsBitLenPattern { get {return EBLG3Texts.DisplayLoopStatisticsBitLenPattern; } }

        public static string DisplayLoopStatisticsBitPattern { get {return EBLG3Texts.DisplayLoopStatisticsBitPattern; } }

        public static string DisplayLoopStatisticsParityPattern { get {return EBLG3Texts.DisplayLoopStatisticsParityPattern; } }

        public static string DisplayLoopStatisticsString { get {return EBLG3Texts.DisplayLoopStatisticsString; } }

        public static string DisplayNMASTLoopCurrentPattern { get {return EBLG3Texts.DisplayNMASTLoopCurrentPattern; } }

        public static string DisplayPollingsPattern { get {return EBLG3Texts.DisplayPollingsPattern; } }

        /// <summary>
        /// DisplayUnitCurrentsPattern, DisplayUnitCurrentsPattern1 and DisplayUnitCurrentsPattern2
        /// are three separate members, with no shared prefix lookup. DisplayUnitCurrentsString is a
        /// fourth one next to them.
        /// </summary>
        public static string DisplayUnitCurrentsPattern { get {return EBLG3Texts.DisplayUnitCurrentsPattern; } }

        public static string DisplayUnitCurrentsPattern1 { get {return EBLG3Texts.DisplayUnitCurrentsPattern1; } }

        public static string DisplayUnitCurrentsPattern2 { get {return EBLG3Texts.DisplayUnitCurrentsPattern2; } }

        public static string DisplayUnitCurrentsString { get {return EBLG3Texts.DisplayUnitCurrentsString; } }

        public static string DoorOpenControlUnitPattern { get {return EBLG3Texts.DoorOpenControlUnitPattern; } }

        public static string DoorOpenFPBPattern { get {return EBLG3Texts.DoorOpenFPBPattern; } }

        public static string DownArrowString { get {return EBLG3Texts.DownArrowString; } }

        public static string DownloadFaultString { get {return EBLG3Texts.DownloadFaultString; } }

        public static string DownloadingCompletedString { get {return EBLG3Texts.DownloadingCompletedString; } }

        public static string DUReadyForDownloadEventPattern { get {return EBLG3Texts.DUReadyForDownloadEventPattern; } }

        /// <summary>
        /// EarthFaultToAnodPattern and EarthFaultToChatodPattern keep the member names used by
        /// EBLG3Texts. A property renamed here must still return the member of the old name, or the
        /// build fails.
        /// </summary>
        public static string EarthFaultToAnodPattern { get {return EBLG3Texts.EarthFaultToAnodPattern; } }

        public static string EarthFaultToChatodPattern { get {return EBLG3Texts.EarthFaultToChatodPattern; } }

        public static string EarthLoopUnitFaultPattern { get {return EBLG3Texts.EarthLoopUnitFaultPattern; } }

        public static string EgyptianConventionString { get {return EBLG3Texts.EgyptianConventionString; } }

        public static string EncapsulatedResetAlarmPointEventPattern { get {return EBLG3Texts.EncapsulatedResetAlarmPointEventPattern; } }

        public static string EncapsulatedResetAlarmZoneEventPattern { get {return EBLG3Texts.EncapsulatedResetAlarmZoneEventPattern; } }

        public static string EndDUSSDDataEventPattern { get {return EBLG3Texts.EndDUSSDDataEventPattern; } }

        public static string EndDUSSDUploadEventPattern { get {return EBLG3Texts.EndDUSSDUploadEventPattern; } }

        public static string EndSSDDataEventPattern { get {return EBLG3Texts.EndSSDDataEventPattern; } }

        public static string EnglishConventionString { get {return EBLG3Texts.EnglishConventionString; } }

        public static string EPUCommFaultEventPattern { get {return EBLG3Texts.EPUCommFaultEventPattern; } }

        public static string EPUCommFaultPattern { get {return EBLG3Texts.EPUCommFaultPattern; } }

        public static string EPUFaultEventPattern { get {return EBLG3Texts.EPUFaultEventPattern; } }

        public static string EPUFaultPattern { get {return EBLG3Texts.EPUFaultPattern; } }

        public static string EPUSSDFaultEventPattern { get {return EBLG3Texts.EPUSSDFaultEventPattern; } }

        public static string EPUSSDFaultPattern { get {return EBLG3Texts.EPUSSDFaultPattern; } }

        public static string EvacuateInProgressString { get {return EBLG3Texts.EvacuateInProgressString; } }

        public static string EventAcknowledgedString { get {return EBLG3Texts.EventAcknowledgedString; } }

        public static string ExpansionBoardGeneralFaultPattern { get {return EBLG3Texts.ExpansionBoardGeneralFaultPattern; } }

        public static string ExpansionBoardInputPattern { get {return EBLG3Texts.ExpansionBoardInputPattern; } }

        public static string ExpansionBoardNoReplyFaultPattern { get {return EBLG3Texts.ExpansionBoardNoReplyFaultPattern; } }

        public static string ExpansionBoardOutputBlockedEventPattern { get {return EBLG3Texts.ExpansionBoardOutputBlockedEventPattern; } }

        public static string ExpansionBoardOutputUnBlockedEventPattern { get {return EBLG3Texts.ExpansionBoardOutputUnBlockedEventPattern; } }

        public static string ExpansionBoardWrongTypeFaultPattern { get {return EBLG3Texts.ExpansionBoardWrongTypeFaultPattern; } }

        public static string ExternalFuseFaultPattern { get {return EBLG3Texts.ExternalFuseFaultPattern; } }

        public static string ExternalPowerSupplyDelayedBatteryFaultPattern { get {return EBLG3Texts.ExternalPowerSupplyDelayedBatteryFaultPattern; } }

        public static string ExternalPowerSupplyDelayedMainsFaultPattern { get {return EBLG3Texts.ExternalPowerSupplyDelayedMainsFaultPattern; } }

        public static string ExternalPowerSupplyFaultPattern { get {return EBLG3Texts.ExternalPowerSupplyFaultPattern; } }

        public static string ExternalProgrammableTextFaultEventPattern { get {return EBLG3Texts.ExternalProgrammableTextFaultEventPattern; } }

        public static string ExternalProgrammableTextFaultPattern { get {return EBLG3Texts.ExternalProgrammableTextFaultPattern; } }

        public static string ExternalPWSFaultEventPattern { get {return EBLG3Texts.ExternalPWSFaultEventPattern; } }

        public static string ExternalPWSFaultPattern { get {return EBLG3Texts.ExternalPWSFaultPattern; } }

        public static string ExternalPWSFuseFaultPattern { get {return EBLG3Texts.ExternalPWSFuseFaultPattern; } }

        /// <summary>
        /// ExtingFaultIndicationString and ExtingWireFaultIndicationString sort apart from each
        /// other, around the Extinguisher entries, because Exting sorts before Extinguisher only
        /// for the first. Search by both prefixes when changing these texts.
        /// </summary>
        public static string ExtingFaultIndicationString { get {return EBLG3Texts.ExtingFaultIndicationString; } }

        public static string ExtinguisherBlockedCUEventString { get {return EBLG3Texts.ExtinguisherBlockedCUEventString; } }

        public static string ExtinguisherBlockedEventString { get {return EBLG3Texts.ExtinguisherBlockedEventString; } }

        public static string ExtinguisherFaultPattern { get {return EBLG3Texts.ExtinguisherFaultPattern; } }

        public static string ExtinguisherUnBlockedCUEventString { get {return EBLG3Texts.ExtinguisherUnBlockedCUEventString; } }

        public static string ExtinguisherUnBlockedEventString { get {return EBLG3Texts.ExtinguisherUnBlockedEventString; } }

        public static string ExtinguisherWireFaultPattern { get {return EBLG3Texts.ExtinguisherWireFaultPattern; } }

        public static string ExtinguishingSystemFaultPattern { get {return EBLG3Texts.ExtinguishingSystemFaultPattern; } }

        public static string ExtingWireFaultIndicationString { get {return EBLG3Texts.ExtingWireFaultIndicationString; } }

        public static string FanControlFaultPattern { get {return EBLG3Texts.FanControlFaultPattern; } }

        public static string FaultWarningRoutingEquipmentFaultPattern { get {return EBLG3Texts.FaultWarningRoutingEquipmentFaultPattern; } }

        public static string FBPBoardFaultPattern { get {return EBLG3Texts.FBPBoardFaultPattern; } }

        public static string FBPCommFaultEventPattern { get {return EBLG3Texts.FBPCommFaultEventPattern; } }

        public static string FBPCommFaultPattern { get {return EBLG3Texts.FBPCommFaultPattern; } }

        public static string FBPDoorCloseEventPattern { get {return EBLG3Texts.FBPDoorCloseEventPattern; } }

        public static string FBPDoorOpenEventPattern { get {return EBLG3Texts.FBPDoorOpenEventPattern; } }

        public static string FBPFaultEventPattern { get {return EBLG3Texts.FBPFaultEventPattern; } }

        public static string FBPFaultPattern { get {return EBLG3Texts.FBPFaultPattern; } }

        public static string FBPSSDFaultEventPattern { get {return EBLG3Texts.FBPSSDFaultEventPattern; } }

        public static string FBPSSDFaultPattern { get {return EBLG3Texts.FBPSSDFaultPattern; } }

        public static string FBSilenceSwitchFaultPattern { get {return EBLG3Texts.FBSilenceSwitchFaultPattern; } }

        public static string FinishConventionString { get {return EBLG3Texts.FinishConventionString; } }

        public static string FireAlarmEventPattern { get {return EBLG3Texts.FireAlarmEventPattern; } }

        public static string FireLabelAddressString { get {return EBLG3Texts.FireLabelAddressString; } }

        public static string FireLabelZoneString { get {return EBLG3Texts.FireLabelZoneString; } }

        /// <summary>
        /// The FireStatus entries carry no suffix. Each is a separate member; the caller chooses
        /// among them and this class adds no mapping from a status value to a text.
        /// </summary>
        public static string FireStatusAcknowledgedAlarm { get {return EBLG3Texts.FireStatusAcknowledgedAlarm; } }

        public static string FireStatusAlertAnnunciation { get {return EBLG3Texts.FireStatusAlertAnnunciation; } }

        public static string FireStatusAlertAnnunciationAck { get {return EBLG3Texts.FireStatusAlertAnnunciationAck; } }

        public static string FireStatusCoincidence { get {return EBLG3Texts.FireStatusCoincidence; } }

        public static string FireStatusHeavyHeat { get {return EBLG3Texts.FireStatusHeavyHeat; } }

        public static string FireStatusHeavySmoke { get {return EBLG3Texts.FireStatusHeavySmoke; } }

        public static string FireStatusIsolatedAlarm { get {return EBLG3Texts.FireStatusIsolatedAlarm; } }

        public static string FireStatusPreWarning { get {return EBLG3Texts.FireStatusPreWarning; } }

        public static string FireStatusQuietAlarm { get {return EBLG3Texts.FireStatusQuietAlarm; } }

        public static string FireStatusTestMode { get {return EBLG3Texts.FireStatusTestMode; } }

        public static string FirstAlarmPattern { get {return EBLG3Texts.FirstAlarmPattern; } }

        public static string ForceActivateLoopUnitOutputCommandPattern { get {return EBLG3Texts.ForceActivateLoopUnitOutputCommandPattern; } }

        public static string ForceActivateROutputCommandPattern { get {return EBLG3Texts.ForceActivateROutputCommandPattern; } }

        public static string ForceActivateSOutputCommandPattern { get {return EBLG3Texts.ForceActivateSOutputCommandPattern; } }

        /// <summary>
        /// The five ZonesToTestEnd entries, No, One, Two, Three and Four, are scattered through the
        /// list by their first word. They cover counts from zero to four only; no property here
        /// handles a larger count.
        /// </summary>
        public static string FourZonesToTestEndPattern { get {return EBLG3Texts.FourZonesToTestEndPattern; } }

        public static string FTRBlockedEventString { get {return EBLG3Texts.FTRBlockedEventString; } }

        public static string FTROutputBlockedEventPattern { get {return EBLG3Texts.FTROutputBlockedEventPattern; } }

        public static string FTROutputUnBlockedEventPattern { get {return EBLG3Texts.FTROutputUnBlockedEventPattern; } }

        public static string FTRUnBlockedEventString { get {return EBLG3Texts.FTRUnBlockedEventString; } }

        public static string FuseLoopUnitFaultPattern { get {return EBLG3Texts.FuseLoopUnitFaultPattern; } }

        public static string FuseNMASTLoopFaultPattern { get {return EBLG3Texts.FuseNMASTLoopFaultPattern; } }

        public static string GeneralDisconnectionPattern { get {return EBLG3Texts.GeneralDisconnectionPattern; } }

        public static string GeneralInputLoopUnitFaultPattern { get {return EBLG3Texts.GeneralInputLoopUnitFaultPattern; } }

        public static string GeneralLoopUnitFaultPattern { get {return EBLG3Texts.GeneralLoopUnitFaultPattern; } }

        public static string GeneralSensorLoopUnitFaultPattern { get {return EBLG3Texts.GeneralSensorLoopUnitFaultPattern; } }

        public static string GeneralSequenceNumberPattern { get {return EBLG3Texts.GeneralSequenceNumberPattern; } }

        public static string GeneralSingleSequenceNumberPattern { get {return EBLG3Texts.GeneralSingleSequenceNumberPattern; } }

        public static string GermanConventionString { get {return EBLG3Texts.GermanConventionString; } }

        public static string GoSleepCommandEventPattern { get {return EBLG3Texts.GoSleepCommandEventPattern; } }

        public static string HighCurrentConsumptionFaultPattern { get {return EBLG3Texts.HighCurrentConsumptionFaultPattern; } }

        public static string HighHeatAlarmEventPattern { get {return EBLG3Texts.HighHeatAlarmEventPattern; } }

        public static string HollandConventionString { get {return EBLG3Texts.HollandConventionString; } }

        public static string HungarianConventionString { get {return EBLG3Texts.HungarianConventionString; } }

        public static string InterlockingBlockedEventString { get {return EBLG3Texts.InterlockingBlockedEventString; } }

        public static string InterlockingFaultPattern { get {return EBLG3Texts.InterlockingFaultPattern; } }

        public static string InterlockingInputActivateEventPattern { get {return EBLG3Texts.InterlockingInputActivateEventPattern; } }

        public static string InterlockingInputDeActivateEventPattern { get {return EBLG3Texts.InterlockingInputDeActivateEventPattern; } }

        public static string InterlockingMenuString { get {return EBLG3Texts.InterlockingMenuString; } }

        public static string InterlockingOutputActivateEventPattern { get {return EBLG3Texts.InterlockingOutputActivateEventPattern; } }

        public static string InterlockingOutputBlockedEventPattern { get {return EBLG3Texts.InterlockingOutputBlockedEventPattern; } }

        public static string InterlockingOutputDeActivateEventPattern { get {return EBLG3Texts.InterlockingOutputDeActivateEventPattern; } }

        public static string InterlockingOutputUnBlockedEventPattern { get {return EBLG3Texts.InterlockingOutputUnBlockedEventPattern; } }

        public static string InterlockingUnBlockedEventString { get {return EBLG3Texts.InterlockingUnBlockedEventString; } }

        public static string InternalShortCircuitLoopFaultPattern { get {return EBLG3Texts.InternalShortCircuitLoopFaultPattern; } }

        public static string IrishConventionString { get {return EBLG3Texts.IrishConventionString; } }

        public static string IsolatedAlarmEventPattern { get {return EBLG3Texts.IsolatedAlarmEventPattern; } }

        public static string ItalianConventionString { get {return EBLG3Texts.ItalianConventionString; } }

        public static string KeyCabinetAlarmEventPattern { get {return EBLG3Texts.KeyCabinetAlarmEventPattern; } }

        public static string KeyCabinetAlarmTextString { get {return EBLG3Texts.KeyCabinetAlarmTextString; } }

        public static string KeyCabinetSabotagePattern { get {return EBLG3Texts.KeyCabinetSabotagePattern; } }

        /// <summary>
        /// KeyPattern is a separate member from the KeyCabinet entries above it, despite the shared
        /// prefix.
        /// </summary>
        public static string KeyPattern { get {return EBLG3Texts.KeyPattern; } }

        public static string LampTestPattern { get {return EBLG3Texts.LampTestPattern; } }

        public static string LampTestString { get {return EBLG3Texts.LampTestString; } }

        public static string LatestAlarmPattern { get {return EBLG3Texts.LatestAlarmPattern; } }

        public static string LCNMASTLoopFaultPattern { get {return EBLG3Texts.LCNMASTLoopFaultPattern; } }

        public static string LEDTestEventPattern { get {return EBLG3Texts.LEDTestEventPattern; } }

        public static string ListParamLUPattern { get {return EBLG3Texts.ListParamLUPattern; } }

        public static string ListParamRPattern { get {return EBLG3Texts.ListParamRPattern; } }

        public static string ListParamSPattern { get {return EBLG3Texts.ListParamSPattern; } }

        public static string ListParamZoneAddressPattern { get {return EBLG3Texts.ListParamZoneAddressPattern; } }

        public static string LockCommDirectionPattern { get {return EBLG3Texts.LockCommDirectionPattern; } }

        public static string LockCommDirectionString { get {return EBLG3Texts.LockCommDirectionString; } }

        public static string LoginFailedString { get {return EBLG3Texts.LoginFailedString; } }

        public static string LoginOperationPattern { get {return EBLG3Texts.LoginOperationPattern; } }

        public static string LoginReplyEventString { get {return EBLG3Texts.LoginReplyEventString; } }

        public static string LogListSequenceNumberPattern { get {return EBLG3Texts.LogListSequenceNumberPattern; } }

        public static string LogListSingleSequenceNumberPattern { get {return EBLG3Texts.LogListSingleSequenceNumberPattern; } }

        public static string LogoutReplyEventString { get {return EBLG3Texts.LogoutReplyEventString; } }

        public static string LoopExpansionBoardGeneralFaultPattern { get {return EBLG3Texts.LoopExpansionBoardGeneralFaultPattern; } }

        public static string LoopExpansionBoardNoReplyFaultPattern { get {return EBLG3Texts.LoopExpansionBoardNoReplyFaultPattern; } }

        public static string LoopExpansionBoardWrongTypeFaultPattern { get {return EBLG3Texts.LoopExpansionBoardWrongTypeFaultPattern; } }

        public static string LoopUnitLoopBlockedEventPattern { get {return EBLG3Texts.LoopUnitLoopBlockedEventPattern; } }

        public static string LoopUnitLoopUnBlockedEventPattern { get {return EBLG3Texts.LoopUnitLoopUnBlockedEventPattern; } }

        public static string LoopUnitOutputActivatedEventPattern { get {return EBLG3Texts.LoopUnitOutputActivatedEventPattern; } }

        public static string LoopUnitOutputBlockedEventPattern { get {return EBLG3Texts.LoopUnitOutputBlockedEventPattern; } }

        public static string LoopUnitOutputDeActivatedEventPattern { get {return EBLG3Texts.LoopUnitOutputDeActivatedEventPattern; } }

        /// <summary>
        /// LoopUnitOutput, ROutput and SOutput each have ForcedActive and Normal entries next to
        /// their Activated, DeActivated, Blocked and UnBlocked event entries. Each of these follows
        /// the same naming in all three families.
        /// </summary>
        public static string LoopUnitOutputForcedActivePattern { get {return EBLG3Texts.LoopUnitOutputForcedActivePattern; } }

        public static string LoopUnitOutputNormalPattern { get {return EBLG3Texts.LoopUnitOutputNormalPattern; } }

        public static string LoopUnitOutputUnBlockedEventPattern { get {return EBLG3Texts.LoopUnitOutputUnBlockedEventPattern; } }

        public static string LoopUnitWrongTypeFaultPattern { get {return EBLG3Texts.LoopUnitWrongTypeFaultPattern; } }

        public static string LowBatteryCapacityFaultPattern { get {return EBLG3Texts.LowBatteryCapacityFaultPattern; } }

        public static string LowSystemVoltageFaultPattern { get {return EBLG3Texts.LowSystemVoltageFaultPattern; } }

        public static string LowVoltageLoopUnitFaultPattern { get {return EBLG3Texts.LowVoltageLoopUnitFaultPattern; } }

        public static string MainDoorCloseEventPattern { get {return EBLG3Texts.MainDoorCloseEventPattern; } }

        public static string MainDoorOpenEventPattern { get {return EBLG3Texts.MainDoorOpenEventPattern; } }

        public static string MainsFaultPattern { get {return EBLG3Texts.MainsFaultPattern; } }

        public static string MainsLoopUnitFaultPattern { get {return EBLG3Texts.MainsLoopUnitFaultPattern; } }

        public static string MaintenanceString { get {return EBLG3Texts.MaintenanceString; } }

        public static string ManualBlockString { get {return EBLG3Texts.ManualBlockString; } }

        public static string ManualInterlockingBlockString { get {return EBLG3Texts.ManualInterlockingBlockString; } }

        public static string MaxDisablementsString { get {return EBLG3Texts.MaxDisablementsString; } }

        public static string MBVersionPattern { get {return EBLG3Texts.MBVersionPattern; } }

        public static string MCPAlarmEventPattern { get {return EBLG3Texts.MCPAlarmEventPattern; } }

        public static string MMIVersionPattern { get {return EBLG3Texts.MMIVersionPattern; } }

        public static string MonitoredInputExpansionBoardFaultPattern { get {return EBLG3Texts.MonitoredInputExpansionBoardFaultPattern; } }

        public static string MonitoredInputLoopUnitFaultPattern { get {return EBLG3Texts.MonitoredInputLoopUnitFaultPattern; } }

        public static string MonitoredOutputExpansionBoardFaultPattern { get {return EBLG3Texts.MonitoredOutputExpansionBoardFaultPattern; } }

        public static string MonitoredOutputFaultPattern { get {return EBLG3Texts.MonitoredOutputFaultPattern; } }

        public static string MonitoredOutputLoopUnitFaultPattern { get {return EBLG3Texts.MonitoredOutputLoopUnitFaultPattern; } }

        public static string MonthlyTestCompleteString { get {return EBLG3Texts.MonthlyTestCompleteString; } }

        public static string MonthlyTestString { get {return EBLG3Texts.MonthlyTestString; } }

        public static string MuchFireAlarmEventPattern { get {return EBLG3Texts.MuchFireAlarmEventPattern; } }

        public static string MultipleLoopFaultsPattern { get {return EBLG3Texts.MultipleLoopFaultsPattern; } }

        public static string NeutralBlockedEventString { get {return EBLG3Texts.NeutralBlockedEventString; } }

        public static string NeutralUnBlockedEventString { get {return EBLG3Texts.NeutralUnBlockedEventString; } }

        public static string NewZealandNSConventionString { get {return EBLG3Texts.NewZealandNSConventionString; } }

        public static string NMASTLoopBlockedEventPattern { get {return EBLG3Texts.NMASTLoopBlockedEventPattern; } }

        public static string NMASTLoopUnBlockedEventPattern { get {return EBLG3Texts.NMASTLoopUnBlockedEventPattern; } }

        public static string NoConnectionWithMMIFaultPattern { get {return EBLG3Texts.NoConnectionWithMMIFaultPattern; } }

        public static string NoContactWithMBString { get {return EBLG3Texts.NoContactWithMBString; } }

        public static string NoReasonBlockString { get {return EBLG3Texts.NoReasonBlockString; } }

        public static string NoReplyLoopUnitFaultPattern { get {return EBLG3Texts.NoReplyLoopUnitFaultPattern; } }

        public static string NorwegianConventionString { get {return EBLG3Texts.NorwegianConventionString; } }

        public static string NoString { get {return EBLG3Texts.NoString; } }

        public static string NoUnitCurrentFoundString { get {return EBLG3Texts.NoUnitCurrentFoundString; } }

        public static string NoZoneToTestEndPattern { get {return EBLG3Texts.NoZoneToTestEndPattern; } }

        /// <summary>
        /// The NZ_ entries keep the underscore from the EBLG3Texts member names. They sort after
        /// NoZoneToTestEndPattern, and each has its own member rather than sharing text with the
        /// Disabled entries.
        /// </summary>
        public static string NZ_DisabledAlarmDeviceString { get {return EBLG3Texts.NZ_DisabledAlarmDeviceString; } }

        public static string NZ_DisabledATRString { get {return EBLG3Texts.NZ_DisabledATRString; } }

        public static string NZ_DisabledFTRString { get {return EBLG3Texts.NZ_DisabledFTRString; } }

        /// <summary>
        /// OC_0_1FaultPattern and SC_0_1FaultPattern each sit just before the NMAST loop fault with
        /// the same two letters (OCNMASTLoopFaultPattern, SCNMASTLoopFaultPattern). The shared
        /// letters are only in the names; each pair holds two unrelated members.
        /// </summary>
        public static string OC_0_1FaultPattern { get {return EBLG3Texts.OC_0_1FaultPattern; } }

        public static string OCNMASTLoopFaultPattern { get {return EBLG3Texts.OCNMASTLoopFaultPattern; } }

        public static string OKIBOConventionString { get {return EBLG3Texts.OKIBOConventionString; } }

        public static string OneZoneToTestEndPattern { get {return EBLG3Texts.OneZoneToTestEndPattern; } }

        public static string OpenDoorBlockString { get {return EBLG3Texts.OpenDoorBlockString; } }

        public static string OpenDoorListSequenceNumberPattern { get {return EBLG3Texts.OpenDoorListSequenceNumberPattern; } }

        public static string OpenDoorListSingleSequenceNumberPattern { get {return EBLG3Texts.OpenDoorListSingleSequenceNumberPattern; } }

        public static string OpenDoorUnBlockString { get {return EBLG3Texts.OpenDoorUnBlockString; } }

        public static string OpenedDoorPattern { get {return EBLG3Texts.OpenedDoorPattern; } }

        public static string OriginCUPattern { get {return EBLG3Texts.OriginCUPattern; } }

        public static string OutputBoardFaultPattern { get {return EBLG3Texts.OutputBoardFaultPattern; } }

        public static string OutputLoopUnitFaultPattern { get {return EBLG3Texts.OutputLoopUnitFaultPattern; } }

        public static string PleaseWaitString { get {return EBLG3Texts.PleaseWaitString; } }

        public static string PolishConventionString { get {return EBLG3Texts.PolishConventionString; } }

        public static string PoolChecksumFaultPattern { get {return EBLG3Texts.PoolChecksumFaultPattern; } }

        public static string PortugueseConventionString { get {return EBLG3Texts.PortugueseConventionString; } }

        public static string PowerOutLoopUnitFaultPattern { get {return EBLG3Texts.PowerOutLoopUnitFaultPattern; } }

        public static string PreFireAlarmEventPattern { get {return EBLG3Texts.PreFireAlarmEventPattern; } }

        public static string PrepareDUSSDDownloadEventPattern { get {return EBLG3Texts.PrepareDUSSDDownloadEventPattern; } }

        public static string PrepareDUSSDUploadEventPattern { get {return EBLG3Texts.PrepareDUSSDUploadEventPattern; } }

        public static string PrepareEventLogUploadEventPattern { get {return EBLG3Texts.PrepareEventLogUploadEventPattern; } }

        public static string PrepareModeChangeCommandEventPattern { get {return EBLG3Texts.PrepareModeChangeCommandEventPattern; } }

        public static string PrepareSSDDownloadEventPattern { get {return EBLG3Texts.PrepareSSDDownloadEventPattern; } }

        public static string PrepareSSDUploadEventPattern { get {return EBLG3Texts.PrepareSSDUploadEventPattern; } }

        public static string PrinterFaultPattern { get {return EBLG3Texts.PrinterFaultPattern; } }

        public static string PrinterHeaderAlarmPattern { get {return EBLG3Texts.PrinterHeaderAlarmPattern; } }

        public static string PrinterHeaderAlarmTestModePattern { get {return EBLG3Texts.PrinterHeaderAlarmTestModePattern; } }

        public static string PrinterHeaderHighHeatPattern { get {return EBLG3Texts.PrinterHeaderHighHeatPattern; } }

        public static string PrinterHeaderIsolatedAlarmPattern { get {return EBLG3Texts.PrinterHeaderIsolatedAlarmPattern; } }

        public static string PrinterHeaderKeyCabinetPattern { get {return EBLG3Texts.PrinterHeaderKeyCabinetPattern; } }

        public static string PrinterHeaderMuchSmokePattern { get {return EBLG3Texts.PrinterHeaderMuchSmokePattern; } }

        public static string PrinterInfoDeletedString { get {return EBLG3Texts.PrinterInfoDeletedString; } }

        public static string PrinterZoneAddressPattern { get {return EBLG3Texts.PrinterZoneAddressPattern; } }

        public static string PrinterZonePattern { get {return EBLG3Texts.PrinterZonePattern; } }

        public static string ProductionSSDFaultPattern { get {return EBLG3Texts.ProductionSSDFaultPattern; } }

        public static string ProgrammingInstallationString { get {return EBLG3Texts.ProgrammingInstallationString; } }

        public static string PutDUInAddressingModePattern { get {return EBLG3Texts.PutDUInAddressingModePattern; } }

        public static string PutDUInAddressingModeString { get {return EBLG3Texts.PutDUInAddressingModeString; } }

        public static string QuietAlarmEventPattern { get {return EBLG3Texts.QuietAlarmEventPattern; } }

        public static string ReadyForDownloadEventPattern { get {return EBLG3Texts.ReadyForDownloadEventPattern; } }

        public static string ReadyForModeChangeEventPattern { get {return EBLG3Texts.ReadyForModeChangeEventPattern; } }

        public static string RealTestModePattern { get {return EBLG3Texts.RealTestModePattern; } }

        public static string RealTestModeString { get {return EBLG3Texts.RealTestModeString; } }

        public static string ReEnableAddressPattern { get {return EBLG3Texts.ReEnableAddressPattern; } }

        public static string ReEnableAddressString { get {return EBLG3Texts.ReEnableAddressString; } }

        public static string ReEnableEncapsulatedResetAlarmPointEventPattern { get {return EBLG3Texts.ReEnableEncapsulatedResetAlarmPointEventPattern; } }

        public static string ReEnableExpansionBoardOutputPattern { get {return EBLG3Texts.ReEnableExpansionBoardOutputPattern; } }

        public static string ReEnableInterlockingOutputPattern { get {return EBLG3Texts.ReEnableInterlockingOutputPattern; } }

        public static string ReEnableInterlockingOutputString { get {return EBLG3Texts.ReEnableInterlockingOutputString; } }

        public static string ReEnableLU3361_3364Pattern { get {return EBLG3Texts.ReEnableLU3361_3364Pattern; } }

        public static string ReEnableLU3377_3379Pattern { get {return EBLG3Texts.ReEnableLU3377_3379Pattern; } }

        public static string ReEnableOutputPattern { get {return EBLG3Texts.ReEnableOutputPattern; } }

        public static string ReEnableOutputString { get {return EBLG3Texts.ReEnableOutputString; } }

        public static string ReEnableROutputPattern { get {return EBLG3Texts.ReEnableROutputPattern; } }

        public static string ReEnableSOutputPattern { get {return EBLG3Texts.ReEnableSOutputPattern; } }

        public static string ReEnableZonePattern { get {return EBLG3Texts.ReEnableZonePattern; } }

        public static string ReEnableZoneString { get {return EBLG3Texts.ReEnableZoneString; } }

        public static string ResetAlarmPointEventPattern { get {return EBLG3Texts.ResetAlarmPointEventPattern; } }

        public static string ResetAlarmZoneEventPattern { get {return EBLG3Texts.ResetAlarmZoneEventPattern; } }

        public static string ResetAllAlarmsCommandEventString { get {return EBLG3Texts.ResetAllAlarmsCommandEventString; } }

        public static string ResetAllFireFanControlSystemCommandEventString { get {return EBLG3Texts.ResetAllFireFanControlSystemCommandEventString; } }

        public static string ResetFireFanControlSystemCommandEventString { get {return EBLG3Texts.ResetFireFanControlSystemCommandEventString; } }

        /// <summary>
        /// ResetInterlockingOutput appears in three forms, CommandEventPattern, Pattern and String,
        /// each its own member. ResetLoopUnitOutput, ResetROutput and ResetSOutput each have a
        /// CommandPattern form only.
        /// </summary>
        public static string ResetInterlockingOutputCommandEventPattern { get {return EBLG3Texts.ResetInterlockingOutputCommandEventPattern; } }

        public static string ResetInterlockingOutputPattern { get {return EBLG3Texts.ResetInterlockingOutputPattern; } }

        public static string ResetInterlockingOutputString { get {return EBLG3Texts.ResetInterlockingOutputString; } }

        public static string ResetLoopUnitOutputCommandPattern { get {return EBLG3Texts.ResetLoopUnitOutputCommandPattern; } }

        public static string ResetROutputCommandPattern { get {return EBLG3Texts.ResetROutputCommandPattern; } }

        public static string ResetSelectedAlarmCommandEventPattern { get {return EBLG3Texts.ResetSelectedAlarmCommandEventPattern; } }

        public static string ResetSensorWeekAverageCommandEventPattern { get {return EBLG3Texts.ResetSensorWeekAverageCommandEventPattern; } }

        public static string ResetSOutputCommandPattern { get {return EBLG3Texts.ResetSOutputCommandPattern; } }

        public static string RestartCUCommandEventPattern { get {return EBLG3Texts.RestartCUCommandEventPattern; } }

        public static string RestartFaultActivateEventPattern { get {return EBLG3Texts.RestartFaultActivateEventPattern; } }

        public static string RestartFaultDeActivateEventPattern { get {return EBLG3Texts.RestartFaultDeActivateEventPattern; } }

        public static string RestartFaultPattern { get {return EBLG3Texts.RestartFaultPattern; } }

        public static string ReverseDateAndTimePattern { get {return EBLG3Texts.ReverseDateAndTimePattern; } }

        public static string ReverseDateAndTimeWithSecondPattern { get {return EBLG3Texts.ReverseDateAndTimeWithSecondPattern; } }

        public static string ROutputActivatedEventPattern { get {return EBLG3Texts.ROutputActivatedEventPattern; } }

        public static string ROutputBlockedEventPattern { get {return EBLG3Texts.ROutputBlockedEventPattern; } }

        public static string ROutputDeActivatedEventPattern { get {return EBLG3Texts.ROutputDeActivatedEventPattern; } }

        public static string ROutputForcedActivePattern { get {return EBLG3Texts.ROutputForcedActivePattern; } }

        public static string ROutputNormalPattern { get {return EBLG3Texts.ROutputNormalPattern; } }

        public static string ROutputUnBlockedEventPattern { get {return EBLG3Texts.ROutputUnBlockedEventPattern; } }

        public static string RussianRSConventionString { get {return EBLG3Texts.RussianRSConventionString; } }

        public static string SC_0_1FaultPattern { get {return EBLG3Texts.SC_0_1FaultPattern; } }

        public static string SCNMASTLoopFaultPattern { get {return EBLG3Texts.SCNMASTLoopFaultPattern; } }

        public static string SecondBoard1590FaultPattern { get {return EBLG3Texts.SecondBoard1590FaultPattern; } }

        public static string SelectEventLogString { get {return EBLG3Texts.SelectEventLogString; } }

        public static string SelectionAddrZoneInterfacePattern { get {return EBLG3Texts.SelectionAddrZoneInterfacePattern; } }

        public static string SelectionADirPattern { get {return EBLG3Texts.SelectionADirPattern; } }

        public static string SelectionAlarmLogPattern { get {return EBLG3Texts.SelectionAlarmLogPattern; } }

        /// <summary>
        /// The Selection entries mix names with and without a Pattern suffix, for example
        /// SelectionAll, SelectionDay and SelectionR next to SelectionAlarmLogPattern. The suffix
        /// is just part of the name and says nothing this class enforces about the text.
        /// </summary>
        public static string SelectionAll { get {return EBLG3Texts.SelectionAll; } }

        public static string SelectionBDirPattern { get {return EBLG3Texts.SelectionBDirPattern; } }

        public static string SelectionBothDirPattern { get {return EBLG3Texts.SelectionBothDirPattern; } }

        public static string SelectionContrExtingVentPattern { get {return EBLG3Texts.SelectionContrExtingVentPattern; } }

        public static string SelectionControlPattern { get {return EBLG3Texts.SelectionControlPattern; } }

        public static string SelectionDay { get {return EBLG3Texts.SelectionDay; } }

        public static string SelectionExpansionBoard { get {return EBLG3Texts.SelectionExpansionBoard; } }

        public static string SelectionExtingPattern { get {return EBLG3Texts.SelectionExtingPattern; } }

        public static string SelectionFaultPattern { get {return EBLG3Texts.SelectionFaultPattern; } }

        public static string SelectionFireAndFaultPattern { get {return EBLG3Texts.SelectionFireAndFaultPattern; } }

        public static string SelectionFirePattern { get {return EBLG3Texts.SelectionFirePattern; } }

        public static string SelectionHigh { get {return EBLG3Texts.SelectionHigh; } }

        public static string SelectionHour { get {return EBLG3Texts.SelectionHour; } }

        public static string SelectionInterlockingLogPattern { get {return EBLG3Texts.SelectionInterlockingLogPattern; } }

        public static string SelectionInterlockingPattern { get {return EBLG3Texts.SelectionInterlockingPattern; } }

        public static string SelectionLow { get {return EBLG3Texts.SelectionLow; } }

        public static string SelectionLU3361_3364 { get {return EBLG3Texts.SelectionLU3361_3364; } }

        public static string SelectionLU3377_3379 { get {return EBLG3Texts.SelectionLU3377_3379; } }

        public static string SelectionMedium { get {return EBLG3Texts.SelectionMedium; } }

        public static string SelectionMonth { get {return EBLG3Texts.SelectionMonth; } }

        public static string SelectionNMASTLoopPattern { get {return EBLG3Texts.SelectionNMASTLoopPattern; } }

        public static string SelectionNoPattern { get {return EBLG3Texts.SelectionNoPattern; } }

        public static string SelectionNormalPattern { get {return EBLG3Texts.SelectionNormalPattern; } }

        public static string SelectionOffPattern { get {return EBLG3Texts.SelectionOffPattern; } }

        public static string SelectionOnPattern { get {return EBLG3Texts.SelectionOnPattern; } }

        public static string SelectionOtherLogPattern { get {return EBLG3Texts.SelectionOtherLogPattern; } }

        public static string SelectionR { get {return EBLG3Texts.SelectionR; } }

        public static string SelectionReEnabledPattern { get {return EBLG3Texts.SelectionReEnabledPattern; } }

        public static string SelectionS { get {return EBLG3Texts.SelectionS; } }

        public static string SelectionWeek { get {return EBLG3Texts.SelectionWeek; } }

        /// <summary>
        /// The seven SelectionWeekday entries run in alphabetical order, Fri through Wed, not in
        /// calendar order. Code that needs a day sequence must order them itself.
        /// </summary>
        public static string SelectionWeekdayFriPattern { get {return EBLG3Texts.SelectionWeekdayFriPattern; } }

        public static string SelectionWeekdayMonPattern { get {return EBLG3Texts.SelectionWeekdayMonPattern; } }

        public static string SelectionWeekdaySatPattern { get {return EBLG3Texts.SelectionWeekdaySatPattern; } }

        public static string SelectionWeekdaySunPattern { get {return EBLG3Texts.SelectionWeekdaySunPattern; } }

        public static string SelectionWeekdayThuPattern { get {return EBLG3Texts.SelectionWeekdayThuPattern; } }

        public static string SelectionWeekdayTuePattern { get {return EBLG3Texts.SelectionWeekdayTuePattern; } }

        public static string SelectionWeekdayWedPattern { get {return EBLG3Texts.SelectionWeekdayWedPattern; } }

        /// <summary>
        /// SelectionVentilPattern comes after the Weekday entries and before SelectionYesPattern.
        /// This list puts names starting with V after those starting with W, and the Ventilation
        /// entries at the end follow the same placement.
        /// </summary>
        public static string SelectionVentilPattern { get {return EBLG3Texts.SelectionVentilPattern; } }

        public static string SelectionYesPattern { get {return EBLG3Texts.SelectionYesPattern; } }

        public static string SelectionZoneLineInputPattern { get {return EBLG3Texts.SelectionZoneLineInputPattern; } }

        public static string SelectLoopDisplayStatisticsPattern { get {return EBLG3Texts.SelectLoopDisplayStatisticsPattern; } }

        public static string SelectLoopTypeToBlockPattern { get {return EBLG3Texts.SelectLoopTypeToBlockPattern; } }

        public static string SelectNMASTLoopDisplayCurrentPattern { get {return EBLG3Texts.SelectNMASTLoopDisplayCurrentPattern; } }

        public static string SelectPrintingPattern { get {return EBLG3Texts.SelectPrintingPattern; } }

        public static string SelectStartSensor { get {return EBLG3Texts.SelectStartSensor; } }

        public static string SelectUnitDisplayCurrentsPattern { get {return EBLG3Texts.SelectUnitDisplayCurrentsPattern; } }

        public static string SensorActivatedServicePattern { get {return EBLG3Texts.SensorActivatedServicePattern; } }

        public static string SensorListSequenceNumberPattern { get {return EBLG3Texts.SensorListSequenceNumberPattern; } }

        public static string SensorListSingleSequenceNumberPattern { get {return EBLG3Texts.SensorListSingleSequenceNumberPattern; } }

        public static string SensorPattern { get {return EBLG3Texts.SensorPattern; } }

        public static string SensorValuesPattern { get {return EBLG3Texts.SensorValuesPattern; } }

        public static string SerialNumberPattern { get {return EBLG3Texts.SerialNumberPattern; } }

        /// <summary>
        /// The service mode entries come in four pairs, ADir, BDir, BothDir and Off, each with a
        /// CommandString and a String member. The matching Selection entries exist for ADir, BDir
        /// and BothDir only; Off has no SelectionOff counterpart with Dir in its name.
        /// </summary>
        public static string ServiceModeForCOMLoopADirCommandString { get {return EBLG3Texts.ServiceModeForCOMLoopADirCommandString; } }

        public static string ServiceModeForCOMLoopADirString { get {return EBLG3Texts.ServiceModeForCOMLoopADirString; } }

        public static string ServiceModeForCOMLoopBDirCommandString { get {return EBLG3Texts.ServiceModeForCOMLoopBDirCommandString; } }

        public static string ServiceModeForCOMLoopBDirString { get {return EBLG3Texts.ServiceModeForCOMLoopBDirString; } }

        public static string ServiceModeForCOMLoopBothDirCommandString { get {return EBLG3Texts.ServiceModeForCOMLoopBothDirCommandString; } }

        public static string ServiceModeForCOMLoopBothDirString { get {return EBLG3Texts.ServiceModeForCOMLoopBothDirString; } }

        public static string ServiceModeForCOMLoopOffCommandString { get {return EBLG3Texts.ServiceModeForCOMLoopOffCommandString; } }

        public static string ServiceModeForCOMLoopOffString { get {return EBLG3Texts.ServiceModeForCOMLoopOffString; } }

        public static string SetCalendarPattern { get {return EBLG3Texts.SetCalendarPattern; } }

        public static string SetCalendarString { get {return EBLG3Texts.SetCalendarString; } }

        public static string SetServiceLevelOffCommandEventPattern { get {return EBLG3Texts.SetServiceLevelOffCommandEventPattern; } }

        public static string SetServiceLevelOnCommandEventPattern { get {return EBLG3Texts.SetServiceLevelOnCommandEventPattern; } }

        public static string SetServiceLevelPattern { get {return EBLG3Texts.SetServiceLevelPattern; } }

        public static string SetServiceLevelString { get {return EBLG3Texts.SetServiceLevelString; } }

        public static string SetTimeCommEventString { get {return EBLG3Texts.SetTimeCommEventString; } }

        public static string ShowConfigurationPattern { get {return EBLG3Texts.ShowConfigurationPattern; } }

        public static string ShowCurrentAlgorithmPattern { get {return EBLG3Texts.ShowCurrentAlgorithmPattern; } }

        public static string ShowEventLogPattern { get {return EBLG3Texts.ShowEventLogPattern; } }

        /// <summary>
        /// The Show entries come in base forms and unit forms, such as ShowMaxPattern and
        /// ShowMaxInCelsiusPattern. The unit forms are not derived from the base ones, so a wording
        /// change in one is not passed on to the other.
        /// </summary>
        public static string ShowMaxInCelsiusPattern { get {return EBLG3Texts.ShowMaxInCelsiusPattern; } }

        public static string ShowMaxPattern { get {return EBLG3Texts.ShowMaxPattern; } }

        public static string ShowMinInCelsiusPattern { get {return EBLG3Texts.ShowMinInCelsiusPattern; } }

        public static string ShowMinPattern { get {return EBLG3Texts.ShowMinPattern; } }

        public static string ShowMomentaryInCelsiusPattern { get {return EBLG3Texts.ShowMomentaryInCelsiusPattern; } }

        public static string ShowMomentaryInPercentPattern { get {return EBLG3Texts.ShowMomentaryInPercentPattern; } }

        public static string ShowMomentaryPattern { get {return EBLG3Texts.ShowMomentaryPattern; } }

        public static string ShowPerformanceFactorPattern { get {return EBLG3Texts.ShowPerformanceFactorPattern; } }

        public static string ShowWeeklyAverageInPercentPattern { get {return EBLG3Texts.ShowWeeklyAverageInPercentPattern; } }

        public static string ShowWeeklyAveragePattern { get {return EBLG3Texts.ShowWeeklyAveragePattern; } }

        public static string ShutDownCommandEventPattern { get {return EBLG3Texts.ShutDownCommandEventPattern; } }

        public static string ShutdownConfirmPattern { get {return EBLG3Texts.ShutdownConfirmPattern; } }

        public static string ShutdownMenuString { get {return EBLG3Texts.ShutdownMenuString; } }

        public static string SingleZoneInAlarmPattern { get {return EBLG3Texts.SingleZoneInAlarmPattern; } }

        public static string SlovakianConventionString { get {return EBLG3Texts.SlovakianConventionString; } }

        public static string SoftKeyAbortPrintString { get {return EBLG3Texts.SoftKeyAbortPrintString; } }

        public static string SoftKeyAllString { get {return EBLG3Texts.SoftKeyAllString; } }

        public static string SoftKeyCloseMenuString { get {return EBLG3Texts.SoftKeyCloseMenuString; } }

        public static string SoftKeyDisableString { get {return EBLG3Texts.SoftKeyDisableString; } }

        public static string SoftKeyEvacuateOffString { get {return EBLG3Texts.SoftKeyEvacuateOffString; } }

        public static string SoftKeyEvacuateOnString { get {return EBLG3Texts.SoftKeyEvacuateOnString; } }

        public static string SoftKeyNextPageString { get {return EBLG3Texts.SoftKeyNextPageString; } }

        public static string SoftKeyNextZoneString { get {return EBLG3Texts.SoftKeyNextZoneString; } }

        public static string SoftKeyOpenMenuString { get {return EBLG3Texts.SoftKeyOpenMenuString; } }

        public static string SoftKeyPrevPageString { get {return EBLG3Texts.SoftKeyPrevPageString; } }

        public static string SoftKeyPrintString { get {return EBLG3Texts.SoftKeyPrintString; } }

        public static string SoftKeyReenableString { get {return EBLG3Texts.SoftKeyReenableString; } }

        public static string SoftKeySingleResetString { get {return EBLG3Texts.SoftKeySingleResetString; } }

        /// <summary>
        /// SomethingBlockedByTCPattern, DisconnectionByTCPattern, AlarmPointBlockedByTCEventPattern
        /// and TotalDisablementsByTCLabel all share ByTC in their names but are separate members
        /// with no shared source in this class.
        /// </summary>
        public static string SomethingBlockedByTCPattern { get {return EBLG3Texts.SomethingBlockedByTCPattern; } }

        public static string SOutputActivatedEventPattern { get {return EBLG3Texts.SOutputActivatedEventPattern; } }

        public static string SOutputBlockedEventPattern { get {return EBLG3Texts.SOutputBlockedEventPattern; } }

        public static string SOutputDeActivatedEventPattern { get {return EBLG3Texts.SOutputDeActivatedEventPattern; } }

        public static string SOutputForcedActivePattern { get {return EBLG3Texts.SOutputForcedActivePattern; } }

        public static string SOutputNormalPattern { get {return EBLG3Texts.SOutputNormalPattern; } }

        public static string SOutputUnBlockedEventPattern { get {return EBLG3Texts.SOutputUnBlockedEventPattern; } }

        public static string SpanishConventionString { get {return EBLG3Texts.SpanishConventionString; } }

        public static string SSDDataEventPattern { get {return EBLG3Texts.SSDDataEventPattern; } }

        public static string SSDRAMFaultPattern { get {return EBLG3Texts.SSDRAMFaultPattern; } }

        public static string SSDROMFaultPattern { get {return EBLG3Texts.SSDROMFaultPattern; } }

        public static string SwedishConventionString { get {return EBLG3Texts.SwedishConventionString; } }

        public static string SynchronizeControlUnitPattern { get {return EBLG3Texts.SynchronizeControlUnitPattern; } }

        public static string SynchronizeControlUnitString { get {return EBLG3Texts.SynchronizeControlUnitString; } }

        public static string SynchronizeCUPattern { get {return EBLG3Texts.SynchronizeCUPattern; } }

        public static string SynchronizeFinishedPattern { get {return EBLG3Texts.SynchronizeFinishedPattern; } }

        public static string SynchronizeWaitPattern { get {return EBLG3Texts.SynchronizeWaitPattern; } }

        public static string SystemCommunicationBackupChannelFaultPattern { get {return EBLG3Texts.SystemCommunicationBackupChannelFaultPattern; } }

        public static string SystemCommunicationFaultPattern { get {return EBLG3Texts.SystemCommunicationFaultPattern; } }

        public static string SystemStatusString { get {return EBLG3Texts.SystemStatusString; } }

        public static string TechnicalNumberPattern { get {return EBLG3Texts.TechnicalNumberPattern; } }

        public static string TemperatureSensorFaultPattern { get {return EBLG3Texts.TemperatureSensorFaultPattern; } }

        public static string TestAlarmDevicesPattern { get {return EBLG3Texts.TestAlarmDevicesPattern; } }

        public static string TestAlarmDevicesProgressPattern { get {return EBLG3Texts.TestAlarmDevicesProgressPattern; } }

        public static string TestAlarmDevicesString { get {return EBLG3Texts.TestAlarmDevicesString; } }

        public static string TestModeAlarmZoneActivatedEventPattern { get {return EBLG3Texts.TestModeAlarmZoneActivatedEventPattern; } }

        public static string TestModeAlarmZoneDeActivatedEventPattern { get {return EBLG3Texts.TestModeAlarmZoneDeActivatedEventPattern; } }

        public static string TestModeFireAlarmEventPattern { get {return EBLG3Texts.TestModeFireAlarmEventPattern; } }

        public static string TestOfRoutingEquipmentProgressString { get {return EBLG3Texts.TestOfRoutingEquipmentProgressString; } }

        public static string TestOfRoutingEquipmentString { get {return EBLG3Texts.TestOfRoutingEquipmentString; } }

        public static string TestZoneString { get {return EBLG3Texts.TestZoneString; } }

        public static string ThreeZonesToTestEndPattern { get {return EBLG3Texts.ThreeZonesToTestEndPattern; } }

        public static string TimeChannelBlockString { get {return EBLG3Texts.TimeChannelBlockString; } }

        public static string TLONACKFaultEventPattern { get {return EBLG3Texts.TLONACKFaultEventPattern; } }

        /// <summary>
        /// The six Total entries end in Label rather than Pattern or String. They are read like
        /// every other property, with no formatting or counting done here.
        /// </summary>
        public static string TotalAAFLabel { get {return EBLG3Texts.TotalAAFLabel; } }

        public static string TotalDisablementLabel { get {return EBLG3Texts.TotalDisablementLabel; } }

        public static string TotalDisablementsByTCLabel { get {return EBLG3Texts.TotalDisablementsByTCLabel; } }

        public static string TotalFaultLabel { get {return EBLG3Texts.TotalFaultLabel; } }

        public static string TotalInterlockingsLabel { get {return EBLG3Texts.TotalInterlockingsLabel; } }

        public static string TotalZonesInTestModeLabel { get {return EBLG3Texts.TotalZonesInTestModeLabel; } }

        public static string TurkeyTSConventionString { get {return EBLG3Texts.TurkeyTSConventionString; } }

        public static string TwoZonesToTestEndPattern { get {return EBLG3Texts.TwoZonesToTestEndPattern; } }

        public static string UAEConventionString { get {return EBLG3Texts.UAEConventionString; } }

        public static string UkraineConventionString { get {return EBLG3Texts.UkraineConventionString; } }

        /// <summary>
        /// The UnBlock entries mirror most Block entries with the same variant parts: ByFBP,
        /// BySwitch, CU, Command, Event, Pattern and String. A new Block text that needs an UnBlock
        /// partner has to be added in both places and on EBLG3Texts as well.
        /// </summary>
        public static string UnBlockAlarmDevicesCommandByFBPEventString { get {return EBLG3Texts.UnBlockAlarmDevicesCommandByFBPEventString; } }

        public static string UnBlockAlarmDevicesCommandBySwitchEventString { get {return EBLG3Texts.UnBlockAlarmDevicesCommandBySwitchEventString; } }

        public static string UnBlockAlarmDevicesCommandEventString { get {return EBLG3Texts.UnBlockAlarmDevicesCommandEventString; } }

        public static string UnBlockAlarmPointCommandEventPattern { get {return EBLG3Texts.UnBlockAlarmPointCommandEventPattern; } }

        public static string UnBlockAlarmZoneCommandEventPattern { get {return EBLG3Texts.UnBlockAlarmZoneCommandEventPattern; } }

        public static string UnBlockAllInterlockingOutputCommandEventPattern { get {return EBLG3Texts.UnBlockAllInterlockingOutputCommandEventPattern; } }

        public static string UnBlockATRCommandByFBPEventString { get {return EBLG3Texts.UnBlockATRCommandByFBPEventString; } }

        public static string UnBlockATRCommandEventString { get {return EBLG3Texts.UnBlockATRCommandEventString; } }

        public static string UnBlockControlCommandByFBPEventString { get {return EBLG3Texts.UnBlockControlCommandByFBPEventString; } }

        public static string UnBlockControlCommandEventString { get {return EBLG3Texts.UnBlockControlCommandEventString; } }

        public static string UnBlockCUAlarmDevicesCommandEventString { get {return EBLG3Texts.UnBlockCUAlarmDevicesCommandEventString; } }

        public static string UnBlockCUATRCommandEventString { get {return EBLG3Texts.UnBlockCUATRCommandEventString; } }

        public static string UnBlockCUControlCommandEventString { get {return EBLG3Texts.UnBlockCUControlCommandEventString; } }

        public static string UnBlockCUExtinguisherCommandEventString { get {return EBLG3Texts.UnBlockCUExtinguisherCommandEventString; } }

        public static string UnBlockCUFTRCommandEventString { get {return EBLG3Texts.UnBlockCUFTRCommandEventString; } }

        public static string UnBlockCUInterlockingCommandEventString { get {return EBLG3Texts.UnBlockCUInterlockingCommandEventString; } }

        public static string UnBlockCUVentilationCommandEventString { get {return EBLG3Texts.UnBlockCUVentilationCommandEventString; } }

        public static string UnBlockDET8LoopCommandEventPattern { get {return EBLG3Texts.UnBlockDET8LoopCommandEventPattern; } }

        public static string UnBlockExpansionBoardOutputCommandEventPattern { get {return EBLG3Texts.UnBlockExpansionBoardOutputCommandEventPattern; } }

        public static string UnBlockExtinguisherCommandByFBPEventString { get {return EBLG3Texts.UnBlockExtinguisherCommandByFBPEventString; } }

        public static string UnBlockExtinguisherCommandEventString { get {return EBLG3Texts.UnBlockExtinguisherCommandEventString; } }

        public static string UnBlockFTRCommandEventString { get {return EBLG3Texts.UnBlockFTRCommandEventString; } }

        public static string UnBlockInterlockingCommandEventString { get {return EBLG3Texts.UnBlockInterlockingCommandEventString; } }

        public static string UnBlockInterlockingOutputCommandEventPattern { get {return EBLG3Texts.UnBlockInterlockingOutputCommandEventPattern; } }

        public static string UnBlockLoopPattern { get {return EBLG3Texts.UnBlockLoopPattern; } }

        public static string UnBlockLoopString { get {return EBLG3Texts.UnBlockLoopString; } }

        public static string UnBlockLoopUnitLoopCommandEventPattern { get {return EBLG3Texts.UnBlockLoopUnitLoopCommandEventPattern; } }

        public static string UnBlockLoopUnitLoopPattern { get {return EBLG3Texts.UnBlockLoopUnitLoopPattern; } }

        public static string UnBlockLoopUnitOutputCommandEventPattern { get {return EBLG3Texts.UnBlockLoopUnitOutputCommandEventPattern; } }

        public static string UnBlockNeutralCommandEventString { get {return EBLG3Texts.UnBlockNeutralCommandEventString; } }

        public static string UnBlockNMASTLoopCommandEventPattern { get {return EBLG3Texts.UnBlockNMASTLoopCommandEventPattern; } }

        public static string UnBlockNMASTLoopPattern { get {return EBLG3Texts.UnBlockNMASTLoopPattern; } }

        public static string UnBlockROutputCommandEventPattern { get {return EBLG3Texts.UnBlockROutputCommandEventPattern; } }

        public static string UnBlockSOutputCommandEventPattern { get {return EBLG3Texts.UnBlockSOutputCommandEventPattern; } }

        public static string UnBlockVentilationCommandByFBPEventString { get {return EBLG3Texts.UnBlockVentilationCommandByFBPEventString; } }

        public static string UnBlockVentilationCommandEventString { get {return EBLG3Texts.UnBlockVentilationCommandEventString; } }

        public static string UnBlockZoneLineInputPattern { get {return EBLG3Texts.UnBlockZoneLineInputPattern; } }

        public static string UnknownEventPattern { get {return EBLG3Texts.UnknownEventPattern; } }

        public static string UpArrowString { get {return EBLG3Texts.UpArrowString; } }

        public static string UpdateMaxNoOfLoopUnitsCommandPattern { get {return EBLG3Texts.UpdateMaxNoOfLoopUnitsCommandPattern; } }

        /// <summary>
        /// The three UpdateMaxNoOfLoopUnitsReplyPattern entries are numbered 0 to 2 as separate
        /// members, next to a single CommandPattern. Nothing here picks among them by a reply
        /// value.
        /// </summary>
        public static string UpdateMaxNoOfLoopUnitsReplyPattern0 { get {return EBLG3Texts.UpdateMaxNoOfLoopUnitsReplyPattern0; } }

        public static string UpdateMaxNoOfLoopUnitsReplyPattern1 { get {return EBLG3Texts.UpdateMaxNoOfLoopUnitsReplyPattern1; } }

        public static string UpdateMaxNoOfLoopUnitsReplyPattern2 { get {return EBLG3Texts.UpdateMaxNoOfLoopUnitsReplyPattern2; } }

        public static string WaitForAcknowledgeFireAlarmEventPattern { get {return EBLG3Texts.WaitForAcknowledgeFireAlarmEventPattern; } }

        public static string WaitForDependencyFireAlarmEventPattern { get {return EBLG3Texts.WaitForDependencyFireAlarmEventPattern; } }

        public static string WaitForInvestigationFireAlarmEventPattern { get {return EBLG3Texts.WaitForInvestigationFireAlarmEventPattern; } }

        public static string WaitForLoopCurrentValueString { get {return EBLG3Texts.WaitForLoopCurrentValueString; } }

        public static string WaitForLoopStatisticsValuesString { get {return EBLG3Texts.WaitForLoopStatisticsValuesString; } }

        public static string WaitForUnitCurrentValuesString { get {return EBLG3Texts.WaitForUnitCurrentValuesString; } }

        public static string WaitShutdownPattern { get {return EBLG3Texts.WaitShutdownPattern; } }

        /// <summary>
        /// The Ventilation entries come after the Wait entries because of the V after W placement
        /// used across this list. They are four entries: Blocked and UnBlocked, each with and
        /// without CU.
        /// </summary>
        public static string VentilationBlockedCUEventString { get {return EBLG3Texts.VentilationBlockedCUEventString; } }

        public static string VentilationBlockedEventString { get {return EBLG3Texts.VentilationBlockedEventString; } }

        public static string VentilationUnBlockedCUEventString { get {return EBLG3Texts.VentilationUnBlockedCUEventString; } }

        public static string VentilationUnBlockedEventString { get {return EBLG3Texts.VentilationUnBlockedEventString; } }

        public static string ZoneAddressPattern { get {return EBLG3Texts.ZoneAddressPattern; } }

        public static string ZoneInTestModePattern { get {return EBLG3Texts.ZoneInTestModePattern; } }

        public static string ZoneLineInputBlockedEventPattern { get {return EBLG3Texts.ZoneLineInputBlockedEventPattern; } }

        public static string ZonePattern { get {return EBLG3Texts.ZonePattern; } }

        public static string ZonesInAlarmPattern { get {return EBLG3Texts.ZonesInAlarmPattern; } }

        /// <summary>
        /// The last entry in the list; new properties should keep the list's alphabetical placement
        /// and the rule that each returns the EBLG3Texts member of the same name.
        /// </summary>
        public static string ZoneToTestStartPattern { get {return EBLG3Texts.ZoneToTestStartPattern; } }

    }
}
