namespace BRARINIA.ZENRELIA.ControlUnitTexts.FR7 {
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   The texts are in FR7Texts.resx, embedded as BRARINIA.ZENRELIA.ControlUnitTexts.FR7.FR7Texts.resources.
    /// </summary>
    internal class FR7Texts {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal FR7Texts() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BRARINIA.ZENRELIA.ControlUnitTexts.FR7.FR7Texts", typeof(FR7Texts).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ActivateAlarmDevicesLabel {
            get {
                return ResourceManager.GetString("ActivateAlarmDevicesLabel", resourceCulture);
            }
        }
        
        internal static string ActivateInterlockingLowerHeaderLabel {
            get {
                return ResourceManager.GetString("ActivateInterlockingLowerHeaderLabel", resourceCulture);
            }
        }
        
        internal static string ActivateInterlockingLowerSubMenuLabel {
            get {
                return ResourceManager.GetString("ActivateInterlockingLowerSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string ActivateInterlockingType10Label {
            get {
                return ResourceManager.GetString("ActivateInterlockingType10Label", resourceCulture);
            }
        }
        
        internal static string ActivateInterlockingType1Label {
            get {
                return ResourceManager.GetString("ActivateInterlockingType1Label", resourceCulture);
            }
        }
        
        internal static string ActivateInterlockingType2Label {
            get {
                return ResourceManager.GetString("ActivateInterlockingType2Label", resourceCulture);
            }
        }
        
        internal static string ActivateInterlockingType3Label {
            get {
                return ResourceManager.GetString("ActivateInterlockingType3Label", resourceCulture);
            }
        }
        
        internal static string ActivateInterlockingType4Label {
            get {
                return ResourceManager.GetString("ActivateInterlockingType4Label", resourceCulture);
            }
        }
        
        internal static string ActivateInterlockingType5Label {
            get {
                return ResourceManager.GetString("ActivateInterlockingType5Label", resourceCulture);
            }
        }
        
        internal static string ActivateInterlockingType6Label {
            get {
                return ResourceManager.GetString("ActivateInterlockingType6Label", resourceCulture);
            }
        }
        
        internal static string ActivateInterlockingType7Label {
            get {
                return ResourceManager.GetString("ActivateInterlockingType7Label", resourceCulture);
            }
        }
        
        internal static string ActivateInterlockingType8Label {
            get {
                return ResourceManager.GetString("ActivateInterlockingType8Label", resourceCulture);
            }
        }
        
        internal static string ActivateInterlockingType9Label {
            get {
                return ResourceManager.GetString("ActivateInterlockingType9Label", resourceCulture);
            }
        }
        
        internal static string ActivateInterlockingUpperHeaderLabel {
            get {
                return ResourceManager.GetString("ActivateInterlockingUpperHeaderLabel", resourceCulture);
            }
        }
        
        internal static string AlarmDeviceUnitSelectionLabel {
            get {
                return ResourceManager.GetString("AlarmDeviceUnitSelectionLabel", resourceCulture);
            }
        }
        
        internal static string AlarmDeviceUnitSelectionPattern {
            get {
                return ResourceManager.GetString("AlarmDeviceUnitSelectionPattern", resourceCulture);
            }
        }
        
        internal static string AlarmPointInfoPattern {
            get {
                return ResourceManager.GetString("AlarmPointInfoPattern", resourceCulture);
            }
        }
        
        internal static string AlarmStateAddressableMCPString {
            get {
                return ResourceManager.GetString("AlarmStateAddressableMCPString", resourceCulture);
            }
        }
        
        internal static string AlarmStateAddressableMCPTestString {
            get {
                return ResourceManager.GetString("AlarmStateAddressableMCPTestString", resourceCulture);
            }
        }
        
        internal static string AlarmStateDelayedString {
            get {
                return ResourceManager.GetString("AlarmStateDelayedString", resourceCulture);
            }
        }
        
        internal static string AlarmStateDualSignalDetectorString {
            get {
                return ResourceManager.GetString("AlarmStateDualSignalDetectorString", resourceCulture);
            }
        }
        
        internal static string AlarmStateFireString {
            get {
                return ResourceManager.GetString("AlarmStateFireString", resourceCulture);
            }
        }
        
        internal static string AlarmStateFireTestString {
            get {
                return ResourceManager.GetString("AlarmStateFireTestString", resourceCulture);
            }
        }
        
        internal static string AlarmStateHeavySmokeTestString {
            get {
                return ResourceManager.GetString("AlarmStateHeavySmokeTestString", resourceCulture);
            }
        }
        
        internal static string AllEventLogLabel {
            get {
                return ResourceManager.GetString("AllEventLogLabel", resourceCulture);
            }
        }
        
        internal static string AllEventLogSubMenuLabel {
            get {
                return ResourceManager.GetString("AllEventLogSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string BatteryTestInfo0Label {
            get {
                return ResourceManager.GetString("BatteryTestInfo0Label", resourceCulture);
            }
        }
        
        internal static string BatteryTestInfo1Label {
            get {
                return ResourceManager.GetString("BatteryTestInfo1Label", resourceCulture);
            }
        }
        
        internal static string BatteryTestLabel {
            get {
                return ResourceManager.GetString("BatteryTestLabel", resourceCulture);
            }
        }
        
        internal static string BatteryTestSubMenuLabel {
            get {
                return ResourceManager.GetString("BatteryTestSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string Boot0String {
            get {
                return ResourceManager.GetString("Boot0String", resourceCulture);
            }
        }
        
        internal static string Boot1String {
            get {
                return ResourceManager.GetString("Boot1String", resourceCulture);
            }
        }
        
        internal static string CUDiagnosisCUCurrentLabel {
            get {
                return ResourceManager.GetString("CUDiagnosisCUCurrentLabel", resourceCulture);
            }
        }
        
        internal static string CUDiagnosisChargerCurrentLabel {
            get {
                return ResourceManager.GetString("CUDiagnosisChargerCurrentLabel", resourceCulture);
            }
        }
        
        internal static string CUDiagnosisLabel {
            get {
                return ResourceManager.GetString("CUDiagnosisLabel", resourceCulture);
            }
        }
        
        internal static string CUDiagnosisMMIVersionLabel {
            get {
                return ResourceManager.GetString("CUDiagnosisMMIVersionLabel", resourceCulture);
            }
        }
        
        internal static string CUDiagnosisMainVersionLabel {
            get {
                return ResourceManager.GetString("CUDiagnosisMainVersionLabel", resourceCulture);
            }
        }
        
        internal static string CUDiagnosisSSDLabel {
            get {
                return ResourceManager.GetString("CUDiagnosisSSDLabel", resourceCulture);
            }
        }
        
        internal static string CUDiagnosisSSDTimeLabel {
            get {
                return ResourceManager.GetString("CUDiagnosisSSDTimeLabel", resourceCulture);
            }
        }
        
        internal static string CUDiagnosisSSDversionLabel {
            get {
                return ResourceManager.GetString("CUDiagnosisSSDversionLabel", resourceCulture);
            }
        }
        
        internal static string CUDiagnosisSubMenuLabel {
            get {
                return ResourceManager.GetString("CUDiagnosisSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string CautionEventLogLabel {
            get {
                return ResourceManager.GetString("CautionEventLogLabel", resourceCulture);
            }
        }
        
        internal static string CautionEventLogSubMenuLabel {
            get {
                return ResourceManager.GetString("CautionEventLogSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string CautionForSwitchCauseMenuLabel {
            get {
                return ResourceManager.GetString("CautionForSwitchCauseMenuLabel", resourceCulture);
            }
        }
        
        internal static string CautionForSwitchCauseType10Label {
            get {
                return ResourceManager.GetString("CautionForSwitchCauseType10Label", resourceCulture);
            }
        }
        
        internal static string CautionForSwitchCauseType11Label {
            get {
                return ResourceManager.GetString("CautionForSwitchCauseType11Label", resourceCulture);
            }
        }
        
        internal static string CautionForSwitchCauseType12Label {
            get {
                return ResourceManager.GetString("CautionForSwitchCauseType12Label", resourceCulture);
            }
        }
        
        internal static string CautionForSwitchCauseType13Label {
            get {
                return ResourceManager.GetString("CautionForSwitchCauseType13Label", resourceCulture);
            }
        }
        
        internal static string CautionForSwitchCauseType14Label {
            get {
                return ResourceManager.GetString("CautionForSwitchCauseType14Label", resourceCulture);
            }
        }
        
        internal static string CautionForSwitchCauseType15Label {
            get {
                return ResourceManager.GetString("CautionForSwitchCauseType15Label", resourceCulture);
            }
        }
        
        internal static string CautionForSwitchCauseType16Label {
            get {
                return ResourceManager.GetString("CautionForSwitchCauseType16Label", resourceCulture);
            }
        }
        
        internal static string CautionForSwitchCauseType1Label {
            get {
                return ResourceManager.GetString("CautionForSwitchCauseType1Label", resourceCulture);
            }
        }
        
        internal static string CautionForSwitchCauseType2Label {
            get {
                return ResourceManager.GetString("CautionForSwitchCauseType2Label", resourceCulture);
            }
        }
        
        internal static string CautionForSwitchCauseType3Label {
            get {
                return ResourceManager.GetString("CautionForSwitchCauseType3Label", resourceCulture);
            }
        }
        
        internal static string CautionForSwitchCauseType4Label {
            get {
                return ResourceManager.GetString("CautionForSwitchCauseType4Label", resourceCulture);
            }
        }
        
        internal static string CautionForSwitchCauseType5Label {
            get {
                return ResourceManager.GetString("CautionForSwitchCauseType5Label", resourceCulture);
            }
        }
        
        internal static string CautionForSwitchCauseType6Label {
            get {
                return ResourceManager.GetString("CautionForSwitchCauseType6Label", resourceCulture);
            }
        }
        
        internal static string CautionForSwitchCauseType7Label {
            get {
                return ResourceManager.GetString("CautionForSwitchCauseType7Label", resourceCulture);
            }
        }
        
        internal static string CautionForSwitchCauseType8Label {
            get {
                return ResourceManager.GetString("CautionForSwitchCauseType8Label", resourceCulture);
            }
        }
        
        internal static string CautionForSwitchCauseType9Label {
            get {
                return ResourceManager.GetString("CautionForSwitchCauseType9Label", resourceCulture);
            }
        }
        
        internal static string CautionMenuLabel {
            get {
                return ResourceManager.GetString("CautionMenuLabel", resourceCulture);
            }
        }
        
        internal static string CautionMenuPattern {
            get {
                return ResourceManager.GetString("CautionMenuPattern", resourceCulture);
            }
        }
        
        internal static string CautionWhenNormalWindowLabel {
            get {
                return ResourceManager.GetString("CautionWhenNormalWindowLabel", resourceCulture);
            }
        }
        
        internal static string ConfirmEventLogEraseString {
            get {
                return ResourceManager.GetString("ConfirmEventLogEraseString", resourceCulture);
            }
        }
        
        internal static string ConfirmNoString {
            get {
                return ResourceManager.GetString("ConfirmNoString", resourceCulture);
            }
        }
        
        internal static string ConfirmSafeShutDownString {
            get {
                return ResourceManager.GetString("ConfirmSafeShutDownString", resourceCulture);
            }
        }
        
        internal static string ConfirmYesString {
            get {
                return ResourceManager.GetString("ConfirmYesString", resourceCulture);
            }
        }
        
        internal static string ControlUnitOutputHeaderLabel {
            get {
                return ResourceManager.GetString("ControlUnitOutputHeaderLabel", resourceCulture);
            }
        }
        
        internal static string ControlUnitOutputLabel {
            get {
                return ResourceManager.GetString("ControlUnitOutputLabel", resourceCulture);
            }
        }
        
        internal static string ControlUnitOutputLowerSubMenuLabel {
            get {
                return ResourceManager.GetString("ControlUnitOutputLowerSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string ControlUnitOutputSubMenuLabel {
            get {
                return ResourceManager.GetString("ControlUnitOutputSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string DUTransmissionExcessiveFaultInfoPattern {
            get {
                return ResourceManager.GetString("DUTransmissionExcessiveFaultInfoPattern", resourceCulture);
            }
        }
        
        internal static string DUTransmissionExcessiveFaultPattern {
            get {
                return ResourceManager.GetString("DUTransmissionExcessiveFaultPattern", resourceCulture);
            }
        }
        
        internal static string DUTransmissionFaultInfoPattern {
            get {
                return ResourceManager.GetString("DUTransmissionFaultInfoPattern", resourceCulture);
            }
        }
        
        internal static string DUTransmissionFaultPattern {
            get {
                return ResourceManager.GetString("DUTransmissionFaultPattern", resourceCulture);
            }
        }
        
        internal static string DailyTestStartingTimePattern {
            get {
                return ResourceManager.GetString("DailyTestStartingTimePattern", resourceCulture);
            }
        }
        
        internal static string DailyTestStartingTimeSubMenuLabel {
            get {
                return ResourceManager.GetString("DailyTestStartingTimeSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string DelayedFireResetLabel {
            get {
                return ResourceManager.GetString("DelayedFireResetLabel", resourceCulture);
            }
        }
        
        internal static string DelayedGasLeakResetLabel {
            get {
                return ResourceManager.GetString("DelayedGasLeakResetLabel", resourceCulture);
            }
        }
        
        internal static string DetectorContaminationDiagnosisLabel {
            get {
                return ResourceManager.GetString("DetectorContaminationDiagnosisLabel", resourceCulture);
            }
        }
        
        internal static string DetectorContaminationDiagnosisPattern {
            get {
                return ResourceManager.GetString("DetectorContaminationDiagnosisPattern", resourceCulture);
            }
        }
        
        internal static string DetectorContaminationPrintAllLabel {
            get {
                return ResourceManager.GetString("DetectorContaminationPrintAllLabel", resourceCulture);
            }
        }
        
        internal static string DetectorContaminationPrintLevel1Label {
            get {
                return ResourceManager.GetString("DetectorContaminationPrintLevel1Label", resourceCulture);
            }
        }
        
        internal static string DetectorContaminationPrintLevel2Label {
            get {
                return ResourceManager.GetString("DetectorContaminationPrintLevel2Label", resourceCulture);
            }
        }
        
        internal static string DetectorContaminationPrintLevel3Label {
            get {
                return ResourceManager.GetString("DetectorContaminationPrintLevel3Label", resourceCulture);
            }
        }
        
        internal static string DetectorContaminationPrintingLabel {
            get {
                return ResourceManager.GetString("DetectorContaminationPrintingLabel", resourceCulture);
            }
        }
        
        internal static string DetectorContaminationPrintingSubMenuLabel {
            get {
                return ResourceManager.GetString("DetectorContaminationPrintingSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string DetectorContaminationStopLabel {
            get {
                return ResourceManager.GetString("DetectorContaminationStopLabel", resourceCulture);
            }
        }
        
        internal static string DisableResetLabel {
            get {
                return ResourceManager.GetString("DisableResetLabel", resourceCulture);
            }
        }
        
        internal static string DisableResetSubMenuLabel {
            get {
                return ResourceManager.GetString("DisableResetSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string DisableSetting1HeaderLabel {
            get {
                return ResourceManager.GetString("DisableSetting1HeaderLabel", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Label {
            get {
                return ResourceManager.GetString("DisableSetting1Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1LowerSubMenuLabel {
            get {
                return ResourceManager.GetString("DisableSetting1LowerSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string DisableSetting1SelectTypeLabel {
            get {
                return ResourceManager.GetString("DisableSetting1SelectTypeLabel", resourceCulture);
            }
        }
        
        internal static string DisableSetting1SubMenuLabel {
            get {
                return ResourceManager.GetString("DisableSetting1SubMenuLabel", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type10Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type10Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type10Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type10Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type11Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type11Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type11Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type11Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type12Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type12Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type12Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type12Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type13Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type13Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type13Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type13Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type14Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type14Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type14Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type14Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type15Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type15Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type15Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type15Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type16Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type16Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type16Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type16Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type17Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type17Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type17Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type17Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type18Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type18Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type18Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type18Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type19Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type19Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type19Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type19Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type1Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type1Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type1Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type1Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type20Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type20Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type20Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type20Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type21Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type21Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type21Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type21Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type22Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type22Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type22Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type22Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type2Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type2Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type2Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type2Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type3Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type3Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type3Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type3Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type4Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type4Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type4Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type4Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type5Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type5Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type5Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type5Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type6Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type6Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type6Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type6Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type7Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type7Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type7Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type7Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type8Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type8Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type8Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type8Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type9Label {
            get {
                return ResourceManager.GetString("DisableSetting1Type9Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting1Type9Pattern {
            get {
                return ResourceManager.GetString("DisableSetting1Type9Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting2HeaderLabel {
            get {
                return ResourceManager.GetString("DisableSetting2HeaderLabel", resourceCulture);
            }
        }
        
        internal static string DisableSetting2Label {
            get {
                return ResourceManager.GetString("DisableSetting2Label", resourceCulture);
            }
        }
        
        internal static string DisableSetting2LowerSubMenuLabel {
            get {
                return ResourceManager.GetString("DisableSetting2LowerSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string DisableSetting2SubMenuLabel {
            get {
                return ResourceManager.GetString("DisableSetting2SubMenuLabel", resourceCulture);
            }
        }
        
        internal static string DisableSetting2Type1Pattern {
            get {
                return ResourceManager.GetString("DisableSetting2Type1Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting2Type1SelectionLabel {
            get {
                return ResourceManager.GetString("DisableSetting2Type1SelectionLabel", resourceCulture);
            }
        }
        
        internal static string DisableSetting2Type2Pattern {
            get {
                return ResourceManager.GetString("DisableSetting2Type2Pattern", resourceCulture);
            }
        }
        
        internal static string DisableSetting2Type2SelectionLabel {
            get {
                return ResourceManager.GetString("DisableSetting2Type2SelectionLabel", resourceCulture);
            }
        }
        
        internal static string EmergencyBroadcastRelayPattern {
            get {
                return ResourceManager.GetString("EmergencyBroadcastRelayPattern", resourceCulture);
            }
        }
        
        internal static string EmergencyBroadcastRelaySelectionLabel {
            get {
                return ResourceManager.GetString("EmergencyBroadcastRelaySelectionLabel", resourceCulture);
            }
        }
        
        internal static string EndContinuousBatteryTestLabel {
            get {
                return ResourceManager.GetString("EndContinuousBatteryTestLabel", resourceCulture);
            }
        }
        
        internal static string EventLogEraseLabel {
            get {
                return ResourceManager.GetString("EventLogEraseLabel", resourceCulture);
            }
        }
        
        internal static string EventLogEraseMessage0 {
            get {
                return ResourceManager.GetString("EventLogEraseMessage0", resourceCulture);
            }
        }
        
        internal static string EventLogEraseMessage1 {
            get {
                return ResourceManager.GetString("EventLogEraseMessage1", resourceCulture);
            }
        }
        
        internal static string EventLogEraseMessage2 {
            get {
                return ResourceManager.GetString("EventLogEraseMessage2", resourceCulture);
            }
        }
        
        internal static string EventLogEraseMessage3 {
            get {
                return ResourceManager.GetString("EventLogEraseMessage3", resourceCulture);
            }
        }
        
        internal static string EventLogEraseSubMenuLabel {
            get {
                return ResourceManager.GetString("EventLogEraseSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string EventLogMenuLabel {
            get {
                return ResourceManager.GetString("EventLogMenuLabel", resourceCulture);
            }
        }
        
        internal static string EventLogPrintLabel {
            get {
                return ResourceManager.GetString("EventLogPrintLabel", resourceCulture);
            }
        }
        
        internal static string EventLogSubMenuLabel {
            get {
                return ResourceManager.GetString("EventLogSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string ExternalCUInputFaultPattern {
            get {
                return ResourceManager.GetString("ExternalCUInputFaultPattern", resourceCulture);
            }
        }
        
        internal static string ExternalLoopUnitInputFaultPattern {
            get {
                return ResourceManager.GetString("ExternalLoopUnitInputFaultPattern", resourceCulture);
            }
        }
        
        internal static string FaultState0String {
            get {
                return ResourceManager.GetString("FaultState0String", resourceCulture);
            }
        }
        
        internal static string FaultState1String {
            get {
                return ResourceManager.GetString("FaultState1String", resourceCulture);
            }
        }
        
        internal static string FaultState2String {
            get {
                return ResourceManager.GetString("FaultState2String", resourceCulture);
            }
        }
        
        internal static string FaultState3String {
            get {
                return ResourceManager.GetString("FaultState3String", resourceCulture);
            }
        }
        
        internal static string FireAlarmOutputPattern {
            get {
                return ResourceManager.GetString("FireAlarmOutputPattern", resourceCulture);
            }
        }
        
        internal static string FireAlarmOutputSelectionLabel {
            get {
                return ResourceManager.GetString("FireAlarmOutputSelectionLabel", resourceCulture);
            }
        }
        
        internal static string FireEventLogLabel {
            get {
                return ResourceManager.GetString("FireEventLogLabel", resourceCulture);
            }
        }
        
        internal static string FireEventLogSubMenuLabel {
            get {
                return ResourceManager.GetString("FireEventLogSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string FireHydrantOutputPattern {
            get {
                return ResourceManager.GetString("FireHydrantOutputPattern", resourceCulture);
            }
        }
        
        internal static string FireHydrantOutputSelectionLabel {
            get {
                return ResourceManager.GetString("FireHydrantOutputSelectionLabel", resourceCulture);
            }
        }
        
        internal static string FireLabel {
            get {
                return ResourceManager.GetString("FireLabel", resourceCulture);
            }
        }
        
        internal static string FirePrintPattern {
            get {
                return ResourceManager.GetString("FirePrintPattern", resourceCulture);
            }
        }
        
        internal static string FireTestLabel {
            get {
                return ResourceManager.GetString("FireTestLabel", resourceCulture);
            }
        }
        
        internal static string FireTestPattern {
            get {
                return ResourceManager.GetString("FireTestPattern", resourceCulture);
            }
        }
        
        internal static string FireTestPrintPattern {
            get {
                return ResourceManager.GetString("FireTestPrintPattern", resourceCulture);
            }
        }
        
        internal static string FireTestSubMenuLabel {
            get {
                return ResourceManager.GetString("FireTestSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string FloorBLabel {
            get {
                return ResourceManager.GetString("FloorBLabel", resourceCulture);
            }
        }
        
        internal static string FloorBMLabel {
            get {
                return ResourceManager.GetString("FloorBMLabel", resourceCulture);
            }
        }
        
        internal static string FloorEmptyLabel {
            get {
                return ResourceManager.GetString("FloorEmptyLabel", resourceCulture);
            }
        }
        
        internal static string FloorMLabel {
            get {
                return ResourceManager.GetString("FloorMLabel", resourceCulture);
            }
        }
        
        internal static string FloorPLabel {
            get {
                return ResourceManager.GetString("FloorPLabel", resourceCulture);
            }
        }
        
        internal static string FloorSLabel {
            get {
                return ResourceManager.GetString("FloorSLabel", resourceCulture);
            }
        }
        
        internal static string GasLabel {
            get {
                return ResourceManager.GetString("GasLabel", resourceCulture);
            }
        }
        
        internal static string GasLeakTestItemLabel {
            get {
                return ResourceManager.GetString("GasLeakTestItemLabel", resourceCulture);
            }
        }
        
        internal static string GasLeakTestLabel {
            get {
                return ResourceManager.GetString("GasLeakTestLabel", resourceCulture);
            }
        }
        
        internal static string GasLeakTestPattern {
            get {
                return ResourceManager.GetString("GasLeakTestPattern", resourceCulture);
            }
        }
        
        internal static string GasLeakTestSubMenuLabel {
            get {
                return ResourceManager.GetString("GasLeakTestSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string InfoPattern {
            get {
                return ResourceManager.GetString("InfoPattern", resourceCulture);
            }
        }
        
        internal static string InputInfoPattern {
            get {
                return ResourceManager.GetString("InputInfoPattern", resourceCulture);
            }
        }
        
        internal static string InterfaceUnitOutputLabel {
            get {
                return ResourceManager.GetString("InterfaceUnitOutputLabel", resourceCulture);
            }
        }
        
        internal static string InterfaceUnitOutputLowerHeaderLabel {
            get {
                return ResourceManager.GetString("InterfaceUnitOutputLowerHeaderLabel", resourceCulture);
            }
        }
        
        internal static string InterfaceUnitOutputLowerSubMenuLabel {
            get {
                return ResourceManager.GetString("InterfaceUnitOutputLowerSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string InterfaceUnitOutputSubMenuLabel {
            get {
                return ResourceManager.GetString("InterfaceUnitOutputSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string InterfaceUnitOutputUpperHeaderLabel {
            get {
                return ResourceManager.GetString("InterfaceUnitOutputUpperHeaderLabel", resourceCulture);
            }
        }
        
        internal static string InterlockingControlLabel {
            get {
                return ResourceManager.GetString("InterlockingControlLabel", resourceCulture);
            }
        }
        
        internal static string InterlockingControlSubMenuLabel {
            get {
                return ResourceManager.GetString("InterlockingControlSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string InterlockingReturnControlLabel {
            get {
                return ResourceManager.GetString("InterlockingReturnControlLabel", resourceCulture);
            }
        }
        
        internal static string LoginFailedString {
            get {
                return ResourceManager.GetString("LoginFailedString", resourceCulture);
            }
        }
        
        internal static string LoginOperationPattern {
            get {
                return ResourceManager.GetString("LoginOperationPattern", resourceCulture);
            }
        }
        
        internal static string LoopAddressInfoPattern {
            get {
                return ResourceManager.GetString("LoopAddressInfoPattern", resourceCulture);
            }
        }
        
        internal static string LoopAddressLineInfoPattern {
            get {
                return ResourceManager.GetString("LoopAddressLineInfoPattern", resourceCulture);
            }
        }
        
        internal static string MCPPrintPattern {
            get {
                return ResourceManager.GetString("MCPPrintPattern", resourceCulture);
            }
        }
        
        internal static string MCPResponseInput1PrintPattern {
            get {
                return ResourceManager.GetString("MCPResponseInput1PrintPattern", resourceCulture);
            }
        }
        
        internal static string MCPResponseInput2PrintPattern {
            get {
                return ResourceManager.GetString("MCPResponseInput2PrintPattern", resourceCulture);
            }
        }
        
        internal static string MCPTestPrintPattern {
            get {
                return ResourceManager.GetString("MCPTestPrintPattern", resourceCulture);
            }
        }
        
        internal static string MenuFireInfo1Pattern {
            get {
                return ResourceManager.GetString("MenuFireInfo1Pattern", resourceCulture);
            }
        }
        
        internal static string MenuFireInfo2Pattern {
            get {
                return ResourceManager.GetString("MenuFireInfo2Pattern", resourceCulture);
            }
        }
        
        internal static string MenuFireInfoFireLabel {
            get {
                return ResourceManager.GetString("MenuFireInfoFireLabel", resourceCulture);
            }
        }
        
        internal static string MenuFireInfoGasLeakLabel {
            get {
                return ResourceManager.GetString("MenuFireInfoGasLeakLabel", resourceCulture);
            }
        }
        
        internal static string MenuFireInfoNoOccurrenceString {
            get {
                return ResourceManager.GetString("MenuFireInfoNoOccurrenceString", resourceCulture);
            }
        }
        
        internal static string MenuLabel {
            get {
                return ResourceManager.GetString("MenuLabel", resourceCulture);
            }
        }
        
        internal static string MonitoredInputLoopUnitGasFaultPattern {
            get {
                return ResourceManager.GetString("MonitoredInputLoopUnitGasFaultPattern", resourceCulture);
            }
        }
        
        internal static string MonitoredOutputLoopUnitShortCurcuitFaultPattern {
            get {
                return ResourceManager.GetString("MonitoredOutputLoopUnitShortCurcuitFaultPattern", resourceCulture);
            }
        }
        
        internal static string MonitoredOutputLoopUnitWireBreakageFaultPattern {
            get {
                return ResourceManager.GetString("MonitoredOutputLoopUnitWireBreakageFaultPattern", resourceCulture);
            }
        }
        
        internal static string MultiPrintPattern {
            get {
                return ResourceManager.GetString("MultiPrintPattern", resourceCulture);
            }
        }
        
        internal static string MultiTestPrintPattern {
            get {
                return ResourceManager.GetString("MultiTestPrintPattern", resourceCulture);
            }
        }
        
        internal static string NMASTDiagnosis1HeaderLabel {
            get {
                return ResourceManager.GetString("NMASTDiagnosis1HeaderLabel", resourceCulture);
            }
        }
        
        internal static string NMASTDiagnosis1SelectionLabel {
            get {
                return ResourceManager.GetString("NMASTDiagnosis1SelectionLabel", resourceCulture);
            }
        }
        
        internal static string NMASTDiagnosis2HeaderLabel {
            get {
                return ResourceManager.GetString("NMASTDiagnosis2HeaderLabel", resourceCulture);
            }
        }
        
        internal static string NMASTDiagnosis2SelectionLabel {
            get {
                return ResourceManager.GetString("NMASTDiagnosis2SelectionLabel", resourceCulture);
            }
        }
        
        internal static string NMASTDiagnosis3HeaderLabel {
            get {
                return ResourceManager.GetString("NMASTDiagnosis3HeaderLabel", resourceCulture);
            }
        }
        
        internal static string NMASTDiagnosis3SelectionLabel {
            get {
                return ResourceManager.GetString("NMASTDiagnosis3SelectionLabel", resourceCulture);
            }
        }
        
        internal static string NMASTDiagnosis4HeaderLabel {
            get {
                return ResourceManager.GetString("NMASTDiagnosis4HeaderLabel", resourceCulture);
            }
        }
        
        internal static string NMASTDiagnosis4SelectionLabel {
            get {
                return ResourceManager.GetString("NMASTDiagnosis4SelectionLabel", resourceCulture);
            }
        }
        
        internal static string NMASTDiagnosisBitErrorLabel {
            get {
                return ResourceManager.GetString("NMASTDiagnosisBitErrorLabel", resourceCulture);
            }
        }
        
        internal static string NMASTDiagnosisBitLengthLabel {
            get {
                return ResourceManager.GetString("NMASTDiagnosisBitLengthLabel", resourceCulture);
            }
        }
        
        internal static string NMASTDiagnosisLabel {
            get {
                return ResourceManager.GetString("NMASTDiagnosisLabel", resourceCulture);
            }
        }
        
        internal static string NMASTDiagnosisLowerSubMenuLabel {
            get {
                return ResourceManager.GetString("NMASTDiagnosisLowerSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string NMASTDiagnosisNoReplyLabel {
            get {
                return ResourceManager.GetString("NMASTDiagnosisNoReplyLabel", resourceCulture);
            }
        }
        
        internal static string NMASTDiagnosisParityLabel {
            get {
                return ResourceManager.GetString("NMASTDiagnosisParityLabel", resourceCulture);
            }
        }
        
        internal static string NMASTDiagnosisPollingsLabel {
            get {
                return ResourceManager.GetString("NMASTDiagnosisPollingsLabel", resourceCulture);
            }
        }
        
        internal static string NMASTDiagnosisSubMenuLabel {
            get {
                return ResourceManager.GetString("NMASTDiagnosisSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string NMASTLoopAddressInfoPattern {
            get {
                return ResourceManager.GetString("NMASTLoopAddressInfoPattern", resourceCulture);
            }
        }
        
        internal static string NMASTLoopInfoPattern {
            get {
                return ResourceManager.GetString("NMASTLoopInfoPattern", resourceCulture);
            }
        }
        
        internal static string NMASTLoopShortCurcuitFaultPattern {
            get {
                return ResourceManager.GetString("NMASTLoopShortCurcuitFaultPattern", resourceCulture);
            }
        }
        
        internal static string NMASTLoopShortCurcuitSecondarySideFaultPattern {
            get {
                return ResourceManager.GetString("NMASTLoopShortCurcuitSecondarySideFaultPattern", resourceCulture);
            }
        }
        
        internal static string NMASTseperation1Label {
            get {
                return ResourceManager.GetString("NMASTseperation1Label", resourceCulture);
            }
        }
        
        internal static string NMASTseperation2Label {
            get {
                return ResourceManager.GetString("NMASTseperation2Label", resourceCulture);
            }
        }
        
        internal static string NMASTseperation3Label {
            get {
                return ResourceManager.GetString("NMASTseperation3Label", resourceCulture);
            }
        }
        
        internal static string NMASTseperation4Label {
            get {
                return ResourceManager.GetString("NMASTseperation4Label", resourceCulture);
            }
        }
        
        internal static string NMASTseperationLabel {
            get {
                return ResourceManager.GetString("NMASTseperationLabel", resourceCulture);
            }
        }
        
        internal static string NMASTseperationSubMenuLabel {
            get {
                return ResourceManager.GetString("NMASTseperationSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string NoString {
            get {
                return ResourceManager.GetString("NoString", resourceCulture);
            }
        }
        
        internal static string Print0Label {
            get {
                return ResourceManager.GetString("Print0Label", resourceCulture);
            }
        }
        
        internal static string Print1Label {
            get {
                return ResourceManager.GetString("Print1Label", resourceCulture);
            }
        }
        
        internal static string PrintAllProblemsLabel {
            get {
                return ResourceManager.GetString("PrintAllProblemsLabel", resourceCulture);
            }
        }
        
        internal static string PrintNMAST1ProblemsLabel {
            get {
                return ResourceManager.GetString("PrintNMAST1ProblemsLabel", resourceCulture);
            }
        }
        
        internal static string PrintNMAST2ProblemsLabel {
            get {
                return ResourceManager.GetString("PrintNMAST2ProblemsLabel", resourceCulture);
            }
        }
        
        internal static string PrintNMAST3ProblemsLabel {
            get {
                return ResourceManager.GetString("PrintNMAST3ProblemsLabel", resourceCulture);
            }
        }
        
        internal static string PrintNMAST4ProblemsLabel {
            get {
                return ResourceManager.GetString("PrintNMAST4ProblemsLabel", resourceCulture);
            }
        }
        
        internal static string PrintingInProgressString {
            get {
                return ResourceManager.GetString("PrintingInProgressString", resourceCulture);
            }
        }
        
        internal static string ProblemMenuLabel {
            get {
                return ResourceManager.GetString("ProblemMenuLabel", resourceCulture);
            }
        }
        
        internal static string ProblemMenuPattern {
            get {
                return ResourceManager.GetString("ProblemMenuPattern", resourceCulture);
            }
        }
        
        internal static string ProblemPrintingMenu {
            get {
                return ResourceManager.GetString("ProblemPrintingMenu", resourceCulture);
            }
        }
        
        internal static string ProblemsWhenNormalWindowLabel {
            get {
                return ResourceManager.GetString("ProblemsWhenNormalWindowLabel", resourceCulture);
            }
        }
        
        internal static string RealLoopUnitContaminated_DetectorFaultPattern {
            get {
                return ResourceManager.GetString("RealLoopUnitContaminated_DetectorFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealLoopUnitGeneralFault_BeamDetectorFaultPattern {
            get {
                return ResourceManager.GetString("RealLoopUnitGeneralFault_BeamDetectorFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealLoopUnitGeneralFault_DetectorFaultPattern {
            get {
                return ResourceManager.GetString("RealLoopUnitGeneralFault_DetectorFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealLoopUnitNoReply_DetectorFaultPattern {
            get {
                return ResourceManager.GetString("RealLoopUnitNoReply_DetectorFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealLoopUnitNoReply_MCPFaultPattern {
            get {
                return ResourceManager.GetString("RealLoopUnitNoReply_MCPFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealLoopUnitNoReply_OtherFaultPattern {
            get {
                return ResourceManager.GetString("RealLoopUnitNoReply_OtherFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealLoopUnitNoReply_ZoneInterfaceUnitFaultPattern {
            get {
                return ResourceManager.GetString("RealLoopUnitNoReply_ZoneInterfaceUnitFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealLoopUnitSecondaryWireBreak_ZoneInterfaceUnitFaultPattern {
            get {
                return ResourceManager.GetString("RealLoopUnitSecondaryWireBreak_ZoneInterfaceUnitFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealLoopUnitTypeFault_DetectorFaultPattern {
            get {
                return ResourceManager.GetString("RealLoopUnitTypeFault_DetectorFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealLoopUnitTypeFault_MCPFaultPattern {
            get {
                return ResourceManager.GetString("RealLoopUnitTypeFault_MCPFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealLoopUnitTypeFault_SCIFaultPattern {
            get {
                return ResourceManager.GetString("RealLoopUnitTypeFault_SCIFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealLoopUnitTypeFault_ZoneInterfaceUnitFaultPattern {
            get {
                return ResourceManager.GetString("RealLoopUnitTypeFault_ZoneInterfaceUnitFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealLoopUnitWireFault_GasUnitFaultPattern {
            get {
                return ResourceManager.GetString("RealLoopUnitWireFault_GasUnitFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealUnitBatteryNotConnectedFaultPattern {
            get {
                return ResourceManager.GetString("RealUnitBatteryNotConnectedFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealUnitBatterySwitchingTestFaultPattern {
            get {
                return ResourceManager.GetString("RealUnitBatterySwitchingTestFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealUnitBatteryTestFaultPattern {
            get {
                return ResourceManager.GetString("RealUnitBatteryTestFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealUnitEmergencyBroadcastWireFaultPattern {
            get {
                return ResourceManager.GetString("RealUnitEmergencyBroadcastWireFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealUnitMainBoardFaultInfoString {
            get {
                return ResourceManager.GetString("RealUnitMainBoardFaultInfoString", resourceCulture);
            }
        }
        
        internal static string RealUnitMainBoardFaultPattern {
            get {
                return ResourceManager.GetString("RealUnitMainBoardFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealUnitMainCircuitVoltageFaultPattern {
            get {
                return ResourceManager.GetString("RealUnitMainCircuitVoltageFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealUnitMainPowerOffFaultPattern {
            get {
                return ResourceManager.GetString("RealUnitMainPowerOffFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealUnitMemoryFaultPattern {
            get {
                return ResourceManager.GetString("RealUnitMemoryFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealUnitPrinterFaultPattern {
            get {
                return ResourceManager.GetString("RealUnitPrinterFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealUnitTerminalUnitFaultInfoString {
            get {
                return ResourceManager.GetString("RealUnitTerminalUnitFaultInfoString", resourceCulture);
            }
        }
        
        internal static string RealUnitTerminalUnitFaultPattern {
            get {
                return ResourceManager.GetString("RealUnitTerminalUnitFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealUnitTerminalUnitFuseFaultInfoString {
            get {
                return ResourceManager.GetString("RealUnitTerminalUnitFuseFaultInfoString", resourceCulture);
            }
        }
        
        internal static string RealUnitTerminalUnitFuseFaultPattern {
            get {
                return ResourceManager.GetString("RealUnitTerminalUnitFuseFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealUnitTransmissionFaultOtherThanSubDisplayFaultPattern {
            get {
                return ResourceManager.GetString("RealUnitTransmissionFaultOtherThanSubDisplayFaultPattern", resourceCulture);
            }
        }
        
        internal static string RealUnitWebServerFaultInfoString {
            get {
                return ResourceManager.GetString("RealUnitWebServerFaultInfoString", resourceCulture);
            }
        }
        
        internal static string RealUnitWebServerFaultPattern {
            get {
                return ResourceManager.GetString("RealUnitWebServerFaultPattern", resourceCulture);
            }
        }
        
        internal static string RebootMessage0 {
            get {
                return ResourceManager.GetString("RebootMessage0", resourceCulture);
            }
        }
        
        internal static string RebootMessage1 {
            get {
                return ResourceManager.GetString("RebootMessage1", resourceCulture);
            }
        }
        
        internal static string RebootMessage2 {
            get {
                return ResourceManager.GetString("RebootMessage2", resourceCulture);
            }
        }
        
        internal static string RebootMessage3 {
            get {
                return ResourceManager.GetString("RebootMessage3", resourceCulture);
            }
        }
        
        internal static string RebootMessage4 {
            get {
                return ResourceManager.GetString("RebootMessage4", resourceCulture);
            }
        }
        
        internal static string RebootMessage5 {
            get {
                return ResourceManager.GetString("RebootMessage5", resourceCulture);
            }
        }
        
        internal static string RebootMessage6 {
            get {
                return ResourceManager.GetString("RebootMessage6", resourceCulture);
            }
        }
        
        internal static string RebootMessage7 {
            get {
                return ResourceManager.GetString("RebootMessage7", resourceCulture);
            }
        }
        
        internal static string RebootTimeLeftPattern {
            get {
                return ResourceManager.GetString("RebootTimeLeftPattern", resourceCulture);
            }
        }
        
        internal static string RelayOutputUnitSelectionLabel {
            get {
                return ResourceManager.GetString("RelayOutputUnitSelectionLabel", resourceCulture);
            }
        }
        
        internal static string RelayOutputUnitSelectionPattern {
            get {
                return ResourceManager.GetString("RelayOutputUnitSelectionPattern", resourceCulture);
            }
        }
        
        internal static string ResetInterlockingLowerHeaderLabel {
            get {
                return ResourceManager.GetString("ResetInterlockingLowerHeaderLabel", resourceCulture);
            }
        }
        
        internal static string ResetInterlockingLowerSubMenuLabel {
            get {
                return ResourceManager.GetString("ResetInterlockingLowerSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string ResetInterlockingSubMenuLabel {
            get {
                return ResourceManager.GetString("ResetInterlockingSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string ResetInterlockingUpperHeaderLabel {
            get {
                return ResourceManager.GetString("ResetInterlockingUpperHeaderLabel", resourceCulture);
            }
        }
        
        internal static string SafeShutDownLabel {
            get {
                return ResourceManager.GetString("SafeShutDownLabel", resourceCulture);
            }
        }
        
        internal static string SafeShutDownMessage0 {
            get {
                return ResourceManager.GetString("SafeShutDownMessage0", resourceCulture);
            }
        }
        
        internal static string SafeShutDownMessage1 {
            get {
                return ResourceManager.GetString("SafeShutDownMessage1", resourceCulture);
            }
        }
        
        internal static string SafeShutDownMessage2 {
            get {
                return ResourceManager.GetString("SafeShutDownMessage2", resourceCulture);
            }
        }
        
        internal static string SafeShutDownMessage3 {
            get {
                return ResourceManager.GetString("SafeShutDownMessage3", resourceCulture);
            }
        }
        
        internal static string SafeShutDownMessage4 {
            get {
                return ResourceManager.GetString("SafeShutDownMessage4", resourceCulture);
            }
        }
        
        internal static string SafeShutDownSubMenuLabel {
            get {
                return ResourceManager.GetString("SafeShutDownSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string ScrollArrowString {
            get {
                return ResourceManager.GetString("ScrollArrowString", resourceCulture);
            }
        }
        
        internal static string SelectTypeLabel {
            get {
                return ResourceManager.GetString("SelectTypeLabel", resourceCulture);
            }
        }
        
        internal static string SequenceNumberPattern {
            get {
                return ResourceManager.GetString("SequenceNumberPattern", resourceCulture);
            }
        }
        
        internal static string SetClockSubMenuLabel {
            get {
                return ResourceManager.GetString("SetClockSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string SetTimeLabel {
            get {
                return ResourceManager.GetString("SetTimeLabel", resourceCulture);
            }
        }
        
        internal static string SetTimePattern {
            get {
                return ResourceManager.GetString("SetTimePattern", resourceCulture);
            }
        }
        
        internal static string SetTimeSubMenuHeaderLabel {
            get {
                return ResourceManager.GetString("SetTimeSubMenuHeaderLabel", resourceCulture);
            }
        }
        
        internal static string ShortCircuitIsolatorConnectionLabel {
            get {
                return ResourceManager.GetString("ShortCircuitIsolatorConnectionLabel", resourceCulture);
            }
        }
        
        internal static string ShortCircuitIsolatorConnectionSubMenuLabel {
            get {
                return ResourceManager.GetString("ShortCircuitIsolatorConnectionSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string ShortDateAndTimeTextPattern {
            get {
                return ResourceManager.GetString("ShortDateAndTimeTextPattern", resourceCulture);
            }
        }
        
        internal static string SimultaneousTestBatteryStatusLabel {
            get {
                return ResourceManager.GetString("SimultaneousTestBatteryStatusLabel", resourceCulture);
            }
        }
        
        internal static string SimultaneousTestEndLabel {
            get {
                return ResourceManager.GetString("SimultaneousTestEndLabel", resourceCulture);
            }
        }
        
        internal static string SimultaneousTestLEDLCDStatusLabel {
            get {
                return ResourceManager.GetString("SimultaneousTestLEDLCDStatusLabel", resourceCulture);
            }
        }
        
        internal static string SimultaneousTestLabel {
            get {
                return ResourceManager.GetString("SimultaneousTestLabel", resourceCulture);
            }
        }
        
        internal static string SimultaneousTestMemoryStatusLabel {
            get {
                return ResourceManager.GetString("SimultaneousTestMemoryStatusLabel", resourceCulture);
            }
        }
        
        internal static string SimultaneousTestPowerStatusLabel {
            get {
                return ResourceManager.GetString("SimultaneousTestPowerStatusLabel", resourceCulture);
            }
        }
        
        internal static string SimultaneousTestSpeakerPrinterStatusLabel {
            get {
                return ResourceManager.GetString("SimultaneousTestSpeakerPrinterStatusLabel", resourceCulture);
            }
        }
        
        internal static string SimultaneousTestStartLabel {
            get {
                return ResourceManager.GetString("SimultaneousTestStartLabel", resourceCulture);
            }
        }
        
        internal static string SimultaneousTestSubMenuLabel {
            get {
                return ResourceManager.GetString("SimultaneousTestSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string StartContinuousBatteryTestLabel {
            get {
                return ResourceManager.GetString("StartContinuousBatteryTestLabel", resourceCulture);
            }
        }
        
        internal static string StartManualBatteryTestLabel {
            get {
                return ResourceManager.GetString("StartManualBatteryTestLabel", resourceCulture);
            }
        }
        
        internal static string StatusInterlockingWhenFireString {
            get {
                return ResourceManager.GetString("StatusInterlockingWhenFireString", resourceCulture);
            }
        }
        
        internal static string StatusProblemsWhenFireString {
            get {
                return ResourceManager.GetString("StatusProblemsWhenFireString", resourceCulture);
            }
        }
        
        internal static string StatusServiceString {
            get {
                return ResourceManager.GetString("StatusServiceString", resourceCulture);
            }
        }
        
        internal static string StatusTestResetString {
            get {
                return ResourceManager.GetString("StatusTestResetString", resourceCulture);
            }
        }
        
        internal static string StopFireHydrantControlLabel {
            get {
                return ResourceManager.GetString("StopFireHydrantControlLabel", resourceCulture);
            }
        }
        
        internal static string StopInterlockingControlLabel {
            get {
                return ResourceManager.GetString("StopInterlockingControlLabel", resourceCulture);
            }
        }
        
        internal static string StopPrinterLabel {
            get {
                return ResourceManager.GetString("StopPrinterLabel", resourceCulture);
            }
        }
        
        internal static string StopPrintingProblemsLabel {
            get {
                return ResourceManager.GetString("StopPrintingProblemsLabel", resourceCulture);
            }
        }
        
        internal static string StopRelayOutputLabel {
            get {
                return ResourceManager.GetString("StopRelayOutputLabel", resourceCulture);
            }
        }
        
        internal static string StopSerialOutputLabel {
            get {
                return ResourceManager.GetString("StopSerialOutputLabel", resourceCulture);
            }
        }
        
        internal static string StopSwitchMenuLabel {
            get {
                return ResourceManager.GetString("StopSwitchMenuLabel", resourceCulture);
            }
        }
        
        internal static string SystemDiagnosisMenuLabel {
            get {
                return ResourceManager.GetString("SystemDiagnosisMenuLabel", resourceCulture);
            }
        }
        
        internal static string TATCSettingLabel {
            get {
                return ResourceManager.GetString("TATCSettingLabel", resourceCulture);
            }
        }
        
        internal static string TATCSettingStatusLabel {
            get {
                return ResourceManager.GetString("TATCSettingStatusLabel", resourceCulture);
            }
        }
        
        internal static string TATCSettingStatusOffLabel {
            get {
                return ResourceManager.GetString("TATCSettingStatusOffLabel", resourceCulture);
            }
        }
        
        internal static string TATCSettingSubMenuLabel {
            get {
                return ResourceManager.GetString("TATCSettingSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string TATCSettingTAHeader {
            get {
                return ResourceManager.GetString("TATCSettingTAHeader", resourceCulture);
            }
        }
        
        internal static string TATCSettingTCHeader {
            get {
                return ResourceManager.GetString("TATCSettingTCHeader", resourceCulture);
            }
        }
        
        internal static string TATCSettingText0Label {
            get {
                return ResourceManager.GetString("TATCSettingText0Label", resourceCulture);
            }
        }
        
        internal static string TATCSettingText1Label {
            get {
                return ResourceManager.GetString("TATCSettingText1Label", resourceCulture);
            }
        }
        
        internal static string TestEventLogLabel {
            get {
                return ResourceManager.GetString("TestEventLogLabel", resourceCulture);
            }
        }
        
        internal static string TestEventLogSubMenuLabel {
            get {
                return ResourceManager.GetString("TestEventLogSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string TestFailedLabel {
            get {
                return ResourceManager.GetString("TestFailedLabel", resourceCulture);
            }
        }
        
        internal static string TestInProgressLabel {
            get {
                return ResourceManager.GetString("TestInProgressLabel", resourceCulture);
            }
        }
        
        internal static string TestOKLabel {
            get {
                return ResourceManager.GetString("TestOKLabel", resourceCulture);
            }
        }
        
        internal static string TestResetLabel {
            get {
                return ResourceManager.GetString("TestResetLabel", resourceCulture);
            }
        }
        
        internal static string UnknownFaultPattern {
            get {
                return ResourceManager.GetString("UnknownFaultPattern", resourceCulture);
            }
        }
        
        internal static string VariousControlMenuLabel {
            get {
                return ResourceManager.GetString("VariousControlMenuLabel", resourceCulture);
            }
        }
        
        internal static string VariousControlSubMenuLabel {
            get {
                return ResourceManager.GetString("VariousControlSubMenuLabel", resourceCulture);
            }
        }
        
        internal static string VariousSetupMenuLabel {
            get {
                return ResourceManager.GetString("VariousSetupMenuLabel", resourceCulture);
            }
        }
        
        internal static string VariousTestMenuLabel {
            get {
                return ResourceManager.GetString("VariousTestMenuLabel", resourceCulture);
            }
        }
        
        internal static string VariousTestSubMenuLabel {
            get {
                return ResourceManager.GetString("VariousTestSubMenuLabel", resourceCulture);
            }
        }
    }
}
