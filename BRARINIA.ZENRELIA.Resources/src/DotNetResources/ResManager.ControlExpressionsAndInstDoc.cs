/*
 * Exposes a flat set of read-only static string properties on ResManager, each forwarding to the
 * member of the same name on the Resources class imported here. ResManager stores none of these
 * values; every getter reads Resources again on each access, so callers get whatever Resources
 * returns at that moment. The names fall into groups by prefix: control expression texts and
 * syntax errors, installation document labels, validation messages, input and output labels, event
 * patterns, button labels and a final run of strings sharing one prefix. There is no call order to
 * keep, and the properties share no state.
 */
using BRARINIA.ZENRELIA.DotNetResources.Properties;

namespace BRARINIA.ZENRELIA.DotNetResources
{
	public partial class ResManager
	{
		/// <summary>
		/// Each property is an expression-bodied getter with no setter, so callers can read it but
		/// never assign it. The name on the left always matches the member read on the right,
		/// keeping the mapping one-to-one. To add a string, add it to the resources first and then
		/// add a line in this form. A line naming a member that Resources lacks will not compile,
		/// so a renamed or removed resource fails at build time, not at run time.
		/// </summary>
		public static string MenuStringWirelessBaseStation => Resources.MenuStringWirelessBaseStation;
		public static string MenuStringWirelessSmokeDetector => Resources.MenuStringWirelessSmokeDetector;
		public static string DefaultName4364 => Resources.DefaultName4364;
		public static string MenuString4364 => Resources.MenuString4364;
		/// <summary>
		/// These two long control expression texts sit apart from the larger CONTROLEXPRESSION_LONG
		/// group further down. Declaration order has no effect on static properties in C#, so lines
		/// like these can be moved or regrouped without changing what any caller receives.
		/// </summary>
		public static string CONTROLEXPRESSION_LONG_MultipleDetectorAlarm => Resources.CONTROLEXPRESSION_LONG_MultipleDetectorAlarm;
		public static string CONTROLEXPRESSION_LONG_OneDetectorAlarm => Resources.CONTROLEXPRESSION_LONG_OneDetectorAlarm;
		/// <summary>
		/// Properties such as this one return only the message text and check nothing themselves.
		/// Whatever code decides that an identifier already exists chooses when to show the message
		/// and supplies any values placed into it.
		/// </summary>
		public static string IdExistsOutput => Resources.IdExistsOutput;
		public static string MenuStringSCI => Resources.MenuStringSCI;
		public static string DefaultNameSCI => Resources.DefaultNameSCI;
		/// <summary>
		/// Nothing here tests the sequence number. The property returns the same text for every bad
		/// value, so any detail about the rejected number has to be added by the caller.
		/// </summary>
		public static string GENERAL_IllegalValueForSequenceNumber => Resources.GENERAL_IllegalValueForSequenceNumber;
		/// <summary>
		/// The INSTDOC_ properties, here and in the long run below, return headings and labels.
		/// None of them builds markup or layout; assembling the document from these strings is left
		/// to the calling code, which also decides their order in it.
		/// </summary>
		public static string INSTDOC_GeneratedBy => Resources.INSTDOC_GeneratedBy;
		public static string INSTDOC_FaultLatching => Resources.INSTDOC_FaultLatching;
		/// <summary>
		/// The Validate properties from here on return the text of one finding each and perform no
		/// check. The code that runs the check decides when a message appears and fills in any
		/// values. If a resource string gains or loses a placeholder, the arguments passed by that
		/// code must change with it, because nothing here formats or counts them.
		/// </summary>
		public static string ValidateAlgorithmHeatAlarmLevelIncreased => Resources.ValidateAlgorithmHeatAlarmLevelIncreased;
		public static string ValidateAlgorithmHeatRiseTimeIncreased => Resources.ValidateAlgorithmHeatRiseTimeIncreased;
		public static string ValidateAlgorithmHeatMinimumTimeIncreased => Resources.ValidateAlgorithmHeatMinimumTimeIncreased;
		public static string ValidateAlgorithmHeatStepDownDecreased => Resources.ValidateAlgorithmHeatStepDownDecreased;
		public static string ValidateAlgorithmSmokeStepValueDecreased => Resources.ValidateAlgorithmSmokeStepValueDecreased;
		public static string ValidateAlgorithmSmokeAlarmOffsetDecreased => Resources.ValidateAlgorithmSmokeAlarmOffsetDecreased;
		/// <summary>
		/// The three quiet alarm messages split one subject into separate cases: point not used in
		/// a control expression, point not on fan control, and zone not on fan control. Each is its
		/// own resource, so a caller picks the matching property instead of passing a case flag.
		/// </summary>
		public static string ValidateQuietAlarmPointNotUsedInControlExpression => Resources.ValidateQuietAlarmPointNotUsedInControlExpression;
		public static string ValidateQuietAlarmPointNotOnFanControl => Resources.ValidateQuietAlarmPointNotOnFanControl;
		public static string ValidateQuietAlarmZoneNotOnFanControl => Resources.ValidateQuietAlarmZoneNotOnFanControl;
		public static string ValidateAAFZoneDefinedButNotUsed => Resources.ValidateAAFZoneDefinedButNotUsed;
		public static string ValidateAAFZoneAddressDoesNotExist => Resources.ValidateAAFZoneAddressDoesNotExist;
		public static string ValidateZoneControlZoneDoesNotExist => Resources.ValidateZoneControlZoneDoesNotExist;
		/// <summary>
		/// A validation rule about the count of these units belongs to the caller. This getter
		/// always returns the same text, whatever count triggered it.
		/// </summary>
		public static string ValidateTooFewSCI => Resources.ValidateTooFewSCI;
		public static string ValidateFDCOnNonControlUnitOutput => Resources.ValidateFDCOnNonControlUnitOutput;
		public static string ValidateIOMatrixOutputSignalMustBeSteady => Resources.ValidateIOMatrixOutputSignalMustBeSteady;
		/// <summary>
		/// A language name is returned like any other string. Which translation the caller receives
		/// depends on Resources at the time of the read, not on this class, because no culture is
		/// passed or kept here.
		/// </summary>
		public static string LANGUAGE_Spanish => Resources.LANGUAGE_Spanish;
		public static string LANGUAGE_German => Resources.LANGUAGE_German;
		/// <summary>
		/// This run of INSTDOC_ properties continues to the browse filters below. The order of the
		/// lines carries no meaning, so it does not have to match the order of sections in any
		/// generated document.
		/// </summary>
		public static string INSTDOC_Address => Resources.INSTDOC_Address;
		public static string INSTDOC_Type => Resources.INSTDOC_Type;
		public static string INSTDOC_Input => Resources.INSTDOC_Input;
		public static string INSTDOC_Logic => Resources.INSTDOC_Logic;
		public static string INSTDOC_ZoneAddress => Resources.INSTDOC_ZoneAddress;
		public static string INSTDOC_TextExtTimechannelExtFault => Resources.INSTDOC_TextExtTimechannelExtFault;
		public static string INSTDOC_TwoUnitDependent => Resources.INSTDOC_TwoUnitDependent;
		public static string INSTDOC_DisableTimeChannel => Resources.INSTDOC_DisableTimeChannel;
		public static string INSTDOC_AlertAnnunciationTimeChannel => Resources.INSTDOC_AlertAnnunciationTimeChannel;
		public static string INSTDOC_Inputs => Resources.INSTDOC_Inputs;
		public static string INSTDOC_ControlExpressions => Resources.INSTDOC_ControlExpressions;
		public static string INSTDOC_Others => Resources.INSTDOC_Others;
		public static string INSTDOC_Output => Resources.INSTDOC_Output;
		public static string INSTDOC_ControlExpression => Resources.INSTDOC_ControlExpression;
		public static string INSTDOC_OutputSignal => Resources.INSTDOC_OutputSignal;
		/// <summary>
		/// The property returns the pattern text exactly as Resources holds it. Any substitution of
		/// an identifier or name into it happens where it is used, so that code and the resource
		/// must agree on the placeholders.
		/// </summary>
		public static string INSTDOC_IdNamePattern => Resources.INSTDOC_IdNamePattern;
		public static string INSTDOC_AlarmWhenShortCircuit => Resources.INSTDOC_AlarmWhenShortCircuit;
		public static string INSTDOC_LEDTestOnInput15 => Resources.INSTDOC_LEDTestOnInput15;
		public static string INSTDOC_ZoneX => Resources.INSTDOC_ZoneX;
		public static string INSTDOC_NoFanControls => Resources.INSTDOC_NoFanControls;
		public static string INSTDOC_Number => Resources.INSTDOC_Number;
		public static string INSTDOC_Name => Resources.INSTDOC_Name;
		public static string INSTDOC_Summary => Resources.INSTDOC_Summary;
		public static string INSTDOC_Loops => Resources.INSTDOC_Loops;
		public static string INSTDOC_MainTitle => Resources.INSTDOC_MainTitle;
		public static string INSTDOC_ControlUnit => Resources.INSTDOC_ControlUnit;
		public static string INSTDOC_Miscellaneous => Resources.INSTDOC_Miscellaneous;
		public static string INSTDOC_AlertAnnunciationAckTime => Resources.INSTDOC_AlertAnnunciationAckTime;
		public static string INSTDOC_AlertAnnunciationInvTime => Resources.INSTDOC_AlertAnnunciationInvTime;
		public static string INSTDOC_DisableRoutingEqByDoorSwitch => Resources.INSTDOC_DisableRoutingEqByDoorSwitch;
		public static string INSTDOC_FulfillsEN54 => Resources.INSTDOC_FulfillsEN54;
		public static string INSTDOC_MainPowerLossFaultDelayTime => Resources.INSTDOC_MainPowerLossFaultDelayTime;
		public static string INSTDOC_UsePointAlarmPresentation => Resources.INSTDOC_UsePointAlarmPresentation;
		/// <summary>
		/// Property names containing numbers, like this one and the other numbered INSTDOC_ lines
		/// below, are copied exactly from the resource member names. Renaming either side alone
		/// breaks the build.
		/// </summary>
		public static string INSTDOC_4582AddressX => Resources.INSTDOC_4582AddressX;
		public static string INSTDOC_NoIOMatrixBoardsExistInTheSystem => Resources.INSTDOC_NoIOMatrixBoardsExistInTheSystem;
		public static string INSTDOC_AAFZone => Resources.INSTDOC_AAFZone;
		public static string INSTDOC_ZoneAddresses => Resources.INSTDOC_ZoneAddresses;
		public static string INSTDOC_SupervisedOutput => Resources.INSTDOC_SupervisedOutput;
		public static string INSTDOC_LatchedOutput => Resources.INSTDOC_LatchedOutput;
		public static string INSTDOC_Supervised => Resources.INSTDOC_Supervised;
		public static string INSTDOC_4583AddressX => Resources.INSTDOC_4583AddressX;
		public static string INSTDOC_AAFUnits => Resources.INSTDOC_AAFUnits;
		public static string INSTDOC_MIOFanControlUnits => Resources.INSTDOC_MIOFanControlUnits;
		public static string INSTDOC_IOMatrixBoards => Resources.INSTDOC_IOMatrixBoards;
		public static string INSTDOC_Generic => Resources.INSTDOC_Generic;
		public static string INSTDOC_FanControl => Resources.INSTDOC_FanControl;
		public static string INSTDOC_ZoneControl => Resources.INSTDOC_ZoneControl;
		public static string INSTDOC_SelectiveAlarmPresentationHeader => Resources.INSTDOC_SelectiveAlarmPresentationHeader;
		public static string INSTDOC_SelectiveAlarmPresentationLabel => Resources.INSTDOC_SelectiveAlarmPresentationLabel;
		/// <summary>
		/// A default file name and the browse filter strings that follow are handed back unchanged.
		/// Any combining of the filter texts, or adding of an extension to the file name, is done
		/// by the caller.
		/// </summary>
		public static string INSTDOC_DefaultFileName => Resources.INSTDOC_DefaultFileName;
		public static string GENERAL_BrowseFilterHTML => Resources.GENERAL_BrowseFilterHTML;
		public static string GENERAL_BrowseFilterAllFiles => Resources.GENERAL_BrowseFilterAllFiles;
		/// <summary>
		/// The OUTPUT_ and INPUT_ labels below come in pairs for the normal state of a connection.
		/// Each state has its own property, so changing the wording of one leaves the other
		/// untouched.
		/// </summary>
		public static string OUTPUT_NormallyLowResistance => Resources.OUTPUT_NormallyLowResistance;
		public static string OUTPUT_NormallyHighResistance => Resources.OUTPUT_NormallyHighResistance;
		/// <summary>
		/// The AAF zone address messages cover separate findings: duplicate addresses, a wrong
		/// device kind, and an address that is two unit dependent or alert annunciated. The caller
		/// chooses between them; the getters add no condition of their own.
		/// </summary>
		public static string ValidateAAFZoneAddressesDouble => Resources.ValidateAAFZoneAddressesDouble;
		public static string ValidateAAFZoneAddressNotConventionalHeatOrOneAddressMultiDetector => Resources.ValidateAAFZoneAddressNotConventionalHeatOrOneAddressMultiDetector;
		public static string ValidateAAFZoneAddressTwoUnitDependentOrAlertAnnunciated => Resources.ValidateAAFZoneAddressTwoUnitDependentOrAlertAnnunciated;
		public static string INPUTTYPE_Evacuate => Resources.INPUTTYPE_Evacuate;
		public static string IllegalValueForArea => Resources.IllegalValueForArea;
		public static string IllegalValueForPoint => Resources.IllegalValueForPoint;
		public static string InputExistAlreadyOnIOMatrixBoard => Resources.InputExistAlreadyOnIOMatrixBoard;
		public static string INPUT_Number => Resources.INPUT_Number;
		public static string OUTPUT_Number => Resources.OUTPUT_Number;
		public static string ValidateIllegalOSPOnInterlockingOutput => Resources.ValidateIllegalOSPOnInterlockingOutput;
		/// <summary>
		/// This message states a limit on the combined count of two kinds of entry. The property
		/// holds only the wording, so if the limit changes, both the check in the calling code and
		/// this text must be updated.
		/// </summary>
		public static string UserError_SumOfGenericAndZoneIsMaxTwo => Resources.UserError_SumOfGenericAndZoneIsMaxTwo;
		/// <summary>
		/// The three FAULT128_EXPANSIONBOARD_ strings are separate properties for a general fault,
		/// a wrong type and no reply. The caller picks one according to the fault it has found.
		/// </summary>
		public static string FAULT128_EXPANSIONBOARD_General => Resources.FAULT128_EXPANSIONBOARD_General;
		public static string FAULT128_EXPANSIONBOARD_WrongType => Resources.FAULT128_EXPANSIONBOARD_WrongType;
		public static string FAULT128_EXPANSIONBOARD_NoReply => Resources.FAULT128_EXPANSIONBOARD_NoReply;
		public static string AAFZoneExistAlready => Resources.AAFZoneExistAlready;
		public static string ValidateMissingFanControlOnMIOForFanControl => Resources.ValidateMissingFanControlOnMIOForFanControl;
		public static string ValidateMissingMIOForFanControlForFanControl => Resources.ValidateMissingMIOForFanControlForFanControl;
		public static string CONTROLEXPRESSION_LabelAAFZone => Resources.CONTROLEXPRESSION_LabelAAFZone;
		public static string CheckBoxLabelUsedAsMCP => Resources.CheckBoxLabelUsedAsMCP;
		public static string INPUTTYPE_ExtinguishingSystemAlarm => Resources.INPUTTYPE_ExtinguishingSystemAlarm;
		public static string CONTROLEXPRESSION_LONG_ActivatedKeyCabinet => Resources.CONTROLEXPRESSION_LONG_ActivatedKeyCabinet;
		public static string CONTROLEXPRESSION_LONG_ExtinguishingSystemFault => Resources.CONTROLEXPRESSION_LONG_ExtinguishingSystemFault;
		public static string CONTROLEXPRESSION_LONG_ExtinguishingSystemReleased => Resources.CONTROLEXPRESSION_LONG_ExtinguishingSystemReleased;
		public static string INPUTTYPE_FaultWarningRoutingEquipmentFault => Resources.INPUTTYPE_FaultWarningRoutingEquipmentFault;
		public static string INPUTTYPE_ExtinguishingSystemFault => Resources.INPUTTYPE_ExtinguishingSystemFault;
		public static string INPUTTYPE_ExtinguishingSystemReleased => Resources.INPUTTYPE_ExtinguishingSystemReleased;
		public static string INPUTTYPE_ActivatedKeyCabinet => Resources.INPUTTYPE_ActivatedKeyCabinet;
		public static string INPUTTYPE_ActivateOutput => Resources.INPUTTYPE_ActivateOutput;
		/// <summary>
		/// The CONTROLEXPRESSION_SYNTAX_ properties return one fixed text per kind of syntax error.
		/// Because they carry no position or token, a parser that wants to show where an expression
		/// failed has to add that detail itself.
		/// </summary>
		public static string CONTROLEXPRESSION_SYNTAX_UnrecognisedIdentifier => Resources.CONTROLEXPRESSION_SYNTAX_UnrecognisedIdentifier;
		public static string CONTROLEXPRESSION_SYNTAX_MissingComma => Resources.CONTROLEXPRESSION_SYNTAX_MissingComma;
		public static string CONTROLEXPRESSION_SYNTAX_MissingLeftParenthesis => Resources.CONTROLEXPRESSION_SYNTAX_MissingLeftParenthesis;
		public static string CONTROLEXPRESSION_SYNTAX_MissingOrBadArgument => Resources.CONTROLEXPRESSION_SYNTAX_MissingOrBadArgument;
		public static string CONTROLEXPRESSION_SYNTAX_MissingRightParenthesis => Resources.CONTROLEXPRESSION_SYNTAX_MissingRightParenthesis;
		public static string CONTROLEXPRESSION_SYNTAX_UnbalancedParenthesis => Resources.CONTROLEXPRESSION_SYNTAX_UnbalancedParenthesis;
		public static string CONTROLEXPRESSION_SYNTAX_UnexpectedEndOfControlExpression => Resources.CONTROLEXPRESSION_SYNTAX_UnexpectedEndOfControlExpression;
		public static string CONTROLEXPRESSION_SYNTAX_MismatchBetweenOperatorsAndIdentifiers => Resources.CONTROLEXPRESSION_SYNTAX_MismatchBetweenOperatorsAndIdentifiers;
		/// <summary>
		/// The main run of CONTROLEXPRESSION_LONG_ texts continues to the alarm level entries.
		/// Several come in zone, zone address, general and consecutive forms for the same
		/// condition. Each form is its own resource, so each needs its own property here.
		/// </summary>
		public static string CONTROLEXPRESSION_LONG_FireAlarmZone => Resources.CONTROLEXPRESSION_LONG_FireAlarmZone;
		public static string CONTROLEXPRESSION_LONG_FireAlarmZoneAddress => Resources.CONTROLEXPRESSION_LONG_FireAlarmZoneAddress;
		public static string CONTROLEXPRESSION_LONG_GeneralFireAlarm => Resources.CONTROLEXPRESSION_LONG_GeneralFireAlarm;
		public static string CONTROLEXPRESSION_LONG_ConsecutiveFireAlarm => Resources.CONTROLEXPRESSION_LONG_ConsecutiveFireAlarm;
		public static string CONTROLEXPRESSION_LONG_PreWarningZone => Resources.CONTROLEXPRESSION_LONG_PreWarningZone;
		public static string CONTROLEXPRESSION_LONG_PreWarningZoneAddress => Resources.CONTROLEXPRESSION_LONG_PreWarningZoneAddress;
		public static string CONTROLEXPRESSION_LONG_GeneralPreWarning => Resources.CONTROLEXPRESSION_LONG_GeneralPreWarning;
		public static string CONTROLEXPRESSION_LONG_ConsecutivePreWarning => Resources.CONTROLEXPRESSION_LONG_ConsecutivePreWarning;
		public static string CONTROLEXPRESSION_LONG_HeavySmokeAlarmZone => Resources.CONTROLEXPRESSION_LONG_HeavySmokeAlarmZone;
		public static string CONTROLEXPRESSION_LONG_HeavySmokeAlarmZoneAddress => Resources.CONTROLEXPRESSION_LONG_HeavySmokeAlarmZoneAddress;
		public static string CONTROLEXPRESSION_LONG_GeneralHeavySmokeAlarm => Resources.CONTROLEXPRESSION_LONG_GeneralHeavySmokeAlarm;
		public static string CONTROLEXPRESSION_LONG_ConsecutiveHeavySmokeAlarm => Resources.CONTROLEXPRESSION_LONG_ConsecutiveHeavySmokeAlarm;
		public static string CONTROLEXPRESSION_LONG_TwoAddressDependentFireAlarm => Resources.CONTROLEXPRESSION_LONG_TwoAddressDependentFireAlarm;
		public static string CONTROLEXPRESSION_LONG_TwoZoneDependentFireAlarm => Resources.CONTROLEXPRESSION_LONG_TwoZoneDependentFireAlarm;
		public static string CONTROLEXPRESSION_LONG_InterlockingInputAreaActivated => Resources.CONTROLEXPRESSION_LONG_InterlockingInputAreaActivated;
		public static string CONTROLEXPRESSION_LONG_InterlockingInputAreaPointActivated => Resources.CONTROLEXPRESSION_LONG_InterlockingInputAreaPointActivated;
		public static string CONTROLEXPRESSION_LONG_GeneralInterlockingInputActivated => Resources.CONTROLEXPRESSION_LONG_GeneralInterlockingInputActivated;
		public static string CONTROLEXPRESSION_LONG_ConsecutiveInterlockingInputActivated => Resources.CONTROLEXPRESSION_LONG_ConsecutiveInterlockingInputActivated;
		public static string CONTROLEXPRESSION_LONG_IndicationFireBrigadeTxActivated => Resources.CONTROLEXPRESSION_LONG_IndicationFireBrigadeTxActivated;
		public static string CONTROLEXPRESSION_LONG_IndicationFaultTxActivated => Resources.CONTROLEXPRESSION_LONG_IndicationFaultTxActivated;
		public static string CONTROLEXPRESSION_LONG_FireBrigadeTxDisabled => Resources.CONTROLEXPRESSION_LONG_FireBrigadeTxDisabled;
		public static string CONTROLEXPRESSION_LONG_ZoneDisabled => Resources.CONTROLEXPRESSION_LONG_ZoneDisabled;
		public static string CONTROLEXPRESSION_LONG_ZoneAddressDisabled => Resources.CONTROLEXPRESSION_LONG_ZoneAddressDisabled;
		public static string CONTROLEXPRESSION_LONG_GeneralZoneAddressDisabled => Resources.CONTROLEXPRESSION_LONG_GeneralZoneAddressDisabled;
		public static string CONTROLEXPRESSION_LONG_GeneralFault => Resources.CONTROLEXPRESSION_LONG_GeneralFault;
		public static string CONTROLEXPRESSION_LONG_GeneralMainsFault => Resources.CONTROLEXPRESSION_LONG_GeneralMainsFault;
		public static string CONTROLEXPRESSION_LONG_ResetPulseZoneAddress => Resources.CONTROLEXPRESSION_LONG_ResetPulseZoneAddress;
		public static string CONTROLEXPRESSION_LONG_TimeChannelActivated => Resources.CONTROLEXPRESSION_LONG_TimeChannelActivated;
		public static string CONTROLEXPRESSION_LONG_AlertAnnunciationActivated => Resources.CONTROLEXPRESSION_LONG_AlertAnnunciationActivated;
		public static string CONTROLEXPRESSION_LONG_AlertAnnunciationAcknowledged => Resources.CONTROLEXPRESSION_LONG_AlertAnnunciationAcknowledged;
		public static string CONTROLEXPRESSION_LONG_DoorOpen => Resources.CONTROLEXPRESSION_LONG_DoorOpen;
		public static string CONTROLEXPRESSION_LONG_KeyCabinetOpen => Resources.CONTROLEXPRESSION_LONG_KeyCabinetOpen;
		public static string CONTROLEXPRESSION_LONG_GeneralControlDisabled => Resources.CONTROLEXPRESSION_LONG_GeneralControlDisabled;
		public static string CONTROLEXPRESSION_LONG_GeneralAlarmDeviceDisabled => Resources.CONTROLEXPRESSION_LONG_GeneralAlarmDeviceDisabled;
		public static string CONTROLEXPRESSION_LONG_FireDoorClosing => Resources.CONTROLEXPRESSION_LONG_FireDoorClosing;
		public static string CONTROLEXPRESSION_LONG_GeneralServiceSignal => Resources.CONTROLEXPRESSION_LONG_GeneralServiceSignal;
		public static string CONTROLEXPRESSION_LONG_FireBrigadeTx => Resources.CONTROLEXPRESSION_LONG_FireBrigadeTx;
		public static string CONTROLEXPRESSION_LONG_AAFZoneAlarm => Resources.CONTROLEXPRESSION_LONG_AAFZoneAlarm;
		public static string CONTROLEXPRESSION_LONG_AlarmLevelZone => Resources.CONTROLEXPRESSION_LONG_AlarmLevelZone;
		public static string CONTROLEXPRESSION_LONG_AlarmLevelZoneAddress => Resources.CONTROLEXPRESSION_LONG_AlarmLevelZoneAddress;
		/// <summary>
		/// The properties at this point and through the event patterns read from Resources exactly
		/// like the others. Nothing in this class gives them any behaviour beyond that.
		/// </summary>
		public static string ConventionNameNewZealand => Resources.ConventionNameNewZealand;
		/// <summary>
		/// There are ten EventPattern properties, down to the display unit information reply. Each
		/// returns raw pattern text. This class neither fills nor matches the patterns, so any code
		/// that parses events against them depends on the exact wording in the resources.
		/// </summary>
		public static string EventPatternPrepareSSDUpload => Resources.EventPatternPrepareSSDUpload;
		public static string EventPatternPrepareSSDDownloadToDU => Resources.EventPatternPrepareSSDDownloadToDU;
		public static string EventPatternDUReadyForDownloadSSD => Resources.EventPatternDUReadyForDownloadSSD;
		public static string EventPatternDUSSDMessage => Resources.EventPatternDUSSDMessage;
		public static string EventPatternDUPackedSSDMessage => Resources.EventPatternDUPackedSSDMessage;
		public static string EventPatternEndSSDDownloadToDU => Resources.EventPatternEndSSDDownloadToDU;
		public static string EventPatternEndSSDDownloadToDUChecksumOK => Resources.EventPatternEndSSDDownloadToDUChecksumOK;
		public static string EventPatternEndSSDDownloadToDUChecksumFault => Resources.EventPatternEndSSDDownloadToDUChecksumFault;
		public static string EventPatternDisplayUnitInformationRequest => Resources.EventPatternDisplayUnitInformationRequest;
		public static string EventPatternDisplayUnitInformationReply => Resources.EventPatternDisplayUnitInformationReply;
		/// <summary>
		/// The button labels mix prefixes: ButtonAdd and ButtonApply here,
		/// GENERAL_ButtonLabelCancel among them, and GENERAL_ButtonLabelOK further down. The prefix
		/// only mirrors the resource name and changes nothing in how the text is fetched.
		/// </summary>
		public static string ButtonAddToolTip => Resources.ButtonAddToolTip;
		public static string GENERAL_ButtonLabelCancel => Resources.GENERAL_ButtonLabelCancel;
		public static string ButtonApplyText => Resources.ButtonApplyText;
		public static string ButtonAddText => Resources.ButtonAddText;
		public static string GENERAL_AlarmPoint => Resources.GENERAL_AlarmPoint;
		/// <summary>
		/// These two GENERAL_ strings about time channels and the checkbox labels after them are
		/// plain label texts. Which control shows them is decided by the caller.
		/// </summary>
		public static string GENERAL_DisableByTimeChannel => Resources.GENERAL_DisableByTimeChannel;
		public static string GENERAL_AlertAnnunciationByTimeChannel => Resources.GENERAL_AlertAnnunciationByTimeChannel;
		public static string CheckBoxLabelTwoZoneDependent => Resources.CheckBoxLabelTwoZoneDependent;
		public static string CheckBoxLabelTwoUnitDependent => Resources.CheckBoxLabelTwoUnitDependent;
		/// <summary>
		/// The IllegalValueFor properties return a fixed message for each kind of field. Range
		/// limits are not stored here, so a change to an allowed range needs the check and, if it
		/// appears in the text, the resource wording changed together.
		/// </summary>
		public static string IllegalValueForZone => Resources.IllegalValueForZone;
		public static string IllegalValueForAddress => Resources.IllegalValueForAddress;
		public static string IllegalValueForInputNumber => Resources.IllegalValueForInputNumber;
		public static string IllegalValueForOutputNumber => Resources.IllegalValueForOutputNumber;
		public static string EnterNumberFormTitle => Resources.EnterNumberFormTitle;
		public static string EnterNumberOfUnitsToAdd => Resources.EnterNumberOfUnitsToAdd;
		public static string GeneralInformation => Resources.GeneralInformation;
		public static string IllegalValueForTechnicalAddress => Resources.IllegalValueForTechnicalAddress;
		/// <summary>
		/// The INPUT_ properties return one label per input connection setting, plus the logic
		/// label. The caller matches a setting to its label; this class keeps no table linking
		/// settings to texts.
		/// </summary>
		public static string INPUT_NormallyClosed => Resources.INPUT_NormallyClosed;
		public static string INPUT_NormallyOpen => Resources.INPUT_NormallyOpen;
		public static string INPUT_NormallyOpenHighResistance => Resources.INPUT_NormallyOpenHighResistance;
		public static string INPUT_NormallyClosedLowResistance => Resources.INPUT_NormallyClosedLowResistance;
		public static string INPUT_Logic => Resources.INPUT_Logic;
		public static string GENERAL_ExternalFault => Resources.GENERAL_ExternalFault;
		public static string GENERAL_ExternalTimechannel => Resources.GENERAL_ExternalTimechannel;
		public static string GENERAL_AlarmWhenShortCircuit => Resources.GENERAL_AlarmWhenShortCircuit;
		/// <summary>
		/// A property may carry a bare prefix as its whole name, as ALGORITHM does. It maps to
		/// Resources.ALGORITHM like every other line, and the three ALGORITHM_ entries after it are
		/// separate resources.
		/// </summary>
		public static string ALGORITHM => Resources.ALGORITHM;
		public static string ALGORITHM_AlternativeTimechannel => Resources.ALGORITHM_AlternativeTimechannel;
		public static string ALGORITHM_AlternativeAlgorithm => Resources.ALGORITHM_AlternativeAlgorithm;
		public static string ALGORITHM_RegularAlgorithm => Resources.ALGORITHM_RegularAlgorithm;
		public static string INPUT_GeneralFire => Resources.INPUT_GeneralFire;
		/// <summary>
		/// The properties from here to the end share one prefix. Their suffixes, including the bare
		/// trailing underscore two lines down and the all-digit ones, are copied character for
		/// character from the resource names. They are used as they stand and must not be tidied,
		/// or the members they read will no longer be found.
		/// </summary>
		public static string Win128String_WIN128 => Resources.Win128String_WIN128;
		public static string Win128String_0000 => Resources.Win128String_0000;
		public static string Win128String_ => Resources.Win128String_;
		public static string Win128String_P => Resources.Win128String_P;
		public static string Win128String_LOG => Resources.Win128String_LOG;
		public static string Win128String_7 => Resources.Win128String_7;
		public static string Win128String_READY => Resources.Win128String_READY;
		public static string Win128String_D => Resources.Win128String_D;
		/// <summary>
		/// This OK button label sits inside the prefixed run only by position. Its prefix follows
		/// the GENERAL_ naming, and moving it next to the Cancel label would not change what it
		/// returns.
		/// </summary>
		public static string GENERAL_ButtonLabelOK => Resources.GENERAL_ButtonLabelOK;
		public static string Win128String_0 => Resources.Win128String_0;
		public static string Win128String_OK1 => Resources.Win128String_OK1;
		public static string Win128String_FA => Resources.Win128String_FA;
		public static string Win128String_0X2 => Resources.Win128String_0X2;
		public static string Win128String_EBL128 => Resources.Win128String_EBL128;
		public static string Win128String_WEB128 => Resources.Win128String_WEB128;
		public static string Win128String_UNKNOWNORIGIN => Resources.Win128String_UNKNOWNORIGIN;
		/// <summary>
		/// Like every property in this class, this final one reads Resources on each access and
		/// stores nothing, so two reads may differ if Resources returns different text between
		/// them.
		/// </summary>
		public static string Win128String_70000200300400500600 => Resources.Win128String_70000200300400500600;
	}
}
