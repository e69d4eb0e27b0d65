namespace BRARINIA.ZENRELIA {
    // Entries the callers read that no other part of this class declared; texts are in Resources.resx.
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Building officer.
        /// </summary>
        public static string BuildingOfficer {
            get => ResourceManager.GetString("BuildingOfficer", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L{0}.
        /// </summary>
        public static string LoopShortName {
            get => ResourceManager.GetString("LoopShortName", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AAF zone exist already: {0}, {1}.
        /// </summary>
        public static string AAFZoneExistAlready {
            get => ResourceManager.GetString("AAFZoneExistAlready", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A control unit with id already exist.
        /// </summary>
        public static string AControlUnitWithIdAlreadyExist {
            get => ResourceManager.GetString("AControlUnitWithIdAlreadyExist", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A display unit with address exist already.
        /// </summary>
        public static string ADisplayUnitWithAddressExistAlready {
            get => ResourceManager.GetString("ADisplayUnitWithAddressExistAlready", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A fan phase fault input with this name exist already.
        /// </summary>
        public static string AFanPhaseFaultInputWithThisNameExistAlready {
            get => ResourceManager.GetString("AFanPhaseFaultInputWithThisNameExistAlready", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected reset pattern.
        /// </summary>
        public static string ALARM_SelectedResetPattern {
            get => ResourceManager.GetString("ALARM_SelectedResetPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ALGORITHM.
        /// </summary>
        public static string ALGORITHM {
            get => ResourceManager.GetString("ALGORITHM", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Abbreviation.
        /// </summary>
        public static string ALGORITHM_Abbreviation {
            get => ResourceManager.GetString("ALGORITHM_Abbreviation", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alternative algorithm.
        /// </summary>
        public static string ALGORITHM_AlternativeAlgorithm {
            get => ResourceManager.GetString("ALGORITHM_AlternativeAlgorithm", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alternative timechannel.
        /// </summary>
        public static string ALGORITHM_AlternativeTimechannel {
            get => ResourceManager.GetString("ALGORITHM_AlternativeTimechannel", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Classic algorithm.
        /// </summary>
        public static string ALGORITHM_ClassicAlgorithm {
            get => ResourceManager.GetString("ALGORITHM_ClassicAlgorithm", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Classic algorithms.
        /// </summary>
        public static string ALGORITHM_ClassicAlgorithms {
            get => ResourceManager.GetString("ALGORITHM_ClassicAlgorithms", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Combined algorithms.
        /// </summary>
        public static string ALGORITHM_CombinedAlgorithms {
            get => ResourceManager.GetString("ALGORITHM_CombinedAlgorithms", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Combined decision algorithm.
        /// </summary>
        public static string ALGORITHM_CombinedDecisionAlgorithm {
            get => ResourceManager.GetString("ALGORITHM_CombinedDecisionAlgorithm", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detector.
        /// </summary>
        public static string ALGORITHM_Detector {
            get => ResourceManager.GetString("ALGORITHM_Detector", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diff fixed algorithm.
        /// </summary>
        public static string ALGORITHM_DiffFixedAlgorithm {
            get => ResourceManager.GetString("ALGORITHM_DiffFixedAlgorithm", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fixed algorithm.
        /// </summary>
        public static string ALGORITHM_FixedAlgorithm {
            get => ResourceManager.GetString("ALGORITHM_FixedAlgorithm", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heat algorithms.
        /// </summary>
        public static string ALGORITHM_HeatAlgorithms {
            get => ResourceManager.GetString("ALGORITHM_HeatAlgorithms", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level alarm.
        /// </summary>
        public static string ALGORITHM_LevelAlarm {
            get => ResourceManager.GetString("ALGORITHM_LevelAlarm", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level alarm multi.
        /// </summary>
        public static string ALGORITHM_LevelAlarmMulti {
            get => ResourceManager.GetString("ALGORITHM_LevelAlarmMulti", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level heavy alarm.
        /// </summary>
        public static string ALGORITHM_LevelHeavyAlarm {
            get => ResourceManager.GetString("ALGORITHM_LevelHeavyAlarm", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level heavy smoke.
        /// </summary>
        public static string ALGORITHM_LevelHeavySmoke {
            get => ResourceManager.GetString("ALGORITHM_LevelHeavySmoke", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level prewarning.
        /// </summary>
        public static string ALGORITHM_LevelPrewarning {
            get => ResourceManager.GetString("ALGORITHM_LevelPrewarning", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level prewarning multi.
        /// </summary>
        public static string ALGORITHM_LevelPrewarningMulti {
            get => ResourceManager.GetString("ALGORITHM_LevelPrewarningMulti", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset alarm.
        /// </summary>
        public static string ALGORITHM_OffsetAlarm {
            get => ResourceManager.GetString("ALGORITHM_OffsetAlarm", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset alarm multi.
        /// </summary>
        public static string ALGORITHM_OffsetAlarmMulti {
            get => ResourceManager.GetString("ALGORITHM_OffsetAlarmMulti", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset prewarning.
        /// </summary>
        public static string ALGORITHM_OffsetPrewarning {
            get => ResourceManager.GetString("ALGORITHM_OffsetPrewarning", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset prewarning multi.
        /// </summary>
        public static string ALGORITHM_OffsetPrewarningMulti {
            get => ResourceManager.GetString("ALGORITHM_OffsetPrewarningMulti", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset smoldering.
        /// </summary>
        public static string ALGORITHM_OffsetSmoldering {
            get => ResourceManager.GetString("ALGORITHM_OffsetSmoldering", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameters.
        /// </summary>
        public static string ALGORITHM_Parameters {
            get => ResourceManager.GetString("ALGORITHM_Parameters", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Regular algorithm.
        /// </summary>
        public static string ALGORITHM_RegularAlgorithm {
            get => ResourceManager.GetString("ALGORITHM_RegularAlgorithm", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rise time.
        /// </summary>
        public static string ALGORITHM_RiseTime {
            get => ResourceManager.GetString("ALGORITHM_RiseTime", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Smoke algorithm.
        /// </summary>
        public static string ALGORITHM_SmokeAlgorithm {
            get => ResourceManager.GetString("ALGORITHM_SmokeAlgorithm", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Smoke algorithms.
        /// </summary>
        public static string ALGORITHM_SmokeAlgorithms {
            get => ResourceManager.GetString("ALGORITHM_SmokeAlgorithms", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Step down.
        /// </summary>
        public static string ALGORITHM_StepDown {
            get => ResourceManager.GetString("ALGORITHM_StepDown", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Step value.
        /// </summary>
        public static string ALGORITHM_StepValue {
            get => ResourceManager.GetString("ALGORITHM_StepValue", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A time channel technical warning or external fault exist already.
        /// </summary>
        public static string ATimeChannelTechnicalWarningOrExternalFaultExistAlready {
            get => ResourceManager.GetString("ATimeChannelTechnicalWarningOrExternalFaultExistAlready", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Acknowledge period.
        /// </summary>
        public static string AcknowledgePeriod {
            get => ResourceManager.GetString("AcknowledgePeriod", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Acknowledge time.
        /// </summary>
        public static string AcknowledgeTime {
            get => ResourceManager.GetString("AcknowledgeTime", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activated.
        /// </summary>
        public static string Activated {
            get => ResourceManager.GetString("Activated", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add control unit.
        /// </summary>
        public static string AddControlUnit {
            get => ResourceManager.GetString("AddControlUnit", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ah.
        /// </summary>
        public static string Ah {
            get => ResourceManager.GetString("Ah", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm acknowledge facility.
        /// </summary>
        public static string AlarmAcknowledgeFacility {
            get => ResourceManager.GetString("AlarmAcknowledgeFacility", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm delay time seconds.
        /// </summary>
        public static string AlarmDelayTimeSeconds {
            get => ResourceManager.GetString("AlarmDelayTimeSeconds", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm reset method.
        /// </summary>
        public static string AlarmResetMethod {
            get => ResourceManager.GetString("AlarmResetMethod", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm transmitter.
        /// </summary>
        public static string AlarmTransmitter {
            get => ResourceManager.GetString("AlarmTransmitter", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alert annuncition.
        /// </summary>
        public static string AlertAnnuncition {
            get => ResourceManager.GetString("AlertAnnuncition", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All.
        /// </summary>
        public static string All {
            get => ResourceManager.GetString("All", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alternative type.
        /// </summary>
        public static string AlternativeType {
            get => ResourceManager.GetString("AlternativeType", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alternative type time channel.
        /// </summary>
        public static string AlternativeTypeTimeChannel {
            get => ResourceManager.GetString("AlternativeTypeTimeChannel", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An exception occurred when validating default DU image.
        /// </summary>
        public static string AnExceptionOccurredWhenValidatingDefaultDUImage {
            get => ResourceManager.GetString("AnExceptionOccurredWhenValidatingDefaultDUImage", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An expansion board with address exist already: {0}.
        /// </summary>
        public static string AnExpansionBoardWithAddressExistAlready {
            get => ResourceManager.GetString("AnExpansionBoardWithAddressExistAlready", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An output controller with the same group control exist already on the general control panel.
        /// </summary>
        public static string AnOutputControllerWithTheSameGroupControlExistAlreadyOnTheGeneralControlPanel {
            get => ResourceManager.GetString("AnOutputControllerWithTheSameGroupControlExistAlreadyOnTheGeneralControlPanel", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Any control unit door.
        /// </summary>
        public static string AnyControlUnitDoor {
            get => ResourceManager.GetString("AnyControlUnitDoor", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Any door.
        /// </summary>
        public static string AnyDoor {
            get => ResourceManager.GetString("AnyDoor", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application exception text.
        /// </summary>
        public static string ApplicationExceptionText {
            get => ResourceManager.GetString("ApplicationExceptionText", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area point.
        /// </summary>
        public static string AreaPoint {
            get => ResourceManager.GetString("AreaPoint", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Australian T3.
        /// </summary>
        public static string Australian_T3 {
            get => ResourceManager.GetString("Australian_T3", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Austrian fire brigade panel IFAM.
        /// </summary>
        public static string AustrianFireBrigadePanelIFAM {
            get => ResourceManager.GetString("AustrianFireBrigadePanelIFAM", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatic LED.
        /// </summary>
        public static string AutomaticLED {
            get => ResourceManager.GetString("AutomaticLED", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control unit X failed warning.
        /// </summary>
        public static string BACKUP_ControlUnitXFailedWarning {
            get => ResourceManager.GetString("BACKUP_ControlUnitXFailedWarning", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timeout when reading from flash.
        /// </summary>
        public static string BLS_TimeoutWhenReadingFromFlash {
            get => ResourceManager.GetString("BLS_TimeoutWhenReadingFromFlash", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel download question.
        /// </summary>
        public static string BSL_CancelDownloadQuestion {
            get => ResourceManager.GetString("BSL_CancelDownloadQuestion", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not connect to control unit.
        /// </summary>
        public static string BSL_CouldNotConnectToControlUnit {
            get => ResourceManager.GetString("BSL_CouldNotConnectToControlUnit", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not download boot program for MMI board.
        /// </summary>
        public static string BSL_CouldNotDownloadBootProgramForMMIBoard {
            get => ResourceManager.GetString("BSL_CouldNotDownloadBootProgramForMMIBoard", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not download boot program for main board.
        /// </summary>
        public static string BSL_CouldNotDownloadBootProgramForMainBoard {
            get => ResourceManager.GetString("BSL_CouldNotDownloadBootProgramForMainBoard", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download completed restart control unit.
        /// </summary>
        public static string BSL_DownloadCompletedRestartControlUnit {
            get => ResourceManager.GetString("BSL_DownloadCompletedRestartControlUnit", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Font colon.
        /// </summary>
        public static string BSL_FontColon {
            get => ResourceManager.GetString("BSL_FontColon", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid format of software file.
        /// </summary>
        public static string BSL_InvalidFormatOfSoftwareFile {
            get => ResourceManager.GetString("BSL_InvalidFormatOfSoftwareFile", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software colon.
        /// </summary>
        public static string BSL_SoftwareColon {
            get => ResourceManager.GetString("BSL_SoftwareColon", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software download failed.
        /// </summary>
        public static string BSL_SoftwareDownloadFailed {
            get => ResourceManager.GetString("BSL_SoftwareDownloadFailed", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sound colon.
        /// </summary>
        public static string BSL_SoundColon {
            get => ResourceManager.GetString("BSL_SoundColon", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text colon.
        /// </summary>
        public static string BSL_TextColon {
            get => ResourceManager.GetString("BSL_TextColon", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timeout when writing to flash.
        /// </summary>
        public static string BSL_TimeoutWhenWritingToFlash {
            get => ResourceManager.GetString("BSL_TimeoutWhenWritingToFlash", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too much data to read from flash.
        /// </summary>
        public static string BSL_TooMuchDataToReadFromFlash {
            get => ResourceManager.GetString("BSL_TooMuchDataToReadFromFlash", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsupported flash memory.
        /// </summary>
        public static string BSL_UnsupportedFlashMemory {
            get => ResourceManager.GetString("BSL_UnsupportedFlashMemory", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Writing A command to the flash failed.
        /// </summary>
        public static string BSL_WritingACommandToTheFlashFailed {
            get => ResourceManager.GetString("BSL_WritingACommandToTheFlashFailed", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Writing A data block to the flash failed.
        /// </summary>
        public static string BSL_WritingADataBlockToTheFlashFailed {
            get => ResourceManager.GetString("BSL_WritingADataBlockToTheFlashFailed", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bad format pattern.
        /// </summary>
        public static string BadFormatPattern {
            get => ResourceManager.GetString("BadFormatPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery.
        /// </summary>
        public static string Battery {
            get => ResourceManager.GetString("Battery", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Block reason closed door.
        /// </summary>
        public static string BlockReasonClosedDoor {
            get => ResourceManager.GetString("BlockReasonClosedDoor", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Block reason manual.
        /// </summary>
        public static string BlockReasonManual {
            get => ResourceManager.GetString("BlockReasonManual", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Block reason manual interlocking.
        /// </summary>
        public static string BlockReasonManualInterlocking {
            get => ResourceManager.GetString("BlockReasonManualInterlocking", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Block reason open door.
        /// </summary>
        public static string BlockReasonOpenDoor {
            get => ResourceManager.GetString("BlockReasonOpenDoor", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Block reason time channel.
        /// </summary>
        public static string BlockReasonTimeChannel {
            get => ResourceManager.GetString("BlockReasonTimeChannel", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Building.
        /// </summary>
        public static string Building {
            get => ResourceManager.GetString("Building", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Button add text.
        /// </summary>
        public static string ButtonAddText {
            get => ResourceManager.GetString("ButtonAddText", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Button add tool tip.
        /// </summary>
        public static string ButtonAddToolTip {
            get => ResourceManager.GetString("ButtonAddToolTip", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Button apply text.
        /// </summary>
        public static string ButtonApplyText {
            get => ResourceManager.GetString("ButtonApplyText", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Button start.
        /// </summary>
        public static string ButtonStart {
            get => ResourceManager.GetString("ButtonStart", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Button stop.
        /// </summary>
        public static string ButtonStop {
            get => ResourceManager.GetString("ButtonStop", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot add9908 because of loop unit pattern.
        /// </summary>
        public static string CannotAdd9908BecauseOfLoopUnitPattern {
            get => ResourceManager.GetString("CannotAdd9908BecauseOfLoopUnitPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check box label fault latching.
        /// </summary>
        public static string CheckBoxLabelFaultLatching {
            get => ResourceManager.GetString("CheckBoxLabelFaultLatching", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check box label quiet alarm.
        /// </summary>
        public static string CheckBoxLabelQuietAlarm {
            get => ResourceManager.GetString("CheckBoxLabelQuietAlarm", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check box label two unit dependent.
        /// </summary>
        public static string CheckBoxLabelTwoUnitDependent {
            get => ResourceManager.GetString("CheckBoxLabelTwoUnitDependent", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check box label two zone dependent.
        /// </summary>
        public static string CheckBoxLabelTwoZoneDependent {
            get => ResourceManager.GetString("CheckBoxLabelTwoZoneDependent", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check box label used as MCP.
        /// </summary>
        public static string CheckBoxLabelUsedAsMCP {
            get => ResourceManager.GetString("CheckBoxLabelUsedAsMCP", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TYPE alarm at short circuit.
        /// </summary>
        public static string DETLINE_TYPE_AlarmAtShortCircuit {
            get => ResourceManager.GetString("DETLINE_TYPE_AlarmAtShortCircuit", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TYPE alarm from CU.
        /// </summary>
        public static string DETLINE_TYPE_AlarmFromCU {
            get => ResourceManager.GetString("DETLINE_TYPE_AlarmFromCU", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TYPE conventional.
        /// </summary>
        public static string DETLINE_TYPE_Conventional {
            get => ResourceManager.GetString("DETLINE_TYPE_Conventional", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TYPE ex.
        /// </summary>
        public static string DETLINE_TYPE_Ex {
            get => ResourceManager.GetString("DETLINE_TYPE_Ex", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TYPE not used.
        /// </summary>
        public static string DETLINE_TYPE_NotUsed {
            get => ResourceManager.GetString("DETLINE_TYPE_NotUsed", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TYPE resistor.
        /// </summary>
        public static string DETLINE_TYPE_Resistor {
            get => ResourceManager.GetString("DETLINE_TYPE_Resistor", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type of line.
        /// </summary>
        public static string DETLINE_TypeOfLine {
            get => ResourceManager.GetString("DETLINE_TypeOfLine", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DU selector control unit: {0}.
        /// </summary>
        public static string DUSelectorControlUnit {
            get => ResourceManager.GetString("DUSelectorControlUnit", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DU selector control unit sequence: {0}, {1}.
        /// </summary>
        public static string DUSelectorControlUnitSequence {
            get => ResourceManager.GetString("DUSelectorControlUnitSequence", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DU selector key cabinet.
        /// </summary>
        public static string DUSelectorKeyCabinet {
            get => ResourceManager.GetString("DUSelectorKeyCabinet", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DU selector zone: {0}.
        /// </summary>
        public static string DUSelectorZone {
            get => ResourceManager.GetString("DUSelectorZone", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DU selector zone address: {0}.
        /// </summary>
        public static string DUSelectorZoneAddress {
            get => ResourceManager.GetString("DUSelectorZoneAddress", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DU selector zone address sequence: {0}, {1}.
        /// </summary>
        public static string DUSelectorZoneAddressSequence {
            get => ResourceManager.GetString("DUSelectorZoneAddressSequence", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DU selector zone sequence: {0}, {1}.
        /// </summary>
        public static string DUSelectorZoneSequence {
            get => ResourceManager.GetString("DUSelectorZoneSequence", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name algorithm decision short.
        /// </summary>
        public static string DefaultNameAlgorithmDecisionShort {
            get => ResourceManager.GetString("DefaultNameAlgorithmDecisionShort", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name algorithm H15.
        /// </summary>
        public static string DefaultNameAlgorithmH15 {
            get => ResourceManager.GetString("DefaultNameAlgorithmH15", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name algorithm H35.
        /// </summary>
        public static string DefaultNameAlgorithmH35 {
            get => ResourceManager.GetString("DefaultNameAlgorithmH35", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name algorithm L15.
        /// </summary>
        public static string DefaultNameAlgorithmL15 {
            get => ResourceManager.GetString("DefaultNameAlgorithmL15", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name algorithm L35.
        /// </summary>
        public static string DefaultNameAlgorithmL35 {
            get => ResourceManager.GetString("DefaultNameAlgorithmL35", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name algorithm N15.
        /// </summary>
        public static string DefaultNameAlgorithmN15 {
            get => ResourceManager.GetString("DefaultNameAlgorithmN15", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name algorithm N35.
        /// </summary>
        public static string DefaultNameAlgorithmN35 {
            get => ResourceManager.GetString("DefaultNameAlgorithmN35", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name area algorithm clean.
        /// </summary>
        public static string DefaultNameAreaAlgorithmClean {
            get => ResourceManager.GetString("DefaultNameAreaAlgorithmClean", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name area algorithm cooking welding.
        /// </summary>
        public static string DefaultNameAreaAlgorithmCookingWelding {
            get => ResourceManager.GetString("DefaultNameAreaAlgorithmCookingWelding", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name area algorithm heater.
        /// </summary>
        public static string DefaultNameAreaAlgorithmHeater {
            get => ResourceManager.GetString("DefaultNameAreaAlgorithmHeater", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name area algorithm normal.
        /// </summary>
        public static string DefaultNameAreaAlgorithmNormal {
            get => ResourceManager.GetString("DefaultNameAreaAlgorithmNormal", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name area algorithm smoke steam.
        /// </summary>
        public static string DefaultNameAreaAlgorithmSmokeSteam {
            get => ResourceManager.GetString("DefaultNameAreaAlgorithmSmokeSteam", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name aspect lazeer.
        /// </summary>
        public static string DefaultNameAspectLazeer {
            get => ResourceManager.GetString("DefaultNameAspectLazeer", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name aspect nitro grizzle.
        /// </summary>
        public static string DefaultNameAspectNitroGrizzle {
            get => ResourceManager.GetString("DefaultNameAspectNitroGrizzle", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name building officer.
        /// </summary>
        public static string DefaultNameBuildingOfficer {
            get => ResourceManager.GetString("DefaultNameBuildingOfficer", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name display unit5050.
        /// </summary>
        public static string DefaultNameDisplayUnit5050 {
            get => ResourceManager.GetString("DefaultNameDisplayUnit5050", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name display unit5054 general control panel.
        /// </summary>
        public static string DefaultNameDisplayUnit5054GeneralControlPanel {
            get => ResourceManager.GetString("DefaultNameDisplayUnit5054GeneralControlPanel", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name display unit5054 general control panel device name.
        /// </summary>
        public static string DefaultNameDisplayUnit5054GeneralControlPanelDeviceName {
            get => ResourceManager.GetString("DefaultNameDisplayUnit5054GeneralControlPanelDeviceName", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name EPU.
        /// </summary>
        public static string DefaultNameEPU {
            get => ResourceManager.GetString("DefaultNameEPU", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name EPU5054.
        /// </summary>
        public static string DefaultNameEPU5054 {
            get => ResourceManager.GetString("DefaultNameEPU5054", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name exit light.
        /// </summary>
        public static string DefaultNameExitLight {
            get => ResourceManager.GetString("DefaultNameExitLight", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name FBP.
        /// </summary>
        public static string DefaultNameFBP {
            get => ResourceManager.GetString("DefaultNameFBP", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name FBP5054.
        /// </summary>
        public static string DefaultNameFBP5054 {
            get => ResourceManager.GetString("DefaultNameFBP5054", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name information only.
        /// </summary>
        public static string DefaultNameInformationOnly {
            get => ResourceManager.GetString("DefaultNameInformationOnly", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name input pattern: {0}.
        /// </summary>
        public static string DefaultNameInputPattern {
            get => ResourceManager.GetString("DefaultNameInputPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name interlocking combination.
        /// </summary>
        public static string DefaultNameInterlockingCombination {
            get => ResourceManager.GetString("DefaultNameInterlockingCombination", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name LAAU.
        /// </summary>
        public static string DefaultNameLAAU {
            get => ResourceManager.GetString("DefaultNameLAAU", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name pattern control unit G3: {0}.
        /// </summary>
        public static string DefaultNamePatternControlUnitG3 {
            get => ResourceManager.GetString("DefaultNamePatternControlUnitG3", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name pattern fan control: {0}, {1}, {2}.
        /// </summary>
        public static string DefaultNamePatternFanControl {
            get => ResourceManager.GetString("DefaultNamePatternFanControl", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name pattern gateway unit: {0}.
        /// </summary>
        public static string DefaultNamePatternGatewayUnit {
            get => ResourceManager.GetString("DefaultNamePatternGatewayUnit", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name pattern IO matrix board: {0}.
        /// </summary>
        public static string DefaultNamePatternIOMatrixBoard {
            get => ResourceManager.GetString("DefaultNamePatternIOMatrixBoard", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name pattern relay ouput on9901.
        /// </summary>
        public static string DefaultNamePatternRelayOuputOn9901 {
            get => ResourceManager.GetString("DefaultNamePatternRelayOuputOn9901", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name pattern relay output: {0}.
        /// </summary>
        public static string DefaultNamePatternRelayOutput {
            get => ResourceManager.GetString("DefaultNamePatternRelayOutput", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name pattern supervised voltage output.
        /// </summary>
        public static string DefaultNamePatternSupervisedVoltageOutput {
            get => ResourceManager.GetString("DefaultNamePatternSupervisedVoltageOutput", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name pattern webserver unit: {0}.
        /// </summary>
        public static string DefaultNamePatternWebserverUnit {
            get => ResourceManager.GetString("DefaultNamePatternWebserverUnit", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name RS485 german FBP.
        /// </summary>
        public static string DefaultNameRS485GermanFBP {
            get => ResourceManager.GetString("DefaultNameRS485GermanFBP", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name SCI.
        /// </summary>
        public static string DefaultNameSCI {
            get => ResourceManager.GetString("DefaultNameSCI", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name service personnel.
        /// </summary>
        public static string DefaultNameServicePersonnel {
            get => ResourceManager.GetString("DefaultNameServicePersonnel", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name short algorithm class A1 S.
        /// </summary>
        public static string DefaultNameShortAlgorithmClassA1S {
            get => ResourceManager.GetString("DefaultNameShortAlgorithmClassA1S", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name system.
        /// </summary>
        public static string DefaultNameSystem {
            get => ResourceManager.GetString("DefaultNameSystem", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name untitled.
        /// </summary>
        public static string DefaultNameUntitled {
            get => ResourceManager.GetString("DefaultNameUntitled", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name wireless base station.
        /// </summary>
        public static string DefaultNameWirelessBaseStation {
            get => ResourceManager.GetString("DefaultNameWirelessBaseStation", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name wireless LAAU.
        /// </summary>
        public static string DefaultNameWirelessLAAU {
            get => ResourceManager.GetString("DefaultNameWirelessLAAU", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name wireless manual call point.
        /// </summary>
        public static string DefaultNameWirelessManualCallPoint {
            get => ResourceManager.GetString("DefaultNameWirelessManualCallPoint", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default name wireless smoke detector.
        /// </summary>
        public static string DefaultNameWirelessSmokeDetector {
            get => ResourceManager.GetString("DefaultNameWirelessSmokeDetector", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default texts are not supported.
        /// </summary>
        public static string DefaultTextsAreNotSupported {
            get => ResourceManager.GetString("DefaultTextsAreNotSupported", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string Description {
            get => ResourceManager.GetString("Description", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detection type.
        /// </summary>
        public static string DetectionType {
            get => ResourceManager.GetString("DetectionType", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detector type heat.
        /// </summary>
        public static string DetectorTypeHeat {
            get => ResourceManager.GetString("DetectorTypeHeat", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detector type smoke.
        /// </summary>
        public static string DetectorTypeSmoke {
            get => ResourceManager.GetString("DetectorTypeSmoke", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disable routing equipment by door switch.
        /// </summary>
        public static string DisableRoutingEquipmentByDoorSwitch {
            get => ResourceManager.GetString("DisableRoutingEquipmentByDoorSwitch", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disable time.
        /// </summary>
        public static string DisableTime {
            get => ResourceManager.GetString("DisableTime", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display unit address must be between.
        /// </summary>
        public static string DisplayUnitAddressMustBeBetween {
            get => ResourceManager.GetString("DisplayUnitAddressMustBeBetween", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display unit pattern.
        /// </summary>
        public static string DisplayUnitPattern {
            get => ResourceManager.GetString("DisplayUnitPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display units collection name: {0}.
        /// </summary>
        public static string DisplayUnitsCollectionName {
            get => ResourceManager.GetString("DisplayUnitsCollectionName", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display units collection name RS232: {0}.
        /// </summary>
        public static string DisplayUnitsCollectionNameRS232 {
            get => ResourceManager.GetString("DisplayUnitsCollectionNameRS232", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document file extension.
        /// </summary>
        public static string DocumentFileExtension {
            get => ResourceManager.GetString("DocumentFileExtension", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document file extension128.
        /// </summary>
        public static string DocumentFileExtension128 {
            get => ResourceManager.GetString("DocumentFileExtension128", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document filter.
        /// </summary>
        public static string DocumentFilter {
            get => ResourceManager.GetString("DocumentFilter", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document filter128.
        /// </summary>
        public static string DocumentFilter128 {
            get => ResourceManager.GetString("DocumentFilter128", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document filter G3.
        /// </summary>
        public static string DocumentFilterG3 {
            get => ResourceManager.GetString("DocumentFilterG3", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document has been changed do you want to save.
        /// </summary>
        public static string DocumentHasBeenChangedDoYouWantToSave {
            get => ResourceManager.GetString("DocumentHasBeenChangedDoYouWantToSave", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document upgrade warning form title.
        /// </summary>
        public static string DocumentUpgradeWarningFormTitle {
            get => ResourceManager.GetString("DocumentUpgradeWarningFormTitle", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document upgrade warning text1.
        /// </summary>
        public static string DocumentUpgradeWarningText1 {
            get => ResourceManager.GetString("DocumentUpgradeWarningText1", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document upgrade warning text2.
        /// </summary>
        public static string DocumentUpgradeWarningText2 {
            get => ResourceManager.GetString("DocumentUpgradeWarningText2", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document upgrade warning text3.
        /// </summary>
        public static string DocumentUpgradeWarningText3 {
            get => ResourceManager.GetString("DocumentUpgradeWarningText3", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document upgrade warning version information.
        /// </summary>
        public static string DocumentUpgradeWarningVersionInformation {
            get => ResourceManager.GetString("DocumentUpgradeWarningVersionInformation", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Does not exist pattern.
        /// </summary>
        public static string DoesNotExistPattern {
            get => ResourceManager.GetString("DoesNotExistPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Door closing by time.
        /// </summary>
        public static string DoorClosingByTime {
            get => ResourceManager.GetString("DoorClosingByTime", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download completed successfully.
        /// </summary>
        public static string DownloadCompletedSuccessfully {
            get => ResourceManager.GetString("DownloadCompletedSuccessfully", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download completed with checksum error.
        /// </summary>
        public static string DownloadCompletedWithChecksumError {
            get => ResourceManager.GetString("DownloadCompletedWithChecksumError", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download display units.
        /// </summary>
        public static string DownloadDisplayUnits {
            get => ResourceManager.GetString("DownloadDisplayUnits", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download timeout.
        /// </summary>
        public static string DownloadTimeout {
            get => ResourceManager.GetString("DownloadTimeout", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dutch fire NEN 2575.
        /// </summary>
        public static string Dutch_fire_NEN_2575 {
            get => ResourceManager.GetString("Dutch_fire_NEN_2575", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EBL1284550.
        /// </summary>
        public static string EBL1284550 {
            get => ResourceManager.GetString("EBL1284550", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EBL512 G3 with main board5010.
        /// </summary>
        public static string EBL512G3WithMainBoard5010 {
            get => ResourceManager.GetString("EBL512G3WithMainBoard5010", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EBL512 G3 with main board5012.
        /// </summary>
        public static string EBL512G3WithMainBoard5012 {
            get => ResourceManager.GetString("EBL512G3WithMainBoard5012", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EBL one control panel.
        /// </summary>
        public static string EBLOneControlPanel {
            get => ResourceManager.GetString("EBLOneControlPanel", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EBL web A webserver unit with address exist already: {0}.
        /// </summary>
        public static string EBLWeb_AWebserverUnitWithAddressExistAlready {
            get => ResourceManager.GetString("EBLWeb_AWebserverUnitWithAddressExistAlready", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EBL web custom text.
        /// </summary>
        public static string EBLWeb_CustomText {
            get => ResourceManager.GetString("EBLWeb_CustomText", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event string block neutral command.
        /// </summary>
        public static string EventStringBlockNeutralCommand {
            get => ResourceManager.GetString("EventStringBlockNeutralCommand", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event string block ventilation command.
        /// </summary>
        public static string EventStringBlockVentilationCommand {
            get => ResourceManager.GetString("EventStringBlockVentilationCommand", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event string login reply.
        /// </summary>
        public static string EventStringLoginReply {
            get => ResourceManager.GetString("EventStringLoginReply", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event string logout reply.
        /// </summary>
        public static string EventStringLogoutReply {
            get => ResourceManager.GetString("EventStringLogoutReply", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event string set time command.
        /// </summary>
        public static string EventStringSetTimeCommand {
            get => ResourceManager.GetString("EventStringSetTimeCommand", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event string un block ATR command.
        /// </summary>
        public static string EventStringUnBlockATRCommand {
            get => ResourceManager.GetString("EventStringUnBlockATRCommand", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event string un block alarm devices command.
        /// </summary>
        public static string EventStringUnBlockAlarmDevicesCommand {
            get => ResourceManager.GetString("EventStringUnBlockAlarmDevicesCommand", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event string un block control command.
        /// </summary>
        public static string EventStringUnBlockControlCommand {
            get => ResourceManager.GetString("EventStringUnBlockControlCommand", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event string un block extinguisher command.
        /// </summary>
        public static string EventStringUnBlockExtinguisherCommand {
            get => ResourceManager.GetString("EventStringUnBlockExtinguisherCommand", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event string un block FTR command.
        /// </summary>
        public static string EventStringUnBlockFTRCommand {
            get => ResourceManager.GetString("EventStringUnBlockFTRCommand", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event string un block neutral command.
        /// </summary>
        public static string EventStringUnBlockNeutralCommand {
            get => ResourceManager.GetString("EventStringUnBlockNeutralCommand", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event string un block ventilation command.
        /// </summary>
        public static string EventStringUnBlockVentilationCommand {
            get => ResourceManager.GetString("EventStringUnBlockVentilationCommand", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit light.
        /// </summary>
        public static string ExitLight {
            get => ResourceManager.GetString("ExitLight", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit light MXE.
        /// </summary>
        public static string ExitLightMXE {
            get => ResourceManager.GetString("ExitLightMXE", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit light MXER.
        /// </summary>
        public static string ExitLightMXER {
            get => ResourceManager.GetString("ExitLightMXER", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expansion board address must be between.
        /// </summary>
        public static string ExpansionBoardAddressMustBeBetween {
            get => ResourceManager.GetString("ExpansionBoardAddressMustBeBetween", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expansionboards collection name.
        /// </summary>
        public static string ExpansionboardsCollectionName {
            get => ResourceManager.GetString("ExpansionboardsCollectionName", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External equipment consumption.
        /// </summary>
        public static string ExternalEquipmentConsumption {
            get => ResourceManager.GetString("ExternalEquipmentConsumption", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check box enhanced fan control.
        /// </summary>
        public static string FANCONTROL_CheckBoxEnhancedFanControl {
            get => ResourceManager.GetString("FANCONTROL_CheckBoxEnhancedFanControl", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output name re0.
        /// </summary>
        public static string FANCONTROL_OutputNameRe0 {
            get => ResourceManager.GetString("FANCONTROL_OutputNameRe0", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output name re1.
        /// </summary>
        public static string FANCONTROL_OutputNameRe1 {
            get => ResourceManager.GetString("FANCONTROL_OutputNameRe1", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tab page re0.
        /// </summary>
        public static string FANCONTROL_TabPageRe0 {
            get => ResourceManager.GetString("FANCONTROL_TabPageRe0", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tab page re1.
        /// </summary>
        public static string FANCONTROL_TabPageRe1 {
            get => ResourceManager.GetString("FANCONTROL_TabPageRe1", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EXPANSIONBOARD general.
        /// </summary>
        public static string FAULT128_EXPANSIONBOARD_General {
            get => ResourceManager.GetString("FAULT128_EXPANSIONBOARD_General", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EXPANSIONBOARD no reply.
        /// </summary>
        public static string FAULT128_EXPANSIONBOARD_NoReply {
            get => ResourceManager.GetString("FAULT128_EXPANSIONBOARD_NoReply", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EXPANSIONBOARD wrong type.
        /// </summary>
        public static string FAULT128_EXPANSIONBOARD_WrongType {
            get => ResourceManager.GetString("FAULT128_EXPANSIONBOARD_WrongType", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fault.
        /// </summary>
        public static string FAULTLISTVIEW_Fault {
            get => ResourceManager.GetString("FAULTLISTVIEW_Fault", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to State.
        /// </summary>
        public static string FAULTLISTVIEW_State {
            get => ResourceManager.GetString("FAULTLISTVIEW_State", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        public static string FAULTLISTVIEW_Time {
            get => ResourceManager.GetString("FAULTLISTVIEW_Time", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ALFA display loop unit fault pattern.
        /// </summary>
        public static string FAULT_ALFADisplayLoopUnitFaultPattern {
            get => ResourceManager.GetString("FAULT_ALFADisplayLoopUnitFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery loop unit fault pattern.
        /// </summary>
        public static string FAULT_BatteryLoopUnitFaultPattern {
            get => ResourceManager.GetString("FAULT_BatteryLoopUnitFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT 24 voltage output.
        /// </summary>
        public static string FAULT_CONTROLUNIT_24VoltageOutput {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_24VoltageOutput", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT ATR fuse fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_ATRFuseFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_ATRFuseFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT battery not connected fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_BatteryNotConnectedFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_BatteryNotConnectedFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT board1590 fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_Board1590FaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_Board1590FaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT charge fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_ChargeFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_ChargeFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT checksum program fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_ChecksumProgramFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_ChecksumProgramFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT earth fault to anod pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_EarthFaultToAnodPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_EarthFaultToAnodPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT earth fault to chatod pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_EarthFaultToChatodPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_EarthFaultToChatodPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT external fuse fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_ExternalFuseFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_ExternalFuseFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT external PWS.
        /// </summary>
        public static string FAULT_CONTROLUNIT_ExternalPWS {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_ExternalPWS", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT external power supply delayed battery fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_ExternalPowerSupplyDelayedBatteryFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_ExternalPowerSupplyDelayedBatteryFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT external power supply delayed mains fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_ExternalPowerSupplyDelayedMainsFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_ExternalPowerSupplyDelayedMainsFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT high current consumption fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_HighCurrentConsumptionFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_HighCurrentConsumptionFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT key cabinet sabotage pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_KeyCabinetSabotagePattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_KeyCabinetSabotagePattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT low battery capacity fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_LowBatteryCapacityFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_LowBatteryCapacityFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT low main PWS fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_LowMainPWSFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_LowMainPWSFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT low system voltage fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_LowSystemVoltageFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_LowSystemVoltageFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT MMICRC fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_MMICRCFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_MMICRCFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT mains fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_MainsFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_MainsFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT no connection with EBL talk fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_NoConnectionWithEBLTalkFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_NoConnectionWithEBLTalkFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT no connection with MMI fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_NoConnectionWithMMIFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_NoConnectionWithMMIFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT pool checksum fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_PoolChecksumFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_PoolChecksumFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT printer fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_PrinterFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_PrinterFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT RTCRAM fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_RTCRAMFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_RTCRAMFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT restart fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_RestartFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_RestartFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT SSDRAM fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_SSDRAMFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_SSDRAMFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT SSDROM fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_SSDROMFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_SSDROMFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CONTROLUNIT SSD sys info fault pattern.
        /// </summary>
        public static string FAULT_CONTROLUNIT_SSDSysInfoFaultPattern {
            get => ResourceManager.GetString("FAULT_CONTROLUNIT_SSDSysInfoFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Charge loop unit fault pattern.
        /// </summary>
        public static string FAULT_ChargeLoopUnitFaultPattern {
            get => ResourceManager.GetString("FAULT_ChargeLoopUnitFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control unit external PWS fault pattern: {0}, {1}.
        /// </summary>
        public static string FAULT_ControlUnitExternalPWSFaultPattern {
            get => ResourceManager.GetString("FAULT_ControlUnitExternalPWSFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DU AAU com fault.
        /// </summary>
        public static string FAULT_DU_AAUComFault {
            get => ResourceManager.GetString("FAULT_DU_AAUComFault", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DU AAU fault.
        /// </summary>
        public static string FAULT_DU_AAUFault {
            get => ResourceManager.GetString("FAULT_DU_AAUFault", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DU AAUSSD fault.
        /// </summary>
        public static string FAULT_DU_AAUSSDFault {
            get => ResourceManager.GetString("FAULT_DU_AAUSSDFault", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DU EPU com fault.
        /// </summary>
        public static string FAULT_DU_EPUComFault {
            get => ResourceManager.GetString("FAULT_DU_EPUComFault", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DU EPU fault.
        /// </summary>
        public static string FAULT_DU_EPUFault {
            get => ResourceManager.GetString("FAULT_DU_EPUFault", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DU EPUSSD fault.
        /// </summary>
        public static string FAULT_DU_EPUSSDFault {
            get => ResourceManager.GetString("FAULT_DU_EPUSSDFault", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Double address fault pattern.
        /// </summary>
        public static string FAULT_DoubleAddressFaultPattern {
            get => ResourceManager.GetString("FAULT_DoubleAddressFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Earth loop unit fault pattern.
        /// </summary>
        public static string FAULT_EarthLoopUnitFaultPattern {
            get => ResourceManager.GetString("FAULT_EarthLoopUnitFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External power supply loop unit fault pattern.
        /// </summary>
        public static string FAULT_ExternalPowerSupplyLoopUnitFaultPattern {
            get => ResourceManager.GetString("FAULT_ExternalPowerSupplyLoopUnitFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fuse loop unit fault pattern.
        /// </summary>
        public static string FAULT_FuseLoopUnitFaultPattern {
            get => ResourceManager.GetString("FAULT_FuseLoopUnitFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fuse NMAST loop fault pattern.
        /// </summary>
        public static string FAULT_FuseNMASTLoopFaultPattern {
            get => ResourceManager.GetString("FAULT_FuseNMASTLoopFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General input loop unit fault pattern.
        /// </summary>
        public static string FAULT_GeneralInputLoopUnitFaultPattern {
            get => ResourceManager.GetString("FAULT_GeneralInputLoopUnitFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General loop unit fault pattern.
        /// </summary>
        public static string FAULT_GeneralLoopUnitFaultPattern {
            get => ResourceManager.GetString("FAULT_GeneralLoopUnitFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General sensor fault pattern.
        /// </summary>
        public static string FAULT_GeneralSensorFaultPattern {
            get => ResourceManager.GetString("FAULT_GeneralSensorFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interlocking fault pattern.
        /// </summary>
        public static string FAULT_InterlockingFaultPattern {
            get => ResourceManager.GetString("FAULT_InterlockingFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal short circuit loop fault pattern.
        /// </summary>
        public static string FAULT_InternalShortCircuitLoopFaultPattern {
            get => ResourceManager.GetString("FAULT_InternalShortCircuitLoopFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Key cabinet fault pattern.
        /// </summary>
        public static string FAULT_KeyCabinetFaultPattern {
            get => ResourceManager.GetString("FAULT_KeyCabinetFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LCNMAST loop fault pattern.
        /// </summary>
        public static string FAULT_LCNMASTLoopFaultPattern {
            get => ResourceManager.GetString("FAULT_LCNMASTLoopFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Low voltage loop unit fault pattern.
        /// </summary>
        public static string FAULT_LowVoltageLoopUnitFaultPattern {
            get => ResourceManager.GetString("FAULT_LowVoltageLoopUnitFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mains loop unit fault pattern.
        /// </summary>
        public static string FAULT_MainsLoopUnitFaultPattern {
            get => ResourceManager.GetString("FAULT_MainsLoopUnitFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monitored input loop unit fault pattern: {0}, {1}.
        /// </summary>
        public static string FAULT_MonitoredInputLoopUnitFaultPattern {
            get => ResourceManager.GetString("FAULT_MonitoredInputLoopUnitFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monitored output fault pattern.
        /// </summary>
        public static string FAULT_MonitoredOutputFaultPattern {
            get => ResourceManager.GetString("FAULT_MonitoredOutputFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monitored output loop unit fault pattern.
        /// </summary>
        public static string FAULT_MonitoredOutputLoopUnitFaultPattern {
            get => ResourceManager.GetString("FAULT_MonitoredOutputLoopUnitFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple loop faults pattern.
        /// </summary>
        public static string FAULT_MultipleLoopFaultsPattern {
            get => ResourceManager.GetString("FAULT_MultipleLoopFaultsPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No reply technical number pattern.
        /// </summary>
        public static string FAULT_NoReplyTechnicalNumberPattern {
            get => ResourceManager.GetString("FAULT_NoReplyTechnicalNumberPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OCNMAST loop fault pattern.
        /// </summary>
        public static string FAULT_OCNMASTLoopFaultPattern {
            get => ResourceManager.GetString("FAULT_OCNMASTLoopFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OC 0 1 fault pattern.
        /// </summary>
        public static string FAULT_OC_0_1FaultPattern {
            get => ResourceManager.GetString("FAULT_OC_0_1FaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output loop unit fault pattern.
        /// </summary>
        public static string FAULT_OutputLoopUnitFaultPattern {
            get => ResourceManager.GetString("FAULT_OutputLoopUnitFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power out loop unit fault pattern.
        /// </summary>
        public static string FAULT_PowerOutLoopUnitFaultPattern {
            get => ResourceManager.GetString("FAULT_PowerOutLoopUnitFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restart fault pattern.
        /// </summary>
        public static string FAULT_RestartFaultPattern {
            get => ResourceManager.GetString("FAULT_RestartFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SCNMAST loop fault pattern.
        /// </summary>
        public static string FAULT_SCNMASTLoopFaultPattern {
            get => ResourceManager.GetString("FAULT_SCNMASTLoopFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SC 0 1 fault pattern.
        /// </summary>
        public static string FAULT_SC_0_1FaultPattern {
            get => ResourceManager.GetString("FAULT_SC_0_1FaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System communication fault pattern.
        /// </summary>
        public static string FAULT_SystemCommunicationFaultPattern {
            get => ResourceManager.GetString("FAULT_SystemCommunicationFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong ALFA id loop unit fault pattern.
        /// </summary>
        public static string FAULT_WrongALFAIdLoopUnitFaultPattern {
            get => ResourceManager.GetString("FAULT_WrongALFAIdLoopUnitFaultPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong type of unit tech no pattern.
        /// </summary>
        public static string FAULT_WrongTypeOfUnitTechNoPattern {
            get => ResourceManager.GetString("FAULT_WrongTypeOfUnitTechNoPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FBA plus ZT.
        /// </summary>
        public static string FBAPlusZT {
            get => ResourceManager.GetString("FBAPlusZT", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FIBSIFAM4000.
        /// </summary>
        public static string FIBSIFAM4000 {
            get => ResourceManager.GetString("FIBSIFAM4000", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to close COMX: {0}, {1}.
        /// </summary>
        public static string FailedToCloseCOMX {
            get => ResourceManager.GetString("FailedToCloseCOMX", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to open COMX: {0}, {1}.
        /// </summary>
        public static string FailedToOpenCOMX {
            get => ResourceManager.GetString("FailedToOpenCOMX", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to read from COMX5: {0}, {1}.
        /// </summary>
        public static string FailedToReadFromCOMX5 {
            get => ResourceManager.GetString("FailedToReadFromCOMX5", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to read one byte from COMX: {0}, {1}.
        /// </summary>
        public static string FailedToReadOneByteFromCOMX {
            get => ResourceManager.GetString("FailedToReadOneByteFromCOMX", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to write one byte to COMX: {0}, {1}.
        /// </summary>
        public static string FailedToWriteOneByteToCOMX {
            get => ResourceManager.GetString("FailedToWriteOneByteToCOMX", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to write to COMX: {0}, {1}.
        /// </summary>
        public static string FailedToWriteToCOMX {
            get => ResourceManager.GetString("FailedToWriteToCOMX", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fan control fan number.
        /// </summary>
        public static string FanControl_FanNumber {
            get => ResourceManager.GetString("FanControl_FanNumber", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fan control information.
        /// </summary>
        public static string FanControl_Information {
            get => ResourceManager.GetString("FanControl_Information", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fan control number.
        /// </summary>
        public static string FanControl_Number {
            get => ResourceManager.GetString("FanControl_Number", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fault pattern expansion board fault128.
        /// </summary>
        public static string FaultPatternExpansionBoardFault128 {
            get => ResourceManager.GetString("FaultPatternExpansionBoardFault128", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fault pattern expansion board input fault128.
        /// </summary>
        public static string FaultPatternExpansionBoardInputFault128 {
            get => ResourceManager.GetString("FaultPatternExpansionBoardInputFault128", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fault pattern no reply expansion board128.
        /// </summary>
        public static string FaultPatternNoReplyExpansionBoard128 {
            get => ResourceManager.GetString("FaultPatternNoReplyExpansionBoard128", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fault pattern restart fault128.
        /// </summary>
        public static string FaultPatternRestartFault128 {
            get => ResourceManager.GetString("FaultPatternRestartFault128", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fault pattern wrong type of expansion board128.
        /// </summary>
        public static string FaultPatternWrongTypeOfExpansionBoard128 {
            get => ResourceManager.GetString("FaultPatternWrongTypeOfExpansionBoard128", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fault transmitter.
        /// </summary>
        public static string FaultTransmitter {
            get => ResourceManager.GetString("FaultTransmitter", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fibre.
        /// </summary>
        public static string Fibre {
            get => ResourceManager.GetString("Fibre", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flash LED on MCP.
        /// </summary>
        public static string FlashLEDOnMCP {
            get => ResourceManager.GetString("FlashLEDOnMCP", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Floor.
        /// </summary>
        public static string Floor {
            get => ResourceManager.GetString("Floor", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form caption check loops.
        /// </summary>
        public static string FormCaptionCheckLoops {
            get => ResourceManager.GetString("FormCaptionCheckLoops", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form caption time channel interval.
        /// </summary>
        public static string FormCaption_TimeChannelInterval {
            get => ResourceManager.GetString("FormCaption_TimeChannelInterval", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title2300.
        /// </summary>
        public static string FormTitle2300 {
            get => ResourceManager.GetString("FormTitle2300", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title2304.
        /// </summary>
        public static string FormTitle2304 {
            get => ResourceManager.GetString("FormTitle2304", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title2333.
        /// </summary>
        public static string FormTitle2333 {
            get => ResourceManager.GetString("FormTitle2333", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title2340 2341.
        /// </summary>
        public static string FormTitle2340_2341 {
            get => ResourceManager.GetString("FormTitle2340_2341", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title2821.
        /// </summary>
        public static string FormTitle2821 {
            get => ResourceManager.GetString("FormTitle2821", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title3308.
        /// </summary>
        public static string FormTitle3308 {
            get => ResourceManager.GetString("FormTitle3308", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title3333.
        /// </summary>
        public static string FormTitle3333 {
            get => ResourceManager.GetString("FormTitle3333", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title3361.
        /// </summary>
        public static string FormTitle3361 {
            get => ResourceManager.GetString("FormTitle3361", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title3364.
        /// </summary>
        public static string FormTitle3364 {
            get => ResourceManager.GetString("FormTitle3364", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title3366.
        /// </summary>
        public static string FormTitle3366 {
            get => ResourceManager.GetString("FormTitle3366", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title3377.
        /// </summary>
        public static string FormTitle3377 {
            get => ResourceManager.GetString("FormTitle3377", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title3378.
        /// </summary>
        public static string FormTitle3378 {
            get => ResourceManager.GetString("FormTitle3378", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title4300 one address decision.
        /// </summary>
        public static string FormTitle4300OneAddressDecision {
            get => ResourceManager.GetString("FormTitle4300OneAddressDecision", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title4300 one address or.
        /// </summary>
        public static string FormTitle4300OneAddressOr {
            get => ResourceManager.GetString("FormTitle4300OneAddressOr", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title4300 two adresses.
        /// </summary>
        public static string FormTitle4300TwoAdresses {
            get => ResourceManager.GetString("FormTitle4300TwoAdresses", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title4370.
        /// </summary>
        public static string FormTitle4370 {
            get => ResourceManager.GetString("FormTitle4370", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title4380.
        /// </summary>
        public static string FormTitle4380 {
            get => ResourceManager.GetString("FormTitle4380", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title4433.
        /// </summary>
        public static string FormTitle4433 {
            get => ResourceManager.GetString("FormTitle4433", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title download DU software.
        /// </summary>
        public static string FormTitle_DownloadDUSoftware {
            get => ResourceManager.GetString("FormTitle_DownloadDUSoftware", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title download software.
        /// </summary>
        public static string FormTitle_DownloadSoftware {
            get => ResourceManager.GetString("FormTitle_DownloadSoftware", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form title two zone dependancy.
        /// </summary>
        public static string FormTitle_TwoZoneDependancy {
            get => ResourceManager.GetString("FormTitle_TwoZoneDependancy", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fault detection time seconds.
        /// </summary>
        public static string INSTDOC_FaultDetectionTimeSeconds {
            get => ResourceManager.GetString("INSTDOC_FaultDetectionTimeSeconds", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fault latching.
        /// </summary>
        public static string INSTDOC_FaultLatching {
            get => ResourceManager.GetString("INSTDOC_FaultLatching", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flash LED on MCP.
        /// </summary>
        public static string INSTDOC_FlashLEDOnMCP {
            get => ResourceManager.GetString("INSTDOC_FlashLEDOnMCP", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Footer row1.
        /// </summary>
        public static string INSTDOC_FooterRow1 {
            get => ResourceManager.GetString("INSTDOC_FooterRow1", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Friday.
        /// </summary>
        public static string INSTDOC_Friday {
            get => ResourceManager.GetString("INSTDOC_Friday", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fulfills EN54.
        /// </summary>
        public static string INSTDOC_FulfillsEN54 {
            get => ResourceManager.GetString("INSTDOC_FulfillsEN54", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generated by.
        /// </summary>
        public static string INSTDOC_GeneratedBy {
            get => ResourceManager.GetString("INSTDOC_GeneratedBy", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generic.
        /// </summary>
        public static string INSTDOC_Generic {
            get => ResourceManager.GetString("INSTDOC_Generic", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Global reset of fan control outputs.
        /// </summary>
        public static string INSTDOC_GlobalResetOfFanControlOutputs {
            get => ResourceManager.GetString("INSTDOC_GlobalResetOfFanControlOutputs", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Header addressable beacon units.
        /// </summary>
        public static string INSTDOC_HeaderAddressableBeaconUnits {
            get => ResourceManager.GetString("INSTDOC_HeaderAddressableBeaconUnits", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Header enhanced light indicator units.
        /// </summary>
        public static string INSTDOC_HeaderEnhancedLightIndicatorUnits {
            get => ResourceManager.GetString("INSTDOC_HeaderEnhancedLightIndicatorUnits", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Header two zone dependency.
        /// </summary>
        public static string INSTDOC_HeaderTwoZoneDependency {
            get => ResourceManager.GetString("INSTDOC_HeaderTwoZoneDependency", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Header used as MCP.
        /// </summary>
        public static string INSTDOC_HeaderUsedAsMCP {
            get => ResourceManager.GetString("INSTDOC_HeaderUsedAsMCP", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Header VAD4483 units.
        /// </summary>
        public static string INSTDOC_HeaderVAD4483Units {
            get => ResourceManager.GetString("INSTDOC_HeaderVAD4483Units", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IO3361 units.
        /// </summary>
        public static string INSTDOC_IO3361Units {
            get => ResourceManager.GetString("INSTDOC_IO3361Units", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IO4461 fan control units.
        /// </summary>
        public static string INSTDOC_IO4461FanControlUnits {
            get => ResourceManager.GetString("INSTDOC_IO4461FanControlUnits", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IO4461 units.
        /// </summary>
        public static string INSTDOC_IO4461Units {
            get => ResourceManager.GetString("INSTDOC_IO4461Units", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IO matrix boards.
        /// </summary>
        public static string INSTDOC_IOMatrixBoards {
            get => ResourceManager.GetString("INSTDOC_IOMatrixBoards", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Id.
        /// </summary>
        public static string INSTDOC_Id {
            get => ResourceManager.GetString("INSTDOC_Id", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Id name pattern: {0}, {1}.
        /// </summary>
        public static string INSTDOC_IdNamePattern {
            get => ResourceManager.GetString("INSTDOC_IdNamePattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input.
        /// </summary>
        public static string INSTDOC_Input {
            get => ResourceManager.GetString("INSTDOC_Input", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inputs.
        /// </summary>
        public static string INSTDOC_Inputs {
            get => ResourceManager.GetString("INSTDOC_Inputs", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LED test on input15.
        /// </summary>
        public static string INSTDOC_LEDTestOnInput15 {
            get => ResourceManager.GetString("INSTDOC_LEDTestOnInput15", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Latched output.
        /// </summary>
        public static string INSTDOC_LatchedOutput {
            get => ResourceManager.GetString("INSTDOC_LatchedOutput", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Latched output stop relay.
        /// </summary>
        public static string INSTDOC_LatchedOutputStopRelay {
            get => ResourceManager.GetString("INSTDOC_LatchedOutputStopRelay", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Latest download.
        /// </summary>
        public static string INSTDOC_LatestDownload {
            get => ResourceManager.GetString("INSTDOC_LatestDownload", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logic.
        /// </summary>
        public static string INSTDOC_Logic {
            get => ResourceManager.GetString("INSTDOC_Logic", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loop unit alarm point title: {0}.
        /// </summary>
        public static string INSTDOC_LoopUnitAlarmPointTitle {
            get => ResourceManager.GetString("INSTDOC_LoopUnitAlarmPointTitle", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loop unit algorithm title: {0}.
        /// </summary>
        public static string INSTDOC_LoopUnitAlgorithmTitle {
            get => ResourceManager.GetString("INSTDOC_LoopUnitAlgorithmTitle", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loop units title: {0}.
        /// </summary>
        public static string INSTDOC_LoopUnitsTitle {
            get => ResourceManager.GetString("INSTDOC_LoopUnitsTitle", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loops.
        /// </summary>
        public static string INSTDOC_Loops {
            get => ResourceManager.GetString("INSTDOC_Loops", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MIO fan control units.
        /// </summary>
        public static string INSTDOC_MIOFanControlUnits {
            get => ResourceManager.GetString("INSTDOC_MIOFanControlUnits", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Main power loss fault delay time.
        /// </summary>
        public static string INSTDOC_MainPowerLossFaultDelayTime {
            get => ResourceManager.GetString("INSTDOC_MainPowerLossFaultDelayTime", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Main title.
        /// </summary>
        public static string INSTDOC_MainTitle {
            get => ResourceManager.GetString("INSTDOC_MainTitle", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Miscellaneous.
        /// </summary>
        public static string INSTDOC_Miscellaneous {
            get => ResourceManager.GetString("INSTDOC_Miscellaneous", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monday.
        /// </summary>
        public static string INSTDOC_Monday {
            get => ResourceManager.GetString("INSTDOC_Monday", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple alarms allowedwithin same zone.
        /// </summary>
        public static string INSTDOC_MultipleAlarmsAllowedwithinSameZone {
            get => ResourceManager.GetString("INSTDOC_MultipleAlarmsAllowedwithinSameZone", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NH.
        /// </summary>
        public static string INSTDOC_NH {
            get => ResourceManager.GetString("INSTDOC_NH", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string INSTDOC_Name {
            get => ResourceManager.GetString("INSTDOC_Name", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string INSTDOC_No {
            get => ResourceManager.GetString("INSTDOC_No", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No alarm points exist in the system.
        /// </summary>
        public static string INSTDOC_NoAlarmPointsExistInTheSystem {
            get => ResourceManager.GetString("INSTDOC_NoAlarmPointsExistInTheSystem", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No fan controls.
        /// </summary>
        public static string INSTDOC_NoFanControls {
            get => ResourceManager.GetString("INSTDOC_NoFanControls", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No IO matrix boards exist in the system.
        /// </summary>
        public static string INSTDOC_NoIOMatrixBoardsExistInTheSystem {
            get => ResourceManager.GetString("INSTDOC_NoIOMatrixBoardsExistInTheSystem", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string INSTDOC_None {
            get => ResourceManager.GetString("INSTDOC_None", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not used.
        /// </summary>
        public static string INSTDOC_NotUsed {
            get => ResourceManager.GetString("INSTDOC_NotUsed", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number.
        /// </summary>
        public static string INSTDOC_Number {
            get => ResourceManager.GetString("INSTDOC_Number", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of zones.
        /// </summary>
        public static string INSTDOC_NumberOfZones {
            get => ResourceManager.GetString("INSTDOC_NumberOfZones", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Others.
        /// </summary>
        public static string INSTDOC_Others {
            get => ResourceManager.GetString("INSTDOC_Others", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output.
        /// </summary>
        public static string INSTDOC_Output {
            get => ResourceManager.GetString("INSTDOC_Output", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output signal.
        /// </summary>
        public static string INSTDOC_OutputSignal {
            get => ResourceManager.GetString("INSTDOC_OutputSignal", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output signal periods.
        /// </summary>
        public static string INSTDOC_OutputSignalPeriods {
            get => ResourceManager.GetString("INSTDOC_OutputSignalPeriods", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Period1.
        /// </summary>
        public static string INSTDOC_Period1 {
            get => ResourceManager.GetString("INSTDOC_Period1", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Period2.
        /// </summary>
        public static string INSTDOC_Period2 {
            get => ResourceManager.GetString("INSTDOC_Period2", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Period3.
        /// </summary>
        public static string INSTDOC_Period3 {
            get => ResourceManager.GetString("INSTDOC_Period3", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Period4.
        /// </summary>
        public static string INSTDOC_Period4 {
            get => ResourceManager.GetString("INSTDOC_Period4", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Period5.
        /// </summary>
        public static string INSTDOC_Period5 {
            get => ResourceManager.GetString("INSTDOC_Period5", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Property.
        /// </summary>
        public static string INSTDOC_Property {
            get => ResourceManager.GetString("INSTDOC_Property", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pulse length.
        /// </summary>
        public static string INSTDOC_PulseLength {
            get => ResourceManager.GetString("INSTDOC_PulseLength", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pulse off.
        /// </summary>
        public static string INSTDOC_PulseOff {
            get => ResourceManager.GetString("INSTDOC_PulseOff", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundant TLON.
        /// </summary>
        public static string INSTDOC_RedundantTLON {
            get => ResourceManager.GetString("INSTDOC_RedundantTLON", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset all alarms.
        /// </summary>
        public static string INSTDOC_ResetAllAlarms {
            get => ResourceManager.GetString("INSTDOC_ResetAllAlarms", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saturday.
        /// </summary>
        public static string INSTDOC_Saturday {
            get => ResourceManager.GetString("INSTDOC_Saturday", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selective alarm presentation header.
        /// </summary>
        public static string INSTDOC_SelectiveAlarmPresentationHeader {
            get => ResourceManager.GetString("INSTDOC_SelectiveAlarmPresentationHeader", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selective alarm presentation label: {0}.
        /// </summary>
        public static string INSTDOC_SelectiveAlarmPresentationLabel {
            get => ResourceManager.GetString("INSTDOC_SelectiveAlarmPresentationLabel", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Silence buzzer by door switch.
        /// </summary>
        public static string INSTDOC_SilenceBuzzerByDoorSwitch {
            get => ResourceManager.GetString("INSTDOC_SilenceBuzzerByDoorSwitch", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Silence switch disables alarm devices.
        /// </summary>
        public static string INSTDOC_SilenceSwitchDisablesAlarmDevices {
            get => ResourceManager.GetString("INSTDOC_SilenceSwitchDisablesAlarmDevices", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summary.
        /// </summary>
        public static string INSTDOC_Summary {
            get => ResourceManager.GetString("INSTDOC_Summary", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sunday.
        /// </summary>
        public static string INSTDOC_Sunday {
            get => ResourceManager.GetString("INSTDOC_Sunday", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supervised.
        /// </summary>
        public static string INSTDOC_Supervised {
            get => ResourceManager.GetString("INSTDOC_Supervised", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supervised output.
        /// </summary>
        public static string INSTDOC_SupervisedOutput {
            get => ResourceManager.GetString("INSTDOC_SupervisedOutput", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System.
        /// </summary>
        public static string INSTDOC_System {
            get => ResourceManager.GetString("INSTDOC_System", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table header4400 alarm point information.
        /// </summary>
        public static string INSTDOC_TableHeader4400AlarmPointInformation {
            get => ResourceManager.GetString("INSTDOC_TableHeader4400AlarmPointInformation", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table header aspect lazeer: {0}, {1}, {2}, {3}.
        /// </summary>
        public static string INSTDOC_TableHeaderAspectLazeer {
            get => ResourceManager.GetString("INSTDOC_TableHeaderAspectLazeer", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table header loop unit alarm point information.
        /// </summary>
        public static string INSTDOC_TableHeaderLoopUnitAlarmPointInformation {
            get => ResourceManager.GetString("INSTDOC_TableHeaderLoopUnitAlarmPointInformation", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text ext timechannel ext fault.
        /// </summary>
        public static string INSTDOC_TextExtTimechannelExtFault {
            get => ResourceManager.GetString("INSTDOC_TextExtTimechannelExtFault", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thursday.
        /// </summary>
        public static string INSTDOC_Thursday {
            get => ResourceManager.GetString("INSTDOC_Thursday", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time channels.
        /// </summary>
        public static string INSTDOC_TimeChannels {
            get => ResourceManager.GetString("INSTDOC_TimeChannels", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tuesday.
        /// </summary>
        public static string INSTDOC_Tuesday {
            get => ResourceManager.GetString("INSTDOC_Tuesday", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Two unit dependent.
        /// </summary>
        public static string INSTDOC_TwoUnitDependent {
            get => ResourceManager.GetString("INSTDOC_TwoUnitDependent", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string INSTDOC_Type {
            get => ResourceManager.GetString("INSTDOC_Type", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use automatic disablement.
        /// </summary>
        public static string INSTDOC_UseAutomaticDisablement {
            get => ResourceManager.GetString("INSTDOC_UseAutomaticDisablement", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use daylight saving.
        /// </summary>
        public static string INSTDOC_UseDaylightSaving {
            get => ResourceManager.GetString("INSTDOC_UseDaylightSaving", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use EN54 2 menu during fire alarm.
        /// </summary>
        public static string INSTDOC_UseEN54_2MenuDuringFireAlarm {
            get => ResourceManager.GetString("INSTDOC_UseEN54_2MenuDuringFireAlarm", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use enhanced disablement.
        /// </summary>
        public static string INSTDOC_UseEnhancedDisablement {
            get => ResourceManager.GetString("INSTDOC_UseEnhancedDisablement", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use point alarm presentation.
        /// </summary>
        public static string INSTDOC_UsePointAlarmPresentation {
            get => ResourceManager.GetString("INSTDOC_UsePointAlarmPresentation", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use prewarning.
        /// </summary>
        public static string INSTDOC_UsePrewarning {
            get => ResourceManager.GetString("INSTDOC_UsePrewarning", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User definable text.
        /// </summary>
        public static string INSTDOC_UserDefinableText {
            get => ResourceManager.GetString("INSTDOC_UserDefinableText", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string INSTDOC_Value {
            get => ResourceManager.GetString("INSTDOC_Value", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wednesday.
        /// </summary>
        public static string INSTDOC_Wednesday {
            get => ResourceManager.GetString("INSTDOC_Wednesday", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Win8000 installation document.
        /// </summary>
        public static string INSTDOC_Win8000InstallationDocument {
            get => ResourceManager.GetString("INSTDOC_Win8000InstallationDocument", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wireless LAAU units.
        /// </summary>
        public static string INSTDOC_WirelessLAAUUnits {
            get => ResourceManager.GetString("INSTDOC_WirelessLAAUUnits", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string INSTDOC_Yes {
            get => ResourceManager.GetString("INSTDOC_Yes", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zone address: {0}, {1}, {2}, {3}, {4}.
        /// </summary>
        public static string INSTDOC_ZoneAddress {
            get => ResourceManager.GetString("INSTDOC_ZoneAddress", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zone addresses.
        /// </summary>
        public static string INSTDOC_ZoneAddresses {
            get => ResourceManager.GetString("INSTDOC_ZoneAddresses", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zone control.
        /// </summary>
        public static string INSTDOC_ZoneControl {
            get => ResourceManager.GetString("INSTDOC_ZoneControl", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zone X: {0}.
        /// </summary>
        public static string INSTDOC_ZoneX {
            get => ResourceManager.GetString("INSTDOC_ZoneX", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Collection name.
        /// </summary>
        public static string IOMATRIX_CollectionName {
            get => ResourceManager.GetString("IOMATRIX_CollectionName", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IO matrix board id must be between.
        /// </summary>
        public static string IOMatrixBoardIdMustBeBetween {
            get => ResourceManager.GetString("IOMatrixBoardIdMustBeBetween", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IO matrix LED test on input.
        /// </summary>
        public static string IOMatrix_LEDTestOnInput {
            get => ResourceManager.GetString("IOMatrix_LEDTestOnInput", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IO matrix type fan control.
        /// </summary>
        public static string IOMatrix_TypeFanControl {
            get => ResourceManager.GetString("IOMatrix_TypeFanControl", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IO matrix type generic.
        /// </summary>
        public static string IOMatrix_TypeGeneric {
            get => ResourceManager.GetString("IOMatrix_TypeGeneric", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IO matrix type of board.
        /// </summary>
        public static string IOMatrix_TypeOfBoard {
            get => ResourceManager.GetString("IOMatrix_TypeOfBoard", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IO matrix type zone control.
        /// </summary>
        public static string IOMatrix_TypeZoneControl {
            get => ResourceManager.GetString("IOMatrix_TypeZoneControl", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interlocking buzzer.
        /// </summary>
        public static string InterlockingBuzzer {
            get => ResourceManager.GetString("InterlockingBuzzer", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interlocking combination exist already: {0}, {1}.
        /// </summary>
        public static string InterlockingCombinationExistAlready {
            get => ResourceManager.GetString("InterlockingCombinationExistAlready", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interlocking combinations.
        /// </summary>
        public static string InterlockingCombinations {
            get => ResourceManager.GetString("InterlockingCombinations", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interlocking fault detection time.
        /// </summary>
        public static string InterlockingFaultDetectionTime {
            get => ResourceManager.GetString("InterlockingFaultDetectionTime", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interlocking latched output.
        /// </summary>
        public static string InterlockingLatchedOutput {
            get => ResourceManager.GetString("InterlockingLatchedOutput", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal consumption.
        /// </summary>
        public static string InternalConsumption {
            get => ResourceManager.GetString("InternalConsumption", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Investigation period.
        /// </summary>
        public static string InvestigationPeriod {
            get => ResourceManager.GetString("InvestigationPeriod", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Investigation time.
        /// </summary>
        public static string InvestigationTime {
            get => ResourceManager.GetString("InvestigationTime", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to German.
        /// </summary>
        public static string LANGUAGE_German {
            get => ResourceManager.GetString("LANGUAGE_German", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spanish.
        /// </summary>
        public static string LANGUAGE_Spanish {
            get => ResourceManager.GetString("LANGUAGE_Spanish", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LED output X pattern: {0}.
        /// </summary>
        public static string LEDOutputXPattern {
            get => ResourceManager.GetString("LEDOutputXPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm log.
        /// </summary>
        public static string LOG_AlarmLog {
            get => ResourceManager.GetString("LOG_AlarmLog", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General log.
        /// </summary>
        public static string LOG_GeneralLog {
            get => ResourceManager.GetString("LOG_GeneralLog", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interlocking log.
        /// </summary>
        public static string LOG_InterlockingLog {
            get => ResourceManager.GetString("LOG_InterlockingLog", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LED test activated pattern: {0}.
        /// </summary>
        public static string LOG_LEDTestActivatedPattern {
            get => ResourceManager.GetString("LOG_LEDTestActivatedPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LED test de activated pattern: {0}.
        /// </summary>
        public static string LOG_LEDTestDeActivatedPattern {
            get => ResourceManager.GetString("LOG_LEDTestDeActivatedPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LED test log.
        /// </summary>
        public static string LOG_LEDTestLog {
            get => ResourceManager.GetString("LOG_LEDTestLog", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label control unit.
        /// </summary>
        public static string LabelControlUnit {
            get => ResourceManager.GetString("LabelControlUnit", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label fire door closing.
        /// </summary>
        public static string LabelFireDoorClosing {
            get => ResourceManager.GetString("LabelFireDoorClosing", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label number of alarm points.
        /// </summary>
        public static string LabelNumberOfAlarmPoints {
            get => ResourceManager.GetString("LabelNumberOfAlarmPoints", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label printing bottom margin.
        /// </summary>
        public static string LabelPrintingBottomMargin {
            get => ResourceManager.GetString("LabelPrintingBottomMargin", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label printing font.
        /// </summary>
        public static string LabelPrintingFont {
            get => ResourceManager.GetString("LabelPrintingFont", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label printing label height.
        /// </summary>
        public static string LabelPrintingLabelHeight {
            get => ResourceManager.GetString("LabelPrintingLabelHeight", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label printing label space.
        /// </summary>
        public static string LabelPrintingLabelSpace {
            get => ResourceManager.GetString("LabelPrintingLabelSpace", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label printing label width.
        /// </summary>
        public static string LabelPrintingLabelWidth {
            get => ResourceManager.GetString("LabelPrintingLabelWidth", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label printing left margin.
        /// </summary>
        public static string LabelPrintingLeftMargin {
            get => ResourceManager.GetString("LabelPrintingLeftMargin", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label printing MARK0 sheet.
        /// </summary>
        public static string LabelPrintingMARK0Sheet {
            get => ResourceManager.GetString("LabelPrintingMARK0Sheet", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label printing physical bottom greater.
        /// </summary>
        public static string LabelPrintingPhysicalBottomGreater {
            get => ResourceManager.GetString("LabelPrintingPhysicalBottomGreater", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label printing physical left greater.
        /// </summary>
        public static string LabelPrintingPhysicalLeftGreater {
            get => ResourceManager.GetString("LabelPrintingPhysicalLeftGreater", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label printing physical right greater.
        /// </summary>
        public static string LabelPrintingPhysicalRightGreater {
            get => ResourceManager.GetString("LabelPrintingPhysicalRightGreater", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label printing physical top greater.
        /// </summary>
        public static string LabelPrintingPhysicalTopGreater {
            get => ResourceManager.GetString("LabelPrintingPhysicalTopGreater", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label printing right margin.
        /// </summary>
        public static string LabelPrintingRightMargin {
            get => ResourceManager.GetString("LabelPrintingRightMargin", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label printing sample zone address.
        /// </summary>
        public static string LabelPrintingSampleZoneAddress {
            get => ResourceManager.GetString("LabelPrintingSampleZoneAddress", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label printing select zone address range.
        /// </summary>
        public static string LabelPrintingSelectZoneAddressRange {
            get => ResourceManager.GetString("LabelPrintingSelectZoneAddressRange", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label printing set as default.
        /// </summary>
        public static string LabelPrintingSetAsDefault {
            get => ResourceManager.GetString("LabelPrintingSetAsDefault", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label printing sizes in tenth of millimeters.
        /// </summary>
        public static string LabelPrintingSizesInTenthOfMillimeters {
            get => ResourceManager.GetString("LabelPrintingSizesInTenthOfMillimeters", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label printing top margin.
        /// </summary>
        public static string LabelPrintingTopMargin {
            get => ResourceManager.GetString("LabelPrintingTopMargin", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label set number of alarm points.
        /// </summary>
        public static string LabelSetNumberOfAlarmPoints {
            get => ResourceManager.GetString("LabelSetNumberOfAlarmPoints", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label status.
        /// </summary>
        public static string LabelStatus {
            get => ResourceManager.GetString("LabelStatus", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language english.
        /// </summary>
        public static string LanguageEnglish {
            get => ResourceManager.GetString("LanguageEnglish", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language swedish.
        /// </summary>
        public static string LanguageSwedish {
            get => ResourceManager.GetString("LanguageSwedish", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Latch faults.
        /// </summary>
        public static string LatchFaults {
            get => ResourceManager.GetString("LatchFaults", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Latched.
        /// </summary>
        public static string Latched {
            get => ResourceManager.GetString("Latched", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line.
        /// </summary>
        public static string Line {
            get => ResourceManager.GetString("Line", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location is different.
        /// </summary>
        public static string LocationIsDifferent {
            get => ResourceManager.GetString("LocationIsDifferent", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loop unit address exist already.
        /// </summary>
        public static string LoopUnitAddressExistAlready {
            get => ResourceManager.GetString("LoopUnitAddressExistAlready", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loop unit address must be between: {0}, {1}.
        /// </summary>
        public static string LoopUnitAddressMustBeBetween {
            get => ResourceManager.GetString("LoopUnitAddressMustBeBetween", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calendar has X entries.
        /// </summary>
        public static string OUTLOOK_CalendarHasXEntries {
            get => ResourceManager.GetString("OUTLOOK_CalendarHasXEntries", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import all calendar entries.
        /// </summary>
        public static string OUTLOOK_ImportAllCalendarEntries {
            get => ResourceManager.GetString("OUTLOOK_ImportAllCalendarEntries", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import empty category.
        /// </summary>
        public static string OUTLOOK_ImportEmptyCategory {
            get => ResourceManager.GetString("OUTLOOK_ImportEmptyCategory", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press and hold ctrl to select multiple categories.
        /// </summary>
        public static string OUTLOOK_PressAndHoldCtrlToSelectMultipleCategories {
            get => ResourceManager.GetString("OUTLOOK_PressAndHoldCtrlToSelectMultipleCategories", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select outlook catetories to import.
        /// </summary>
        public static string OUTLOOK_SelectOutlookCatetoriesToImport {
            get => ResourceManager.GetString("OUTLOOK_SelectOutlookCatetoriesToImport", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intermittent.
        /// </summary>
        public static string OUTPUTSIGNALPERIOD_Intermittent {
            get => ResourceManager.GetString("OUTPUTSIGNALPERIOD_Intermittent", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intermittent delayed activation.
        /// </summary>
        public static string OUTPUTSIGNALPERIOD_IntermittentDelayedActivation {
            get => ResourceManager.GetString("OUTPUTSIGNALPERIOD_IntermittentDelayedActivation", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pulse.
        /// </summary>
        public static string OUTPUTSIGNALPERIOD_Pulse {
            get => ResourceManager.GetString("OUTPUTSIGNALPERIOD_Pulse", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pulse delayed activation.
        /// </summary>
        public static string OUTPUTSIGNALPERIOD_PulseDelayedActivation {
            get => ResourceManager.GetString("OUTPUTSIGNALPERIOD_PulseDelayedActivation", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Steady.
        /// </summary>
        public static string OUTPUTSIGNALPERIOD_Steady {
            get => ResourceManager.GetString("OUTPUTSIGNALPERIOD_Steady", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Steady delayed activation.
        /// </summary>
        public static string OUTPUTSIGNALPERIOD_SteadyDelayedActivation {
            get => ResourceManager.GetString("OUTPUTSIGNALPERIOD_SteadyDelayedActivation", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Steady delayed de activation.
        /// </summary>
        public static string OUTPUTSIGNALPERIOD_SteadyDelayedDeActivation {
            get => ResourceManager.GetString("OUTPUTSIGNALPERIOD_SteadyDelayedDeActivation", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm devices.
        /// </summary>
        public static string OUTPUTTYPE_AlarmDevices {
            get => ResourceManager.GetString("OUTPUTTYPE_AlarmDevices", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control.
        /// </summary>
        public static string OUTPUTTYPE_Control {
            get => ResourceManager.GetString("OUTPUTTYPE_Control", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control neutral.
        /// </summary>
        public static string OUTPUTTYPE_ControlNeutral {
            get => ResourceManager.GetString("OUTPUTTYPE_ControlNeutral", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extinguishing.
        /// </summary>
        public static string OUTPUTTYPE_Extinguishing {
            get => ResourceManager.GetString("OUTPUTTYPE_Extinguishing", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fire ventilation.
        /// </summary>
        public static string OUTPUTTYPE_FireVentilation {
            get => ResourceManager.GetString("OUTPUTTYPE_FireVentilation", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interlocking.
        /// </summary>
        public static string OUTPUTTYPE_Interlocking {
            get => ResourceManager.GetString("OUTPUTTYPE_Interlocking", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Routing equipment.
        /// </summary>
        public static string OUTPUTTYPE_RoutingEquipment {
            get => ResourceManager.GetString("OUTPUTTYPE_RoutingEquipment", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checkbox latched.
        /// </summary>
        public static string OUTPUT_CheckboxLatched {
            get => ResourceManager.GetString("OUTPUT_CheckboxLatched", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checkbox supervised.
        /// </summary>
        public static string OUTPUT_CheckboxSupervised {
            get => ResourceManager.GetString("OUTPUT_CheckboxSupervised", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to High priority output.
        /// </summary>
        public static string OUTPUT_HighPriorityOutput {
            get => ResourceManager.GetString("OUTPUT_HighPriorityOutput", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Low priority output.
        /// </summary>
        public static string OUTPUT_LowPriorityOutput {
            get => ResourceManager.GetString("OUTPUT_LowPriorityOutput", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medium priority output.
        /// </summary>
        public static string OUTPUT_MediumPriorityOutput {
            get => ResourceManager.GetString("OUTPUT_MediumPriorityOutput", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normally closed.
        /// </summary>
        public static string OUTPUT_NormallyClosed {
            get => ResourceManager.GetString("OUTPUT_NormallyClosed", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normally high resistance.
        /// </summary>
        public static string OUTPUT_NormallyHighResistance {
            get => ResourceManager.GetString("OUTPUT_NormallyHighResistance", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normally low resistance.
        /// </summary>
        public static string OUTPUT_NormallyLowResistance {
            get => ResourceManager.GetString("OUTPUT_NormallyLowResistance", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normally open.
        /// </summary>
        public static string OUTPUT_NormallyOpen {
            get => ResourceManager.GetString("OUTPUT_NormallyOpen", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number.
        /// </summary>
        public static string OUTPUT_Number {
            get => ResourceManager.GetString("OUTPUT_Number", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radio button normally high.
        /// </summary>
        public static string OUTPUT_RadioButtonNormallyHigh {
            get => ResourceManager.GetString("OUTPUT_RadioButtonNormallyHigh", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radio button normally low.
        /// </summary>
        public static string OUTPUT_RadioButtonNormallyLow {
            get => ResourceManager.GetString("OUTPUT_RadioButtonNormallyLow", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radio button normally running.
        /// </summary>
        public static string OUTPUT_RadioButtonNormallyRunning {
            get => ResourceManager.GetString("OUTPUT_RadioButtonNormallyRunning", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radio button normally stopped.
        /// </summary>
        public static string OUTPUT_RadioButtonNormallyStopped {
            get => ResourceManager.GetString("OUTPUT_RadioButtonNormallyStopped", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Signal period.
        /// </summary>
        public static string OUTPUT_SignalPeriod {
            get => ResourceManager.GetString("OUTPUT_SignalPeriod", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origin EBL128.
        /// </summary>
        public static string OriginEBL128 {
            get => ResourceManager.GetString("OriginEBL128", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origin EBL512.
        /// </summary>
        public static string OriginEBL512 {
            get => ResourceManager.GetString("OriginEBL512", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origin EBL8000.
        /// </summary>
        public static string OriginEBL8000 {
            get => ResourceManager.GetString("OriginEBL8000", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origin EBLG3.
        /// </summary>
        public static string OriginEBLG3 {
            get => ResourceManager.GetString("OriginEBLG3", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origin WEB128.
        /// </summary>
        public static string OriginWEB128 {
            get => ResourceManager.GetString("OriginWEB128", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origin WEB512.
        /// </summary>
        public static string OriginWEB512 {
            get => ResourceManager.GetString("OriginWEB512", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origin WEB8000.
        /// </summary>
        public static string OriginWEB8000 {
            get => ResourceManager.GetString("OriginWEB8000", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origin WEBG3.
        /// </summary>
        public static string OriginWEBG3 {
            get => ResourceManager.GetString("OriginWEBG3", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origin WIN128.
        /// </summary>
        public static string OriginWIN128 {
            get => ResourceManager.GetString("OriginWIN128", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origin WIN512.
        /// </summary>
        public static string OriginWIN512 {
            get => ResourceManager.GetString("OriginWIN512", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origin WIN8000.
        /// </summary>
        public static string OriginWIN8000 {
            get => ResourceManager.GetString("OriginWIN8000", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origin WING3.
        /// </summary>
        public static string OriginWING3 {
            get => ResourceManager.GetString("OriginWING3", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output24 V external equipment: {0}.
        /// </summary>
        public static string Output24VExternalEquipment {
            get => ResourceManager.GetString("Output24VExternalEquipment", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output24 V routing equipment: {0}.
        /// </summary>
        public static string Output24VRoutingEquipment {
            get => ResourceManager.GetString("Output24VRoutingEquipment", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output buffer full pattern: {0}.
        /// </summary>
        public static string OutputBufferFullPattern {
            get => ResourceManager.GetString("OutputBufferFullPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output for test: {0}.
        /// </summary>
        public static string OutputForTest {
            get => ResourceManager.GetString("OutputForTest", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output group.
        /// </summary>
        public static string OutputGroup {
            get => ResourceManager.GetString("OutputGroup", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output groups.
        /// </summary>
        public static string OutputGroups {
            get => ResourceManager.GetString("OutputGroups", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output signal period deactivation time.
        /// </summary>
        public static string OutputSignalPeriodDeactivationTime {
            get => ResourceManager.GetString("OutputSignalPeriodDeactivationTime", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output signal values between0 and255.
        /// </summary>
        public static string OutputSignalValuesBetween0And255 {
            get => ResourceManager.GetString("OutputSignalValuesBetween0And255", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output X pattern: {0}.
        /// </summary>
        public static string OutputXPattern {
            get => ResourceManager.GetString("OutputXPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Even.
        /// </summary>
        public static string PARITY_Even {
            get => ResourceManager.GetString("PARITY_Even", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark.
        /// </summary>
        public static string PARITY_Mark {
            get => ResourceManager.GetString("PARITY_Mark", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string PARITY_None {
            get => ResourceManager.GetString("PARITY_None", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Odd.
        /// </summary>
        public static string PARITY_Odd {
            get => ResourceManager.GetString("PARITY_Odd", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Space.
        /// </summary>
        public static string PARITY_Space {
            get => ResourceManager.GetString("PARITY_Space", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PBSM.
        /// </summary>
        public static string PBSM {
            get => ResourceManager.GetString("PBSM", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password has illegal characters for web access: {0}.
        /// </summary>
        public static string PasswordHasIllegalCharactersForWebAccess {
            get => ResourceManager.GetString("PasswordHasIllegalCharactersForWebAccess", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password has illegal format for user X: {0}.
        /// </summary>
        public static string PasswordHasIllegalFormatForUserX {
            get => ResourceManager.GetString("PasswordHasIllegalFormatForUserX", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printer.
        /// </summary>
        public static string Printer {
            get => ResourceManager.GetString("Printer", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printer is mounted.
        /// </summary>
        public static string PrinterIsMounted {
            get => ResourceManager.GetString("PrinterIsMounted", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Production SSD fault.
        /// </summary>
        public static string ProductionSSDFault {
            get => ResourceManager.GetString("ProductionSSDFault", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program error prompt.
        /// </summary>
        public static string ProgramErrorPrompt {
            get => ResourceManager.GetString("ProgramErrorPrompt", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Properties.
        /// </summary>
        public static string Properties {
            get => ResourceManager.GetString("Properties", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radio button label consecutive control units.
        /// </summary>
        public static string RadioButtonLabelConsecutiveControlUnits {
            get => ResourceManager.GetString("RadioButtonLabelConsecutiveControlUnits", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radio button label key cabinet.
        /// </summary>
        public static string RadioButtonLabelKeyCabinet {
            get => ResourceManager.GetString("RadioButtonLabelKeyCabinet", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recurring.
        /// </summary>
        public static string Recurring {
            get => ResourceManager.GetString("Recurring", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundant TLON.
        /// </summary>
        public static string RedundantTLON {
            get => ResourceManager.GetString("RedundantTLON", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Region.
        /// </summary>
        public static string Region {
            get => ResourceManager.GetString("Region", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relay output X pattern: {0}.
        /// </summary>
        public static string RelayOutputXPattern {
            get => ResourceManager.GetString("RelayOutputXPattern", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relay outputs.
        /// </summary>
        public static string RelayOutputs {
            get => ResourceManager.GetString("RelayOutputs", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap (no image data in the repository: null).
        /// </summary>
        public static System.Drawing.Bitmap PNG_22x22_FanControl2 {
            get => (System.Drawing.Bitmap)ResourceManager.GetObject("PNG_22x22_FanControl2", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap (no image data in the repository: null).
        /// </summary>
        public static System.Drawing.Bitmap PNG_22x22_MultiPurposeSwitch {
            get => (System.Drawing.Bitmap)ResourceManager.GetObject("PNG_22x22_MultiPurposeSwitch", resourceCulture);
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap (no image data in the repository: null).
        /// </summary>
        public static System.Drawing.Bitmap PNG_22x22_VoiceEvacuation {
            get => (System.Drawing.Bitmap)ResourceManager.GetObject("PNG_22x22_VoiceEvacuation", resourceCulture);
        }
    }
}
