/*
 * Gives the rest of the program one static entry point to the texts held by EBL512Texts.
 * SetLanguage builds a CultureInfo from a culture name and stores it in EBL512Texts.Culture, and
 * each read-only String property returns the EBL512Texts member it is bound to. Nothing is cached,
 * so every read goes back to EBL512Texts and sees whatever culture is in place at that moment.
 * Because the culture lives in a static member, one SetLanguage call changes the state behind
 * every later read from any caller, so it should come before texts that must appear in that
 * language are read.
 */
using System;
using System.Globalization;

namespace BRARINIA.ZENRELIA.ControlUnitTexts.EBL512
{
	/// <summary>
	/// Holds no instance state: every member is static, and callers use Texts.Name directly. Each
	/// property name matches the EBL512Texts member it reads, except where a note beside the
	/// property says otherwise. Renaming a source member therefore means renaming the property here
	/// as well and updating every caller that reads it.
	/// </summary>
	public class Texts
	{
		/// <summary>
		/// Takes a culture name such as "sv-SE" or "de" and hands EBL512Texts a CultureInfo for it.
		/// The CultureInfo is built before the assignment. If the constructor throws,
		/// ArgumentNullException for null or CultureNotFoundException for a name it rejects, the
		/// exception reaches the caller and EBL512Texts.Culture keeps its earlier value. Calling
		/// again with the same name only stores another culture with that name.
		/// </summary>
		public static void SetLanguage(string Language)
		{
			// A plain static write with no lock taken here, so nothing orders it against reads on
			// other threads; a read that races a language change has no guarantee about which
			// culture it sees. Example: after SetLanguage("fr-FR"), reading Texts.DoneString
			// returns whatever EBL512Texts.DoneString yields while Culture is fr-FR.
			EBL512Texts.Culture = new CultureInfo(Language);
		}



		#region Texts

		/// <summary>
		/// Every property below has the same shape: a static getter with no setter, no backing
		/// field, and a fresh call into EBL512Texts on each read. Whatever that member returns is
		/// passed on unchanged, null included. Names ending in Pattern and names ending in String
		/// are handled alike, so any formatting a caller applies happens after the read. This pair
		/// starts a common layout in which an EventPattern name sits beside a plain Pattern name,
		/// and each reads its own source member.
		/// </summary>
		public static String AAUCommFaultEventPattern { get { return EBL512Texts.AAUCommFaultEventPattern; } }
		public static String AAUCommFaultPattern { get { return EBL512Texts.AAUCommFaultPattern; } }

		/// <summary>
		/// The three AAU pairs, CommFault, Fault and SSDFault, each read two separate EBL512Texts
		/// members. The event wording and the plain wording are therefore held apart and must be
		/// edited separately. The EPU and FBP groups further down repeat this three-pair layout.
		/// </summary>
		public static String AAUFaultEventPattern { get { return EBL512Texts.AAUFaultEventPattern; } }
		public static String AAUFaultPattern { get { return EBL512Texts.AAUFaultPattern; } }

		public static String AAUSSDFaultEventPattern { get { return EBL512Texts.AAUSSDFaultEventPattern; } }
		public static String AAUSSDFaultPattern { get { return EBL512Texts.AAUSSDFaultPattern; } }

		/// <summary>
		/// Entries are listed in name order with case ignored. AcknowledgedString comes before
		/// AcknowledgeFaultsString because, after the shared stem Acknowledge, d precedes f. The
		/// whole region keeps this order, so a new property belongs at the place its name sorts to.
		/// </summary>
		public static String AcknowledgedString { get { return EBL512Texts.AcknowledgedString; } }
		public static String AcknowledgeFaultsString { get { return EBL512Texts.AcknowledgeFaultsString; } }
		public static String AcknowledgeRestartFaultEventPattern { get { return EBL512Texts.AcknowledgeRestartFaultEventPattern; } }
		public static String AcknowledgeSERVICESignalString { get { return EBL512Texts.AcknowledgeSERVICESignalString; } }

		/// <summary>
		/// ActivateControl sorts before the ActivatedTwo entries, which sort before
		/// ActivateEventString, because c, d and e follow each other after the stem Activate. Each
		/// of the three CommandEventString entries here has a DeActivate entry with the same stem
		/// under D, and that entry reads a different member.
		/// </summary>
		public static String ActivateAlarmDevicesCommandEventString { get { return EBL512Texts.ActivateAlarmDevicesCommandEventString; } }
		public static String ActivateATRCommandEventString { get { return EBL512Texts.ActivateATRCommandEventString; } }
		public static String ActivateControlCommandEventString { get { return EBL512Texts.ActivateControlCommandEventString; } }

		/// <summary>
		/// The three ActivatedTwo entries read their own members.
		/// LoggedOutActivatedTwoDependentSensorPattern and
		/// LoggedOutActivatedTwoDependentZonePattern under L are separate members, and this class
		/// does not derive one wording from another.
		/// </summary>
		public static String ActivatedTwoDependenciesPattern { get { return EBL512Texts.ActivatedTwoDependenciesPattern; } }
		public static String ActivatedTwoDependentSensorPattern { get { return EBL512Texts.ActivatedTwoDependentSensorPattern; } }
		public static String ActivatedTwoDependentZonePattern { get { return EBL512Texts.ActivatedTwoDependentZonePattern; } }

		public static String ActivateEventString { get { return EBL512Texts.ActivateEventString; } }
		public static String ActivateExtinguisherCommandEventString { get { return EBL512Texts.ActivateExtinguisherCommandEventString; } }
		public static String ActivateFTRCommandEventString { get { return EBL512Texts.ActivateFTRCommandEventString; } }

		/// <summary>
		/// ActivateInterlockingOutput comes in three forms, a CommandEventPattern, a Pattern and a
		/// String, each bound to its own source member. The Block, UnBlock, Reset, Disable and
		/// ReEnable texts for the same output sit under their own prefixes elsewhere in the region.
		/// </summary>
		public static String ActivateInterlockingOutputCommandEventPattern { get { return EBL512Texts.ActivateInterlockingOutputCommandEventPattern; } }
		public static String ActivateInterlockingOutputPattern { get { return EBL512Texts.ActivateInterlockingOutputPattern; } }
		public static String ActivateInterlockingOutputString { get { return EBL512Texts.ActivateInterlockingOutputString; } }

		public static String ActivateNeutralCommandEventString { get { return EBL512Texts.ActivateNeutralCommandEventString; } }
		/// <summary>
		/// The two test-mode command patterns read different members. RealTestModePattern and
		/// RealTestModeString under R are further separate entries, so the real and plain test-mode
		/// wordings never share a source here.
		/// </summary>
		public static String ActivateRealTestModeCommandEventPattern { get { return EBL512Texts.ActivateRealTestModeCommandEventPattern; } }
		public static String ActivateTestModeCommandEventPattern { get { return EBL512Texts.ActivateTestModeCommandEventPattern; } }
		public static String ActivateVentilationCommandEventString { get { return EBL512Texts.ActivateVentilationCommandEventString; } }

		/// <summary>
		/// A single entry with no Event or String companion. The Disable, Disabled, ReEnable and
		/// Encapsulated address texts further down read other members, and this class does not
		/// combine them with this one.
		/// </summary>
		public static String AddressPattern { get { return EBL512Texts.AddressPattern; } }

		/// <summary>
		/// AlarmDeviceOnOff comes as four entries: plain and X-suffixed, each as a Pattern and a
		/// String. ControlsOnOff repeats the same four-way layout. OnOffString sorts before
		/// OnOffXPattern because s precedes x.
		/// </summary>
		public static String AlarmDeviceOnOffPattern { get { return EBL512Texts.AlarmDeviceOnOffPattern; } }
		public static String AlarmDeviceOnOffString { get { return EBL512Texts.AlarmDeviceOnOffString; } }
		public static String AlarmDeviceOnOffXPattern { get { return EBL512Texts.AlarmDeviceOnOffXPattern; } }
		public static String AlarmDeviceOnOffXString { get { return EBL512Texts.AlarmDeviceOnOffXString; } }

		/// <summary>
		/// The eight AlarmDevices event strings form four pairs: BlockedByKey and UnBlockedByKey,
		/// BlockedCU and UnBlockedCU, Blocked and UnBlocked, and KeyOff and KeyOn. Each of the
		/// eight reads a member of its own name.
		/// </summary>
		public static String AlarmDevicesBlockedByKeyEventString { get { return EBL512Texts.AlarmDevicesBlockedByKeyEventString; } }
		public static String AlarmDevicesBlockedCUEventString { get { return EBL512Texts.AlarmDevicesBlockedCUEventString; } }
		public static String AlarmDevicesBlockedEventString { get { return EBL512Texts.AlarmDevicesBlockedEventString; } }
		public static String AlarmDevicesKeyOffEventString { get { return EBL512Texts.AlarmDevicesKeyOffEventString; } }
		public static String AlarmDevicesKeyOnEventString { get { return EBL512Texts.AlarmDevicesKeyOnEventString; } }
		public static String AlarmDevicesUnBlockedByKeyEventString { get { return EBL512Texts.AlarmDevicesUnBlockedByKeyEventString; } }
		public static String AlarmDevicesUnBlockedCUEventString { get { return EBL512Texts.AlarmDevicesUnBlockedCUEventString; } }
		public static String AlarmDevicesUnBlockedEventString { get { return EBL512Texts.AlarmDevicesUnBlockedEventString; } }

		/// <summary>
		/// The six AlarmPoint event patterns hold two Blocked/UnBlocked pairs, one of them carrying
		/// ByTC, plus Encapsulate and Normal. The AlarmZone group below has the same shape without
		/// the ByTC pair.
		/// </summary>
		public static String AlarmPointBlockedByTCEventPattern { get { return EBL512Texts.AlarmPointBlockedByTCEventPattern; } }
		public static String AlarmPointBlockedEventPattern { get { return EBL512Texts.AlarmPointBlockedEventPattern; } }
		public static String AlarmPointEncapsulateEventPattern { get { return EBL512Texts.AlarmPointEncapsulateEventPattern; } }
		public static String AlarmPointNormalEventPattern { get { return EBL512Texts.AlarmPointNormalEventPattern; } }
		public static String AlarmPointUnBlockedByTCEventPattern { get { return EBL512Texts.AlarmPointUnBlockedByTCEventPattern; } }
		public static String AlarmPointUnBlockedEventPattern { get { return EBL512Texts.AlarmPointUnBlockedEventPattern; } }

		/// <summary>
		/// These four AlarmZone event texts are separate from BlockAlarmZoneCommandEventPattern and
		/// UnBlockAlarmZoneCommandEventPattern under B and U, which read different members.
		/// </summary>
		public static String AlarmZoneBlockedEventPattern { get { return EBL512Texts.AlarmZoneBlockedEventPattern; } }
		public static String AlarmZoneEncapsulateEventPattern { get { return EBL512Texts.AlarmZoneEncapsulateEventPattern; } }
		public static String AlarmZoneNormalEventPattern { get { return EBL512Texts.AlarmZoneNormalEventPattern; } }
		public static String AlarmZoneUnBlockedEventPattern { get { return EBL512Texts.AlarmZoneUnBlockedEventPattern; } }

		/// <summary>
		/// AlertAnnunciationDisabledEventPattern and AlertAnnunciationDisablePattern differ by one
		/// letter but are distinct members. The Disabled entry sorts first because d precedes p
		/// once case is ignored, and ReEnabled comes before Reset because e precedes s.
		/// </summary>
		public static String AlertAnnunciationAcknowledgeEventString { get { return EBL512Texts.AlertAnnunciationAcknowledgeEventString; } }
		public static String AlertAnnunciationDisabledEventPattern { get { return EBL512Texts.AlertAnnunciationDisabledEventPattern; } }
		public static String AlertAnnunciationDisablePattern { get { return EBL512Texts.AlertAnnunciationDisablePattern; } }
		public static String AlertAnnunciationDisableString { get { return EBL512Texts.AlertAnnunciationDisableString; } }
		public static String AlertAnnunciationReEnabledEventPattern { get { return EBL512Texts.AlertAnnunciationReEnabledEventPattern; } }
		public static String AlertAnnunciationResetEventString { get { return EBL512Texts.AlertAnnunciationResetEventString; } }

		/// <summary>
		/// ALFADisplayLoopUnitFault is filed among the Al names because order ignores case: alf
		/// sorts after ale. WrongALFAIdLoopUnitFault near the end is a separate pair with its own
		/// members.
		/// </summary>
		public static String ALFADisplayLoopUnitFaultEventPattern { get { return EBL512Texts.ALFADisplayLoopUnitFaultEventPattern; } }
		public static String ALFADisplayLoopUnitFaultPattern { get { return EBL512Texts.ALFADisplayLoopUnitFaultPattern; } }

		/// <summary>
		/// ApplicationStartup100EventPattern sorts before ApplicationStartup98EventPattern and
		/// ApplicationStartup99EventPattern because names are compared character by character, and
		/// 1 precedes 9. The digits are only part of the names; this class does nothing with them.
		/// </summary>
		public static String ApplicationShutDownEventPattern { get { return EBL512Texts.ApplicationShutDownEventPattern; } }
		public static String ApplicationSleepingEventPattern { get { return EBL512Texts.ApplicationSleepingEventPattern; } }
		public static String ApplicationStartup100EventPattern { get { return EBL512Texts.ApplicationStartup100EventPattern; } }
		public static String ApplicationStartup98EventPattern { get { return EBL512Texts.ApplicationStartup98EventPattern; } }
		public static String ApplicationStartup99EventPattern { get { return EBL512Texts.ApplicationStartup99EventPattern; } }
		public static String ApplicationStartupEventPattern { get { return EBL512Texts.ApplicationStartupEventPattern; } }
		public static String ApplicationWakeupEventPattern { get { return EBL512Texts.ApplicationWakeupEventPattern; } }

		/// <summary>
		/// Four ASFProblem pairs whose names carry 0 to 3, each an EventPattern and a Pattern read
		/// from two members. They sort after the Application entries because as follows ap.
		/// </summary>
		public static String ASFProblem0FaultEventPattern { get { return EBL512Texts.ASFProblem0FaultEventPattern; } }
		public static String ASFProblem0FaultPattern { get { return EBL512Texts.ASFProblem0FaultPattern; } }

		public static String ASFProblem1FaultEventPattern { get { return EBL512Texts.ASFProblem1FaultEventPattern; } }
		public static String ASFProblem1FaultPattern { get { return EBL512Texts.ASFProblem1FaultPattern; } }

		public static String ASFProblem2FaultEventPattern { get { return EBL512Texts.ASFProblem2FaultEventPattern; } }
		public static String ASFProblem2FaultPattern { get { return EBL512Texts.ASFProblem2FaultPattern; } }

		public static String ASFProblem3FaultEventPattern { get { return EBL512Texts.ASFProblem3FaultEventPattern; } }
		public static String ASFProblem3FaultPattern { get { return EBL512Texts.ASFProblem3FaultPattern; } }

		/// <summary>
		/// ATR output texts come as Activated/DeActivated and Blocked/UnBlocked event patterns, and
		/// ATRBlockedEventString and ATRUnBlockedEventString cover the ATR group as a whole. FTR
		/// under F has the same set of output and group entries.
		/// </summary>
		public static String ATRBlockedEventString { get { return EBL512Texts.ATRBlockedEventString; } }
		/// <summary>
		/// Reads EBL512Texts.ATRFuseFaultPattern, the same member that ATRFuseFaultPattern on the
		/// next line reads. The two properties therefore return identical text, and an edit to that
		/// one source member shows up in both.
		/// </summary>
		public static String ATRFuseFaultEventPattern { get { return EBL512Texts.ATRFuseFaultPattern; } }
		public static String ATRFuseFaultPattern { get { return EBL512Texts.ATRFuseFaultPattern; } }
		public static String ATROutputActivatedEventPattern { get { return EBL512Texts.ATROutputActivatedEventPattern; } }
		public static String ATROutputBlockedEventPattern { get { return EBL512Texts.ATROutputBlockedEventPattern; } }
		public static String ATROutputDeActivatedEventPattern { get { return EBL512Texts.ATROutputDeActivatedEventPattern; } }
		public static String ATROutputUnBlockedEventPattern { get { return EBL512Texts.ATROutputUnBlockedEventPattern; } }
		public static String ATRUnBlockedEventString { get { return EBL512Texts.ATRUnBlockedEventString; } }

		/// <summary>
		/// Australian opens the ConventionString/LanguageString pairs that recur through the region
		/// in name order. Each half of a pair reads its own member.
		/// </summary>
		public static String AustralianConventionString { get { return EBL512Texts.AustralianConventionString; } }
		public static String AustralianLanguageString { get { return EBL512Texts.AustralianLanguageString; } }

		/// <summary>
		/// These two entries sit apart from NoAutomaticReEnablePattern, which sorts under N. The
		/// three names read three different members.
		/// </summary>
		public static String AutomaticReEnablePattern { get { return EBL512Texts.AutomaticReEnablePattern; } }
		public static String AutomaticReEnableTimePattern { get { return EBL512Texts.AutomaticReEnableTimePattern; } }

		/// <summary>
		/// BatteryLoopUnitFault follows the LoopUnitFault pair shape that recurs for Charge, Earth,
		/// Fuse, GeneralInput, General, GeneralSensor, LowVoltage, Mains, Output and PowerOut.
		/// BatteryNotConnectedFaultPattern is a single Pattern.
		/// </summary>
		public static String BatteryLoopUnitFaultEventPattern { get { return EBL512Texts.BatteryLoopUnitFaultEventPattern; } }
		public static String BatteryLoopUnitFaultPattern { get { return EBL512Texts.BatteryLoopUnitFaultPattern; } }
		public static String BatteryNotConnectedFaultPattern { get { return EBL512Texts.BatteryNotConnectedFaultPattern; } }

		public static String BelgiumConventionString { get { return EBL512Texts.BelgiumConventionString; } }
		public static String BelgiumLanguageString { get { return EBL512Texts.BelgiumLanguageString; } }

		/// <summary>
		/// Every Block...CommandEvent entry has an UnBlock...CommandEvent entry under U with the
		/// same stem and suffix. For example, BlockATRCommandEventString pairs with
		/// UnBlockATRCommandEventString, and the two read separate members.
		/// </summary>
		public static String BlockAlarmDevicesCommandEventString { get { return EBL512Texts.BlockAlarmDevicesCommandEventString; } }
		public static String BlockAlarmPointCommandEventPattern { get { return EBL512Texts.BlockAlarmPointCommandEventPattern; } }
		public static String BlockAlarmZoneCommandEventPattern { get { return EBL512Texts.BlockAlarmZoneCommandEventPattern; } }
		public static String BlockATRCommandEventString { get { return EBL512Texts.BlockATRCommandEventString; } }
		public static String BlockATROutputCommandEventPattern { get { return EBL512Texts.BlockATROutputCommandEventPattern; } }

		/// <summary>
		/// BlockBS4Loop has both a CommandEventPattern and a Pattern. The DET8, LoopUnitLoop and
		/// NMAST loop entries below use the same two-entry shape, and so do their UnBlock partners.
		/// </summary>
		public static String BlockBS4LoopCommandEventPattern { get { return EBL512Texts.BlockBS4LoopCommandEventPattern; } }
		public static String BlockBS4LoopPattern { get { return EBL512Texts.BlockBS4LoopPattern; } }

		public static String BlockControlCommandEventString { get { return EBL512Texts.BlockControlCommandEventString; } }

		/// <summary>
		/// These four BlockCU entries match BlockAlarmDevices, BlockControl, BlockExtinguisher and
		/// BlockVentilation without CU. The CU and non-CU versions read different members.
		/// </summary>
		public static String BlockCUAlarmDevicesCommandEventString { get { return EBL512Texts.BlockCUAlarmDevicesCommandEventString; } }
		public static String BlockCUControlCommandEventString { get { return EBL512Texts.BlockCUControlCommandEventString; } }
		public static String BlockCUExtinguisherCommandEventString { get { return EBL512Texts.BlockCUExtinguisherCommandEventString; } }
		public static String BlockCUVentilationCommandEventString { get { return EBL512Texts.BlockCUVentilationCommandEventString; } }

		public static String BlockDET8LoopCommandEventPattern { get { return EBL512Texts.BlockDET8LoopCommandEventPattern; } }
		public static String BlockDET8LoopPattern { get { return EBL512Texts.BlockDET8LoopPattern; } }

		public static String BlockExtinguisherCommandEventString { get { return EBL512Texts.BlockExtinguisherCommandEventString; } }
		public static String BlockFTRCommandEventString { get { return EBL512Texts.BlockFTRCommandEventString; } }
		public static String BlockFTROutputCommandEventPattern { get { return EBL512Texts.BlockFTROutputCommandEventPattern; } }
		public static String BlockGFBPOutputCommandEventPattern { get { return EBL512Texts.BlockGFBPOutputCommandEventPattern; } }
		public static String BlockInterlockingOutputCommandEventPattern { get { return EBL512Texts.BlockInterlockingOutputCommandEventPattern; } }

		public static String BlockLoopString { get { return EBL512Texts.BlockLoopString; } }
		public static String BlockLoopUnitLoopCommandEventPattern { get { return EBL512Texts.BlockLoopUnitLoopCommandEventPattern; } }
		public static String BlockLoopUnitLoopPattern { get { return EBL512Texts.BlockLoopUnitLoopPattern; } }
		public static String BlockLoopUnitOutputCommandEventPattern { get { return EBL512Texts.BlockLoopUnitOutputCommandEventPattern; } }

		public static String BlockNeutralCommandEventString { get { return EBL512Texts.BlockNeutralCommandEventString; } }

		public static String BlockNMASTLoopCommandEventPattern { get { return EBL512Texts.BlockNMASTLoopCommandEventPattern; } }
		public static String BlockNMASTLoopPattern { get { return EBL512Texts.BlockNMASTLoopPattern; } }

		public static String BlockRelayCardOutputCommandEventPattern { get { return EBL512Texts.BlockRelayCardOutputCommandEventPattern; } }
		public static String BlockROutputCommandEventPattern { get { return EBL512Texts.BlockROutputCommandEventPattern; } }
		public static String BlockSOutputCommandEventPattern { get { return EBL512Texts.BlockSOutputCommandEventPattern; } }

		/// <summary>
		/// BlockUnBlockATR uses one name for both directions, as a Pattern and a String. It is
		/// separate from BlockATRCommandEventString and UnBlockATRCommandEventString.
		/// </summary>
		public static String BlockUnBlockATRPattern { get { return EBL512Texts.BlockUnBlockATRPattern; } }
		public static String BlockUnBlockATRString { get { return EBL512Texts.BlockUnBlockATRString; } }

		public static String BlockVentilationCommandEventString { get { return EBL512Texts.BlockVentilationCommandEventString; } }

		/// <summary>
		/// Reads EBL512Texts.Board1590FaultPattern, the same member that Board1590FaultPattern
		/// reads. Both properties therefore return the same text.
		/// </summary>
		public static String Board1590FaultEventPattern { get { return EBL512Texts.Board1590FaultPattern; } }
		public static String Board1590FaultPattern { get { return EBL512Texts.Board1590FaultPattern; } }

		/// <summary>
		/// The Boot entries sort as BootANMenu, Booting, BootMainMenu and BootMemoryMenu because,
		/// with case ignored, an comes before in, which comes before ma and me.
		/// </summary>
		public static String BootANMenuString { get { return EBL512Texts.BootANMenuString; } }
		public static String BootingString { get { return EBL512Texts.BootingString; } }
		public static String BootMainMenuString { get { return EBL512Texts.BootMainMenuString; } }
		public static String BootMemoryMenuString { get { return EBL512Texts.BootMemoryMenuString; } }

		/// <summary>
		/// BS4 runs in EventPattern/Pattern pairs for Fuse, General, HighCurrent, HighVoltage, OC
		/// and SC faults, plus a LoopBlocked pair and a single LoopUnBlockedEventPattern. DET8
		/// below repeats the Fuse, General and loop-blocking part of this set.
		/// </summary>
		public static String BS4FuseFaultEventPattern { get { return EBL512Texts.BS4FuseFaultEventPattern; } }
		public static String BS4FuseFaultPattern { get { return EBL512Texts.BS4FuseFaultPattern; } }
		public static String BS4GeneralFaultEventPattern { get { return EBL512Texts.BS4GeneralFaultEventPattern; } }
		public static String BS4GeneralFaultPattern { get { return EBL512Texts.BS4GeneralFaultPattern; } }
		public static String BS4HighCurrentFaultEventPattern { get { return EBL512Texts.BS4HighCurrentFaultEventPattern; } }
		public static String BS4HighCurrentFaultPattern { get { return EBL512Texts.BS4HighCurrentFaultPattern; } }
		public static String BS4HighVoltageFaultEventPattern { get { return EBL512Texts.BS4HighVoltageFaultEventPattern; } }
		public static String BS4HighVoltageFaultPattern { get { return EBL512Texts.BS4HighVoltageFaultPattern; } }
		public static String BS4LoopBlockedEventPattern { get { return EBL512Texts.BS4LoopBlockedEventPattern; } }
		public static String BS4LoopBlockedPattern { get { return EBL512Texts.BS4LoopBlockedPattern; } }
		public static String BS4LoopUnBlockedEventPattern { get { return EBL512Texts.BS4LoopUnBlockedEventPattern; } }
		public static String BS4OCFaultEventPattern { get { return EBL512Texts.BS4OCFaultEventPattern; } }
		public static String BS4OCFaultPattern { get { return EBL512Texts.BS4OCFaultPattern; } }
		public static String BS4SCFaultEventPattern { get { return EBL512Texts.BS4SCFaultEventPattern; } }
		public static String BS4SCFaultPattern { get { return EBL512Texts.BS4SCFaultPattern; } }

		/// <summary>
		/// CalibrationOutputs comes as a CommandEventPattern and a String.
		/// CalculatingChecksumsString and CalibrationInProgressString are single entries that sort
		/// ahead of it because cal plus c or i precedes cal plus o.
		/// </summary>
		public static String CalculatingChecksumsString { get { return EBL512Texts.CalculatingChecksumsString; } }
		public static String CalibrationInProgressString { get { return EBL512Texts.CalibrationInProgressString; } }
		public static String CalibrationOutputsCommandEventPattern { get { return EBL512Texts.CalibrationOutputsCommandEventPattern; } }
		public static String CalibrationOutputsString { get { return EBL512Texts.CalibrationOutputsString; } }

		/// <summary>
		/// The six ChangeAlgorithm entries are all Patterns read from six members.
		/// ShowCurrentAlgorithmPattern under S is a further, separate text.
		/// </summary>
		public static String ChangeAlgorithmCommandEventPattern { get { return EBL512Texts.ChangeAlgorithmCommandEventPattern; } }
		public static String ChangeAlgorithmConfirmPattern { get { return EBL512Texts.ChangeAlgorithmConfirmPattern; } }
		public static String ChangeAlgorithmNewSSDInformationPattern { get { return EBL512Texts.ChangeAlgorithmNewSSDInformationPattern; } }
		public static String ChangeAlgorithmRestartEventPattern { get { return EBL512Texts.ChangeAlgorithmRestartEventPattern; } }
		public static String ChangeAlgorithmRestartPattern { get { return EBL512Texts.ChangeAlgorithmRestartPattern; } }
		public static String ChangeAlgorithmSelectPattern { get { return EBL512Texts.ChangeAlgorithmSelectPattern; } }

		/// <summary>
		/// ChangeAuthorization1String to ChangeAuthorization3String are three separate members; the
		/// digit is only part of each name. ChangeAuthorizationPattern sorts last in the group
		/// because, after the shared stem, p follows the digits and c and f.
		/// </summary>
		public static String ChangeAuthorization1String { get { return EBL512Texts.ChangeAuthorization1String; } }
		public static String ChangeAuthorization2String { get { return EBL512Texts.ChangeAuthorization2String; } }
		public static String ChangeAuthorization3String { get { return EBL512Texts.ChangeAuthorization3String; } }
		public static String ChangeAuthorizationCodeCommandEventPattern { get { return EBL512Texts.ChangeAuthorizationCodeCommandEventPattern; } }
		public static String ChangeAuthorizationCodeFailedString { get { return EBL512Texts.ChangeAuthorizationCodeFailedString; } }
		public static String ChangeAuthorizationForPCPattern { get { return EBL512Texts.ChangeAuthorizationForPCPattern; } }
		public static String ChangeAuthorizationForPCString { get { return EBL512Texts.ChangeAuthorizationForPCString; } }
		public static String ChangeAuthorizationPattern { get { return EBL512Texts.ChangeAuthorizationPattern; } }

		/// <summary>
		/// ChargeFaultPattern is a single entry. ChargeLoopUnitFault follows the usual
		/// EventPattern/Pattern pair, each half bound to its own member.
		/// </summary>
		public static String ChargeFaultPattern { get { return EBL512Texts.ChargeFaultPattern; } }
		public static String ChargeLoopUnitFaultEventPattern { get { return EBL512Texts.ChargeLoopUnitFaultEventPattern; } }
		public static String ChargeLoopUnitFaultPattern { get { return EBL512Texts.ChargeLoopUnitFaultPattern; } }

		/// <summary>
		/// CheckingProgramMemoryString sorts ahead of the ChecksumProgramFault entries because
		/// checki precedes checks.
		/// </summary>
		public static String CheckingProgramMemoryString { get { return EBL512Texts.CheckingProgramMemoryString; } }

		/// <summary>
		/// Reads EBL512Texts.ChecksumProgramFaultPattern, the member that
		/// ChecksumProgramFaultPattern also reads. The two properties therefore yield the same
		/// text.
		/// </summary>
		public static String ChecksumProgramFaultEventPattern { get { return EBL512Texts.ChecksumProgramFaultPattern; } }
		public static String ChecksumProgramFaultPattern { get { return EBL512Texts.ChecksumProgramFaultPattern; } }

		public static String ChineseConventionString { get { return EBL512Texts.ChineseConventionString; } }
		public static String ChineseLanguageString { get { return EBL512Texts.ChineseLanguageString; } }

		/// <summary>
		/// A single prompt pattern. SelectLoopTypeToBlockPattern and the other Select entries under
		/// S are separate members.
		/// </summary>
		public static String ChooseLoopTypeToDisplayCurrentPattern { get { return EBL512Texts.ChooseLoopTypeToDisplayCurrentPattern; } }

		/// <summary>
		/// ClearWeeklyAverage comes as a Pattern and a String.
		/// ResetSensorWeekAverageCommandEventPattern and its FromWin512 variant under R read other
		/// members.
		/// </summary>
		public static String ClearWeeklyAveragePattern { get { return EBL512Texts.ClearWeeklyAveragePattern; } }
		public static String ClearWeeklyAverageString { get { return EBL512Texts.ClearWeeklyAverageString; } }

		/// <summary>
		/// Separate from ShowConfigurationPattern under S; the two names read different members.
		/// </summary>
		public static String ConfigurationList1Pattern { get { return EBL512Texts.ConfigurationList1Pattern; } }

		/// <summary>
		/// ControlsOnOff sits between ControlBlocked and ControlUnBlocked because s sorts before u.
		/// The CU and non-CU Blocked/UnBlocked event strings form two pairs around it.
		/// </summary>
		public static String ControlBlockedCUEventString { get { return EBL512Texts.ControlBlockedCUEventString; } }
		public static String ControlBlockedEventString { get { return EBL512Texts.ControlBlockedEventString; } }
		public static String ControlsOnOffPattern { get { return EBL512Texts.ControlsOnOffPattern; } }
		public static String ControlsOnOffString { get { return EBL512Texts.ControlsOnOffString; } }
		public static String ControlsOnOffXPattern { get { return EBL512Texts.ControlsOnOffXPattern; } }
		public static String ControlsOnOffXString { get { return EBL512Texts.ControlsOnOffXString; } }
		public static String ControlUnBlockedCUEventString { get { return EBL512Texts.ControlUnBlockedCUEventString; } }
		public static String ControlUnBlockedEventString { get { return EBL512Texts.ControlUnBlockedEventString; } }

		/// <summary>
		/// These two event patterns read their own members. OCConventionalLoopFaultPattern and
		/// SCConventionalLoopFaultPattern under O and S are separate members read independently.
		/// </summary>
		public static String ConventionalLoopOpenCircuitFaultEventPattern { get { return EBL512Texts.ConventionalLoopOpenCircuitFaultEventPattern; } }
		public static String ConventionalLoopShortCircuitFaultEventPattern { get { return EBL512Texts.ConventionalLoopShortCircuitFaultEventPattern; } }

		/// <summary>
		/// One of the few names with no String or Pattern suffix, along with NoShutdownReply,
		/// SelectStartAndStopSensor and SelectStartSensor. The getter works the same way as the
		/// rest.
		/// </summary>
		public static String CUReadyForShutdown { get { return EBL512Texts.CUReadyForShutdown; } }

		/// <summary>
		/// Two separate members for the A and B directions. The lock commands for A and B are
		/// LockLoopACommandEventPattern and LockLoopBCommandEventPattern, plus their BS4 variants,
		/// under L.
		/// </summary>
		public static String CurrentDirectionIsAString { get { return EBL512Texts.CurrentDirectionIsAString; } }
		public static String CurrentDirectionIsBString { get { return EBL512Texts.CurrentDirectionIsBString; } }

		public static String CzechConventionString { get { return EBL512Texts.CzechConventionString; } }
		public static String CzechLanguageString { get { return EBL512Texts.CzechLanguageString; } }

		public static String DanishConventionString { get { return EBL512Texts.DanishConventionString; } }
		public static String DanishLanguageString { get { return EBL512Texts.DanishLanguageString; } }

		/// <summary>
		/// DateAndTimeTextPattern is separate from TimeTextPattern under T. Neither is formatted
		/// here, so any date or time value is applied by the caller after the read.
		/// </summary>
		public static String DateAndTimeTextPattern { get { return EBL512Texts.DateAndTimeTextPattern; } }
		public static String DateNumberAndVersionOfSSDString { get { return EBL512Texts.DateNumberAndVersionOfSSDString; } }

		/// <summary>
		/// Every DeActivate entry here has an Activate entry with the same stem and suffix, for
		/// example DeActivateFTRCommandEventString and ActivateFTRCommandEventString. They are read
		/// from separate members.
		/// </summary>
		public static String DeActivateAlarmDevicesCommandEventString { get { return EBL512Texts.DeActivateAlarmDevicesCommandEventString; } }
		public static String DeActivateATRCommandEventString { get { return EBL512Texts.DeActivateATRCommandEventString; } }
		public static String DeActivateControlCommandEventString { get { return EBL512Texts.DeActivateControlCommandEventString; } }
		public static String DeActivateEventString { get { return EBL512Texts.DeActivateEventString; } }
		public static String DeActivateExtinguisherCommandEventString { get { return EBL512Texts.DeActivateExtinguisherCommandEventString; } }
		public static String DeActivateFTRCommandEventString { get { return EBL512Texts.DeActivateFTRCommandEventString; } }

		public static String DeActivateNeutralCommandEventString { get { return EBL512Texts.DeActivateNeutralCommandEventString; } }
		public static String DeActivateTestModeCommandEventPattern { get { return EBL512Texts.DeActivateTestModeCommandEventPattern; } }
		public static String DeActivateVentilationCommandEventString { get { return EBL512Texts.DeActivateVentilationCommandEventString; } }

		/// <summary>
		/// DET8 sorts after DeActivate because dea precedes det when case is ignored.
		/// </summary>
		public static String DET8FuseFaultEventPattern { get { return EBL512Texts.DET8FuseFaultEventPattern; } }
		public static String DET8FuseFaultPattern { get { return EBL512Texts.DET8FuseFaultPattern; } }
		public static String DET8GeneralFaultEventPattern { get { return EBL512Texts.DET8GeneralFaultEventPattern; } }
		public static String DET8GeneralFaultPattern { get { return EBL512Texts.DET8GeneralFaultPattern; } }
		public static String DET8LoopBlockedEventPattern { get { return EBL512Texts.DET8LoopBlockedEventPattern; } }
		public static String DET8LoopBlockedPattern { get { return EBL512Texts.DET8LoopBlockedPattern; } }
		public static String DET8LoopUnBlockedEventPattern { get { return EBL512Texts.DET8LoopUnBlockedEventPattern; } }

		/// <summary>
		/// DirtySensor has Activate and DeActivate event patterns and a plain Pattern, three
		/// members in all.
		/// </summary>
		public static String DirtySensorActivateEventPattern { get { return EBL512Texts.DirtySensorActivateEventPattern; } }
		public static String DirtySensorDeActivateEventPattern { get { return EBL512Texts.DirtySensorDeActivateEventPattern; } }
		public static String DirtySensorPattern { get { return EBL512Texts.DirtySensorPattern; } }

		/// <summary>
		/// DisableAddress and DisabledAddress differ by one letter and read different members.
		/// DisableAddress sorts ahead of every Disabled entry because a precedes d, while
		/// DisableInterlocking and the later Disable entries sort after them because d precedes i.
		/// </summary>
		public static String DisableAddressPattern { get { return EBL512Texts.DisableAddressPattern; } }
		public static String DisableAddressString { get { return EBL512Texts.DisableAddressString; } }

		/// <summary>
		/// Related to NoMoreDisabledAddressByTimeChannelPattern under N, which reads its own
		/// member.
		/// </summary>
		public static String DisabledAddressByTimeChannelPattern { get { return EBL512Texts.DisabledAddressByTimeChannelPattern; } }
		public static String DisabledAddressPattern { get { return EBL512Texts.DisabledAddressPattern; } }

		/// <summary>
		/// Seven DisabledAll Patterns. Four of them, AlarmDevices, ControlOutputs,
		/// ExtinguisherOutputs and FireVentilationOutputs, have DisabledCU counterparts just below
		/// that read different members.
		/// </summary>
		public static String DisabledAllAlarmDevicesPattern { get { return EBL512Texts.DisabledAllAlarmDevicesPattern; } }
		public static String DisabledAllControlOutputsPattern { get { return EBL512Texts.DisabledAllControlOutputsPattern; } }
		public static String DisabledAllExtinguisherOutputsPattern { get { return EBL512Texts.DisabledAllExtinguisherOutputsPattern; } }
		public static String DisabledAllFaultAlarmTransmittersPattern { get { return EBL512Texts.DisabledAllFaultAlarmTransmittersPattern; } }
		public static String DisabledAllFireAlarmTransmittersPattern { get { return EBL512Texts.DisabledAllFireAlarmTransmittersPattern; } }
		public static String DisabledAllFireVentilationOutputsPattern { get { return EBL512Texts.DisabledAllFireVentilationOutputsPattern; } }
		public static String DisabledAllInterlockingOutputsPattern { get { return EBL512Texts.DisabledAllInterlockingOutputsPattern; } }

		public static String DisabledCUAlarmDevicesPattern { get { return EBL512Texts.DisabledCUAlarmDevicesPattern; } }
		public static String DisabledCUControlOutputsPattern { get { return EBL512Texts.DisabledCUControlOutputsPattern; } }
		public static String DisabledCUExtinguisherOutputsPattern { get { return EBL512Texts.DisabledCUExtinguisherOutputsPattern; } }
		public static String DisabledCUFireVentilationOutputsPattern { get { return EBL512Texts.DisabledCUFireVentilationOutputsPattern; } }

		/// <summary>
		/// These two BySwitch patterns share a suffix but read two members, as do the single-output
		/// Disabled patterns that follow.
		/// </summary>
		public static String DisabledFaultAlarmTransmittersBySwitchPattern { get { return EBL512Texts.DisabledFaultAlarmTransmittersBySwitchPattern; } }
		public static String DisabledFireAlarmTransmittersBySwitchPattern { get { return EBL512Texts.DisabledFireAlarmTransmittersBySwitchPattern; } }
		public static String DisabledGFBPOutputPattern { get { return EBL512Texts.DisabledGFBPOutputPattern; } }
		public static String DisabledInterlockingOutputPattern { get { return EBL512Texts.DisabledInterlockingOutputPattern; } }
		public static String DisabledLoopUnitOutputPattern { get { return EBL512Texts.DisabledLoopUnitOutputPattern; } }
		public static String DisabledRE8OutputPattern { get { return EBL512Texts.DisabledRE8OutputPattern; } }
		public static String DisabledROutputPattern { get { return EBL512Texts.DisabledROutputPattern; } }
		public static String DisabledSOutputPattern { get { return EBL512Texts.DisabledSOutputPattern; } }
		public static String DisabledZonePattern { get { return EBL512Texts.DisabledZonePattern; } }

		/// <summary>
		/// DisableInterlockingOutput has a Pattern and a String. ReEnableInterlockingOutput has the
		/// same two forms under R.
		/// </summary>
		public static String DisableInterlockingOutputPattern { get { return EBL512Texts.DisableInterlockingOutputPattern; } }
		public static String DisableInterlockingOutputString { get { return EBL512Texts.DisableInterlockingOutputString; } }

		/// <summary>
		/// DisableLoschanlageOutputPattern pairs with ReEnableLoschanlageOutputPattern under R.
		/// Both names are used exactly as spelled in EBL512Texts.
		/// </summary>
		public static String DisableLoopUnitOutputPattern { get { return EBL512Texts.DisableLoopUnitOutputPattern; } }
		public static String DisableLoschanlageOutputPattern { get { return EBL512Texts.DisableLoschanlageOutputPattern; } }

		/// <summary>
		/// DisableReEnableString sorts between DisableRE8OutputPattern and DisableROutputPattern
		/// because, after disabler, 8 precedes e, which precedes o.
		/// </summary>
		public static String DisableOutputPattern { get { return EBL512Texts.DisableOutputPattern; } }
		public static String DisableOutputString { get { return EBL512Texts.DisableOutputString; } }
		public static String DisableRE8OutputPattern { get { return EBL512Texts.DisableRE8OutputPattern; } }
		public static String DisableReEnableString { get { return EBL512Texts.DisableReEnableString; } }
		public static String DisableROutputPattern { get { return EBL512Texts.DisableROutputPattern; } }
		public static String DisableSOutputPattern { get { return EBL512Texts.DisableSOutputPattern; } }

		/// <summary>
		/// DisableZone has four entries, plain and X, each as a Pattern and a String. ReEnableZone
		/// under R has the same four.
		/// </summary>
		public static String DisableZonePattern { get { return EBL512Texts.DisableZonePattern; } }
		public static String DisableZoneString { get { return EBL512Texts.DisableZoneString; } }
		public static String DisableZoneXPattern { get { return EBL512Texts.DisableZoneXPattern; } }
		public static String DisableZoneXString { get { return EBL512Texts.DisableZoneXString; } }

		/// <summary>
		/// A single pattern. GeneralDisconnectionPattern under G reads a different member.
		/// </summary>
		public static String DisconnectionByTCPattern { get { return EBL512Texts.DisconnectionByTCPattern; } }

		/// <summary>
		/// The Display entries mix forms: some are Strings, some Patterns, and
		/// DisplayLoopStatistics and DisplayUnitCurrents have both. The Select...Display prompts
		/// under S are separate members.
		/// </summary>
		public static String DisplayAlarmsString { get { return EBL512Texts.DisplayAlarmsString; } }

		public static String DisplayBS4LoopCurrentPattern { get { return EBL512Texts.DisplayBS4LoopCurrentPattern; } }

		public static String DisplayDisablementString { get { return EBL512Texts.DisplayDisablementString; } }
		public static String DisplayFaultsString { get { return EBL512Texts.DisplayFaultsString; } }

		public static String DisplayLoopCurrentString { get { return EBL512Texts.DisplayLoopCurrentString; } }
		public static String DisplayLoopStatisticsPattern { get { return EBL512Texts.DisplayLoopStatisticsPattern; } }
		public static String DisplayLoopStatisticsString { get { return EBL512Texts.DisplayLoopStatisticsString; } }

		public static String DisplayNMASTLoopCurrentPattern { get { return EBL512Texts.DisplayNMASTLoopCurrentPattern; } }

		public static String DisplayUnitCurrentsPattern { get { return EBL512Texts.DisplayUnitCurrentsPattern; } }
		public static String DisplayUnitCurrentsString { get { return EBL512Texts.DisplayUnitCurrentsString; } }

		/// <summary>
		/// DoorOpenFBP1582Pattern and DoorOpenFBP1587Pattern differ only in the digits of their
		/// names. The FBP1582 and FBP1587 door Closed/Opened patterns under F are separate members.
		/// </summary>
		public static String DoneString { get { return EBL512Texts.DoneString; } }
		public static String DoorOpenControlUnitPattern { get { return EBL512Texts.DoorOpenControlUnitPattern; } }
		public static String DoorOpenFBP1582Pattern { get { return EBL512Texts.DoorOpenFBP1582Pattern; } }
		public static String DoorOpenFBP1587Pattern { get { return EBL512Texts.DoorOpenFBP1587Pattern; } }

		/// <summary>
		/// A plain EventPattern/Pattern pair read from two members.
		/// </summary>
		public static String DoubleAddressFaultEventPattern { get { return EBL512Texts.DoubleAddressFaultEventPattern; } }
		public static String DoubleAddressFaultPattern { get { return EBL512Texts.DoubleAddressFaultPattern; } }

		/// <summary>
		/// DownloadInProgressPatter ends in Patter, and its EBL512Texts member is spelled the same
		/// way, so the two names and every caller must change together. It sorts after
		/// DownloadingCompleted because, after downloadin, g precedes p.
		/// </summary>
		public static String DownloadFaultString { get { return EBL512Texts.DownloadFaultString; } }
		public static String DownloadingCompletedString { get { return EBL512Texts.DownloadingCompletedString; } }
		public static String DownloadInProgressPatter { get { return EBL512Texts.DownloadInProgressPatter; } }

		/// <summary>
		/// DUBoard has a fuse pair, a general event pattern and a plain fault pattern, four members
		/// in all.
		/// </summary>
		public static String DUBoardFaultPattern { get { return EBL512Texts.DUBoardFaultPattern; } }
		public static String DUBoardFuseFaultEventPattern { get { return EBL512Texts.DUBoardFuseFaultEventPattern; } }
		public static String DUBoardFuseFaultPattern { get { return EBL512Texts.DUBoardFuseFaultPattern; } }
		public static String DUBoardGeneralFaultEventPattern { get { return EBL512Texts.DUBoardGeneralFaultEventPattern; } }

		/// <summary>
		/// Separate from ReadyForDownloadEventPattern under R; the two read different members.
		/// </summary>
		public static String DUReadyForDownloadEventPattern { get { return EBL512Texts.DUReadyForDownloadEventPattern; } }

		/// <summary>
		/// Anod and Chatod are kept as the names spell them, and each reads a member of the same
		/// name.
		/// </summary>
		public static String EarthFaultToAnodPattern { get { return EBL512Texts.EarthFaultToAnodPattern; } }
		public static String EarthFaultToChatodPattern { get { return EBL512Texts.EarthFaultToChatodPattern; } }

		/// <summary>
		/// EarthLoopUnitFault sorts after EarthFaultTo because f precedes l, and EarthToChatod
		/// comes after both because t follows l.
		/// </summary>
		public static String EarthLoopUnitFaultEventPattern { get { return EBL512Texts.EarthLoopUnitFaultEventPattern; } }
		public static String EarthLoopUnitFaultPattern { get { return EBL512Texts.EarthLoopUnitFaultPattern; } }

		/// <summary>
		/// Reads EBL512Texts.EarthFaultToChatodPattern, the member that EarthFaultToChatodPattern
		/// also reads, although the word order in the two names differs. Both properties yield the
		/// same text.
		/// </summary>
		public static String EarthToChatodFaultEventPattern { get { return EBL512Texts.EarthFaultToChatodPattern; } }

		/// <summary>
		/// ReEnableEncapsulatedResetAlarmPointEventPattern under R and
		/// AlarmPointEncapsulateEventPattern under A are further separate members.
		/// </summary>
		public static String EncapsulatedAddressPattern { get { return EBL512Texts.EncapsulatedAddressPattern; } }
		public static String EncapsulatedResetAlarmPointEventPattern { get { return EBL512Texts.EncapsulatedResetAlarmPointEventPattern; } }

		/// <summary>
		/// The three End entries each read their own member. The Prepare...Download and
		/// Prepare...Upload entries are under P.
		/// </summary>
		public static String EndDUSSDDataEventPattern { get { return EBL512Texts.EndDUSSDDataEventPattern; } }
		public static String EndDUSSDUploadEventPattern { get { return EBL512Texts.EndDUSSDUploadEventPattern; } }
		public static String EndSSDDataEventPattern { get { return EBL512Texts.EndSSDDataEventPattern; } }

		public static String EnglishConventionString { get { return EBL512Texts.EnglishConventionString; } }
		public static String EnglishLanguageString { get { return EBL512Texts.EnglishLanguageString; } }

		/// <summary>
		/// Separate from ShowEventLogPattern under S; the number entered is not read or checked by
		/// this class.
		/// </summary>
		public static String EnterNumberOfLogsPattern { get { return EBL512Texts.EnterNumberOfLogsPattern; } }

		/// <summary>
		/// EPU has three pairs, CommFault, Fault and SSDFault, the same layout as AAU.
		/// </summary>
		public static String EPUCommFaultEventPattern { get { return EBL512Texts.EPUCommFaultEventPattern; } }
		public static String EPUCommFaultPattern { get { return EBL512Texts.EPUCommFaultPattern; } }
		public static String EPUFaultEventPattern { get { return EBL512Texts.EPUFaultEventPattern; } }
		public static String EPUFaultPattern { get { return EBL512Texts.EPUFaultPattern; } }
		public static String EPUSSDFaultEventPattern { get { return EBL512Texts.EPUSSDFaultEventPattern; } }
		public static String EPUSSDFaultPattern { get { return EBL512Texts.EPUSSDFaultPattern; } }

		/// <summary>
		/// Five Erasing Strings, sorted by the word after Erasing, with case ignored so that
		/// SSDFlash, SSW and SysInfo fall in that order.
		/// </summary>
		public static String ErasingEchelonString { get { return EBL512Texts.ErasingEchelonString; } }
		public static String ErasingSSDFlashString { get { return EBL512Texts.ErasingSSDFlashString; } }
		public static String ErasingSSWString { get { return EBL512Texts.ErasingSSWString; } }
		public static String ErasingSysInfoString { get { return EBL512Texts.ErasingSysInfoString; } }
		public static String ErasingTextsString { get { return EBL512Texts.ErasingTextsString; } }
		/// <summary>
		/// EventAcknowledgedString and AcknowledgedString under A read different members.
		/// </summary>
		public static String EvacuateString { get { return EBL512Texts.EvacuateString; } }
		public static String EventAcknowledgedString { get { return EBL512Texts.EventAcknowledgedString; } }
		public static String EventPattern { get { return EBL512Texts.EventPattern; } }

		/// <summary>
		/// A single Pattern, separate from ExternalPWSFuseFaultPattern below.
		/// </summary>
		public static String ExternalFuseFaultPattern { get { return EBL512Texts.ExternalFuseFaultPattern; } }

		/// <summary>
		/// Reads EBL512Texts.ExternalPowerSupplyDelayedBatteryFaultPattern, the member that the
		/// property on the next line also reads. Both return the same text.
		/// </summary>
		public static String ExternalPowerSupplyDelayedBatteryFaultEventPattern { get { return EBL512Texts.ExternalPowerSupplyDelayedBatteryFaultPattern; } }
		public static String ExternalPowerSupplyDelayedBatteryFaultPattern { get { return EBL512Texts.ExternalPowerSupplyDelayedBatteryFaultPattern; } }
		public static String ExternalPowerSupplyDelayedMainsFaultPattern { get { return EBL512Texts.ExternalPowerSupplyDelayedMainsFaultPattern; } }

		/// <summary>
		/// An EventPattern/Pattern pair read from two members.
		/// </summary>
		public static String ExternalProgrammableTextFaultEventPattern { get { return EBL512Texts.ExternalProgrammableTextFaultEventPattern; } }
		public static String ExternalProgrammableTextFaultPattern { get { return EBL512Texts.ExternalProgrammableTextFaultPattern; } }

		/// <summary>
		/// Reads EBL512Texts.ControlUnitExternalPWSFaultEventPattern, a member whose name differs
		/// from this property's. Renaming that source member means editing this getter, which a
		/// search for the property's own name would not find.
		/// </summary>
		public static String ExternalPWSFaultEventPattern { get { return EBL512Texts.ControlUnitExternalPWSFaultEventPattern; } }
		public static String ExternalPWSFaultPattern { get { return EBL512Texts.ExternalPWSFaultPattern; } }
		public static String ExternalPWSFuseFaultPattern { get { return EBL512Texts.ExternalPWSFuseFaultPattern; } }

		/// <summary>
		/// The Extinguisher group holds CU and non-CU Blocked/UnBlocked strings and two fault
		/// patterns. FBPBoardExtinguisherFaultEventPattern and
		/// FBPBoardExtinguisherWireFaultEventPattern under F are separate members.
		/// </summary>
		public static String ExtinguisherBlockedCUEventString { get { return EBL512Texts.ExtinguisherBlockedCUEventString; } }
		public static String ExtinguisherBlockedEventString { get { return EBL512Texts.ExtinguisherBlockedEventString; } }
		public static String ExtinguisherFaultPattern { get { return EBL512Texts.ExtinguisherFaultPattern; } }
		public static String ExtinguisherUnBlockedCUEventString { get { return EBL512Texts.ExtinguisherUnBlockedCUEventString; } }
		public static String ExtinguisherUnBlockedEventString { get { return EBL512Texts.ExtinguisherUnBlockedEventString; } }
		public static String ExtinguisherWireFaultPattern { get { return EBL512Texts.ExtinguisherWireFaultPattern; } }

		/// <summary>
		/// Four door patterns, Closed and Opened for each of the two FBP numbers in the names.
		/// </summary>
		public static String FBP1582DoorClosedPattern { get { return EBL512Texts.FBP1582DoorClosedPattern; } }
		public static String FBP1582DoorOpenedPattern { get { return EBL512Texts.FBP1582DoorOpenedPattern; } }
		public static String FBP1587DoorClosedPattern { get { return EBL512Texts.FBP1587DoorClosedPattern; } }
		public static String FBP1587DoorOpenedPattern { get { return EBL512Texts.FBP1587DoorOpenedPattern; } }

		/// <summary>
		/// FBPBoard has two extinguisher event patterns, a general event pattern and a plain fault
		/// pattern.
		/// </summary>
		public static String FBPBoardExtinguisherFaultEventPattern { get { return EBL512Texts.FBPBoardExtinguisherFaultEventPattern; } }
		public static String FBPBoardExtinguisherWireFaultEventPattern { get { return EBL512Texts.FBPBoardExtinguisherWireFaultEventPattern; } }
		public static String FBPBoardFaultPattern { get { return EBL512Texts.FBPBoardFaultPattern; } }
		public static String FBPBoardGeneralFaultEventPattern { get { return EBL512Texts.FBPBoardGeneralFaultEventPattern; } }

		/// <summary>
		/// FBP has CommFault, Fault and SSDFault pairs like AAU and EPU, plus a
		/// CommunicationExpansionBoardFault pair. The latter sorts between FBPComm and FBPFault
		/// because commu follows commf.
		/// </summary>
		public static String FBPCommFaultEventPattern { get { return EBL512Texts.FBPCommFaultEventPattern; } }
		public static String FBPCommFaultPattern { get { return EBL512Texts.FBPCommFaultPattern; } }
		public static String FBPCommunicationExpansionBoardFaultEventPattern { get { return EBL512Texts.FBPCommunicationExpansionBoardFaultEventPattern; } }
		public static String FBPCommunicationExpansionBoardFaultPattern { get { return EBL512Texts.FBPCommunicationExpansionBoardFaultPattern; } }
		public static String FBPFaultEventPattern { get { return EBL512Texts.FBPFaultEventPattern; } }
		public static String FBPFaultPattern { get { return EBL512Texts.FBPFaultPattern; } }
		public static String FBPSSDFaultEventPattern { get { return EBL512Texts.FBPSSDFaultEventPattern; } }
		public static String FBPSSDFaultPattern { get { return EBL512Texts.FBPSSDFaultPattern; } }

		public static String FinishConventionString { get { return EBL512Texts.FinishConventionString; } }
		public static String FinishLanguageString { get { return EBL512Texts.FinishLanguageString; } }

		/// <summary>
		/// Separate from PreFireAlarmEventPattern, TestModeFireAlarmEventPattern,
		/// MuchFireAlarmEventPattern and the WaitFor fire-alarm patterns, which read their own
		/// members.
		/// </summary>
		public static String FireAlarmEventPattern { get { return EBL512Texts.FireAlarmEventPattern; } }

		/// <summary>
		/// FTR has the same output and group entries as ATR apart from the fuse pair.
		/// </summary>
		public static String FTRBlockedEventString { get { return EBL512Texts.FTRBlockedEventString; } }
		public static String FTROutputActivatedEventPattern { get { return EBL512Texts.FTROutputActivatedEventPattern; } }
		public static String FTROutputBlockedEventPattern { get { return EBL512Texts.FTROutputBlockedEventPattern; } }
		public static String FTROutputDeActivatedEventPattern { get { return EBL512Texts.FTROutputDeActivatedEventPattern; } }
		public static String FTROutputUnBlockedEventPattern { get { return EBL512Texts.FTROutputUnBlockedEventPattern; } }
		public static String FTRUnBlockedEventString { get { return EBL512Texts.FTRUnBlockedEventString; } }

		/// <summary>
		/// Two pairs, FuseLoopUnitFault and FuseNMASTLoopFault. They sort after FTR because ft
		/// precedes fu.
		/// </summary>
		public static String FuseLoopUnitFaultEventPattern { get { return EBL512Texts.FuseLoopUnitFaultEventPattern; } }
		public static String FuseLoopUnitFaultPattern { get { return EBL512Texts.FuseLoopUnitFaultPattern; } }

		public static String FuseNMASTLoopFaultEventPattern { get { return EBL512Texts.FuseNMASTLoopFaultEventPattern; } }
		public static String FuseNMASTLoopFaultPattern { get { return EBL512Texts.FuseNMASTLoopFaultPattern; } }

		/// <summary>
		/// General entries sort as Disconnection, FaultAAU, InputLoopUnit, LoopUnit and
		/// SensorLoopUnit because d, f, i, l and s follow each other after General.
		/// </summary>
		public static String GeneralDisconnectionPattern { get { return EBL512Texts.GeneralDisconnectionPattern; } }
		public static String GeneralFaultAAUString { get { return EBL512Texts.GeneralFaultAAUString; } }

		public static String GeneralInputLoopUnitFaultEventPattern { get { return EBL512Texts.GeneralInputLoopUnitFaultEventPattern; } }
		public static String GeneralInputLoopUnitFaultPattern { get { return EBL512Texts.GeneralInputLoopUnitFaultPattern; } }

		public static String GeneralLoopUnitFaultEventPattern { get { return EBL512Texts.GeneralLoopUnitFaultEventPattern; } }
		public static String GeneralLoopUnitFaultPattern { get { return EBL512Texts.GeneralLoopUnitFaultPattern; } }

		public static String GeneralSensorLoopUnitFaultEventPattern { get { return EBL512Texts.GeneralSensorLoopUnitFaultEventPattern; } }
		public static String GeneralSensorLoopUnitFaultPattern { get { return EBL512Texts.GeneralSensorLoopUnitFaultPattern; } }

		public static String GermanConventionString { get { return EBL512Texts.GermanConventionString; } }
		public static String GermanLanguageString { get { return EBL512Texts.GermanLanguageString; } }

		/// <summary>
		/// Output event patterns only. The commands are BlockGFBPOutputCommandEventPattern and
		/// UnBlockGFBPOutputCommandEventPattern, and DisabledGFBPOutputPattern is another separate
		/// member.
		/// </summary>
		public static String GFBPOutputBlockedEventPattern { get { return EBL512Texts.GFBPOutputBlockedEventPattern; } }
		public static String GFBPOutputUnBlockedEventPattern { get { return EBL512Texts.GFBPOutputUnBlockedEventPattern; } }

		/// <summary>
		/// Pairs with WakeupFromSleepCommandEventPattern under W. ApplicationSleepingEventPattern
		/// and ApplicationWakeupEventPattern under A are separate members.
		/// </summary>
		public static String GoSleepCommandEventPattern { get { return EBL512Texts.GoSleepCommandEventPattern; } }

		/// <summary>
		/// Reads EBL512Texts.HighCurrentConsumptionFaultPattern, the member that the next property
		/// also reads. Both return the same text.
		/// </summary>
		public static String HighCurrentConsumptionFaultEventPattern { get { return EBL512Texts.HighCurrentConsumptionFaultPattern; } }
		public static String HighCurrentConsumptionFaultPattern { get { return EBL512Texts.HighCurrentConsumptionFaultPattern; } }

		/// <summary>
		/// Separate from PrinterHeaderHighHeatPattern under P.
		/// </summary>
		public static String HighHeatAlarmEventPattern { get { return EBL512Texts.HighHeatAlarmEventPattern; } }

		public static String HollandConventionString { get { return EBL512Texts.HollandConventionString; } }
		public static String HollandLanguageString { get { return EBL512Texts.HollandLanguageString; } }

		public static String HungarianConventionString { get { return EBL512Texts.HungarianConventionString; } }
		public static String HungarianLanguageString { get { return EBL512Texts.HungarianLanguageString; } }

		/// <summary>
		/// The Interlocking entries keep name order: Blocked, Combination, Fault, Information,
		/// Input, Menu, Output, UnBlocked.
		/// </summary>
		public static String InterlockingBlockedEventString { get { return EBL512Texts.InterlockingBlockedEventString; } }
		public static String InterlockingCombinationActivatedString { get { return EBL512Texts.InterlockingCombinationActivatedString; } }

		public static String InterlockingFaultEventPattern { get { return EBL512Texts.InterlockingFaultEventPattern; } }
		public static String InterlockingFaultPattern { get { return EBL512Texts.InterlockingFaultPattern; } }

		/// <summary>
		/// InterlockingInformationInputAndOutputPattern sorts before
		/// InterlockingInformationInputPattern because, after Input, a precedes p.
		/// </summary>
		public static String InterlockingInformationInputAndOutputPattern { get { return EBL512Texts.InterlockingInformationInputAndOutputPattern; } }
		public static String InterlockingInformationInputPattern { get { return EBL512Texts.InterlockingInformationInputPattern; } }
		public static String InterlockingInformationOutputPattern { get { return EBL512Texts.InterlockingInformationOutputPattern; } }
		public static String InterlockingInformationString { get { return EBL512Texts.InterlockingInformationString; } }

		/// <summary>
		/// Input events come as an Activate/DeActivate pair, and output events below as
		/// Activate/DeActivate and Blocked/UnBlocked pairs.
		/// </summary>
		public static String InterlockingInputActivateEventPattern { get { return EBL512Texts.InterlockingInputActivateEventPattern; } }
		public static String InterlockingInputDeActivateEventPattern { get { return EBL512Texts.InterlockingInputDeActivateEventPattern; } }

		public static String InterlockingMenuString { get { return EBL512Texts.InterlockingMenuString; } }

		public static String InterlockingOutputActivateEventPattern { get { return EBL512Texts.InterlockingOutputActivateEventPattern; } }
		public static String InterlockingOutputBlockedEventPattern { get { return EBL512Texts.InterlockingOutputBlockedEventPattern; } }
		public static String InterlockingOutputDeActivateEventPattern { get { return EBL512Texts.InterlockingOutputDeActivateEventPattern; } }
		public static String InterlockingOutputUnBlockedEventPattern { get { return EBL512Texts.InterlockingOutputUnBlockedEventPattern; } }

		public static String InterlockingUnBlockedEventString { get { return EBL512Texts.InterlockingUnBlockedEventString; } }

		public static String IrishConventionString { get { return EBL512Texts.IrishConventionString; } }
		public static String IrishLanguageString { get { return EBL512Texts.IrishLanguageString; } }

		public static String ItalianConventionString { get { return EBL512Texts.ItalianConventionString; } }
		public static String ItalianLanguageString { get { return EBL512Texts.ItalianLanguageString; } }

		/// <summary>
		/// KeyBlockString is one of four single Block strings, together with ManualBlockString,
		/// OpenDoorBlockString and TimeChannelBlockString, each reading its own member.
		/// </summary>
		public static String KeyBlockString { get { return EBL512Texts.KeyBlockString; } }

		/// <summary>
		/// Four KeyCabinet entries with mixed suffixes, each read from a member of its own name.
		/// </summary>
		public static String KeyCabinetAlarmTextString { get { return EBL512Texts.KeyCabinetAlarmTextString; } }
		public static String KeyCabinetFaultEventPattern { get { return EBL512Texts.KeyCabinetFaultEventPattern; } }
		public static String KeyCabinetSabotagePattern { get { return EBL512Texts.KeyCabinetSabotagePattern; } }
		public static String KeyCabinetShortZoneString { get { return EBL512Texts.KeyCabinetShortZoneString; } }

		/// <summary>
		/// LampTest comes as a Pattern and a String.
		/// </summary>
		public static String LampTestPattern { get { return EBL512Texts.LampTestPattern; } }
		public static String LampTestString { get { return EBL512Texts.LampTestString; } }

		/// <summary>
		/// LCNMAST sorts after LampTest because la precedes lc when case is ignored.
		/// </summary>
		public static String LCNMASTLoopFaultEventPattern { get { return EBL512Texts.LCNMASTLoopFaultEventPattern; } }
		public static String LCNMASTLoopFaultPattern { get { return EBL512Texts.LCNMASTLoopFaultPattern; } }

		/// <summary>
		/// Separate from DisplayDisablementString under D.
		/// </summary>
		public static String ListDisablementsString { get { return EBL512Texts.ListDisablementsString; } }

		/// <summary>
		/// The BS4 lock entries come first, then LockComm, then the plain LockLoop pair.
		/// UnLockBS4LoopCommandEventPattern and UnLockLoopCommandEventPattern under U read separate
		/// members.
		/// </summary>
		public static String LockBS4DirectionPattern { get { return EBL512Texts.LockBS4DirectionPattern; } }
		public static String LockBS4LoopACommandEventPattern { get { return EBL512Texts.LockBS4LoopACommandEventPattern; } }
		public static String LockBS4LoopBCommandEventPattern { get { return EBL512Texts.LockBS4LoopBCommandEventPattern; } }

		public static String LockCommDirectionPattern { get { return EBL512Texts.LockCommDirectionPattern; } }
		public static String LockCommDirectionString { get { return EBL512Texts.LockCommDirectionString; } }
		public static String LockLoopACommandEventPattern { get { return EBL512Texts.LockLoopACommandEventPattern; } }
		public static String LockLoopBCommandEventPattern { get { return EBL512Texts.LockLoopBCommandEventPattern; } }

		/// <summary>
		/// These two logged-out patterns mirror ActivatedTwoDependentSensorPattern and
		/// ActivatedTwoDependentZonePattern under A.
		/// </summary>
		public static String LoggedOutActivatedTwoDependentSensorPattern { get { return EBL512Texts.LoggedOutActivatedTwoDependentSensorPattern; } }
		public static String LoggedOutActivatedTwoDependentZonePattern { get { return EBL512Texts.LoggedOutActivatedTwoDependentZonePattern; } }

		/// <summary>
		/// LoginFailedString and LoginOperationPattern sort after the LoggedOut entries because
		/// logg precedes logi.
		/// </summary>
		public static String LoginFailedString { get { return EBL512Texts.LoginFailedString; } }
		public static String LoginOperationPattern { get { return EBL512Texts.LoginOperationPattern; } }

		/// <summary>
		/// LoopUnitLoop has Blocked and UnBlocked event patterns and a plain Pattern, and
		/// LoopUnitOutput has Activated/DeActivated and Blocked/UnBlocked event patterns.
		/// </summary>
		public static String LoopUnitLoopBlockedEventPattern { get { return EBL512Texts.LoopUnitLoopBlockedEventPattern; } }
		public static String LoopUnitLoopBlockedPattern { get { return EBL512Texts.LoopUnitLoopBlockedPattern; } }
		public static String LoopUnitLoopUnBlockedEventPattern { get { return EBL512Texts.LoopUnitLoopUnBlockedEventPattern; } }
		public static String LoopUnitOutputActivatedEventPattern { get { return EBL512Texts.LoopUnitOutputActivatedEventPattern; } }
		public static String LoopUnitOutputBlockedEventPattern { get { return EBL512Texts.LoopUnitOutputBlockedEventPattern; } }
		public static String LoopUnitOutputDeActivatedEventPattern { get { return EBL512Texts.LoopUnitOutputDeActivatedEventPattern; } }
		public static String LoopUnitOutputUnBlockedEventPattern { get { return EBL512Texts.LoopUnitOutputUnBlockedEventPattern; } }

		/// <summary>
		/// LoopUnitWrongType is an EventPattern/Pattern pair placed after the LoopUnitOutput
		/// entries because w follows o.
		/// </summary>
		public static String LoopUnitWrongTypeFaultEventPattern { get { return EBL512Texts.LoopUnitWrongTypeFaultEventPattern; } }
		public static String LoopUnitWrongTypeFaultPattern { get { return EBL512Texts.LoopUnitWrongTypeFaultPattern; } }

		/// <summary>
		/// Separate from NewCommunicationEventPattern under N.
		/// </summary>
		public static String LostCommunicationEventPattern { get { return EBL512Texts.LostCommunicationEventPattern; } }
		public static String LowBatteryCapacityFaultPattern { get { return EBL512Texts.LowBatteryCapacityFaultPattern; } }
		/// <summary>
		/// Reads EBL512Texts.LowSystemVoltageFaultPattern. LowSystemVoltageFaultEventPattern and
		/// LowSystemVoltageFaultPattern below read it too, so all three properties return the same
		/// text.
		/// </summary>
		public static String LowMainPWSFaultEventPattern { get { return EBL512Texts.LowSystemVoltageFaultPattern; } }

		public static String LowSystemVoltageFaultEventPattern { get { return EBL512Texts.LowSystemVoltageFaultPattern; } }
		public static String LowSystemVoltageFaultPattern { get { return EBL512Texts.LowSystemVoltageFaultPattern; } }

		/// <summary>
		/// A LoopUnitFault pair read from two members.
		/// </summary>
		public static String LowVoltageLoopUnitFaultEventPattern { get { return EBL512Texts.LowVoltageLoopUnitFaultEventPattern; } }
		public static String LowVoltageLoopUnitFaultPattern { get { return EBL512Texts.LowVoltageLoopUnitFaultPattern; } }

		/// <summary>
		/// MainDoor has Close and Open event patterns.
		/// </summary>
		public static String MainDoorCloseEventPattern { get { return EBL512Texts.MainDoorCloseEventPattern; } }
		public static String MainDoorOpenEventPattern { get { return EBL512Texts.MainDoorOpenEventPattern; } }

		/// <summary>
		/// MainsLoopUnitFault sorts before Maintenance because, after main, s precedes t.
		/// </summary>
		public static String MainsLoopUnitFaultEventPattern { get { return EBL512Texts.MainsLoopUnitFaultEventPattern; } }
		public static String MainsLoopUnitFaultPattern { get { return EBL512Texts.MainsLoopUnitFaultPattern; } }

		public static String MaintenanceString { get { return EBL512Texts.MaintenanceString; } }
		public static String ManualBlockString { get { return EBL512Texts.ManualBlockString; } }
		public static String ManyAlarmsInZoneString { get { return EBL512Texts.ManyAlarmsInZoneString; } }
		public static String MaxBlockedObjectsReachedString { get { return EBL512Texts.MaxBlockedObjectsReachedString; } }
		public static String MemoryFaultInProgramAreaString { get { return EBL512Texts.MemoryFaultInProgramAreaString; } }

		/// <summary>
		/// MonitoredLoopUnitOutputFaultEventPattern and MonitoredOutputLoopUnitFaultPattern use
		/// different word orders and read different members.
		/// </summary>
		public static String MonitoredLoopUnitOutputFaultEventPattern { get { return EBL512Texts.MonitoredLoopUnitOutputFaultEventPattern; } }
		public static String MonitoredOutputFaultPattern { get { return EBL512Texts.MonitoredOutputFaultPattern; } }
		public static String MonitoredOutputLoopUnitFaultPattern { get { return EBL512Texts.MonitoredOutputLoopUnitFaultPattern; } }
		public static String MonitoredSOutputFaultEventPattern { get { return EBL512Texts.MonitoredSOutputFaultEventPattern; } }

		/// <summary>
		/// MonthlyTestCompleteString and MonthlyTestString are separate members, and
		/// MuchFireAlarmEventPattern follows them because mo precedes mu.
		/// </summary>
		public static String MonthlyTestCompleteString { get { return EBL512Texts.MonthlyTestCompleteString; } }
		public static String MonthlyTestString { get { return EBL512Texts.MonthlyTestString; } }
		public static String MuchFireAlarmEventPattern { get { return EBL512Texts.MuchFireAlarmEventPattern; } }

		/// <summary>
		/// Neutral Blocked and UnBlocked event strings form a pair, with the matching commands
		/// under Block and UnBlock.
		/// </summary>
		public static String NeutralBlockedEventString { get { return EBL512Texts.NeutralBlockedEventString; } }
		public static String NeutralUnBlockedEventString { get { return EBL512Texts.NeutralUnBlockedEventString; } }
		public static String NewCommunicationEventPattern { get { return EBL512Texts.NewCommunicationEventPattern; } }

		/// <summary>
		/// NMAST sorts after NewCommunication and before NoAutomatic because ne precedes nm, which
		/// precedes no.
		/// </summary>
		public static String NMASTLoopBlockedEventPattern { get { return EBL512Texts.NMASTLoopBlockedEventPattern; } }
		public static String NMASTLoopBlockedPattern { get { return EBL512Texts.NMASTLoopBlockedPattern; } }
		public static String NMASTLoopUnBlockedEventPattern { get { return EBL512Texts.NMASTLoopUnBlockedEventPattern; } }

		public static String NoAutomaticReEnablePattern { get { return EBL512Texts.NoAutomaticReEnablePattern; } }

		/// <summary>
		/// NoMoreDisabledAddressByTimeChannelPattern relates to DisabledAddressByTimeChannelPattern
		/// under D, which reads a different member.
		/// </summary>
		public static String NoInformationFoundString { get { return EBL512Texts.NoInformationFoundString; } }
		public static String NoMoreDisabledAddressByTimeChannelPattern { get { return EBL512Texts.NoMoreDisabledAddressByTimeChannelPattern; } }

		/// <summary>
		/// Three NoReply entries: a plain event pattern, a fault event pattern and a fault pattern.
		/// </summary>
		public static String NoReplyLoopUnitEventPattern { get { return EBL512Texts.NoReplyLoopUnitEventPattern; } }
		public static String NoReplyLoopUnitFaultEventPattern { get { return EBL512Texts.NoReplyLoopUnitFaultEventPattern; } }
		public static String NoReplyLoopUnitFaultPattern { get { return EBL512Texts.NoReplyLoopUnitFaultPattern; } }

		/// <summary>
		/// Norwegian falls between NoReply and NoSensor because nore precedes norw, which precedes
		/// nos.
		/// </summary>
		public static String NorwegianConventionString { get { return EBL512Texts.NorwegianConventionString; } }
		public static String NorwegianLanguageString { get { return EBL512Texts.NorwegianLanguageString; } }

		/// <summary>
		/// NoShutdownReply has no String or Pattern suffix, as CUReadyForShutdown does.
		/// </summary>
		public static String NoSensorFoundString { get { return EBL512Texts.NoSensorFoundString; } }
		public static String NoShutdownReply { get { return EBL512Texts.NoShutdownReply; } }
		public static String NoString { get { return EBL512Texts.NoString; } }
		public static String NoUnitCurrentFoundString { get { return EBL512Texts.NoUnitCurrentFoundString; } }

		/// <summary>
		/// The OC names contain underscores. With case ignored, _ sorts before letters, so OC_CU_0
		/// comes before OCConventionalLoop and OC_0_1 before OC_3_CU.
		/// </summary>
		public static String OC_0_1FaultEventPattern { get { return EBL512Texts.OC_0_1FaultEventPattern; } }
		public static String OC_0_1FaultPattern { get { return EBL512Texts.OC_0_1FaultPattern; } }

		public static String OC_3_CUFaultEventPattern { get { return EBL512Texts.OC_3_CUFaultEventPattern; } }
		public static String OC_3_CUFaultPattern { get { return EBL512Texts.OC_3_CUFaultPattern; } }

		public static String OC_CU_0FaultEventPattern { get { return EBL512Texts.OC_CU_0FaultEventPattern; } }
		public static String OC_CU_0FaultPattern { get { return EBL512Texts.OC_CU_0FaultPattern; } }
		public static String OCConventionalLoopFaultPattern { get { return EBL512Texts.OCConventionalLoopFaultPattern; } }

		public static String OCNMASTLoopFaultEventPattern { get { return EBL512Texts.OCNMASTLoopFaultEventPattern; } }
		public static String OCNMASTLoopFaultPattern { get { return EBL512Texts.OCNMASTLoopFaultPattern; } }

		/// <summary>
		/// OKIBO sorts after OCNMAST because oc precedes ok.
		/// </summary>
		public static String OKIBOConventionString { get { return EBL512Texts.OKIBOConventionString; } }
		public static String OKIBOLanguageString { get { return EBL512Texts.OKIBOLanguageString; } }

		/// <summary>
		/// OnePointAlarmPattern and OneZoneAlarmPattern have counterparts SeveralPointAlarmPattern
		/// and SeveralZoneAlarmPattern under S.
		/// </summary>
		public static String OnePointAlarmPattern { get { return EBL512Texts.OnePointAlarmPattern; } }
		public static String OneZoneAlarmPattern { get { return EBL512Texts.OneZoneAlarmPattern; } }
		public static String OnlyOneDisablementString { get { return EBL512Texts.OnlyOneDisablementString; } }
		/// <summary>
		/// OpenDoorBlockString and OpenDoorUnBlockString pair up, and OpenedDoorPattern comes after
		/// them because opend precedes opene.
		/// </summary>
		public static String OpenDoorBlockString { get { return EBL512Texts.OpenDoorBlockString; } }
		public static String OpenDoorUnBlockString { get { return EBL512Texts.OpenDoorUnBlockString; } }
		public static String OpenedDoorPattern { get { return EBL512Texts.OpenedDoorPattern; } }

		/// <summary>
		/// A single board fault pattern, separate from the OutputLoopUnitFault pair.
		/// </summary>
		public static String OutputBoardFaultPattern { get { return EBL512Texts.OutputBoardFaultPattern; } }

		public static String OutputLoopUnitFaultEventPattern { get { return EBL512Texts.OutputLoopUnitFaultEventPattern; } }
		public static String OutputLoopUnitFaultPattern { get { return EBL512Texts.OutputLoopUnitFaultPattern; } }

		public static String PleaseWaitString { get { return EBL512Texts.PleaseWaitString; } }

		/// <summary>
		/// PoolChecksumFaultPattern sorts between Polish and Portuguese because pol precedes poo,
		/// which precedes por.
		/// </summary>
		public static String PolishConventionString { get { return EBL512Texts.PolishConventionString; } }
		public static String PolishLanguageString { get { return EBL512Texts.PolishLanguageString; } }

		public static String PoolChecksumFaultPattern { get { return EBL512Texts.PoolChecksumFaultPattern; } }

		public static String PortugueseConventionString { get { return EBL512Texts.PortugueseConventionString; } }
		public static String PortugueseLanguageString { get { return EBL512Texts.PortugueseLanguageString; } }

		/// <summary>
		/// A LoopUnitFault pair read from two members.
		/// </summary>
		public static String PowerOutLoopUnitFaultEventPattern { get { return EBL512Texts.PowerOutLoopUnitFaultEventPattern; } }
		public static String PowerOutLoopUnitFaultPattern { get { return EBL512Texts.PowerOutLoopUnitFaultPattern; } }

		/// <summary>
		/// PreAlarmsPattern comes before PreAlarmZonePattern because s precedes z.
		/// </summary>
		public static String PreAlarmsPattern { get { return EBL512Texts.PreAlarmsPattern; } }

		public static String PreAlarmZonePattern { get { return EBL512Texts.PreAlarmZonePattern; } }
		public static String PreFireAlarmEventPattern { get { return EBL512Texts.PreFireAlarmEventPattern; } }

		/// <summary>
		/// Prepare entries cover DUSSD download and upload, ModeChange, and SSD download and
		/// upload. ReadyForModeChangeEventPattern and ReadyForDownloadEventPattern sit under R.
		/// </summary>
		public static String PrepareDUSSDDownloadEventPattern { get { return EBL512Texts.PrepareDUSSDDownloadEventPattern; } }

		public static String PrepareDUSSDUploadEventPattern { get { return EBL512Texts.PrepareDUSSDUploadEventPattern; } }
		public static String PrepareModeChangeCommandEventPattern { get { return EBL512Texts.PrepareModeChangeCommandEventPattern; } }
		public static String PrepareSSDDownloadEventPattern { get { return EBL512Texts.PrepareSSDDownloadEventPattern; } }
		public static String PrepareSSDUploadEventPattern { get { return EBL512Texts.PrepareSSDUploadEventPattern; } }

		/// <summary>
		/// The Printer entries sort as Alarm, Board, Header, Stop and Test, and
		/// PrintingStoppedString follows them because e precedes i.
		/// </summary>
		public static String PrinterAlarmNoAddressPattern { get { return EBL512Texts.PrinterAlarmNoAddressPattern; } }
		public static String PrinterAlarmPattern { get { return EBL512Texts.PrinterAlarmPattern; } }
		public static String PrinterBoardFuseFaultEventPattern { get { return EBL512Texts.PrinterBoardFuseFaultEventPattern; } }
		public static String PrinterBoardGeneralFaultEventPattern { get { return EBL512Texts.PrinterBoardGeneralFaultEventPattern; } }
		public static String PrinterHeaderAlarmPattern { get { return EBL512Texts.PrinterHeaderAlarmPattern; } }
		public static String PrinterHeaderHighHeatPattern { get { return EBL512Texts.PrinterHeaderHighHeatPattern; } }
		public static String PrinterHeaderMuchSmokePattern { get { return EBL512Texts.PrinterHeaderMuchSmokePattern; } }
		public static String PrinterStopString { get { return EBL512Texts.PrinterStopString; } }
		public static String PrinterTestString { get { return EBL512Texts.PrinterTestString; } }
		public static String PrintingStoppedString { get { return EBL512Texts.PrintingStoppedString; } }

		/// <summary>
		/// Seven PrintSensorValues entries: four header or status Strings and three Patterns,
		/// sorted as Heat, Old, Smoke.
		/// </summary>
		public static String PrintSensorValuesFinishedString { get { return EBL512Texts.PrintSensorValuesFinishedString; } }
		public static String PrintSensorValuesHeaderString { get { return EBL512Texts.PrintSensorValuesHeaderString; } }
		public static String PrintSensorValuesHeaderTimeString { get { return EBL512Texts.PrintSensorValuesHeaderTimeString; } }
		public static String PrintSensorValuesHeaderUnderlinedString { get { return EBL512Texts.PrintSensorValuesHeaderUnderlinedString; } }
		public static String PrintSensorValuesHeatPattern { get { return EBL512Texts.PrintSensorValuesHeatPattern; } }
		public static String PrintSensorValuesOldPattern { get { return EBL512Texts.PrintSensorValuesOldPattern; } }
		public static String PrintSensorValuesSmokePattern { get { return EBL512Texts.PrintSensorValuesSmokePattern; } }

		public static String ProgrammingInstallationString { get { return EBL512Texts.ProgrammingInstallationString; } }

		/// <summary>
		/// PRT sorts after ProgrammingInstallation because pro precedes prt.
		/// </summary>
		public static String PRTBoardFaultPattern { get { return EBL512Texts.PRTBoardFaultPattern; } }
		public static String PRTFuseFaultPattern { get { return EBL512Texts.PRTFuseFaultPattern; } }

		/// <summary>
		/// PutDUInAddressingMode comes as a Pattern and a String.
		/// </summary>
		public static String PutDUInAddressingModePattern { get { return EBL512Texts.PutDUInAddressingModePattern; } }
		public static String PutDUInAddressingModeString { get { return EBL512Texts.PutDUInAddressingModeString; } }

		/// <summary>
		/// RE8BoardGeneralFault sorts before ReadyFor because, after re, 8 precedes a.
		/// </summary>
		public static String RE8BoardGeneralFaultEventPattern { get { return EBL512Texts.RE8BoardGeneralFaultEventPattern; } }

		public static String ReadyForDownloadEventPattern { get { return EBL512Texts.ReadyForDownloadEventPattern; } }
		public static String ReadyForModeChangeEventPattern { get { return EBL512Texts.ReadyForModeChangeEventPattern; } }

		/// <summary>
		/// The RealGeneral input point events come as an Activated/DeActivated pair.
		/// </summary>
		public static String RealGeneralControlUnitInputPointActivatedEventPattern { get { return EBL512Texts.RealGeneralControlUnitInputPointActivatedEventPattern; } }
		public static String RealGeneralControlUnitInputPointDeActivatedEventPattern { get { return EBL512Texts.RealGeneralControlUnitInputPointDeActivatedEventPattern; } }
		public static String RealTestModePattern { get { return EBL512Texts.RealTestModePattern; } }
		public static String RealTestModeString { get { return EBL512Texts.RealTestModeString; } }

		/// <summary>
		/// The ReEnable entries largely mirror the Disable entries: Address, InterlockingOutput,
		/// LoopUnitOutput, Loschanlage, Output, RE8, ROutput, SOutput and Zone, each reading its
		/// own member.
		/// </summary>
		public static String ReEnableAddressPattern { get { return EBL512Texts.ReEnableAddressPattern; } }
		public static String ReEnableAddressString { get { return EBL512Texts.ReEnableAddressString; } }

		public static String ReEnableEncapsulatedResetAlarmPointEventPattern { get { return EBL512Texts.ReEnableEncapsulatedResetAlarmPointEventPattern; } }

		public static String ReEnableInterlockingOutputPattern { get { return EBL512Texts.ReEnableInterlockingOutputPattern; } }
		public static String ReEnableInterlockingOutputString { get { return EBL512Texts.ReEnableInterlockingOutputString; } }

		public static String ReEnableLoopUnitOutputPattern { get { return EBL512Texts.ReEnableLoopUnitOutputPattern; } }
		public static String ReEnableLoschanlageOutputPattern { get { return EBL512Texts.ReEnableLoschanlageOutputPattern; } }

		/// <summary>
		/// ReEnableNonResetZone comes as a Pattern and a String.
		/// </summary>
		public static String ReEnableNonResetZonePattern { get { return EBL512Texts.ReEnableNonResetZonePattern; } }
		public static String ReEnableNonResetZoneString { get { return EBL512Texts.ReEnableNonResetZoneString; } }
		public static String ReEnableOutputPattern { get { return EBL512Texts.ReEnableOutputPattern; } }
		public static String ReEnableOutputString { get { return EBL512Texts.ReEnableOutputString; } }

		public static String ReEnableRE8OutputPattern { get { return EBL512Texts.ReEnableRE8OutputPattern; } }

		public static String ReEnableROutputPattern { get { return EBL512Texts.ReEnableROutputPattern; } }
		public static String ReEnableSOutputPattern { get { return EBL512Texts.ReEnableSOutputPattern; } }

		public static String ReEnableZonePattern { get { return EBL512Texts.ReEnableZonePattern; } }
		public static String ReEnableZoneString { get { return EBL512Texts.ReEnableZoneString; } }
		public static String ReEnableZoneXPattern { get { return EBL512Texts.ReEnableZoneXPattern; } }
		public static String ReEnableZoneXString { get { return EBL512Texts.ReEnableZoneXString; } }

		/// <summary>
		/// RelayCard output events come as Activated/DeActivated and Blocked/UnBlocked pairs.
		/// </summary>
		public static String RelayCardOutputActivatedEventPattern { get { return EBL512Texts.RelayCardOutputActivatedEventPattern; } }
		public static String RelayCardOutputBlockedEventPattern { get { return EBL512Texts.RelayCardOutputBlockedEventPattern; } }
		public static String RelayCardOutputDeActivatedEventPattern { get { return EBL512Texts.RelayCardOutputDeActivatedEventPattern; } }
		public static String RelayCardOutputUnBlockedEventPattern { get { return EBL512Texts.RelayCardOutputUnBlockedEventPattern; } }

		/// <summary>
		/// ResetAlarmPointEventPattern and EncapsulatedResetAlarmPointEventPattern under E read
		/// separate members.
		/// </summary>
		public static String ResetAlarmPointEventPattern { get { return EBL512Texts.ResetAlarmPointEventPattern; } }
		public static String ResetAllAlarmsCommandEventString { get { return EBL512Texts.ResetAllAlarmsCommandEventString; } }

		public static String ResetInterlockingOutputCommandEventPattern { get { return EBL512Texts.ResetInterlockingOutputCommandEventPattern; } }
		public static String ResetInterlockingOutputPattern { get { return EBL512Texts.ResetInterlockingOutputPattern; } }
		public static String ResetInterlockingOutputString { get { return EBL512Texts.ResetInterlockingOutputString; } }

		public static String ResetSensorWeekAverageCommandEventPattern { get { return EBL512Texts.ResetSensorWeekAverageCommandEventPattern; } }

		/// <summary>
		/// Win512 is part of the name as it stands. This entry sorts after the plain
		/// CommandEventPattern because f follows c.
		/// </summary>
		public static String ResetSensorWeekAverageFromWin512CommandEventPattern { get { return EBL512Texts.ResetSensorWeekAverageFromWin512CommandEventPattern; } }

		/// <summary>
		/// The RestartFault entries are separate from AcknowledgeRestartFaultEventPattern under A.
		/// </summary>
		public static String RestartFaultActivateEventPattern { get { return EBL512Texts.RestartFaultActivateEventPattern; } }
		public static String RestartFaultDeActivateEventPattern { get { return EBL512Texts.RestartFaultDeActivateEventPattern; } }
		public static String RestartFaultPattern { get { return EBL512Texts.RestartFaultPattern; } }

		/// <summary>
		/// ROutput events come as Activated/DeActivated and Blocked/UnBlocked pairs, the same
		/// layout SOutput uses.
		/// </summary>
		public static String ROutputActivatedEventPattern { get { return EBL512Texts.ROutputActivatedEventPattern; } }
		public static String ROutputBlockedEventPattern { get { return EBL512Texts.ROutputBlockedEventPattern; } }
		public static String ROutputDeActivatedEventPattern { get { return EBL512Texts.ROutputDeActivatedEventPattern; } }
		public static String ROutputUnBlockedEventPattern { get { return EBL512Texts.ROutputUnBlockedEventPattern; } }

		public static String RussianLanguageString { get { return EBL512Texts.RussianLanguageString; } }

		/// <summary>
		/// As with OC, the SC names contain underscores that sort before letters. SC_CU_0 therefore
		/// precedes SCADir, and SCADir precedes SCBDir.
		/// </summary>
		public static String SC_0_1FaultEventPattern { get { return EBL512Texts.SC_0_1FaultEventPattern; } }
		public static String SC_0_1FaultPattern { get { return EBL512Texts.SC_0_1FaultPattern; } }

		public static String SC_3_CUFaultEventPattern { get { return EBL512Texts.SC_3_CUFaultEventPattern; } }
		public static String SC_3_CUFaultPattern { get { return EBL512Texts.SC_3_CUFaultPattern; } }

		public static String SC_CU_0FaultEventPattern { get { return EBL512Texts.SC_CU_0FaultEventPattern; } }
		public static String SC_CU_0FaultPattern { get { return EBL512Texts.SC_CU_0FaultPattern; } }
		public static String SCADirFaultEventPattern { get { return EBL512Texts.SCADirFaultEventPattern; } }
		public static String SCADirFaultPattern { get { return EBL512Texts.SCADirFaultPattern; } }
		public static String SCBDirFaultEventPattern { get { return EBL512Texts.SCBDirFaultEventPattern; } }
		public static String SCBDirFaultPattern { get { return EBL512Texts.SCBDirFaultPattern; } }
		public static String SCConventionalLoopFaultPattern { get { return EBL512Texts.SCConventionalLoopFaultPattern; } }

		public static String SCNMASTLoopFaultEventPattern { get { return EBL512Texts.SCNMASTLoopFaultEventPattern; } }
		public static String SCNMASTLoopFaultPattern { get { return EBL512Texts.SCNMASTLoopFaultPattern; } }

		/// <summary>
		/// SecondRowAlarmPointPattern and SecondRowAlarmZonePattern read two members.
		/// </summary>
		public static String SecondRowAlarmPointPattern { get { return EBL512Texts.SecondRowAlarmPointPattern; } }
		public static String SecondRowAlarmZonePattern { get { return EBL512Texts.SecondRowAlarmZonePattern; } }

		/// <summary>
		/// Select prompts for BS4, loop, monitored unit and NMAST read their own members. The
		/// Display entries under D are separate.
		/// </summary>
		public static String SelectBS4LoopDisplayCurrentPattern { get { return EBL512Texts.SelectBS4LoopDisplayCurrentPattern; } }
		public static String SelectBS4LoopUnitToMonitorPattern { get { return EBL512Texts.SelectBS4LoopUnitToMonitorPattern; } }

		public static String SelectLoopDisplayStatisticsPattern { get { return EBL512Texts.SelectLoopDisplayStatisticsPattern; } }
		public static String SelectLoopTypeToBlockPattern { get { return EBL512Texts.SelectLoopTypeToBlockPattern; } }
		public static String SelectMonitoredLoopUnitString { get { return EBL512Texts.SelectMonitoredLoopUnitString; } }

		public static String SelectNMASTLoopDisplayCurrentPattern { get { return EBL512Texts.SelectNMASTLoopDisplayCurrentPattern; } }
		public static String SelectNMASTLoopUnitToMonitorPattern { get { return EBL512Texts.SelectNMASTLoopUnitToMonitorPattern; } }

		/// <summary>
		/// These two names lack a String or Pattern suffix and are read like every other entry.
		/// </summary>
		public static String SelectStartAndStopSensor { get { return EBL512Texts.SelectStartAndStopSensor; } }
		public static String SelectStartSensor { get { return EBL512Texts.SelectStartSensor; } }

		public static String SelectTypeOfLoopUnitToMonitorPattern { get { return EBL512Texts.SelectTypeOfLoopUnitToMonitorPattern; } }
		public static String SelectTypeToLockPattern { get { return EBL512Texts.SelectTypeToLockPattern; } }

		public static String SelectUnitDisplayCurrentsPattern { get { return EBL512Texts.SelectUnitDisplayCurrentsPattern; } }

		/// <summary>
		/// SensorValueNotFound, SensorValue and SensorValues sort as n, p, s after SensorValue.
		/// </summary>
		public static String SensorActivatedServicePattern { get { return EBL512Texts.SensorActivatedServicePattern; } }
		public static String SensorValueNotFoundPattern { get { return EBL512Texts.SensorValueNotFoundPattern; } }
		public static String SensorValuePattern { get { return EBL512Texts.SensorValuePattern; } }
		public static String SensorValuesPattern { get { return EBL512Texts.SensorValuesPattern; } }

		/// <summary>
		/// SetServiceLevel comes as an On and an Off command event pattern plus a Pattern and a
		/// String.
		/// </summary>
		public static String ServicedString { get { return EBL512Texts.ServicedString; } }
		public static String SetCalendarPattern { get { return EBL512Texts.SetCalendarPattern; } }
		public static String SetCalendarString { get { return EBL512Texts.SetCalendarString; } }
		public static String SetServiceLevelOffCommandEventPattern { get { return EBL512Texts.SetServiceLevelOffCommandEventPattern; } }
		public static String SetServiceLevelOnCommandEventPattern { get { return EBL512Texts.SetServiceLevelOnCommandEventPattern; } }
		public static String SetServiceLevelPattern { get { return EBL512Texts.SetServiceLevelPattern; } }
		public static String SetServiceLevelString { get { return EBL512Texts.SetServiceLevelString; } }
		public static String SetTimeCommEventString { get { return EBL512Texts.SetTimeCommEventString; } }

		/// <summary>
		/// Several entries pair with OnePoint, OneZone and OnlyOneDisablement under O.
		/// </summary>
		public static String SeveralDisablementsString { get { return EBL512Texts.SeveralDisablementsString; } }
		public static String SeveralFaultsString { get { return EBL512Texts.SeveralFaultsString; } }
		public static String SeveralPointAlarmPattern { get { return EBL512Texts.SeveralPointAlarmPattern; } }
		public static String SeveralZoneAlarmPattern { get { return EBL512Texts.SeveralZoneAlarmPattern; } }

		/// <summary>
		/// Show entries read their own members. ShowMomentaryAndWeeklyAverageInPercentPattern sorts
		/// before the plain form because i precedes p.
		/// </summary>
		public static String ShowConfigurationPattern { get { return EBL512Texts.ShowConfigurationPattern; } }
		public static String ShowCurrentAlgorithmPattern { get { return EBL512Texts.ShowCurrentAlgorithmPattern; } }
		public static String ShowEventLogPattern { get { return EBL512Texts.ShowEventLogPattern; } }

		public static String ShowMomentaryAndWeeklyAverageInPercentPattern { get { return EBL512Texts.ShowMomentaryAndWeeklyAverageInPercentPattern; } }
		public static String ShowMomentaryAndWeeklyAveragePattern { get { return EBL512Texts.ShowMomentaryAndWeeklyAveragePattern; } }
		public static String ShowPerformanceFactorAndMinMaxPattern { get { return EBL512Texts.ShowPerformanceFactorAndMinMaxPattern; } }
		public static String ShowTemperaturePattern { get { return EBL512Texts.ShowTemperaturePattern; } }

		/// <summary>
		/// ShutDownCommandEventPattern has a capital D, unlike ShutdownConfirmPattern and
		/// ShutdownMenuString. C# names are case-sensitive, so callers must use each spelling
		/// exactly.
		/// </summary>
		public static String ShutDownCommandEventPattern { get { return EBL512Texts.ShutDownCommandEventPattern; } }
		public static String ShutdownConfirmPattern { get { return EBL512Texts.ShutdownConfirmPattern; } }
		public static String ShutdownMenuString { get { return EBL512Texts.ShutdownMenuString; } }

		public static String SlovakianConventionString { get { return EBL512Texts.SlovakianConventionString; } }
		public static String SlovakianLanguageString { get { return EBL512Texts.SlovakianLanguageString; } }

		/// <summary>
		/// A single pattern that reads its own member.
		/// </summary>
		public static String SomethingBlockedByTCPattern { get { return EBL512Texts.SomethingBlockedByTCPattern; } }

		/// <summary>
		/// SOutput sorts after SomethingBlocked because som precedes sou.
		/// </summary>
		public static String SOutputActivatedEventPattern { get { return EBL512Texts.SOutputActivatedEventPattern; } }
		public static String SOutputBlockedEventPattern { get { return EBL512Texts.SOutputBlockedEventPattern; } }
		public static String SOutputDeActivatedEventPattern { get { return EBL512Texts.SOutputDeActivatedEventPattern; } }
		public static String SOutputUnBlockedEventPattern { get { return EBL512Texts.SOutputUnBlockedEventPattern; } }

		public static String SpanishConventionString { get { return EBL512Texts.SpanishConventionString; } }
		public static String SpanishLanguageString { get { return EBL512Texts.SpanishLanguageString; } }

		/// <summary>
		/// SSD entries cover Data, RAM, ROM and SysInfo.
		/// </summary>
		public static String SSDDataEventPattern { get { return EBL512Texts.SSDDataEventPattern; } }
		/// <summary>
		/// Reads EBL512Texts.SSDRAMFaultPattern, the member that the next property also reads. Both
		/// return the same text.
		/// </summary>
		public static String SSDRAMFaultEventPattern { get { return EBL512Texts.SSDRAMFaultPattern; } }
		public static String SSDRAMFaultPattern { get { return EBL512Texts.SSDRAMFaultPattern; } }
		public static String SSDROMFaultPattern { get { return EBL512Texts.SSDROMFaultPattern; } }
		/// <summary>
		/// Reads EBL512Texts.SSDSysInfoFaultPattern, shared with SSDSysInfoFaultPattern on the next
		/// line, so both return the same text.
		/// </summary>
		public static String SSDSysInfoFaultEventPattern { get { return EBL512Texts.SSDSysInfoFaultPattern; } }
		public static String SSDSysInfoFaultPattern { get { return EBL512Texts.SSDSysInfoFaultPattern; } }

		public static String SwedishConventionString { get { return EBL512Texts.SwedishConventionString; } }
		public static String SwedishLanguageString { get { return EBL512Texts.SwedishLanguageString; } }

		/// <summary>
		/// Four Synchronize entries: the ControlUnit Pattern and String, then Finished and Wait.
		/// </summary>
		public static String SynchronizeControlUnitPattern { get { return EBL512Texts.SynchronizeControlUnitPattern; } }
		public static String SynchronizeControlUnitString { get { return EBL512Texts.SynchronizeControlUnitString; } }
		public static String SynchronizeFinishedPattern { get { return EBL512Texts.SynchronizeFinishedPattern; } }
		public static String SynchronizeWaitPattern { get { return EBL512Texts.SynchronizeWaitPattern; } }

		/// <summary>
		/// SystemCommunicationFault is an EventPattern/Pattern pair. SystemInformation has a
		/// command event and a plain event pattern.
		/// </summary>
		public static String SystemCommunicationFaultEventPattern { get { return EBL512Texts.SystemCommunicationFaultEventPattern; } }
		public static String SystemCommunicationFaultPattern { get { return EBL512Texts.SystemCommunicationFaultPattern; } }

		public static String SystemInformationCommandEventPattern { get { return EBL512Texts.SystemInformationCommandEventPattern; } }
		public static String SystemInformationEventPattern { get { return EBL512Texts.SystemInformationEventPattern; } }

		public static String SystemStatusString { get { return EBL512Texts.SystemStatusString; } }

		/// <summary>
		/// TestAlarmDevices has a Pattern, a progress Pattern and a String. TestOfRoutingEquipment
		/// below has a String and a progress String.
		/// </summary>
		public static String TestAlarmDevicesPattern { get { return EBL512Texts.TestAlarmDevicesPattern; } }
		public static String TestAlarmDevicesProgressPattern { get { return EBL512Texts.TestAlarmDevicesProgressPattern; } }
		public static String TestAlarmDevicesString { get { return EBL512Texts.TestAlarmDevicesString; } }

		/// <summary>
		/// TestMode events come as an AlarmZone Activated/DeActivated pair plus a fire-alarm
		/// pattern.
		/// </summary>
		public static String TestModeAlarmZoneActivatedEventPattern { get { return EBL512Texts.TestModeAlarmZoneActivatedEventPattern; } }
		public static String TestModeAlarmZoneDeActivatedEventPattern { get { return EBL512Texts.TestModeAlarmZoneDeActivatedEventPattern; } }
		public static String TestModeFireAlarmEventPattern { get { return EBL512Texts.TestModeFireAlarmEventPattern; } }

		public static String TestOfRoutingEquipmentProgressString { get { return EBL512Texts.TestOfRoutingEquipmentProgressString; } }
		public static String TestOfRoutingEquipmentString { get { return EBL512Texts.TestOfRoutingEquipmentString; } }

		public static String TestZoneString { get { return EBL512Texts.TestZoneString; } }

		/// <summary>
		/// TimeChannel has Activate and DeActivate event patterns, and TimeChannelBlockString sits
		/// between them in name order.
		/// </summary>
		public static String TimeChannelActivateEventPattern { get { return EBL512Texts.TimeChannelActivateEventPattern; } }
		public static String TimeChannelBlockString { get { return EBL512Texts.TimeChannelBlockString; } }
		public static String TimeChannelDeActivateEventPattern { get { return EBL512Texts.TimeChannelDeActivateEventPattern; } }
		public static String TimeTextPattern { get { return EBL512Texts.TimeTextPattern; } }

		/// <summary>
		/// TLONACK sorts after TimeTextPattern because ti precedes tl.
		/// </summary>
		public static String TLONACKFaultPattern { get { return EBL512Texts.TLONACKFaultPattern; } }

		/// <summary>
		/// Separate from GeneralFaultAAUString under G.
		/// </summary>
		public static String TransmissionFaultAAUString { get { return EBL512Texts.TransmissionFaultAAUString; } }

		public static String UkraineConventionString { get { return EBL512Texts.UkraineConventionString; } }

		/// <summary>
		/// Each UnBlock...CommandEvent entry here has a Block...CommandEvent entry with the same
		/// stem under B.
		/// </summary>
		public static String UnBlockAlarmDevicesCommandEventString { get { return EBL512Texts.UnBlockAlarmDevicesCommandEventString; } }
		public static String UnBlockAlarmPointCommandEventPattern { get { return EBL512Texts.UnBlockAlarmPointCommandEventPattern; } }
		public static String UnBlockAlarmZoneCommandEventPattern { get { return EBL512Texts.UnBlockAlarmZoneCommandEventPattern; } }
		public static String UnBlockATRCommandEventString { get { return EBL512Texts.UnBlockATRCommandEventString; } }
		public static String UnBlockATROutputCommandEventPattern { get { return EBL512Texts.UnBlockATROutputCommandEventPattern; } }

		public static String UnBlockBS4LoopCommandEventPattern { get { return EBL512Texts.UnBlockBS4LoopCommandEventPattern; } }
		public static String UnBlockBS4LoopPattern { get { return EBL512Texts.UnBlockBS4LoopPattern; } }

		public static String UnBlockControlCommandEventString { get { return EBL512Texts.UnBlockControlCommandEventString; } }

		public static String UnBlockCUAlarmDevicesCommandEventString { get { return EBL512Texts.UnBlockCUAlarmDevicesCommandEventString; } }
		public static String UnBlockCUControlCommandEventString { get { return EBL512Texts.UnBlockCUControlCommandEventString; } }
		public static String UnBlockCUExtinguisherCommandEventString { get { return EBL512Texts.UnBlockCUExtinguisherCommandEventString; } }
		public static String UnBlockCUVentilationCommandEventString { get { return EBL512Texts.UnBlockCUVentilationCommandEventString; } }

		public static String UnBlockDET8LoopCommandEventPattern { get { return EBL512Texts.UnBlockDET8LoopCommandEventPattern; } }
		public static String UnBlockDET8LoopPattern { get { return EBL512Texts.UnBlockDET8LoopPattern; } }

		public static String UnBlockExtinguisherCommandEventString { get { return EBL512Texts.UnBlockExtinguisherCommandEventString; } }
		public static String UnBlockFTRCommandEventString { get { return EBL512Texts.UnBlockFTRCommandEventString; } }
		public static String UnBlockFTROutputCommandEventPattern { get { return EBL512Texts.UnBlockFTROutputCommandEventPattern; } }
		public static String UnBlockGFBPOutputCommandEventPattern { get { return EBL512Texts.UnBlockGFBPOutputCommandEventPattern; } }
		public static String UnBlockInterlockingOutputCommandEventPattern { get { return EBL512Texts.UnBlockInterlockingOutputCommandEventPattern; } }

		/// <summary>
		/// UnBlockLoopPattern and UnBlockLoopString read two members and sort before
		/// UnBlockLoopUnit because, after UnBlockLoop, p and s precede u.
		/// </summary>
		public static String UnBlockLoopPattern { get { return EBL512Texts.UnBlockLoopPattern; } }
		public static String UnBlockLoopString { get { return EBL512Texts.UnBlockLoopString; } }
		public static String UnBlockLoopUnitLoopCommandEventPattern { get { return EBL512Texts.UnBlockLoopUnitLoopCommandEventPattern; } }
		public static String UnBlockLoopUnitLoopPattern { get { return EBL512Texts.UnBlockLoopUnitLoopPattern; } }
		public static String UnBlockLoopUnitOutputCommandEventPattern { get { return EBL512Texts.UnBlockLoopUnitOutputCommandEventPattern; } }

		public static String UnBlockNeutralCommandEventString { get { return EBL512Texts.UnBlockNeutralCommandEventString; } }

		public static String UnBlockNMASTLoopCommandEventPattern { get { return EBL512Texts.UnBlockNMASTLoopCommandEventPattern; } }
		public static String UnBlockNMASTLoopPattern { get { return EBL512Texts.UnBlockNMASTLoopPattern; } }

		public static String UnBlockRelayCardOutputCommandEventPattern { get { return EBL512Texts.UnBlockRelayCardOutputCommandEventPattern; } }
		public static String UnBlockROutputCommandEventPattern { get { return EBL512Texts.UnBlockROutputCommandEventPattern; } }
		public static String UnBlockSOutputCommandEventPattern { get { return EBL512Texts.UnBlockSOutputCommandEventPattern; } }

		public static String UnBlockVentilationCommandEventString { get { return EBL512Texts.UnBlockVentilationCommandEventString; } }

		/// <summary>
		/// Sorts before UnLock because unk precedes unl when case is ignored.
		/// </summary>
		public static String UnknownEventPattern { get { return EBL512Texts.UnknownEventPattern; } }

		public static String UnLockBS4LoopCommandEventPattern { get { return EBL512Texts.UnLockBS4LoopCommandEventPattern; } }
		public static String UnLockLoopCommandEventPattern { get { return EBL512Texts.UnLockLoopCommandEventPattern; } }

		/// <summary>
		/// Ventilation has CU and non-CU Blocked/UnBlocked strings, matching the CU layout of
		/// Control and Extinguisher.
		/// </summary>
		public static String VentilationBlockedCUEventString { get { return EBL512Texts.VentilationBlockedCUEventString; } }
		public static String VentilationBlockedEventString { get { return EBL512Texts.VentilationBlockedEventString; } }
		public static String VentilationUnBlockedCUEventString { get { return EBL512Texts.VentilationUnBlockedCUEventString; } }
		public static String VentilationUnBlockedEventString { get { return EBL512Texts.VentilationUnBlockedEventString; } }

		/// <summary>
		/// Four WaitFor fire-alarm patterns, the last of them Zone-specific, followed by three
		/// WaitFor value Strings.
		/// </summary>
		public static String WaitForAcknowledgeFireAlarmEventPattern { get { return EBL512Texts.WaitForAcknowledgeFireAlarmEventPattern; } }
		public static String WaitForDependencyFireAlarmEventPattern { get { return EBL512Texts.WaitForDependencyFireAlarmEventPattern; } }
		public static String WaitForInvestigationFireAlarmEventPattern { get { return EBL512Texts.WaitForInvestigationFireAlarmEventPattern; } }
		public static String WaitForInvestigationFireAlarmZoneEventPattern { get { return EBL512Texts.WaitForInvestigationFireAlarmZoneEventPattern; } }
		public static String WaitForLoopCurrentValueString { get { return EBL512Texts.WaitForLoopCurrentValueString; } }
		public static String WaitForLoopStatisticsValuesString { get { return EBL512Texts.WaitForLoopStatisticsValuesString; } }
		public static String WaitForUnitCurrentValuesString { get { return EBL512Texts.WaitForUnitCurrentValuesString; } }

		/// <summary>
		/// WaitShutdownPattern and WakeupFromSleepCommandEventPattern read separate members.
		/// </summary>
		public static String WaitShutdownPattern { get { return EBL512Texts.WaitShutdownPattern; } }
		public static String WakeupFromSleepCommandEventPattern { get { return EBL512Texts.WakeupFromSleepCommandEventPattern; } }

		/// <summary>
		/// WrongALFAId is a LoopUnitFault pair. ALFADisplayLoopUnitFault under A reads different
		/// members.
		/// </summary>
		public static String WrongALFAIdLoopUnitFaultEventPattern { get { return EBL512Texts.WrongALFAIdLoopUnitFaultEventPattern; } }
		public static String WrongALFAIdLoopUnitFaultPattern { get { return EBL512Texts.WrongALFAIdLoopUnitFaultPattern; } }
													
		/// <summary>
		/// The four Zone test patterns read their own members. TestZoneString under T is separate.
		/// </summary>
		public static String ZoneInTestModePattern { get { return EBL512Texts.ZoneInTestModePattern; } }
		public static String ZoneToTestEndPattern { get { return EBL512Texts.ZoneToTestEndPattern; } }
		public static String ZoneToTestStartPattern { get { return EBL512Texts.ZoneToTestStartPattern; } }
		public static String ZoneToTestWaitPattern { get { return EBL512Texts.ZoneToTestWaitPattern; } }

		#endregion
	}

}
