using BRARINIA.ZENRELIA.DotNetResources.Properties;

namespace BRARINIA.ZENRELIA.DotNetResources
{
    public partial class ResManager
    {
        /// <summary>
        /// Every property in this class reads the generated Properties.Resources class on each get
        /// and keeps no copy. The language is therefore decided by the culture in effect at the
        /// moment of the call, not when the class is first used.
        /// </summary>
        public static string EventPatternVentilationUnBlockedCU
        {
            // This reads through the generated resource class, so renaming the entry in the .resx
            // also changes the generated member, and this line stops compiling until it is updated
            // to match.
            get { return Resources.EventPatternVentilationUnBlockedCU; }
        }

        public static string EventPatternExtinguisherUnBlockedCU
        {
            get { return Resources.EventPatternExtinguisherUnBlockedCU; }
        }

        public static string EventPatternAlarmDevicesUnBlockedCU
        {
            get { return Resources.EventPatternAlarmDevicesUnBlockedCU; }
        }

        /// <summary>
        /// This is a pattern text. Any placeholders it contains are filled in by the caller, so the
        /// number and order of arguments passed must match the placeholders in every translation.
        /// </summary>
        public static string EventPatternNoAlarmsInZoneMessage
        {
            get { return Resources.EventPatternNoAlarmsInZoneMessage; }
        }

        /// <summary>
        /// Event pattern that will be used when time channel becomes true
        /// </summary>
        public static string EventPatternTimeChannelActivated
        {
            // The getter only forwards to the resource entry. The condition named in the summary
            // is decided by the caller, not here.
            get { return Resources.EventPatternTimeChannelActivated; }
        }

        /// <summary>
        /// Event pattern that will be used when time channel becomes false
        /// </summary>
        public static string EventPatternTimeChannelDeActivated
        {
            get { return Resources.EventPatternTimeChannelDeActivated; }
        }

        /// <summary>
        /// String that will be used as <see cref="BRARINIAEventReportClass.EventType"/> 
        /// if the user executes the <see cref="UICommand.UnBlockNeutralCommand"/>
        /// </summary>
        public static string EventStringUnBlockNeutralCommand
        {
            // This is a plain event string rather than a pattern. Callers compare or store it as
            // the event type, so it should hold no format placeholders.
            get { return Resources.EventStringUnBlockNeutralCommand; }
        }

        /// <summary>
        /// String that will be used as <see cref="BRARINIAEventReportClass.EventType"/> 
        /// if the user executes the <see cref="UICommand.UnBlockFTRCommand"/>
        /// </summary>
        public static string EventStringUnBlockFTRCommand
        {
            get { return Resources.EventStringUnBlockFTRCommand; }
        }

        /// <summary>
        /// Event pattern to use if the user executes the <see cref="UICommand.UnBlockCUControlCommand"/>
        /// </summary>
        public static string EventPatternUnBlockCUControlCommand
        {
            get { return Resources.EventPatternUnBlockCUControlCommand; }
        }

        /// <summary>
        /// Event pattern to use if the user executes the <see cref="UICommand.UnBlockCUVentilationCommand"/>
        /// </summary>
        public static string EventPatternUnBlockCUVentilationCommand
        {
            get { return Resources.EventPatternUnBlockCUVentilationCommand; }
        }

        /// <summary>
        /// Event pattern to use if the user executes the <see cref="UICommand.UnBlockCUExtinguisherCommand"/>
        /// </summary>
        public static string EventPatternUnBlockCUExtinguisherCommand
        {
            get { return Resources.EventPatternUnBlockCUExtinguisherCommand; }
        }

        /// <summary>
        /// Event pattern to use if the user executes the <see cref="UICommand.UnBlockCUAlarmDevicesCommand"/>
        /// </summary>
        public static string EventPatternUnBlockCUAlarmDevicesCommand
        {
            get { return Resources.EventPatternUnBlockCUAlarmDevicesCommand; }
        }

        /// <summary>
        /// The 128 suffix is part of the resource key and has to match the entry name in the .resx
        /// exactly.
        /// </summary>
        public static string FaultPatternRestartFault128
        {
            get { return Resources.FaultPatternRestartFault128; }
        }

        /// <summary>
        /// Fault pattern used when a expansion board fault is detected
        /// </summary>
        public static string FaultPatternExpansionBoardFault128
        {
            // This is one of a family of expansion board fault patterns that share the 128 suffix.
            // Keep a new sibling's key aligned with these so callers can pick them in the same
            // way.
            get { return Resources.FaultPatternExpansionBoardFault128; }
        }

        /// <summary>
        /// Fault pattern used when a wrong type of expansion board is detected
        /// </summary>
        public static string FaultPatternWrongTypeOfExpansionBoard128
        {
            get { return Resources.FaultPatternWrongTypeOfExpansionBoard128; }
        }

        /// <summary>
        /// Fault pattern used when a no reply from a expansion board is detected
        /// </summary>
        public static string FaultPatternNoReplyExpansionBoard128
        {
            get { return Resources.FaultPatternNoReplyExpansionBoard128; }
        }

        /// <summary>
        /// Fault pattern used when a input fault from a expansion board is detected
        /// </summary>
        public static string FaultPatternExpansionBoardInputFault128
        {
            get { return Resources.FaultPatternExpansionBoardInputFault128; }
        }

        /// <summary>
        /// The Off, ADir, BDir and BothDir texts below form one set, one per service mode
        /// direction. A new direction needs an entry here and in every translated .resx.
        /// </summary>
        public static string EventPatternServiceModeForCOMLoopOff
        {
            get { return Resources.EventPatternServiceModeForCOMLoopOff; }
        }

        public static string EventPatternServiceModeForCOMLoopADir
        {
            get { return Resources.EventPatternServiceModeForCOMLoopADir; }
        }

        public static string EventPatternServiceModeForCOMLoopBDir
        {
            get { return Resources.EventPatternServiceModeForCOMLoopBDir; }
        }

        public static string EventPatternServiceModeForCOMLoopBothDir
        {
            get { return Resources.EventPatternServiceModeForCOMLoopBothDir; }
        }

        /// <summary>
        /// The texts with the Command suffix are the command-side counterparts of the four service
        /// mode state patterns above. Keep both sets in step when a mode is added.
        /// </summary>
        public static string EventPatternServiceModeForCOMLoopOffCommand
        {
            get { return Resources.EventPatternServiceModeForCOMLoopOffCommand; }
        }

        public static string EventPatternServiceModeForCOMLoopADirCommand
        {
            get { return Resources.EventPatternServiceModeForCOMLoopADirCommand; }
        }

        public static string EventPatternServiceModeForCOMLoopBDirCommand
        {
            get { return Resources.EventPatternServiceModeForCOMLoopBDirCommand; }
        }

        public static string EventPatternServiceModeForCOMLoopBothDirCommand
        {
            get { return Resources.EventPatternServiceModeForCOMLoopBothDirCommand; }
        }

        public static string EventPatternResetSensorWeekAverageCommand
        {
            get { return Resources.EventPatternResetSensorWeekAverageCommand; }
        }

        public static string EventPatternShutDownCommand
        {
            get { return Resources.EventPatternShutDownCommand; }
        }

        public static string EventPatternApplicationShutDown
        {
            get { return Resources.EventPatternApplicationShutDown; }
        }

        public static string EventPatternApplicationStartup
        {
            get { return Resources.EventPatternApplicationStartup; }
        }

        /// <summary>
        /// The numeric suffixes 98, 99 and 100 are separate resource keys, so each one is a
        /// distinct text and not a formatted number.
        /// </summary>
        public static string EventPatternApplicationStartup98
        {
            get { return Resources.EventPatternApplicationStartup98; }
        }

        public static string EventPatternApplicationStartup99
        {
            get { return Resources.EventPatternApplicationStartup99; }
        }

        public static string EventPatternApplicationStartup100
        {
            get { return Resources.EventPatternApplicationStartup100; }
        }

        public static string EventPatternApplicationSleeping
        {
            get { return Resources.EventPatternApplicationSleeping; }
        }

        public static string EventPatternSSDDownloadCompleted
        {
            get { return Resources.EventPatternSSDDownloadCompleted; }
        }

        /// <summary>
        /// The resource key names the Win8000 product, so renaming the key means updating this
        /// getter as well.
        /// </summary>
        public static string EventPatternEndSSDUploadWin8000Message
        {
            get { return Resources.EventPatternEndSSDUploadWin8000Message; }
        }

        public static string InterlockingCombinationExistAlready
        {
            get { return Resources.InterlockingCombinationExistAlready; }
        }

        public static string EventPatternDelayedFireAlarm
        {
            get { return Resources.EventPatternDelayedFireAlarm; }
        }

        /// <summary>
        /// Block a specified alarm.
        /// </summary>
        public static string EventPatternBlockAlarmPointCommand
        {
            get { return Resources.EventPatternBlockAlarmPointCommand; }
        }

        /// <summary>
        /// Present alarm is blocked
        /// </summary>
        public static string EventPatternAlarmPointBlocked
        {
            get { return Resources.EventPatternAlarmPointBlocked; }
        }

        /// <summary>
        /// Un Block a specified alarm.
        /// </summary>
        public static string EventPatternUnBlockAlarmPointCommand
        {
            get { return Resources.EventPatternUnBlockAlarmPointCommand; }
        }

        /// <summary>
        /// Present alarm is unblocked
        /// </summary>
        public static string EventPatternAlarmPointUnBlocked
        {
            get { return Resources.EventPatternAlarmPointUnBlocked; }
        }

        public static string EventPatternAlarmPointBlockedByTC
        {
            get { return Resources.EventPatternAlarmPointBlockedByTC; }
        }

        public static string EventPatternAlarmPointUnBlockedByTC
        {
            get { return Resources.EventPatternAlarmPointUnBlockedByTC; }
        }

        /// <summary>
        /// Block a specified alarm zone.
        /// </summary>
        public static string EventPatternBlockAlarmZoneCommand
        {
            get { return Resources.EventPatternBlockAlarmZoneCommand; }
        }

        /// <summary>
        /// Un Block a specified alarm zone.
        /// </summary>
        public static string EventPatternUnBlockAlarmZoneCommand
        {
            get { return Resources.EventPatternUnBlockAlarmZoneCommand; }
        }

        /// <summary>
        /// Present alarm is zone blocked
        /// </summary>
        public static string EventPatternAlarmZoneBlocked
        {
            get { return Resources.EventPatternAlarmZoneBlocked; }
        }

        /// <summary>
        /// Present alarm is zone unblocked
        /// </summary>
        public static string EventPatternAlarmZoneUnBlocked
        {
            get { return Resources.EventPatternAlarmZoneUnBlocked; }
        }

        /// <summary>
        /// Pattern for Control unit pool checksum fault
        /// </summary>
        public static string EventPatternControlUnitPoolChecksum
        {
            get { return Resources.EventPatternControlUnitPoolChecksum; }
        }

        /// <summary>
        /// Pattern for activate test mode command.
        /// </summary>
        public static string EventPatternActivateTestModeCommand
        {
            get { return Resources.EventPatternActivateTestModeCommand; }
        }

        /// <summary>
        /// Pattern for deactivate test mode command.
        /// </summary>
        public static string EventPatternDeActivateTestModeCommand
        {
            get { return Resources.EventPatternDeActivateTestModeCommand; }
        }

        /// <summary>
        /// Pattern for activated test mode
        /// </summary>
        public static string EventPatternTestModeActivated
        {
            get { return Resources.EventPatternTestModeActivated; }
        }

        /// <summary>
        /// Pattern for deactivated test mode
        /// </summary>
        public static string EventPatternTestModeDeActivated
        {
            get { return Resources.EventPatternTestModeDeActivated; }
        }

        /// <summary>
        /// Pattern for activate real test mode command.
        /// </summary>
        public static string EventPatternActivateRealTestModeCommand
        {
            get { return Resources.EventPatternActivateRealTestModeCommand; }
        }

        /// <summary>
        /// "{1}" = AlarmPoint
        /// </summary>
        public static string EventPatternAlarmPointText
        {
            // The placeholder index shown in the summary is {1}, so the caller passes at least two
            // format arguments. Index {0} must still be supplied even if this text does not
            // display it.
            get { return Resources.EventPatternAlarmPointText; }
        }

        /// <summary>
        /// String that will be used as <see cref="BRARINIAEventReportClass.EventType"/> 
        /// if the user executes the <see cref="UICommand.AlertAnnunciationResetCommand"/>
        /// </summary>
        public static string EventStringAlertAnnunciationReset
        {
            get { return Resources.EventStringAlertAnnunciationReset; }
        }

        /// <summary>
        /// String that will be used as <see cref="BRARINIAEventReportClass.EventType"/> 
        /// if the user executes the <see cref="UICommand.AlertAnnunciationAcknowledgeCommand"/>
        /// </summary>
        public static string EventStringAlertAnnunciationAcknowledge
        {
            get { return Resources.EventStringAlertAnnunciationAcknowledge; }
        }

        /// <summary>
        /// Pattern if one of the Alert annunciation inputs is in the disabled state
        /// </summary>
        public static string EventPatternAlertAnnunciationDisabled
        {
            get { return Resources.EventPatternAlertAnnunciationDisabled; }
        }

        /// <summary>
        /// Pattern if one of the Alert annunciation inputs is in the disabled state o that it is enabled again.
        /// </summary>
        public static string EventPatternAlertAnnunciationReEnabled
        {
            get { return Resources.EventPatternAlertAnnunciationReEnabled; }
        }

        public static string MenuStringToolsEraseSSD
        {
            get { return Resources.MenuStringToolsEraseSSD; }
        }

        public static string EraseSSDInfoString
        {
            get { return Resources.EraseSSDInfoString; }
        }

        public static string EraseSSDErasing
        {
            get { return Resources.EraseSSDErasing; }
        }

        public static string EraseSSDButtonEraseText
        {
            get { return Resources.EraseSSDButtonEraseText; }
        }

        public static string EraseSSDSSDHasBeenErased
        {
            get { return Resources.EraseSSDSSDHasBeenErased; }
        }

        public static string EraseSSDFormTitle
        {
            get { return Resources.EraseSSDFormTitle; }
        }

        /// <summary>
        /// Validation texts are returned unformatted. Any insertion of element names happens in the
        /// calling validator.
        /// </summary>
        public static string ValidateDuplicateTexts
        {
            get { return Resources.ValidateDuplicateTexts; }
        }

        /// <summary>
        /// This is a separate key from ValidateDuplicateTexts, so the two messages can be
        /// translated independently.
        /// </summary>
        public static string ValidateDuplicateTextsFBP
        {
            get { return Resources.ValidateDuplicateTextsFBP; }
        }

        public static string ValidateAlarmTextTooLong
        {
            get { return Resources.ValidateAlarmTextTooLong; }
        }

        /// <summary>
        /// Used when to many zones exist ion a system
        /// </summary>
        public static string ValidateTooManyZonesOnControlUnit
        {
            get { return Resources.ValidateTooManyZonesOnControlUnit; }
        }

        /// <summary>
        /// Pattern for when zone inputs are configured on other control units than the input zone is defined on
        /// </summary>
        public static string ValidateDistributedZonePattern
        {
            // The name ends in Pattern, so the caller is expected to format it with the zone and
            // control unit details. Translations must keep the same placeholder indices.
            get { return Resources.ValidateDistributedZonePattern; }
        }

        /// <summary>
        /// Used when to many interlocking combination are configured in a system
        /// </summary>
        public static string ValidateTooManyInterlockingCombinationsInSystem
        {
            get { return Resources.ValidateTooManyInterlockingCombinationsInSystem; }
        }

        /// <summary>
        /// Used when too many fire-ventilation inputs are configured
        /// </summary>
        public static string ValidateTooManyFireVentilationInputs
        {
            get { return Resources.ValidateTooManyFireVentilationInputs; }
        }

        /// <summary>
        /// Used when too many key cabinets are configured
        /// </summary>
        public static string ValidateTooManyKeyCabinets
        {
            get { return Resources.ValidateTooManyKeyCabinets; }
        }

        /// <summary>
        /// Used when a control unit has to many inputs connected to LTs in a system
        /// </summary>
        public static string ValidateTooManyGeneralInputsPattern
        {
            // Translations of this pattern must keep the placeholders the caller formats in.
            get { return Resources.ValidateTooManyGeneralInputsPattern; }
        }

        /// <summary>
        /// Used when a control unit has to many external faults in a system
        /// </summary>
        public static string ValidateTooManyExternalFaultInputsPattern
        {
            get { return Resources.ValidateTooManyExternalFaultInputsPattern; }
        }

        /// <summary>
        /// Used when to many control expressions exist
        /// </summary>
        public static string ValidateTooManyControlExpressionsOnControlUnit
        {
            get { return Resources.ValidateTooManyControlExpressionsOnControlUnit; }
        }

        /// <summary>
        /// Used when to many control expyression terma are defined on a control unit
        /// </summary>
        public static string ValidateTooManyControlExpressionTermsOnControlUnit
        {
            get { return Resources.ValidateTooManyControlExpressionTermsOnControlUnit; }
        }

        /// <summary>
        /// Used when prewarning is implicity defined by an optical sensor with a pattern before 9910
        /// </summary>
        public static string ValidatePrewarningImplicitlyDefinedByOpticalSensor9910
        {
            // The 9910 in the key separates this text from ValidatePrewarningImplicitlyDefined
            // below. The caller chooses between the two, not this class.
            get { return Resources.ValidatePrewarningImplicitlyDefinedByOpticalSensor9910; }
        }

        /// <summary>
        /// Used when prewarning is implicity defined by an optical sensor with a pattern 9910 and later
        /// </summary>
        public static string ValidatePrewarningImplicitlyDefined
        {
            get { return Resources.ValidatePrewarningImplicitlyDefined; }
        }

        /// <summary>
        /// Used when to many inputs are defined
        /// </summary>
        public static string ValidateTooManyInputsPattern
        {
            get { return Resources.ValidateTooManyInputsPattern; }
        }

        /// <summary>
        /// Pattern for not enough DO's
        /// </summary>
        public static string ValidateTooManyOutputsPattern
        {
            get { return Resources.ValidateTooManyOutputsPattern; }
        }

        public static string INPUTTYPE_AlarmDevicesOffOrDisableZones
        {
            get { return Resources.INPUTTYPE_AlarmDevicesOffOrDisableZones; }
        }

        /// <summary>
        /// This illegal value means "NONE"
        /// </summary>
        public static string IllegalValueForAAFZone
        {
            // The summary states only what the text means. Any comparison against this value is
            // made by the caller.
            get { return Resources.IllegalValueForAAFZone; }
        }

        /// <summary>
        /// "{0}" = zoneNo should be between 0 and 255 and "{1}" = zoneNo should be between 1 and 127
        /// </summary>
        public static string ZonePattern128
        {
            // The summary gives two placeholders with different valid ranges. A formatted call
            // must pass the values in that order, for example string.Format(ZonePattern128, 12,
            // 34) fills {0} with 12 and {1} with 34.
            get { return Resources.ZonePattern128; }
        }

        /// <summary>
        /// "{0}" = zoneNo should be between 0 and 255 and "{1}" = zoneNo should be between 1 and 95
        /// </summary>
        public static string ZonePatternG3
        {
            // The placeholder layout matches ZonePattern128, but the upper bound given for {1} is
            // 95 instead of 127.
            get { return Resources.ZonePatternG3; }
        }

        /// <summary>
        /// "{0}" = zoneNo should be between 0 and 255 and "{1}" = zoneNo should be between 1 and 500
        /// </summary>
        public static string ZoneAddressPattern128
        {
            // The ranges given in the summary are identical to ZoneAddressPatternG3. Only the
            // resource key differs.
            get { return Resources.ZoneAddressPattern128; }
        }

        /// <summary>
        /// "{0}" = zoneNo should be between 0 and 255 and "{1}" = zoneNo should be between 1 and 500
        /// </summary>
        public static string ZoneAddressPatternG3
        {
            get { return Resources.ZoneAddressPatternG3; }
        }

        public static string SCISequenceNumbersNotConsequtive
        {
            get { return Resources.SCISequenceNumbersNotConsequtive; }
        }

        /// <summary>
        /// "{0}" = MCP2xxx and "{1}" = MIP21xx
        /// </summary>
        public static string TooMany3361And3364
        {
            // The summary maps {0} and {1} to two device families. Swapping the argument order
            // would put each family's name in the other's slot.
            get { return Resources.TooMany3361And3364; }
        }

        /// <summary>
        /// “{0}” = INPUT zone or “{1}” OUTPUT zone.
        /// </summary>
        public static string TwoZoneDependentZoneDoesNotExist
        {
            // The summary offers {0} and {1} as alternatives, yet formatting still needs an
            // argument at index 1 whenever the text contains {1}.
            get { return Resources.TwoZoneDependentZoneDoesNotExist; }
        }

        /// <summary>
        /// "{0}" = alarmpoint
        /// </summary>
        public static string ValidateSupervisedOutputNotSupervised
        {
            get { return Resources.ValidateSupervisedOutputNotSupervised; }
        }

        /// <summary>
        /// "{0}" = input/fault/alarmpoint
        /// </summary>
        public static string ValidateSupervisedInputNotSupervised
        {
            get { return Resources.ValidateSupervisedInputNotSupervised; }
        }

        /// <summary>
        /// This and WarningDeleteControlUnit2 are separate keys, so each part of the warning can be
        /// translated on its own.
        /// </summary>
        public static string WarningDeleteControlUnit1
        {
            get { return Resources.WarningDeleteControlUnit1; }
        }

        public static string WarningDeleteControlUnit2
        {
            get { return Resources.WarningDeleteControlUnit2; }
        }

        /// <summary>
        /// "{0}" = ON then "{1}" = OFF
        /// </summary>
        public static string OutputSignalValuesBetween0And255
        {
            // The summary places ON at {0} and OFF at {1}, so callers pass the on value first.
            get { return Resources.OutputSignalValuesBetween0And255; }
        }

        public static string INSTDOC_Win8000InstallationDocument
        {
            get { return Resources.INSTDOC_Win8000InstallationDocument; }
        }

        public static string INSTDOC_System
        {
            get { return Resources.INSTDOC_System; }
        }

        public static string INSTDOC_Property
        {
            get { return Resources.INSTDOC_Property; }
        }

        public static string INSTDOC_Value
        {
            get { return Resources.INSTDOC_Value; }
        }

        /// <summary>
        /// "Illegal values in algorithm"
        /// </summary>
        public static string GENERAL_IllegalValuesInAlgorithm
        {
            get { return Resources.GENERAL_IllegalValuesInAlgorithm; }
        }

        public static string GENERAL_IllegalValueForFaultDetectionTime
        {
            get { return Resources.GENERAL_IllegalValueForFaultDetectionTime; }
        }

        /// <summary>
        /// "Browser.PropertyGrid Element, Name"
        /// </summary>
        public static string GENERAL_Name
        {
            // Texts in the GENERAL_ group carry their intended UI location in the summary. The
            // getter itself does not depend on where the text is shown.
            get { return Resources.GENERAL_Name; }
        }

        /// <summary>
        /// "Element Dependencies, Dependent"
        /// </summary>
        public static string GENERAL_Dependent
        {
            get { return Resources.GENERAL_Dependent; }
        }

        /// <summary>
        /// "Project Explorer, {0} exists already."
        /// </summary>
        public static string GENERAL_ExistAlready
        {
            get { return Resources.GENERAL_ExistAlready; }
        }

        /// <summary>
        /// "The Alert Annunciation Time Channel is too short. {0} = "Alert Annunciation Time channel""
        /// </summary>
        public static string GENERAL_ShortAlertAnnunciationTimeChannel
        {
            get { return Resources.GENERAL_ShortAlertAnnunciationTimeChannel; }
        }

        /// <summary>
        /// "The Disable Time-Channel is too short. {0} = "Disable time channel""
        /// </summary>
        public static string GENERAL_ShortDisableTimeChannel
        {
            get { return Resources.GENERAL_ShortDisableTimeChannel; }
        }

        /// <summary>
        /// "{0} = "Selective Alarm Reset""
        /// </summary>
        public static string GENERAL_SelectiveAlarmReset
        {
            get { return Resources.GENERAL_SelectiveAlarmReset; }
        }

        /// <summary>
        /// "Available control units"
        /// </summary>
        public static string GENERAL_AvailableControlUnits
        {
            get { return Resources.GENERAL_AvailableControlUnits; }
        }

        /// <summary>
        /// "Selected control units"
        /// </summary>
        public static string GENERAL_SelectedControlUnits
        {
            get { return Resources.GENERAL_SelectedControlUnits; }
        }

        /// <summary>
        /// "Button {0}" = ">>"
        /// </summary>
        public static string GENERAL_ButtonTo
        {
            // This pairs with GENERAL_ButtonFrom. The two button captions are separate entries so
            // each can be localized.
            get { return Resources.GENERAL_ButtonTo; }
        }

        /// <summary>
        /// "Button {0}" = "<<"
        /// </summary>
        public static string GENERAL_ButtonFrom
        {
            get { return Resources.GENERAL_ButtonFrom; }
        }

        /// <summary>
        /// "Column Caption {0} = "Control Unit No.""
        /// </summary>
        public static string GENERAL_ControlUnitNumber
        {
            get { return Resources.GENERAL_ControlUnitNumber; }
        }

        /// <summary>
        /// "Column Caption {0} = "Program Version""
        /// </summary>
        public static string GENERAL_ProgramVersion
        {
            get { return Resources.GENERAL_ProgramVersion; }
        }

        /// <summary>
        /// "Column Caption {0} = "SSD Version""
        /// </summary>
        public static string GENERAL_SSDVersion
        {
            get { return Resources.GENERAL_SSDVersion; }
        }

        /// <summary>
        /// "Column Caption {0} = "SDD Checksum""
        /// </summary>
        public static string GENERAL_SSDChecksum
        {
            // The summary spells the checksum as SDD while the key uses SSD. The key as written is
            // what the getter reads.
            get { return Resources.GENERAL_SSDChecksum; }
        }

        /// <summary>
        /// "Column Caption {0} = "SSW Version""
        /// </summary>
        public static string GENERAL_SSWVersion
        {
            get { return Resources.GENERAL_SSWVersion; }
        }

        /// <summary>
        /// "Column Caption {0} = "SSI Version""
        /// </summary>
        public static string GENERAL_SSIVersion
        {
            get { return Resources.GENERAL_SSIVersion; }
        }

        /// <summary>
        /// "Column Caption {0} = "Text format Version""
        /// </summary>
        public static string GENERAL_TextFormatVersion
        {
            get { return Resources.GENERAL_TextFormatVersion; }
        }

        /// <summary>
        /// "Column Caption {0} = "Text Version""
        /// </summary>
        public static string GENERAL_TextVersion
        {
            get { return Resources.GENERAL_TextVersion; }
        }

        /// <summary>
        /// "Max. No. Of Addresses"
        /// </summary>
        public static string GENERAL_MaxNumberOfAddresses
        {
            get { return Resources.GENERAL_MaxNumberOfAddresses; }
        }

        /// <summary>
        /// "Control Unit Information"
        /// </summary>
        public static string GENERAL_ControlUnitInformation
        {
            get { return Resources.GENERAL_ControlUnitInformation; }
        }

        /// <summary>
        /// "CID"
        /// </summary>
        public static string GENERAL_ControlUnitSerialNumber
        {
            get { return Resources.GENERAL_ControlUnitSerialNumber; }
        }

        /// <summary>
        /// "Password"
        /// </summary>
        public static string GENERAL_Password
        {
            get { return Resources.GENERAL_Password; }
        }

        /// <summary>
        /// "Button {0}" = "Set"
        /// </summary>
        public static string GENERAL_Set
        {
            get { return Resources.GENERAL_Set; }
        }

        /// <summary>
        /// "Check {0} = "Use Selective Alarm Reset""
        /// </summary>
        public static string GENERAL_UseSelectiveAlarmReset
        {
            get { return Resources.GENERAL_UseSelectiveAlarmReset; }
        }

        public static string GENERAL_SystemProperties
        {
            get { return Resources.GENERAL_SystemProperties; }
        }

        /// <summary>
        /// "{0} = InputType.ActivatedVentilation"
        /// </summary>
        public static string INPUTTYPE_ActivatedVentilation
        {
            get { return Resources.INPUTTYPE_ActivatedVentilation; }
        }

        /// <summary>
        /// "{0} = InputType.ActivatedExtinguisher"
        /// </summary>
        public static string INPUTTYPE_ActivatedExtinguisher
        {
            get { return Resources.INPUTTYPE_ActivatedExtinguisher; }
        }

        /// <summary>
        /// "{0} = InputType.DoorOpen01.LongText"
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_DoorOpenControlUnit
        {
            get { return Resources.CONTROLEXPRESSION_LONG_DoorOpenControlUnit; }
        }

        /// <summary>
        /// "{0} = InputType.ControlDisabled.LongText"
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_ControlDisabledControlUnit
        {
            get { return Resources.CONTROLEXPRESSION_LONG_ControlDisabledControlUnit; }
        }

        /// <summary>
        /// "{0} = InputType.AlarmDevicesDisabled.LongText"
        /// </summary>
        public static string CONTROLEXPRESSION_LONG_AlarmDevicesDisabledControlUnit
        {
            get { return Resources.CONTROLEXPRESSION_LONG_AlarmDevicesDisabledControlUnit; }
        }

        /// <summary>
        /// "TextEdit Values, Continue closing"
        /// </summary>
        public static string TEXTEDIT_ContinueClosing
        {
            get { return Resources.TEXTEDIT_ContinueClosing; }
        }

        /// <summary>
        /// "TextEdit Values, Duplicate zone address"
        /// </summary>
        public static string TEXTEDIT_DuplicateZoneAddress
        {
            get { return Resources.TEXTEDIT_DuplicateZoneAddress; }
        }

        public static string INSTDOC_No
        {
            get { return Resources.INSTDOC_No; }
        }

        public static string INSTDOC_Yes
        {
            get { return Resources.INSTDOC_Yes; }
        }

        public static string INSTDOC_UseEN54_2MenuDuringFireAlarm
        {
            get { return Resources.INSTDOC_UseEN54_2MenuDuringFireAlarm; }
        }

        public static string INSTDOC_UseAutomaticDisablement
        {
            get { return Resources.INSTDOC_UseAutomaticDisablement; }
        }

        public static string INSTDOC_SilenceBuzzerByDoorSwitch
        {
            get { return Resources.INSTDOC_SilenceBuzzerByDoorSwitch; }
        }

        public static string INSTDOC_ResetAllAlarms
        {
            get { return Resources.INSTDOC_ResetAllAlarms; }
        }

        public static string INSTDOC_MultipleAlarmsAllowedwithinSameZone
        {
            get { return Resources.INSTDOC_MultipleAlarmsAllowedwithinSameZone; }
        }

        public static string INSTDOC_LatestDownload
        {
            get { return Resources.INSTDOC_LatestDownload; }
        }

        public static string INSTDOC_FlashLEDOnMCP
        {
            get { return Resources.INSTDOC_FlashLEDOnMCP; }
        }

        /// <summary>
        /// "DT door closing time"
        /// </summary>
        public static string INSTDOC_DoorClosingTime
        {
            get { return Resources.INSTDOC_DoorClosingTime; }
        }

        /// <summary>
        /// "DT door closing by TC active"
        /// </summary>
        public static string INSTDOC_DoorClosingByTimeActive
        {
            get { return Resources.INSTDOC_DoorClosingByTimeActive; }
        }

        /// <summary>
        /// "Output signal periods"
        /// </summary>
        public static string INSTDOC_OutputSignalPeriods
        {
            get { return Resources.INSTDOC_OutputSignalPeriods; }
        }

        /// <summary>
        /// "ID"
        /// </summary>
        public static string INSTDOC_Id
        {
            get { return Resources.INSTDOC_Id; }
        }

        /// <summary>
        /// "TYPE"
        /// </summary>
        public static string GENERAL_Type
        {
            get { return Resources.GENERAL_Type; }
        }

        /// <summary>
        /// "PL [sec]"
        /// </summary>
        public static string INSTDOC_PulseLength
        {
            get { return Resources.INSTDOC_PulseLength; }
        }

        /// <summary>
        /// "PO [sec]"
        /// </summary>
        public static string INSTDOC_PulseOff
        {
            get { return Resources.INSTDOC_PulseOff; }
        }

        /// <summary>
        /// "DT [min:sec]"
        /// </summary>
        public static string INSTDOC_DelayTime
        {
            get { return Resources.INSTDOC_DelayTime; }
        }

        /// <summary>
        /// "DA [min:sec]"
        /// </summary>
        public static string INSTDOC_DeActivation
        {
            get { return Resources.INSTDOC_DeActivation; }
        }

        /// <summary>
        /// Day names start from day 1  = monday
        /// </summary>
        public static string INSTDOC_Day
        {
            // The summary says day numbering starts at 1 for Monday. That matches the order of
            // INSTDOC_Monday through INSTDOC_Sunday below, which callers index by day number.
            get { return Resources.INSTDOC_Day; }
        }

        /// <summary>
        /// "Period1"
        /// </summary>
        public static string INSTDOC_Period1
        {
            // Period1 to Period5 are five fixed keys. Supporting more periods needs new resource
            // entries and new properties.
            get { return Resources.INSTDOC_Period1; }
        }

        /// <summary>
        /// "Period2"
        /// </summary>
        public static string INSTDOC_Period2
        {
            get { return Resources.INSTDOC_Period2; }
        }

        /// <summary>
        /// "Period3"
        /// </summary>
        public static string INSTDOC_Period3
        {
            get { return Resources.INSTDOC_Period3; }
        }

        /// <summary>
        /// "Period4"
        /// </summary>
        public static string INSTDOC_Period4
        {
            get { return Resources.INSTDOC_Period4; }
        }

        /// <summary>
        /// "Period5"
        /// </summary>
        public static string INSTDOC_Period5
        {
            get { return Resources.INSTDOC_Period5; }
        }

        /// <summary>
        /// "Monday"
        /// </summary>
        public static string INSTDOC_Monday
        {
            get { return Resources.INSTDOC_Monday; }
        }

        /// <summary>
        /// "Tuesday"
        /// </summary>
        public static string INSTDOC_Tuesday
        {
            get { return Resources.INSTDOC_Tuesday; }
        }

        /// <summary>
        /// "Wednesday"
        /// </summary>
        public static string INSTDOC_Wednesday
        {
            get { return Resources.INSTDOC_Wednesday; }
        }

        /// <summary>
        /// "Thursday"
        /// </summary>
        public static string INSTDOC_Thursday
        {
            get { return Resources.INSTDOC_Thursday; }
        }

        /// <summary>
        /// "Friday"
        /// </summary>
        public static string INSTDOC_Friday
        {
            get { return Resources.INSTDOC_Friday; }
        }

        /// <summary>
        /// "Saturday"
        /// </summary>
        public static string INSTDOC_Saturday
        {
            get { return Resources.INSTDOC_Saturday; }
        }

        /// <summary>
        /// "Sunday"
        /// </summary>
        public static string INSTDOC_Sunday
        {
            get { return Resources.INSTDOC_Sunday; }
        }

        /// <summary>
        /// "NH"
        /// </summary>
        public static string INSTDOC_NH
        {
            // The meaning of the NH abbreviation is not given here. Use it as it stands.
            get { return Resources.INSTDOC_NH; }
        }

        /// <summary>
        /// "Time channels"
        /// </summary>
        public static string INSTDOC_TimeChannels
        {
            get { return Resources.INSTDOC_TimeChannels; }
        }

        /// <summary>
        /// "{0}" = none
        /// </summary>
        public static string GENERAL_None
        {
            get { return Resources.GENERAL_None; }
        }

        /// <summary>
        /// "{0}" = By door in own control unit
        /// </summary>
        public static string GENERAL_ByDoorInOwnControlUnit
        {
            get { return Resources.GENERAL_ByDoorInOwnControlUnit; }
        }

        /// <summary>
        /// "{0}" = By any door
        /// </summary>
        public static string GENERAL_ByAnyDoor
        {
            get { return Resources.GENERAL_ByAnyDoor; }
        }

        /// <summary>
        /// "{0}" = Alarmpoints
        /// </summary>
        public static string GENERAL_Alarmpoints
        {
            get { return Resources.GENERAL_Alarmpoints; }
        }

        /// <summary>
        /// "{0}" = "Texts"
        /// </summary>
        public static string GENERAL_Texts
        {
            get { return Resources.GENERAL_Texts; }
        }

        /// <summary>
        /// "{0}" = "Zone address"
        /// </summary>
        public static string GENERAL_ZoneAddress
        {
            get { return Resources.GENERAL_ZoneAddress; }
        }

        /// <summary>
        /// "{0}" = "Text"
        /// </summary>
        public static string GENERAL_Text
        {
            get { return Resources.GENERAL_Text; }
        }

        /// <summary>
        /// "{0}" = Loop pattern
        /// </summary>
        public static string GENERAL_LoopPattern
        {
            get { return Resources.GENERAL_LoopPattern; }
        }

        /// <summary>
        /// "{0}" = "Technical number"
        /// </summary>
        public static string GENERAL_TechnicalNumber
        {
            get { return Resources.GENERAL_TechnicalNumber; }
        }

        /// <summary>
        /// "{0}" = "Technical address"
        /// </summary>
        public static string GENERAL_TechnicalAddress
        {
            get { return Resources.GENERAL_TechnicalAddress; }
        }

        /// <summary>
        /// This is the pattern form of GENERAL_TechnicalNumber, so expect format placeholders that
        /// the caller fills in.
        /// </summary>
        public static string GENERAL_TechnicalNumberPattern
        {
            get { return Resources.GENERAL_TechnicalNumberPattern; }
        }

        public static string DocumentUpgradeWarningFormTitle
        {
            get { return Resources.DocumentUpgradeWarningFormTitle; }
        }

        /// <summary>
        /// The three warning texts are read as separate keys, and the caller decides how they are
        /// combined.
        /// </summary>
        public static string DocumentUpgradeWarningText1
        {
            get { return Resources.DocumentUpgradeWarningText1; }
        }

        public static string DocumentUpgradeWarningText2
        {
            get { return Resources.DocumentUpgradeWarningText2; }
        }

        public static string DocumentUpgradeWarningText3
        {
            get { return Resources.DocumentUpgradeWarningText3; }
        }

        public static string DocumentUpgradeWarningVersionInformation
        {
            get { return Resources.DocumentUpgradeWarningVersionInformation; }
        }

        public static string GENERAL_PromtMMIBootMode
        {
            get { return Resources.GENERAL_PromtMMIBootMode; }
        }

        public static string BSL_SoftwareDownloadFailed
        {
            get { return Resources.BSL_SoftwareDownloadFailed; }
        }

        public static string BSL_CouldNotConnectToControlUnit
        {
            get { return Resources.BSL_CouldNotConnectToControlUnit; }
        }

        /// <summary>
        /// The key begins with BLS and not BSL like its neighbours. The getter must use that exact
        /// spelling to match the generated member.
        /// </summary>
        public static string BLS_TimeoutWhenReadingFromFlash
        {
            get { return Resources.BLS_TimeoutWhenReadingFromFlash; }
        }

        public static string BSL_TimeoutWhenWritingToFlash
        {
            get { return Resources.BSL_TimeoutWhenWritingToFlash; }
        }

        public static string BSL_TooMuchDataToReadFromFlash
        {
            get { return Resources.BSL_TooMuchDataToReadFromFlash; }
        }

        public static string BSL_UnsupportedFlashMemory
        {
            get { return Resources.BSL_UnsupportedFlashMemory; }
        }

        public static string BSL_WritingACommandToTheFlashFailed
        {
            get { return Resources.BSL_WritingACommandToTheFlashFailed; }
        }

        public static string BSL_WritingADataBlockToTheFlashFailed
        {
            get { return Resources.BSL_WritingADataBlockToTheFlashFailed; }
        }

        public static string BSL_CouldNotDownloadBootProgramForMainBoard
        {
            get { return Resources.BSL_CouldNotDownloadBootProgramForMainBoard; }
        }

        public static string BSL_CouldNotDownloadBootProgramForMMIBoard
        {
            get { return Resources.BSL_CouldNotDownloadBootProgramForMMIBoard; }
        }

        public static string BSL_DownloadCompletedRestartControlUnit
        {
            get { return Resources.BSL_DownloadCompletedRestartControlUnit; }
        }

        public static string UserError_PleaseEnterANameForTheExternalTimeChannel
        {
            get { return Resources.UserError_PleaseEnterANameForTheExternalTimeChannel; }
        }

        /// <summary>
        /// "Please give a fault text for the external fault. {0} = InputType.DoorOpen01.String"
        /// </summary>
        public static string UserError_PleaseEnterATextForTheExternalFault
        {
            // The summary describes {0} as an input type string that the caller supplies when
            // formatting.
            get { return Resources.UserError_PleaseEnterATextForTheExternalFault; }
        }

        /// <summary>
        /// "Error - Win8000 {0} = MessageBox Title"
        /// </summary>
        public static string GENERAL_Win8000Error
        {
            get { return Resources.GENERAL_Win8000Error; }
        }

        /// <summary>
        /// "Location"
        /// </summary>
        public static string GENERAL_Location
        {
            get { return Resources.GENERAL_Location; }
        }

        public static string EventStringSetTimeCommand
        {
            get { return Resources.EventStringSetTimeCommand; }
        }

        public static string EventStringLoginReply
        {
            get { return Resources.EventStringLoginReply; }
        }

        public static string EventStringLogoutReply
        {
            get { return Resources.EventStringLogoutReply; }
        }

        public static string EventPatternRestartControlUnitRequest
        {
            get { return Resources.EventPatternRestartControlUnitRequest; }
        }

        public static string GENERAL_SynchronizeTheControlUnits
        {
            get { return Resources.GENERAL_SynchronizeTheControlUnits; }
        }

        /// <summary>
        /// The COMMAND_ patterns are separate from the EventPattern texts that report the resulting
        /// state, for example EventPatternDelayTimeBlocked further down.
        /// </summary>
        public static string COMMAND_BlockDelayTimePattern
        {
            get { return Resources.COMMAND_BlockDelayTimePattern; }
        }

        public static string COMMAND_UnBlockDelayTimePattern
        {
            get { return Resources.COMMAND_UnBlockDelayTimePattern; }
        }

        public static string EventPatternDelayTimeBlocked
        {
            get { return Resources.EventPatternDelayTimeBlocked; }
        }

        public static string EventPatternDelayTimeUnBlocked
        {
            get { return Resources.EventPatternDelayTimeUnBlocked; }
        }

        /// <summary>
        /// The NMAST loop and loop unit input texts come in disconnect and reconnect pairs for both
        /// commands and events. Keep all four pairs consistent when one changes.
        /// </summary>
        public static string COMMAND_DisconnectNMASTLoopPattern
        {
            get { return Resources.COMMAND_DisconnectNMASTLoopPattern; }
        }

        public static string COMMAND_DisconnectLoopUnitInputPattern
        {
            get { return Resources.COMMAND_DisconnectLoopUnitInputPattern; }
        }

        public static string COMMAND_ReconnectNMASTLoopPattern
        {
            get { return Resources.COMMAND_ReconnectNMASTLoopPattern; }
        }

        public static string COMMAND_ReconnectLoopUnitInputPattern
        {
            get { return Resources.COMMAND_ReconnectLoopUnitInputPattern; }
        }

        public static string EventPatternNMASTLoopDisconnected
        {
            get { return Resources.EventPatternNMASTLoopDisconnected; }
        }

        public static string EventPatternLoopUnitInputDisconnected
        {
            get { return Resources.EventPatternLoopUnitInputDisconnected; }
        }

        public static string EventPatternNMASTLoopReconnected
        {
            get { return Resources.EventPatternNMASTLoopReconnected; }
        }

        public static string EventPatternLoopUnitInputReconnected
        {
            get { return Resources.EventPatternLoopUnitInputReconnected; }
        }

        public static string ERROR_ChecksumFaultInUploadedData
        {
            get { return Resources.ERROR_ChecksumFaultInUploadedData; }
        }

        public static string EventPatternDirtySensorActivated
        {
            get { return Resources.EventPatternDirtySensorActivated; }
        }

        public static string EventPatternDirtySensorDeActivated
        {
            get { return Resources.EventPatternDirtySensorDeActivated; }
        }

        public static string EventPatternInterlockingInputActivated
        {
            get { return Resources.EventPatternInterlockingInputActivated; }
        }

        public static string EventPatternInterlockingInputDeActivated
        {
            get { return Resources.EventPatternInterlockingInputDeActivated; }
        }

        public static string EventPatternInterlockingOutputActivated
        {
            get { return Resources.EventPatternInterlockingOutputActivated; }
        }

        public static string EventPatternInterlockingOutputDeActivated
        {
            get { return Resources.EventPatternInterlockingOutputDeActivated; }
        }

        public static string COMMAND_ActivateInterlockingOutput
        {
            get { return Resources.COMMAND_ActivateInterlockingOutput; }
        }

        public static string COMMAND_ResetInterlockingOutput
        {
            get { return Resources.COMMAND_ResetInterlockingOutput; }
        }

        public static string COMMAND_BlockInterlockingOutput
        {
            get { return Resources.COMMAND_BlockInterlockingOutput; }
        }

        public static string COMMAND_UnBlockInterlockingOutput
        {
            get { return Resources.COMMAND_UnBlockInterlockingOutput; }
        }

        /// <summary>
        /// Block all and unblock all are separate keys from the single-output block and unblock
        /// texts.
        /// </summary>
        public static string COMMAND_BlockAllInterlockingOutput
        {
            get { return Resources.COMMAND_BlockAllInterlockingOutput; }
        }

        public static string COMMAND_UnBlockAllInterlockingOutput
        {
            get { return Resources.COMMAND_UnBlockAllInterlockingOutput; }
        }

        public static string EventPatternInterlockingOutputBlocked
        {
            get { return Resources.EventPatternInterlockingOutputBlocked; }
        }

        public static string EventPatternInterlockingOutputUnBlocked
        {
            get { return Resources.EventPatternInterlockingOutputUnBlocked; }
        }

        public static string EventPatternInhibitOutputActivated
        {
            get { return Resources.EventPatternInhibitOutputActivated; }
        }

        public static string EventPatternInhibitOutputDeActivated
        {
            get { return Resources.EventPatternInhibitOutputDeActivated; }
        }

        public static string EventPatternCalibrateOutputs
        {
            get { return Resources.EventPatternCalibrateOutputs; }
        }

        public static string EventPatternAuthorizationCodeChanged
        {
            get { return Resources.EventPatternAuthorizationCodeChanged; }
        }

        public static string MenuStringCheckLoopsInSystem
        {
            get { return Resources.MenuStringCheckLoopsInSystem; }
        }

        public static string MenuStringCheckLoopsOnCU
        {
            get { return Resources.MenuStringCheckLoopsOnCU; }
        }

        /// <summary>
        /// The R and S in these names are used as they stand in the keys.
        /// </summary>
        public static string COMMAND_BlockROutput
        {
            get { return Resources.COMMAND_BlockROutput; }
        }

        public static string COMMAND_BlockSOutput
        {
            get { return Resources.COMMAND_BlockSOutput; }
        }
    }
}
