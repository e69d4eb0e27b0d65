namespace BRARINIA.ZENRELIA {
    public partial class Resources {

        public static string ToolTipInterlockings {
            get {
                return ResourceManager.GetString("ToolTipInterlockings", resourceCulture);
            }
        }

        public static string ToolTipNewFile {
            get {
                return ResourceManager.GetString("ToolTipNewFile", resourceCulture);
            }
        }

        public static string ToolTipOpenDoors {
            get {
                return ResourceManager.GetString("ToolTipOpenDoors", resourceCulture);
            }
        }

        public static string ToolTipOpenFile {
            get {
                return ResourceManager.GetString("ToolTipOpenFile", resourceCulture);
            }
        }

        public static string ToolTipPrint {
            get {
                return ResourceManager.GetString("ToolTipPrint", resourceCulture);
            }
        }

        public static string ToolTipSaveFile {
            get {
                return ResourceManager.GetString("ToolTipSaveFile", resourceCulture);
            }
        }

        public static string ToolTipServiceSignals {
            get {
                return ResourceManager.GetString("ToolTipServiceSignals", resourceCulture);
            }
        }

        public static string ToolTipSynchronize {
            get {
                return ResourceManager.GetString("ToolTipSynchronize", resourceCulture);
            }
        }

        public static string ToolTipTechnicalWarnings {
            get {
                return ResourceManager.GetString("ToolTipTechnicalWarnings", resourceCulture);
            }
        }

        public static string ToolTipTwoZoneDependencies {
            get {
                return ResourceManager.GetString("ToolTipTwoZoneDependencies", resourceCulture);
            }
        }

        public static string TooMany3361And3364 {
            get {
                return ResourceManager.GetString("TooMany3361And3364", resourceCulture);
            }
        }

        public static string TooMany3364And4464 {
            get {
                return ResourceManager.GetString("TooMany3364And4464", resourceCulture);
            }
        }

        public static string TooManyLoopUnits {
            get {
                return ResourceManager.GetString("TooManyLoopUnits", resourceCulture);
            }
        }

        public static string TooManyLoopUnitsOnControlUnit {
            get {
                return ResourceManager.GetString("TooManyLoopUnitsOnControlUnit", resourceCulture);
            }
        }

        public static string TooManyMLARUnits {
            get {
                return ResourceManager.GetString("TooManyMLARUnits", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap TopRightLogo {
            get {
                object obj = ResourceManager.GetObject("TopRightLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TopRightLogo2 {
            get {
                object obj = ResourceManager.GetObject("TopRightLogo2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }

        public static string TotalRequiredBatteryCapacity {
            get {
                return ResourceManager.GetString("TotalRequiredBatteryCapacity", resourceCulture);
            }
        }

        public static string Transmitters {
            get {
                return ResourceManager.GetString("Transmitters", resourceCulture);
            }
        }

        public static string TreeControlLabelZonesAndAlarmPointsToolTip {
            get {
                return ResourceManager.GetString("TreeControlLabelZonesAndAlarmPointsToolTip", resourceCulture);
            }
        }

        public static string TwoFAConfirmationCode {
            get {
                return ResourceManager.GetString("TwoFAConfirmationCode", resourceCulture);
            }
        }

        public static string TwoFAFail {
            get {
                return ResourceManager.GetString("TwoFAFail", resourceCulture);
            }
        }

        public static string TwoUnitDependentTimeChannel {
            get {
                return ResourceManager.GetString("TwoUnitDependentTimeChannel", resourceCulture);
            }
        }

        public static string TwoZoneDependencyGroupHasOnlyOneZone {
            get {
                return ResourceManager.GetString("TwoZoneDependencyGroupHasOnlyOneZone", resourceCulture);
            }
        }

        public static string TwoZoneDependentZoneDoesNotExist {
            get {
                return ResourceManager.GetString("TwoZoneDependentZoneDoesNotExist", resourceCulture);
            }
        }

        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }

        public static string TypeOfNetwork {
            get {
                return ResourceManager.GetString("TypeOfNetwork", resourceCulture);
            }
        }

        public static string UnhandledExceptionText {
            get {
                return ResourceManager.GetString("UnhandledExceptionText", resourceCulture);
            }
        }

        public static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }

        public static string UnknownErrorOnCOMX {
            get {
                return ResourceManager.GetString("UnknownErrorOnCOMX", resourceCulture);
            }
        }

        public static string UnknownFileVersion {
            get {
                return ResourceManager.GetString("UnknownFileVersion", resourceCulture);
            }
        }

        public static string UnknownFileVersion128 {
            get {
                return ResourceManager.GetString("UnknownFileVersion128", resourceCulture);
            }
        }

        public static string UnknownTypeOfLoopUnit {
            get {
                return ResourceManager.GetString("UnknownTypeOfLoopUnit", resourceCulture);
            }
        }

        public static string UpgradeOfNumberOfAlarmPointsFailed {
            get {
                return ResourceManager.GetString("UpgradeOfNumberOfAlarmPointsFailed", resourceCulture);
            }
        }

        public static string UPLOAD_AbortedByUser {
            get {
                return ResourceManager.GetString("UPLOAD_AbortedByUser", resourceCulture);
            }
        }

        public static string UPLOAD_CompletedChecksumError {
            get {
                return ResourceManager.GetString("UPLOAD_CompletedChecksumError", resourceCulture);
            }
        }

        public static string UPLOAD_CompletedSuccessfully {
            get {
                return ResourceManager.GetString("UPLOAD_CompletedSuccessfully", resourceCulture);
            }
        }

        public static string UPLOAD_EBLWeb_Backup_Failed {
            get {
                return ResourceManager.GetString("UPLOAD_EBLWeb_Backup_Failed", resourceCulture);
            }
        }

        public static string UPLOAD_Started {
            get {
                return ResourceManager.GetString("UPLOAD_Started", resourceCulture);
            }
        }

        public static string UPLOAD_Timeout {
            get {
                return ResourceManager.GetString("UPLOAD_Timeout", resourceCulture);
            }
        }

        public static string UploadCompletedWithErrors {
            get {
                return ResourceManager.GetString("UploadCompletedWithErrors", resourceCulture);
            }
        }

        public static string UploadFromControlUnitXCompleted {
            get {
                return ResourceManager.GetString("UploadFromControlUnitXCompleted", resourceCulture);
            }
        }

        public static string UploadFromControlUnitXFailed {
            get {
                return ResourceManager.GetString("UploadFromControlUnitXFailed", resourceCulture);
            }
        }

        public static string UploadingFromControlUnitX {
            get {
                return ResourceManager.GetString("UploadingFromControlUnitX", resourceCulture);
            }
        }

        public static string USBDevice {
            get {
                return ResourceManager.GetString("USBDevice", resourceCulture);
            }
        }

        public static string UseDaylaightSaving {
            get {
                return ResourceManager.GetString("UseDaylaightSaving", resourceCulture);
            }
        }

        public static string UsedForFireDoorClosing {
            get {
                return ResourceManager.GetString("UsedForFireDoorClosing", resourceCulture);
            }
        }

        public static string UseOfExternalLEDsOnTheLoop {
            get {
                return ResourceManager.GetString("UseOfExternalLEDsOnTheLoop", resourceCulture);
            }
        }

        public static string UsePrewarning {
            get {
                return ResourceManager.GetString("UsePrewarning", resourceCulture);
            }
        }

        public static string UserDataFormTitle {
            get {
                return ResourceManager.GetString("UserDataFormTitle", resourceCulture);
            }
        }

        public static string UserDefinableText {
            get {
                return ResourceManager.GetString("UserDefinableText", resourceCulture);
            }
        }

        public static string UserdefinedPattern {
            get {
                return ResourceManager.GetString("UserdefinedPattern", resourceCulture);
            }
        }

        public static string UserError_PleaseEnterANameForTheExternalTimeChannel {
            get {
                return ResourceManager.GetString("UserError_PleaseEnterANameForTheExternalTimeChannel", resourceCulture);
            }
        }

        public static string UserError_PleaseEnterATextForTheExternalFault {
            get {
                return ResourceManager.GetString("UserError_PleaseEnterATextForTheExternalFault", resourceCulture);
            }
        }

        public static string UserError_PleaseEnterATextForTheTechnicalWarning {
            get {
                return ResourceManager.GetString("UserError_PleaseEnterATextForTheTechnicalWarning", resourceCulture);
            }
        }

        public static string UserError_SumOfGenericAndZoneIsMaxTwo {
            get {
                return ResourceManager.GetString("UserError_SumOfGenericAndZoneIsMaxTwo", resourceCulture);
            }
        }

        public static string UserErrorPrompt {
            get {
                return ResourceManager.GetString("UserErrorPrompt", resourceCulture);
            }
        }

        public static string UserId {
            get {
                return ResourceManager.GetString("UserId", resourceCulture);
            }
        }

        public static string UserName {
            get {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }

        public static string UsernameHasIllegalCharactersForWebAccess {
            get {
                return ResourceManager.GetString("UsernameHasIllegalCharactersForWebAccess", resourceCulture);
            }
        }

        public static string UserWarningPrompt {
            get {
                return ResourceManager.GetString("UserWarningPrompt", resourceCulture);
            }
        }

        public static string UseSpecialMenuDuringFireAlarm {
            get {
                return ResourceManager.GetString("UseSpecialMenuDuringFireAlarm", resourceCulture);
            }
        }

        public static string UseTechnicalWarningForFault {
            get {
                return ResourceManager.GetString("UseTechnicalWarningForFault", resourceCulture);
            }
        }

        public static string VADOutput {
            get {
                return ResourceManager.GetString("VADOutput", resourceCulture);
            }
        }

        public static string Validate4400IUsingClassB_S {
            get {
                return ResourceManager.GetString("Validate4400IUsingClassB_S", resourceCulture);
            }
        }

        public static string Validate4402UseSmokeOnlyRequireCO {
            get {
                return ResourceManager.GetString("Validate4402UseSmokeOnlyRequireCO", resourceCulture);
            }
        }

        public static string ValidateAAFAlarmZoneDoesNotExist {
            get {
                return ResourceManager.GetString("ValidateAAFAlarmZoneDoesNotExist", resourceCulture);
            }
        }

        public static string ValidateAAFZoneAddressDoesNotExist {
            get {
                return ResourceManager.GetString("ValidateAAFZoneAddressDoesNotExist", resourceCulture);
            }
        }

        public static string ValidateAAFZoneAddressesDouble {
            get {
                return ResourceManager.GetString("ValidateAAFZoneAddressesDouble", resourceCulture);
            }
        }

        public static string ValidateAAFZoneAddressNotConventionalHeatOrOneAddressMultiDetector {
            get {
                return ResourceManager.GetString("ValidateAAFZoneAddressNotConventionalHeatOrOneAddressMultiDetector", resourceCulture);
            }
        }

        public static string ValidateAAFZoneAddressNotOnSameControlUnitAsAAFC {
            get {
                return ResourceManager.GetString("ValidateAAFZoneAddressNotOnSameControlUnitAsAAFC", resourceCulture);
            }
        }

        public static string ValidateAAFZoneAddressTwoUnitDependentOrAlertAnnunciated {
            get {
                return ResourceManager.GetString("ValidateAAFZoneAddressTwoUnitDependentOrAlertAnnunciated", resourceCulture);
            }
        }

        public static string ValidateAAFZoneDefinedButNotUsed {
            get {
                return ResourceManager.GetString("ValidateAAFZoneDefinedButNotUsed", resourceCulture);
            }
        }

        public static string ValidateAAFZoneUsedButNotDefined {
            get {
                return ResourceManager.GetString("ValidateAAFZoneUsedButNotDefined", resourceCulture);
            }
        }

        public static string ValidateActivationOutputDoesNotExist {
            get {
                return ResourceManager.GetString("ValidateActivationOutputDoesNotExist", resourceCulture);
            }
        }

        public static string ValidateAlarmPointAlwaysDisabled {
            get {
                return ResourceManager.GetString("ValidateAlarmPointAlwaysDisabled", resourceCulture);
            }
        }

        public static string ValidateAlarmPointParameterDoesNotExist {
            get {
                return ResourceManager.GetString("ValidateAlarmPointParameterDoesNotExist", resourceCulture);
            }
        }

        public static string ValidateAlarmPointUseDelayedAlarm {
            get {
                return ResourceManager.GetString("ValidateAlarmPointUseDelayedAlarm", resourceCulture);
            }
        }

        public static string ValidateAlarmsNotPresented {
            get {
                return ResourceManager.GetString("ValidateAlarmsNotPresented", resourceCulture);
            }
        }

        public static string ValidateAlarmSourceControlExpression {
            get {
                return ResourceManager.GetString("ValidateAlarmSourceControlExpression", resourceCulture);
            }
        }

        public static string ValidateAlarmTextTooLong {
            get {
                return ResourceManager.GetString("ValidateAlarmTextTooLong", resourceCulture);
            }
        }

        public static string ValidateAlarmZoneNotUnique {
            get {
                return ResourceManager.GetString("ValidateAlarmZoneNotUnique", resourceCulture);
            }
        }

        public static string ValidateAlarmZoneParameterDoesNotExist {
            get {
                return ResourceManager.GetString("ValidateAlarmZoneParameterDoesNotExist", resourceCulture);
            }
        }

        public static string ValidateAlarmZoneParameterDoesNotExistInGroup {
            get {
                return ResourceManager.GetString("ValidateAlarmZoneParameterDoesNotExistInGroup", resourceCulture);
            }
        }

        public static string ValidateAlertAnnunciationAcknowledgeTime {
            get {
                return ResourceManager.GetString("ValidateAlertAnnunciationAcknowledgeTime", resourceCulture);
            }
        }

        public static string ValidateAlertAnnunciationInvestigationPlusAcknowledgeTime {
            get {
                return ResourceManager.GetString("ValidateAlertAnnunciationInvestigationPlusAcknowledgeTime", resourceCulture);
            }
        }

        public static string ValidateAlertAnnunciationInvestigationTime {
            get {
                return ResourceManager.GetString("ValidateAlertAnnunciationInvestigationTime", resourceCulture);
            }
        }

        public static string ValidateAlertAnnunciationUsedOnNonSmokeDetector {
            get {
                return ResourceManager.GetString("ValidateAlertAnnunciationUsedOnNonSmokeDetector", resourceCulture);
            }
        }

        public static string ValidateAlertAnnunciationUsesInternalTimeChannel {
            get {
                return ResourceManager.GetString("ValidateAlertAnnunciationUsesInternalTimeChannel", resourceCulture);
            }
        }

        public static string ValidateAlgorithmHeatAlarmLevelIncreased {
            get {
                return ResourceManager.GetString("ValidateAlgorithmHeatAlarmLevelIncreased", resourceCulture);
            }
        }

        public static string ValidateAlgorithmHeatMinimumTimeIncreased {
            get {
                return ResourceManager.GetString("ValidateAlgorithmHeatMinimumTimeIncreased", resourceCulture);
            }
        }

        public static string ValidateAlgorithmHeatRiseTimeIncreased {
            get {
                return ResourceManager.GetString("ValidateAlgorithmHeatRiseTimeIncreased", resourceCulture);
            }
        }

        public static string ValidateAlgorithmHeatStepDownDecreased {
            get {
                return ResourceManager.GetString("ValidateAlgorithmHeatStepDownDecreased", resourceCulture);
            }
        }

        public static string ValidateAlgorithmSmokeAlarmOffsetDecreased {
            get {
                return ResourceManager.GetString("ValidateAlgorithmSmokeAlarmOffsetDecreased", resourceCulture);
            }
        }

        public static string ValidateAlgorithmSmokeStepValueDecreased {
            get {
                return ResourceManager.GetString("ValidateAlgorithmSmokeStepValueDecreased", resourceCulture);
            }
        }

        public static string ValidateAssignedFanControlNoUsingMIOWithinSameControlUnit {
            get {
                return ResourceManager.GetString("ValidateAssignedFanControlNoUsingMIOWithinSameControlUnit", resourceCulture);
            }
        }

        public static string ValidateAtLeastOneMaster {
            get {
                return ResourceManager.GetString("ValidateAtLeastOneMaster", resourceCulture);
            }
        }

        public static string ValidateBackupDataTooLarge {
            get {
                return ResourceManager.GetString("ValidateBackupDataTooLarge", resourceCulture);
            }
        }

        public static string ValidateCompletedSuccessfully {
            get {
                return ResourceManager.GetString("ValidateCompletedSuccessfully", resourceCulture);
            }
        }

        public static string ValidateControlExpressionIsEmpty {
            get {
                return ResourceManager.GetString("ValidateControlExpressionIsEmpty", resourceCulture);
            }
        }

        public static string ValidateControlExpressionTooLong {
            get {
                return ResourceManager.GetString("ValidateControlExpressionTooLong", resourceCulture);
            }
        }

        public static string ValidateControlGroupHasEmptyControlExpression {
            get {
                return ResourceManager.GetString("ValidateControlGroupHasEmptyControlExpression", resourceCulture);
            }
        }

        public static string ValidateControlGroupNotUsedIsNotAllowedOnOutputControl {
            get {
                return ResourceManager.GetString("ValidateControlGroupNotUsedIsNotAllowedOnOutputControl", resourceCulture);
            }
        }

        public static string ValidateControlUnitParameterDoesNotExist {
            get {
                return ResourceManager.GetString("ValidateControlUnitParameterDoesNotExist", resourceCulture);
            }
        }

        public static string ValidateControlUnitsWithoutMMIAndNotRedundantTLON {
            get {
                return ResourceManager.GetString("ValidateControlUnitsWithoutMMIAndNotRedundantTLON", resourceCulture);
            }
        }

        public static string ValidateCurrentConsumptionPS1 {
            get {
                return ResourceManager.GetString("ValidateCurrentConsumptionPS1", resourceCulture);
            }
        }

        public static string ValidateDependentZoneDoesNotExist {
            get {
                return ResourceManager.GetString("ValidateDependentZoneDoesNotExist", resourceCulture);
            }
        }

        public static string ValidateDependentZoneIsTwoUnitDependent {
            get {
                return ResourceManager.GetString("ValidateDependentZoneIsTwoUnitDependent", resourceCulture);
            }
        }

        public static string ValidateDisplayUnitAddressesNotConsecutive {
            get {
                return ResourceManager.GetString("ValidateDisplayUnitAddressesNotConsecutive", resourceCulture);
            }
        }

        public static string ValidateDisplayUnitSelectiveAlarmPresentationControlUnitDoesNotExist {
            get {
                return ResourceManager.GetString("ValidateDisplayUnitSelectiveAlarmPresentationControlUnitDoesNotExist", resourceCulture);
            }
        }

        public static string ValidateDisplayUnitSelectiveAlarmPresentationZoneAddressDoesNotExist {
            get {
                return ResourceManager.GetString("ValidateDisplayUnitSelectiveAlarmPresentationZoneAddressDoesNotExist", resourceCulture);
            }
        }

        public static string ValidateDisplayUnitSelectiveAlarmPresentationZoneDoesNotExist {
            get {
                return ResourceManager.GetString("ValidateDisplayUnitSelectiveAlarmPresentationZoneDoesNotExist", resourceCulture);
            }
        }

        public static string ValidateDistributedZonePattern {
            get {
                return ResourceManager.GetString("ValidateDistributedZonePattern", resourceCulture);
            }
        }

        public static string ValidateDoNotPresentOwnFireAlarmsAndNotRedundantTLON {
            get {
                return ResourceManager.GetString("ValidateDoNotPresentOwnFireAlarmsAndNotRedundantTLON", resourceCulture);
            }
        }

        public static string ValidateDU5054CannotFindDefaultImage {
            get {
                return ResourceManager.GetString("ValidateDU5054CannotFindDefaultImage", resourceCulture);
            }
        }

        public static string ValidateDU5054DefaultImageFileSize {
            get {
                return ResourceManager.GetString("ValidateDU5054DefaultImageFileSize", resourceCulture);
            }
        }

        public static string ValidateDU5054DefaultImageFormat {
            get {
                return ResourceManager.GetString("ValidateDU5054DefaultImageFormat", resourceCulture);
            }
        }

        public static string ValidateDU5054DefaultImageSize {
            get {
                return ResourceManager.GetString("ValidateDU5054DefaultImageSize", resourceCulture);
            }
        }

        public static string ValidateDUNotSupportRedundancy {
            get {
                return ResourceManager.GetString("ValidateDUNotSupportRedundancy", resourceCulture);
            }
        }

        public static string ValidateDuplicateTexts {
            get {
                return ResourceManager.GetString("ValidateDuplicateTexts", resourceCulture);
            }
        }

        public static string ValidateDuplicateTextsFBP {
            get {
                return ResourceManager.GetString("ValidateDuplicateTextsFBP", resourceCulture);
            }
        }

        public static string ValidateDuplicateZoneAddress {
            get {
                return ResourceManager.GetString("ValidateDuplicateZoneAddress", resourceCulture);
            }
        }

        public static string ValidateEnhancedDisablementNotUsed {
            get {
                return ResourceManager.GetString("ValidateEnhancedDisablementNotUsed", resourceCulture);
            }
        }

        public static string ValidateEvacuateInputAndEvacuateSoftKeyIsNotAllowed {
            get {
                return ResourceManager.GetString("ValidateEvacuateInputAndEvacuateSoftKeyIsNotAllowed", resourceCulture);
            }
        }

        public static string ValidateFailed {
            get {
                return ResourceManager.GetString("ValidateFailed", resourceCulture);
            }
        }

        public static string ValidateFDCOnNonControlUnitOutput {
            get {
                return ResourceManager.GetString("ValidateFDCOnNonControlUnitOutput", resourceCulture);
            }
        }

        public static string ValidateFireBrigadeTX_LED_Indication {
            get {
                return ResourceManager.GetString("ValidateFireBrigadeTX_LED_Indication", resourceCulture);
            }
        }

        public static string ValidateFireDoorClosingZoneLineAlarmPointOr4580 {
            get {
                return ResourceManager.GetString("ValidateFireDoorClosingZoneLineAlarmPointOr4580", resourceCulture);
            }
        }

        public static string ValidateFormCaption {
            get {
                return ResourceManager.GetString("ValidateFormCaption", resourceCulture);
            }
        }

        public static string ValidateHeaderFaultDescription {
            get {
                return ResourceManager.GetString("ValidateHeaderFaultDescription", resourceCulture);
            }
        }

        public static string ValidateHeaderTextCategory {
            get {
                return ResourceManager.GetString("ValidateHeaderTextCategory", resourceCulture);
            }
        }

        public static string ValidateHeaderTextMessage {
            get {
                return ResourceManager.GetString("ValidateHeaderTextMessage", resourceCulture);
            }
        }

        public static string ValidateHeaderTextOffender {
            get {
                return ResourceManager.GetString("ValidateHeaderTextOffender", resourceCulture);
            }
        }

        public static string ValidateHeatDetectorUsesAlertAnnunciation {
            get {
                return ResourceManager.GetString("ValidateHeatDetectorUsesAlertAnnunciation", resourceCulture);
            }
        }

        public static string ValidateIllegalOSPOnInterlockingOutput {
            get {
                return ResourceManager.GetString("ValidateIllegalOSPOnInterlockingOutput", resourceCulture);
            }
        }

        public static string ValidateIllegalOutputSignalPeriodOnX {
            get {
                return ResourceManager.GetString("ValidateIllegalOutputSignalPeriodOnX", resourceCulture);
            }
        }

        public static string ValidateIllegalTypeOfloopUnitOnAddress {
            get {
                return ResourceManager.GetString("ValidateIllegalTypeOfloopUnitOnAddress", resourceCulture);
            }
        }

        public static string ValidateInProgress {
            get {
                return ResourceManager.GetString("ValidateInProgress", resourceCulture);
            }
        }

        public static string ValidateInputIsUsingEOLResistor {
            get {
                return ResourceManager.GetString("ValidateInputIsUsingEOLResistor", resourceCulture);
            }
        }

        public static string ValidateInterlockingAreaNotOnControlUnit {
            get {
                return ResourceManager.GetString("ValidateInterlockingAreaNotOnControlUnit", resourceCulture);
            }
        }

        public static string ValidateInterlockingAreaParameterDoesNotExist {
            get {
                return ResourceManager.GetString("ValidateInterlockingAreaParameterDoesNotExist", resourceCulture);
            }
        }

        public static string ValidateInterlockingAreaPointNotOnControlUnit {
            get {
                return ResourceManager.GetString("ValidateInterlockingAreaPointNotOnControlUnit", resourceCulture);
            }
        }

        public static string ValidateInterlockingAreaPointParameterDoesNotExist {
            get {
                return ResourceManager.GetString("ValidateInterlockingAreaPointParameterDoesNotExist", resourceCulture);
            }
        }

        public static string ValidateInterlockingInputNotUsed {
            get {
                return ResourceManager.GetString("ValidateInterlockingInputNotUsed", resourceCulture);
            }
        }

        public static string ValidateInterlockingOutputNotUsed {
            get {
                return ResourceManager.GetString("ValidateInterlockingOutputNotUsed", resourceCulture);
            }
        }

        public static string ValidateIOMatrixFanControlDoesNotExistForMIOForFanControl {
            get {
                return ResourceManager.GetString("ValidateIOMatrixFanControlDoesNotExistForMIOForFanControl", resourceCulture);
            }
        }

        public static string ValidateIOMatrixOutputSignalMustBeSteady {
            get {
                return ResourceManager.GetString("ValidateIOMatrixOutputSignalMustBeSteady", resourceCulture);
            }
        }

        public static string ValidateItIsNotPossibleToHaveBothWebserverAndDisplayUnitOnRS232 {
            get {
                return ResourceManager.GetString("ValidateItIsNotPossibleToHaveBothWebserverAndDisplayUnitOnRS232", resourceCulture);
            }
        }

        public static string ValidateKeyCabinetReleasedUsedWithout4583 {
            get {
                return ResourceManager.GetString("ValidateKeyCabinetReleasedUsedWithout4583", resourceCulture);
            }
        }

        public static string ValidateLoopDisabledAtStartup {
            get {
                return ResourceManager.GetString("ValidateLoopDisabledAtStartup", resourceCulture);
            }
        }

        public static string ValidateLoopObsoleteAndIdGtt127 {
            get {
                return ResourceManager.GetString("ValidateLoopObsoleteAndIdGtt127", resourceCulture);
            }
        }

        public static string ValidateLoopResistanceIsNotMonitored {
            get {
                return ResourceManager.GetString("ValidateLoopResistanceIsNotMonitored", resourceCulture);
            }
        }

        public static string ValidateLoopUnitIdMustBeLessThan254 {
            get {
                return ResourceManager.GetString("ValidateLoopUnitIdMustBeLessThan254", resourceCulture);
            }
        }

        public static string ValidateMainPowerLossDelayTimeMoreThan30 {
            get {
                return ResourceManager.GetString("ValidateMainPowerLossDelayTimeMoreThan30", resourceCulture);
            }
        }

        public static string ValidateMCPWithHausAlarm {
            get {
                return ResourceManager.GetString("ValidateMCPWithHausAlarm", resourceCulture);
            }
        }

        public static string ValidateMissingFanControlOnMIOForFanControl {
            get {
                return ResourceManager.GetString("ValidateMissingFanControlOnMIOForFanControl", resourceCulture);
            }
        }

        public static string ValidateMissingInputAndOutputInInterlockingCombination {
            get {
                return ResourceManager.GetString("ValidateMissingInputAndOutputInInterlockingCombination", resourceCulture);
            }
        }

        public static string ValidateMissingMIOForFanControlForFanControl {
            get {
                return ResourceManager.GetString("ValidateMissingMIOForFanControlForFanControl", resourceCulture);
            }
        }

        public static string ValidateMissingXForY {
            get {
                return ResourceManager.GetString("ValidateMissingXForY", resourceCulture);
            }
        }

        public static string ValidateMissingXforYonAddressZ {
            get {
                return ResourceManager.GetString("ValidateMissingXforYonAddressZ", resourceCulture);
            }
        }

        public static string ValidateMoreThanOneInputTypeActivateAlarmTransmitter {
            get {
                return ResourceManager.GetString("ValidateMoreThanOneInputTypeActivateAlarmTransmitter", resourceCulture);
            }
        }

        public static string ValidateMoreThanOneInputTypeActivatedAlarmTransmitterInput {
            get {
                return ResourceManager.GetString("ValidateMoreThanOneInputTypeActivatedAlarmTransmitterInput", resourceCulture);
            }
        }

        public static string ValidateMoreThanOneInputTypeActivatedFaultTransmitterInput {
            get {
                return ResourceManager.GetString("ValidateMoreThanOneInputTypeActivatedFaultTransmitterInput", resourceCulture);
            }
        }

        public static string ValidateMoreThanOneInputTypeActivatedKeyCabinet {
            get {
                return ResourceManager.GetString("ValidateMoreThanOneInputTypeActivatedKeyCabinet", resourceCulture);
            }
        }

        public static string ValidateMoreThanOneInputTypeEvacuateInput {
            get {
                return ResourceManager.GetString("ValidateMoreThanOneInputTypeEvacuateInput", resourceCulture);
            }
        }

        public static string ValidateMoreThanOneInputTypeExternalFusesFaultInput {
            get {
                return ResourceManager.GetString("ValidateMoreThanOneInputTypeExternalFusesFaultInput", resourceCulture);
            }
        }

        public static string ValidateMoreThanOneInputTypeExternalPowerFaultInput {
            get {
                return ResourceManager.GetString("ValidateMoreThanOneInputTypeExternalPowerFaultInput", resourceCulture);
            }
        }

        public static string ValidateMoreThanOneInputTypeExtinguishingSystemFaultInput {
            get {
                return ResourceManager.GetString("ValidateMoreThanOneInputTypeExtinguishingSystemFaultInput", resourceCulture);
            }
        }

        public static string ValidateMoreThanOneInputTypeFaultWarningRoutingEquipmentFaultInput {
            get {
                return ResourceManager.GetString("ValidateMoreThanOneInputTypeFaultWarningRoutingEquipmentFaultInput", resourceCulture);
            }
        }

        public static string ValidateMoreThanOneInputTypeGermanKeyCabinetFeedback {
            get {
                return ResourceManager.GetString("ValidateMoreThanOneInputTypeGermanKeyCabinetFeedback", resourceCulture);
            }
        }

        public static string ValidateMoreThanOneInputTypeGermanKeyCabinetSupervision {
            get {
                return ResourceManager.GetString("ValidateMoreThanOneInputTypeGermanKeyCabinetSupervision", resourceCulture);
            }
        }

        public static string ValidateMoreThanOneInputTypeLossOfBatteryChargerToExternalPowerSupplyInput {
            get {
                return ResourceManager.GetString("ValidateMoreThanOneInputTypeLossOfBatteryChargerToExternalPowerSupplyInput", resourceCulture);
            }
        }

        public static string ValidateMoreThanOneInputTypeLossOfMainPowerSourceToExternalPowerSupplyInput {
            get {
                return ResourceManager.GetString("ValidateMoreThanOneInputTypeLossOfMainPowerSourceToExternalPowerSupplyInput", resourceCulture);
            }
        }

        public static string ValidateMoreThanXWebserversIsNotRecommended {
            get {
                return ResourceManager.GetString("ValidateMoreThanXWebserversIsNotRecommended", resourceCulture);
            }
        }

        public static string ValidateNationalHolidayWillBeDownloaded {
            get {
                return ResourceManager.GetString("ValidateNationalHolidayWillBeDownloaded", resourceCulture);
            }
        }
    }
}
