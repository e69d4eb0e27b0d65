namespace BRARINIA.ZENRELIA.ControlUnitTexts.EBL512 {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class EBL512Texts {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal EBL512Texts() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("BRARINIA.ZENRELIA.ControlUnitTexts.EBL512.EBL512Texts", typeof(EBL512Texts).Assembly);
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AAFZoneAlarmActivated {
            get {
                return ResourceManager.GetString("AAFZoneAlarmActivated", resourceCulture);
            }
        }
        
        public static string AAFZoneAlarmInvestigation {
            get {
                return ResourceManager.GetString("AAFZoneAlarmInvestigation", resourceCulture);
            }
        }
        
        public static string AAUCommFaultEventPattern {
            get {
                return ResourceManager.GetString("AAUCommFaultEventPattern", resourceCulture);
            }
        }
        
        public static string AAUCommFaultPattern {
            get {
                return ResourceManager.GetString("AAUCommFaultPattern", resourceCulture);
            }
        }
        
        public static string AAUFaultEventPattern {
            get {
                return ResourceManager.GetString("AAUFaultEventPattern", resourceCulture);
            }
        }
        
        public static string AAUFaultPattern {
            get {
                return ResourceManager.GetString("AAUFaultPattern", resourceCulture);
            }
        }
        
        public static string AAUSSDFaultEventPattern {
            get {
                return ResourceManager.GetString("AAUSSDFaultEventPattern", resourceCulture);
            }
        }
        
        public static string AAUSSDFaultPattern {
            get {
                return ResourceManager.GetString("AAUSSDFaultPattern", resourceCulture);
            }
        }
        
        public static string AcknowledgeAlarmCommandEventPattern {
            get {
                return ResourceManager.GetString("AcknowledgeAlarmCommandEventPattern", resourceCulture);
            }
        }
        
        public static string AcknowledgedFireAlarmEventPattern {
            get {
                return ResourceManager.GetString("AcknowledgedFireAlarmEventPattern", resourceCulture);
            }
        }
        
        public static string AcknowledgedString {
            get {
                return ResourceManager.GetString("AcknowledgedString", resourceCulture);
            }
        }
        
        public static string AcknowledgeFaultsString {
            get {
                return ResourceManager.GetString("AcknowledgeFaultsString", resourceCulture);
            }
        }
        
        public static string AcknowledgeRestartFaultEventPattern {
            get {
                return ResourceManager.GetString("AcknowledgeRestartFaultEventPattern", resourceCulture);
            }
        }
        
        public static string AcknowledgeSERVICESignalString {
            get {
                return ResourceManager.GetString("AcknowledgeSERVICESignalString", resourceCulture);
            }
        }
        
        public static string ActivateAlarmDevicesCommandEventString {
            get {
                return ResourceManager.GetString("ActivateAlarmDevicesCommandEventString", resourceCulture);
            }
        }
        
        public static string ActivateATRCommandEventString {
            get {
                return ResourceManager.GetString("ActivateATRCommandEventString", resourceCulture);
            }
        }
        
        public static string ActivateControlCommandEventString {
            get {
                return ResourceManager.GetString("ActivateControlCommandEventString", resourceCulture);
            }
        }
        
        public static string ActivatedTwoDependenciesPattern {
            get {
                return ResourceManager.GetString("ActivatedTwoDependenciesPattern", resourceCulture);
            }
        }
        
        public static string ActivatedTwoDependentSensorPattern {
            get {
                return ResourceManager.GetString("ActivatedTwoDependentSensorPattern", resourceCulture);
            }
        }
        
        public static string ActivatedTwoDependentZonePattern {
            get {
                return ResourceManager.GetString("ActivatedTwoDependentZonePattern", resourceCulture);
            }
        }
        
        public static string ActivateEventString {
            get {
                return ResourceManager.GetString("ActivateEventString", resourceCulture);
            }
        }
        
        public static string ActivateExtinguisherCommandEventString {
            get {
                return ResourceManager.GetString("ActivateExtinguisherCommandEventString", resourceCulture);
            }
        }
        
        public static string ActivateFTRCommandEventString {
            get {
                return ResourceManager.GetString("ActivateFTRCommandEventString", resourceCulture);
            }
        }
        
        public static string ActivateInterlockingOutputCommandEventPattern {
            get {
                return ResourceManager.GetString("ActivateInterlockingOutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string ActivateInterlockingOutputPattern {
            get {
                return ResourceManager.GetString("ActivateInterlockingOutputPattern", resourceCulture);
            }
        }
        
        public static string ActivateInterlockingOutputString {
            get {
                return ResourceManager.GetString("ActivateInterlockingOutputString", resourceCulture);
            }
        }
        
        public static string ActivateNeutralCommandEventString {
            get {
                return ResourceManager.GetString("ActivateNeutralCommandEventString", resourceCulture);
            }
        }
        
        public static string ActivateRealTestModeCommandEventPattern {
            get {
                return ResourceManager.GetString("ActivateRealTestModeCommandEventPattern", resourceCulture);
            }
        }
        
        public static string ActivateTestModeCommandEventPattern {
            get {
                return ResourceManager.GetString("ActivateTestModeCommandEventPattern", resourceCulture);
            }
        }
        
        public static string ActivateVentilationCommandEventString {
            get {
                return ResourceManager.GetString("ActivateVentilationCommandEventString", resourceCulture);
            }
        }
        
        public static string AddressPattern {
            get {
                return ResourceManager.GetString("AddressPattern", resourceCulture);
            }
        }
        
        public static string AlarmDeviceOnOffPattern {
            get {
                return ResourceManager.GetString("AlarmDeviceOnOffPattern", resourceCulture);
            }
        }
        
        public static string AlarmDeviceOnOffString {
            get {
                return ResourceManager.GetString("AlarmDeviceOnOffString", resourceCulture);
            }
        }
        
        public static string AlarmDeviceOnOffXPattern {
            get {
                return ResourceManager.GetString("AlarmDeviceOnOffXPattern", resourceCulture);
            }
        }
        
        public static string AlarmDeviceOnOffXString {
            get {
                return ResourceManager.GetString("AlarmDeviceOnOffXString", resourceCulture);
            }
        }
        
        public static string AlarmDevicesBlockedByKeyEventString {
            get {
                return ResourceManager.GetString("AlarmDevicesBlockedByKeyEventString", resourceCulture);
            }
        }
        
        public static string AlarmDevicesBlockedCUEventString {
            get {
                return ResourceManager.GetString("AlarmDevicesBlockedCUEventString", resourceCulture);
            }
        }
        
        public static string AlarmDevicesBlockedEventString {
            get {
                return ResourceManager.GetString("AlarmDevicesBlockedEventString", resourceCulture);
            }
        }
        
        public static string AlarmDevicesKeyOffEventString {
            get {
                return ResourceManager.GetString("AlarmDevicesKeyOffEventString", resourceCulture);
            }
        }
        
        public static string AlarmDevicesKeyOnEventString {
            get {
                return ResourceManager.GetString("AlarmDevicesKeyOnEventString", resourceCulture);
            }
        }
        
        public static string AlarmDevicesUnBlockedByKeyEventString {
            get {
                return ResourceManager.GetString("AlarmDevicesUnBlockedByKeyEventString", resourceCulture);
            }
        }
        
        public static string AlarmDevicesUnBlockedCUEventString {
            get {
                return ResourceManager.GetString("AlarmDevicesUnBlockedCUEventString", resourceCulture);
            }
        }
        
        public static string AlarmDevicesUnBlockedEventString {
            get {
                return ResourceManager.GetString("AlarmDevicesUnBlockedEventString", resourceCulture);
            }
        }
        
        public static string AlarmFromCUInputFaultEventPattern {
            get {
                return ResourceManager.GetString("AlarmFromCUInputFaultEventPattern", resourceCulture);
            }
        }
        
        public static string AlarmFromCUInputFaultPattern {
            get {
                return ResourceManager.GetString("AlarmFromCUInputFaultPattern", resourceCulture);
            }
        }
        
        public static string AlarmInputConventionalLoopFaultPattern {
            get {
                return ResourceManager.GetString("AlarmInputConventionalLoopFaultPattern", resourceCulture);
            }
        }
        
        public static string AlarmPointBlockedByTCEventPattern {
            get {
                return ResourceManager.GetString("AlarmPointBlockedByTCEventPattern", resourceCulture);
            }
        }
        
        public static string AlarmPointBlockedEventPattern {
            get {
                return ResourceManager.GetString("AlarmPointBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string AlarmPointEncapsulateEventPattern {
            get {
                return ResourceManager.GetString("AlarmPointEncapsulateEventPattern", resourceCulture);
            }
        }
        
        public static string AlarmPointNormalEventPattern {
            get {
                return ResourceManager.GetString("AlarmPointNormalEventPattern", resourceCulture);
            }
        }
        
        public static string AlarmPointUnBlockedByTCEventPattern {
            get {
                return ResourceManager.GetString("AlarmPointUnBlockedByTCEventPattern", resourceCulture);
            }
        }
        
        public static string AlarmPointUnBlockedEventPattern {
            get {
                return ResourceManager.GetString("AlarmPointUnBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string AlarmZoneBlockedEventPattern {
            get {
                return ResourceManager.GetString("AlarmZoneBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string AlarmZoneEncapsulateEventPattern {
            get {
                return ResourceManager.GetString("AlarmZoneEncapsulateEventPattern", resourceCulture);
            }
        }
        
        public static string AlarmZoneNormalEventPattern {
            get {
                return ResourceManager.GetString("AlarmZoneNormalEventPattern", resourceCulture);
            }
        }
        
        public static string AlarmZoneUnBlockedEventPattern {
            get {
                return ResourceManager.GetString("AlarmZoneUnBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string AlertAnnunciationAcknowledgeEventString {
            get {
                return ResourceManager.GetString("AlertAnnunciationAcknowledgeEventString", resourceCulture);
            }
        }
        
        public static string AlertAnnunciationDisabledEventPattern {
            get {
                return ResourceManager.GetString("AlertAnnunciationDisabledEventPattern", resourceCulture);
            }
        }
        
        public static string AlertAnnunciationDisablePattern {
            get {
                return ResourceManager.GetString("AlertAnnunciationDisablePattern", resourceCulture);
            }
        }
        
        public static string AlertAnnunciationDisableString {
            get {
                return ResourceManager.GetString("AlertAnnunciationDisableString", resourceCulture);
            }
        }
        
        public static string AlertAnnunciationReEnabledEventPattern {
            get {
                return ResourceManager.GetString("AlertAnnunciationReEnabledEventPattern", resourceCulture);
            }
        }
        
        public static string AlertAnnunciationResetEventString {
            get {
                return ResourceManager.GetString("AlertAnnunciationResetEventString", resourceCulture);
            }
        }
        
        public static string ALFADisplayLoopUnitFaultEventPattern {
            get {
                return ResourceManager.GetString("ALFADisplayLoopUnitFaultEventPattern", resourceCulture);
            }
        }
        
        public static string ALFADisplayLoopUnitFaultPattern {
            get {
                return ResourceManager.GetString("ALFADisplayLoopUnitFaultPattern", resourceCulture);
            }
        }
        
        public static string ApplicationShutDownEventPattern {
            get {
                return ResourceManager.GetString("ApplicationShutDownEventPattern", resourceCulture);
            }
        }
        
        public static string ApplicationSleepingEventPattern {
            get {
                return ResourceManager.GetString("ApplicationSleepingEventPattern", resourceCulture);
            }
        }
        
        public static string ApplicationStartup100EventPattern {
            get {
                return ResourceManager.GetString("ApplicationStartup100EventPattern", resourceCulture);
            }
        }
        
        public static string ApplicationStartup98EventPattern {
            get {
                return ResourceManager.GetString("ApplicationStartup98EventPattern", resourceCulture);
            }
        }
        
        public static string ApplicationStartup99EventPattern {
            get {
                return ResourceManager.GetString("ApplicationStartup99EventPattern", resourceCulture);
            }
        }
        
        public static string ApplicationStartupEventPattern {
            get {
                return ResourceManager.GetString("ApplicationStartupEventPattern", resourceCulture);
            }
        }
        
        public static string ApplicationWakeupEventPattern {
            get {
                return ResourceManager.GetString("ApplicationWakeupEventPattern", resourceCulture);
            }
        }
        
        public static string ASFProblem0FaultEventPattern {
            get {
                return ResourceManager.GetString("ASFProblem0FaultEventPattern", resourceCulture);
            }
        }
        
        public static string ASFProblem0FaultPattern {
            get {
                return ResourceManager.GetString("ASFProblem0FaultPattern", resourceCulture);
            }
        }
        
        public static string ASFProblem1FaultEventPattern {
            get {
                return ResourceManager.GetString("ASFProblem1FaultEventPattern", resourceCulture);
            }
        }
        
        public static string ASFProblem1FaultPattern {
            get {
                return ResourceManager.GetString("ASFProblem1FaultPattern", resourceCulture);
            }
        }
        
        public static string ASFProblem2FaultEventPattern {
            get {
                return ResourceManager.GetString("ASFProblem2FaultEventPattern", resourceCulture);
            }
        }
        
        public static string ASFProblem2FaultPattern {
            get {
                return ResourceManager.GetString("ASFProblem2FaultPattern", resourceCulture);
            }
        }
        
        public static string ASFProblem3FaultEventPattern {
            get {
                return ResourceManager.GetString("ASFProblem3FaultEventPattern", resourceCulture);
            }
        }
        
        public static string ASFProblem3FaultPattern {
            get {
                return ResourceManager.GetString("ASFProblem3FaultPattern", resourceCulture);
            }
        }
        
        public static string ATRBlockedEventString {
            get {
                return ResourceManager.GetString("ATRBlockedEventString", resourceCulture);
            }
        }
        
        public static string ATRFuseFaultPattern {
            get {
                return ResourceManager.GetString("ATRFuseFaultPattern", resourceCulture);
            }
        }
        
        public static string ATROutputActivatedEventPattern {
            get {
                return ResourceManager.GetString("ATROutputActivatedEventPattern", resourceCulture);
            }
        }
        
        public static string ATROutputBlockedEventPattern {
            get {
                return ResourceManager.GetString("ATROutputBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string ATROutputDeActivatedEventPattern {
            get {
                return ResourceManager.GetString("ATROutputDeActivatedEventPattern", resourceCulture);
            }
        }
        
        public static string ATROutputUnBlockedEventPattern {
            get {
                return ResourceManager.GetString("ATROutputUnBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string ATRUnBlockedEventString {
            get {
                return ResourceManager.GetString("ATRUnBlockedEventString", resourceCulture);
            }
        }
        
        public static string AustralianConventionString {
            get {
                return ResourceManager.GetString("AustralianConventionString", resourceCulture);
            }
        }
        
        public static string AustralianLanguageString {
            get {
                return ResourceManager.GetString("AustralianLanguageString", resourceCulture);
            }
        }
        
        public static string AutomaticReEnablePattern {
            get {
                return ResourceManager.GetString("AutomaticReEnablePattern", resourceCulture);
            }
        }
        
        public static string AutomaticReEnableTimePattern {
            get {
                return ResourceManager.GetString("AutomaticReEnableTimePattern", resourceCulture);
            }
        }
        
        public static string BatteryLoopUnitFaultEventPattern {
            get {
                return ResourceManager.GetString("BatteryLoopUnitFaultEventPattern", resourceCulture);
            }
        }
        
        public static string BatteryLoopUnitFaultPattern {
            get {
                return ResourceManager.GetString("BatteryLoopUnitFaultPattern", resourceCulture);
            }
        }
        
        public static string BatteryNotConnectedFaultPattern {
            get {
                return ResourceManager.GetString("BatteryNotConnectedFaultPattern", resourceCulture);
            }
        }
        
        public static string BelgiumConventionString {
            get {
                return ResourceManager.GetString("BelgiumConventionString", resourceCulture);
            }
        }
        
        public static string BelgiumLanguageString {
            get {
                return ResourceManager.GetString("BelgiumLanguageString", resourceCulture);
            }
        }
        
        public static string BlockAlarmDevicesCommandEventString {
            get {
                return ResourceManager.GetString("BlockAlarmDevicesCommandEventString", resourceCulture);
            }
        }
        
        public static string BlockAlarmPointCommandEventPattern {
            get {
                return ResourceManager.GetString("BlockAlarmPointCommandEventPattern", resourceCulture);
            }
        }
        
        public static string BlockAlarmZoneCommandEventPattern {
            get {
                return ResourceManager.GetString("BlockAlarmZoneCommandEventPattern", resourceCulture);
            }
        }
        
        public static string BlockATRCommandEventString {
            get {
                return ResourceManager.GetString("BlockATRCommandEventString", resourceCulture);
            }
        }
        
        public static string BlockATROutputCommandEventPattern {
            get {
                return ResourceManager.GetString("BlockATROutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string BlockBS4LoopCommandEventPattern {
            get {
                return ResourceManager.GetString("BlockBS4LoopCommandEventPattern", resourceCulture);
            }
        }
        
        public static string BlockBS4LoopPattern {
            get {
                return ResourceManager.GetString("BlockBS4LoopPattern", resourceCulture);
            }
        }
        
        public static string BlockControlCommandEventString {
            get {
                return ResourceManager.GetString("BlockControlCommandEventString", resourceCulture);
            }
        }
        
        public static string BlockCUAlarmDevicesCommandEventString {
            get {
                return ResourceManager.GetString("BlockCUAlarmDevicesCommandEventString", resourceCulture);
            }
        }
        
        public static string BlockCUATRCommandEventString {
            get {
                return ResourceManager.GetString("BlockCUATRCommandEventString", resourceCulture);
            }
        }
        
        public static string BlockCUControlCommandEventString {
            get {
                return ResourceManager.GetString("BlockCUControlCommandEventString", resourceCulture);
            }
        }
        
        public static string BlockCUExtinguisherCommandEventString {
            get {
                return ResourceManager.GetString("BlockCUExtinguisherCommandEventString", resourceCulture);
            }
        }
        
        public static string BlockCUFTRCommandEventString {
            get {
                return ResourceManager.GetString("BlockCUFTRCommandEventString", resourceCulture);
            }
        }
        
        public static string BlockCUVentilationCommandEventString {
            get {
                return ResourceManager.GetString("BlockCUVentilationCommandEventString", resourceCulture);
            }
        }
        
        public static string BlockDET8LoopCommandEventPattern {
            get {
                return ResourceManager.GetString("BlockDET8LoopCommandEventPattern", resourceCulture);
            }
        }
        
        public static string BlockDET8LoopPattern {
            get {
                return ResourceManager.GetString("BlockDET8LoopPattern", resourceCulture);
            }
        }
        
        public static string BlockExtinguisherCommandEventString {
            get {
                return ResourceManager.GetString("BlockExtinguisherCommandEventString", resourceCulture);
            }
        }
        
        public static string BlockFTRCommandEventString {
            get {
                return ResourceManager.GetString("BlockFTRCommandEventString", resourceCulture);
            }
        }
        
        public static string BlockFTROutputCommandEventPattern {
            get {
                return ResourceManager.GetString("BlockFTROutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string BlockGFBPOutputCommandEventPattern {
            get {
                return ResourceManager.GetString("BlockGFBPOutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string BlockInterlockingOutputCommandEventPattern {
            get {
                return ResourceManager.GetString("BlockInterlockingOutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string BlockInterlockingOutputsCommandEventString {
            get {
                return ResourceManager.GetString("BlockInterlockingOutputsCommandEventString", resourceCulture);
            }
        }
        
        public static string BlockLoopString {
            get {
                return ResourceManager.GetString("BlockLoopString", resourceCulture);
            }
        }
        
        public static string BlockLoopUnitLoopCommandEventPattern {
            get {
                return ResourceManager.GetString("BlockLoopUnitLoopCommandEventPattern", resourceCulture);
            }
        }
        
        public static string BlockLoopUnitLoopPattern {
            get {
                return ResourceManager.GetString("BlockLoopUnitLoopPattern", resourceCulture);
            }
        }
        
        public static string BlockLoopUnitOutputCommandEventPattern {
            get {
                return ResourceManager.GetString("BlockLoopUnitOutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string BlockNeutralCommandEventString {
            get {
                return ResourceManager.GetString("BlockNeutralCommandEventString", resourceCulture);
            }
        }
        
        public static string BlockNMASTLoopCommandEventPattern {
            get {
                return ResourceManager.GetString("BlockNMASTLoopCommandEventPattern", resourceCulture);
            }
        }
        
        public static string BlockNMASTLoopPattern {
            get {
                return ResourceManager.GetString("BlockNMASTLoopPattern", resourceCulture);
            }
        }
        
        public static string BlockRelayCardOutputCommandEventPattern {
            get {
                return ResourceManager.GetString("BlockRelayCardOutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string BlockROutputCommandEventPattern {
            get {
                return ResourceManager.GetString("BlockROutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string BlockSOutputCommandEventPattern {
            get {
                return ResourceManager.GetString("BlockSOutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string BlockUnBlockATRPattern {
            get {
                return ResourceManager.GetString("BlockUnBlockATRPattern", resourceCulture);
            }
        }
        
        public static string BlockUnBlockATRString {
            get {
                return ResourceManager.GetString("BlockUnBlockATRString", resourceCulture);
            }
        }
        
        public static string BlockVentilationCommandEventString {
            get {
                return ResourceManager.GetString("BlockVentilationCommandEventString", resourceCulture);
            }
        }
        
        public static string Board1590FaultPattern {
            get {
                return ResourceManager.GetString("Board1590FaultPattern", resourceCulture);
            }
        }
        
        public static string BootANMenuString {
            get {
                return ResourceManager.GetString("BootANMenuString", resourceCulture);
            }
        }
        
        public static string BootingString {
            get {
                return ResourceManager.GetString("BootingString", resourceCulture);
            }
        }
        
        public static string BootMainMenuString {
            get {
                return ResourceManager.GetString("BootMainMenuString", resourceCulture);
            }
        }
        
        public static string BootMemoryMenuString {
            get {
                return ResourceManager.GetString("BootMemoryMenuString", resourceCulture);
            }
        }
        
        public static string BS4FuseFaultEventPattern {
            get {
                return ResourceManager.GetString("BS4FuseFaultEventPattern", resourceCulture);
            }
        }
        
        public static string BS4FuseFaultPattern {
            get {
                return ResourceManager.GetString("BS4FuseFaultPattern", resourceCulture);
            }
        }
        
        public static string BS4GeneralFaultEventPattern {
            get {
                return ResourceManager.GetString("BS4GeneralFaultEventPattern", resourceCulture);
            }
        }
        
        public static string BS4GeneralFaultPattern {
            get {
                return ResourceManager.GetString("BS4GeneralFaultPattern", resourceCulture);
            }
        }
        
        public static string BS4HighCurrentFaultEventPattern {
            get {
                return ResourceManager.GetString("BS4HighCurrentFaultEventPattern", resourceCulture);
            }
        }
        
        public static string BS4HighCurrentFaultPattern {
            get {
                return ResourceManager.GetString("BS4HighCurrentFaultPattern", resourceCulture);
            }
        }
        
        public static string BS4HighVoltageFaultEventPattern {
            get {
                return ResourceManager.GetString("BS4HighVoltageFaultEventPattern", resourceCulture);
            }
        }
        
        public static string BS4HighVoltageFaultPattern {
            get {
                return ResourceManager.GetString("BS4HighVoltageFaultPattern", resourceCulture);
            }
        }
        
        public static string BS4LoopBlockedEventPattern {
            get {
                return ResourceManager.GetString("BS4LoopBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string BS4LoopBlockedPattern {
            get {
                return ResourceManager.GetString("BS4LoopBlockedPattern", resourceCulture);
            }
        }
        
        public static string BS4LoopUnBlockedEventPattern {
            get {
                return ResourceManager.GetString("BS4LoopUnBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string BS4OCFaultEventPattern {
            get {
                return ResourceManager.GetString("BS4OCFaultEventPattern", resourceCulture);
            }
        }
        
        public static string BS4OCFaultPattern {
            get {
                return ResourceManager.GetString("BS4OCFaultPattern", resourceCulture);
            }
        }
        
        public static string BS4SCFaultEventPattern {
            get {
                return ResourceManager.GetString("BS4SCFaultEventPattern", resourceCulture);
            }
        }
        
        public static string BS4SCFaultPattern {
            get {
                return ResourceManager.GetString("BS4SCFaultPattern", resourceCulture);
            }
        }
        
        public static string BulgarianConventionString {
            get {
                return ResourceManager.GetString("BulgarianConventionString", resourceCulture);
            }
        }
        
        public static string BulgarianLanguageString {
            get {
                return ResourceManager.GetString("BulgarianLanguageString", resourceCulture);
            }
        }
        
        public static string CalculatingChecksumsString {
            get {
                return ResourceManager.GetString("CalculatingChecksumsString", resourceCulture);
            }
        }
        
        public static string CalibrationInProgressString {
            get {
                return ResourceManager.GetString("CalibrationInProgressString", resourceCulture);
            }
        }
        
        public static string CalibrationOutputsCommandEventPattern {
            get {
                return ResourceManager.GetString("CalibrationOutputsCommandEventPattern", resourceCulture);
            }
        }
        
        public static string CalibrationOutputsString {
            get {
                return ResourceManager.GetString("CalibrationOutputsString", resourceCulture);
            }
        }
        
        public static string ChangeAlgorithmCommandEventPattern {
            get {
                return ResourceManager.GetString("ChangeAlgorithmCommandEventPattern", resourceCulture);
            }
        }
        
        public static string ChangeAlgorithmConfirmPattern {
            get {
                return ResourceManager.GetString("ChangeAlgorithmConfirmPattern", resourceCulture);
            }
        }
        
        public static string ChangeAlgorithmNewSSDInformationPattern {
            get {
                return ResourceManager.GetString("ChangeAlgorithmNewSSDInformationPattern", resourceCulture);
            }
        }
        
        public static string ChangeAlgorithmRestartEventPattern {
            get {
                return ResourceManager.GetString("ChangeAlgorithmRestartEventPattern", resourceCulture);
            }
        }
        
        public static string ChangeAlgorithmRestartPattern {
            get {
                return ResourceManager.GetString("ChangeAlgorithmRestartPattern", resourceCulture);
            }
        }
        
        public static string ChangeAlgorithmSelectPattern {
            get {
                return ResourceManager.GetString("ChangeAlgorithmSelectPattern", resourceCulture);
            }
        }
        
        public static string ChangeAuthorization1String {
            get {
                return ResourceManager.GetString("ChangeAuthorization1String", resourceCulture);
            }
        }
        
        public static string ChangeAuthorization2String {
            get {
                return ResourceManager.GetString("ChangeAuthorization2String", resourceCulture);
            }
        }
        
        public static string ChangeAuthorization3String {
            get {
                return ResourceManager.GetString("ChangeAuthorization3String", resourceCulture);
            }
        }
        
        public static string ChangeAuthorizationCodeCommandEventPattern {
            get {
                return ResourceManager.GetString("ChangeAuthorizationCodeCommandEventPattern", resourceCulture);
            }
        }
        
        public static string ChangeAuthorizationCodeFailedString {
            get {
                return ResourceManager.GetString("ChangeAuthorizationCodeFailedString", resourceCulture);
            }
        }
        
        public static string ChangeAuthorizationForPCPattern {
            get {
                return ResourceManager.GetString("ChangeAuthorizationForPCPattern", resourceCulture);
            }
        }
        
        public static string ChangeAuthorizationForPCString {
            get {
                return ResourceManager.GetString("ChangeAuthorizationForPCString", resourceCulture);
            }
        }
        
        public static string ChangeAuthorizationPattern {
            get {
                return ResourceManager.GetString("ChangeAuthorizationPattern", resourceCulture);
            }
        }
        
        public static string ChargeFaultPattern {
            get {
                return ResourceManager.GetString("ChargeFaultPattern", resourceCulture);
            }
        }
        
        public static string ChargeLoopUnitFaultEventPattern {
            get {
                return ResourceManager.GetString("ChargeLoopUnitFaultEventPattern", resourceCulture);
            }
        }
        
        public static string ChargeLoopUnitFaultPattern {
            get {
                return ResourceManager.GetString("ChargeLoopUnitFaultPattern", resourceCulture);
            }
        }
        
        public static string CheckingProgramMemoryString {
            get {
                return ResourceManager.GetString("CheckingProgramMemoryString", resourceCulture);
            }
        }
        
        public static string ChecksumProgramFaultPattern {
            get {
                return ResourceManager.GetString("ChecksumProgramFaultPattern", resourceCulture);
            }
        }
        
        public static string ChineseConventionString {
            get {
                return ResourceManager.GetString("ChineseConventionString", resourceCulture);
            }
        }
        
        public static string ChineseLanguageString {
            get {
                return ResourceManager.GetString("ChineseLanguageString", resourceCulture);
            }
        }
        
        public static string ChooseLoopTypeToDisplayCurrentPattern {
            get {
                return ResourceManager.GetString("ChooseLoopTypeToDisplayCurrentPattern", resourceCulture);
            }
        }
        
        public static string ClearWeeklyAveragePattern {
            get {
                return ResourceManager.GetString("ClearWeeklyAveragePattern", resourceCulture);
            }
        }
        
        public static string ClearWeeklyAverageString {
            get {
                return ResourceManager.GetString("ClearWeeklyAverageString", resourceCulture);
            }
        }
        
        public static string ConfigurationList1Pattern {
            get {
                return ResourceManager.GetString("ConfigurationList1Pattern", resourceCulture);
            }
        }
        
        public static string ControlBlockedCUEventString {
            get {
                return ResourceManager.GetString("ControlBlockedCUEventString", resourceCulture);
            }
        }
        
        public static string ControlBlockedEventString {
            get {
                return ResourceManager.GetString("ControlBlockedEventString", resourceCulture);
            }
        }
        
        public static string ControlsOnOffPattern {
            get {
                return ResourceManager.GetString("ControlsOnOffPattern", resourceCulture);
            }
        }
        
        public static string ControlsOnOffString {
            get {
                return ResourceManager.GetString("ControlsOnOffString", resourceCulture);
            }
        }
        
        public static string ControlsOnOffXPattern {
            get {
                return ResourceManager.GetString("ControlsOnOffXPattern", resourceCulture);
            }
        }
        
        public static string ControlsOnOffXString {
            get {
                return ResourceManager.GetString("ControlsOnOffXString", resourceCulture);
            }
        }
        
        public static string ControlUnBlockedCUEventString {
            get {
                return ResourceManager.GetString("ControlUnBlockedCUEventString", resourceCulture);
            }
        }
        
        public static string ControlUnBlockedEventString {
            get {
                return ResourceManager.GetString("ControlUnBlockedEventString", resourceCulture);
            }
        }
        
        public static string ControlUnitExternalPWSFaultEventPattern {
            get {
                return ResourceManager.GetString("ControlUnitExternalPWSFaultEventPattern", resourceCulture);
            }
        }
        
        public static string ControlUnitExternalPWSFaultPattern {
            get {
                return ResourceManager.GetString("ControlUnitExternalPWSFaultPattern", resourceCulture);
            }
        }
        
        public static string ConventionalLoopAlarmInputFaultEventPattern {
            get {
                return ResourceManager.GetString("ConventionalLoopAlarmInputFaultEventPattern", resourceCulture);
            }
        }
        
        public static string ConventionalLoopOpenCircuitFaultEventPattern {
            get {
                return ResourceManager.GetString("ConventionalLoopOpenCircuitFaultEventPattern", resourceCulture);
            }
        }
        
        public static string ConventionalLoopShortCircuitFaultEventPattern {
            get {
                return ResourceManager.GetString("ConventionalLoopShortCircuitFaultEventPattern", resourceCulture);
            }
        }
        
        public static string CUReadyForShutdown {
            get {
                return ResourceManager.GetString("CUReadyForShutdown", resourceCulture);
            }
        }
        
        public static string CurrentDirectionIsAString {
            get {
                return ResourceManager.GetString("CurrentDirectionIsAString", resourceCulture);
            }
        }
        
        public static string CurrentDirectionIsBString {
            get {
                return ResourceManager.GetString("CurrentDirectionIsBString", resourceCulture);
            }
        }
        
        public static string CzechConventionString {
            get {
                return ResourceManager.GetString("CzechConventionString", resourceCulture);
            }
        }
        
        public static string CzechLanguageString {
            get {
                return ResourceManager.GetString("CzechLanguageString", resourceCulture);
            }
        }
        
        public static string DanishConventionString {
            get {
                return ResourceManager.GetString("DanishConventionString", resourceCulture);
            }
        }
        
        public static string DanishLanguageString {
            get {
                return ResourceManager.GetString("DanishLanguageString", resourceCulture);
            }
        }
        
        public static string DateAndTimeTextPattern {
            get {
                return ResourceManager.GetString("DateAndTimeTextPattern", resourceCulture);
            }
        }
        
        public static string DateNumberAndVersionOfSSDString {
            get {
                return ResourceManager.GetString("DateNumberAndVersionOfSSDString", resourceCulture);
            }
        }
        
        public static string DeActivateAlarmDevicesCommandEventString {
            get {
                return ResourceManager.GetString("DeActivateAlarmDevicesCommandEventString", resourceCulture);
            }
        }
        
        public static string DeActivateATRCommandEventString {
            get {
                return ResourceManager.GetString("DeActivateATRCommandEventString", resourceCulture);
            }
        }
        
        public static string DeActivateControlCommandEventString {
            get {
                return ResourceManager.GetString("DeActivateControlCommandEventString", resourceCulture);
            }
        }
        
        public static string DeActivateEventString {
            get {
                return ResourceManager.GetString("DeActivateEventString", resourceCulture);
            }
        }
        
        public static string DeActivateExtinguisherCommandEventString {
            get {
                return ResourceManager.GetString("DeActivateExtinguisherCommandEventString", resourceCulture);
            }
        }
        
        public static string DeActivateFTRCommandEventString {
            get {
                return ResourceManager.GetString("DeActivateFTRCommandEventString", resourceCulture);
            }
        }
        
        public static string DeActivateNeutralCommandEventString {
            get {
                return ResourceManager.GetString("DeActivateNeutralCommandEventString", resourceCulture);
            }
        }
        
        public static string DeActivateTestModeCommandEventPattern {
            get {
                return ResourceManager.GetString("DeActivateTestModeCommandEventPattern", resourceCulture);
            }
        }
        
        public static string DeActivateVentilationCommandEventString {
            get {
                return ResourceManager.GetString("DeActivateVentilationCommandEventString", resourceCulture);
            }
        }
        
        public static string DET8FuseFaultEventPattern {
            get {
                return ResourceManager.GetString("DET8FuseFaultEventPattern", resourceCulture);
            }
        }
        
        public static string DET8FuseFaultPattern {
            get {
                return ResourceManager.GetString("DET8FuseFaultPattern", resourceCulture);
            }
        }
        
        public static string DET8GeneralFaultEventPattern {
            get {
                return ResourceManager.GetString("DET8GeneralFaultEventPattern", resourceCulture);
            }
        }
        
        public static string DET8GeneralFaultPattern {
            get {
                return ResourceManager.GetString("DET8GeneralFaultPattern", resourceCulture);
            }
        }
        
        public static string DET8LoopBlockedEventPattern {
            get {
                return ResourceManager.GetString("DET8LoopBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string DET8LoopBlockedPattern {
            get {
                return ResourceManager.GetString("DET8LoopBlockedPattern", resourceCulture);
            }
        }
        
        public static string DET8LoopUnBlockedEventPattern {
            get {
                return ResourceManager.GetString("DET8LoopUnBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string DirtySensorActivateEventPattern {
            get {
                return ResourceManager.GetString("DirtySensorActivateEventPattern", resourceCulture);
            }
        }
        
        public static string DirtySensorDeActivateEventPattern {
            get {
                return ResourceManager.GetString("DirtySensorDeActivateEventPattern", resourceCulture);
            }
        }
        
        public static string DirtySensorPattern {
            get {
                return ResourceManager.GetString("DirtySensorPattern", resourceCulture);
            }
        }
        
        public static string DisableAddressPattern {
            get {
                return ResourceManager.GetString("DisableAddressPattern", resourceCulture);
            }
        }
        
        public static string DisableAddressString {
            get {
                return ResourceManager.GetString("DisableAddressString", resourceCulture);
            }
        }
        
        public static string DisabledAddressByTimeChannelPattern {
            get {
                return ResourceManager.GetString("DisabledAddressByTimeChannelPattern", resourceCulture);
            }
        }
        
        public static string DisabledAddressPattern {
            get {
                return ResourceManager.GetString("DisabledAddressPattern", resourceCulture);
            }
        }
        
        public static string DisabledAllAlarmDevicesPattern {
            get {
                return ResourceManager.GetString("DisabledAllAlarmDevicesPattern", resourceCulture);
            }
        }
        
        public static string DisabledAllControlOutputsPattern {
            get {
                return ResourceManager.GetString("DisabledAllControlOutputsPattern", resourceCulture);
            }
        }
        
        public static string DisabledAllExtinguisherOutputsPattern {
            get {
                return ResourceManager.GetString("DisabledAllExtinguisherOutputsPattern", resourceCulture);
            }
        }
        
        public static string DisabledAllFaultAlarmTransmittersPattern {
            get {
                return ResourceManager.GetString("DisabledAllFaultAlarmTransmittersPattern", resourceCulture);
            }
        }
        
        public static string DisabledAllFireAlarmTransmittersPattern {
            get {
                return ResourceManager.GetString("DisabledAllFireAlarmTransmittersPattern", resourceCulture);
            }
        }
        
        public static string DisabledAllFireVentilationOutputsPattern {
            get {
                return ResourceManager.GetString("DisabledAllFireVentilationOutputsPattern", resourceCulture);
            }
        }
        
        public static string DisabledAllInterlockingOutputsPattern {
            get {
                return ResourceManager.GetString("DisabledAllInterlockingOutputsPattern", resourceCulture);
            }
        }
        
        public static string DisabledATRRoutingEquipmentString {
            get {
                return ResourceManager.GetString("DisabledATRRoutingEquipmentString", resourceCulture);
            }
        }
        
        public static string DisabledCUAlarmDevicesPattern {
            get {
                return ResourceManager.GetString("DisabledCUAlarmDevicesPattern", resourceCulture);
            }
        }
        
        public static string DisabledCUATRPattern {
            get {
                return ResourceManager.GetString("DisabledCUATRPattern", resourceCulture);
            }
        }
        
        public static string DisabledCUControlOutputsPattern {
            get {
                return ResourceManager.GetString("DisabledCUControlOutputsPattern", resourceCulture);
            }
        }
        
        public static string DisabledCUExtinguisherOutputsPattern {
            get {
                return ResourceManager.GetString("DisabledCUExtinguisherOutputsPattern", resourceCulture);
            }
        }
        
        public static string DisabledCUFireVentilationOutputsPattern {
            get {
                return ResourceManager.GetString("DisabledCUFireVentilationOutputsPattern", resourceCulture);
            }
        }
        
        public static string DisabledCUFTRPattern {
            get {
                return ResourceManager.GetString("DisabledCUFTRPattern", resourceCulture);
            }
        }
        
        public static string DisabledCUInterlockingOutputsPattern {
            get {
                return ResourceManager.GetString("DisabledCUInterlockingOutputsPattern", resourceCulture);
            }
        }
        
        public static string DisabledFaultAlarmTransmittersBySwitchPattern {
            get {
                return ResourceManager.GetString("DisabledFaultAlarmTransmittersBySwitchPattern", resourceCulture);
            }
        }
        
        public static string DisabledFireAlarmTransmittersBySwitchPattern {
            get {
                return ResourceManager.GetString("DisabledFireAlarmTransmittersBySwitchPattern", resourceCulture);
            }
        }
        
        public static string DisabledFTRRoutingEquipmentString {
            get {
                return ResourceManager.GetString("DisabledFTRRoutingEquipmentString", resourceCulture);
            }
        }
        
        public static string DisabledGFBPOutputPattern {
            get {
                return ResourceManager.GetString("DisabledGFBPOutputPattern", resourceCulture);
            }
        }
        
        public static string DisabledInterlockingOutputPattern {
            get {
                return ResourceManager.GetString("DisabledInterlockingOutputPattern", resourceCulture);
            }
        }
        
        public static string DisabledLoopUnitOutputPattern {
            get {
                return ResourceManager.GetString("DisabledLoopUnitOutputPattern", resourceCulture);
            }
        }
        
        public static string DisabledRE8OutputPattern {
            get {
                return ResourceManager.GetString("DisabledRE8OutputPattern", resourceCulture);
            }
        }
        
        public static string DisabledROutputPattern {
            get {
                return ResourceManager.GetString("DisabledROutputPattern", resourceCulture);
            }
        }
        
        public static string DisabledSOutputPattern {
            get {
                return ResourceManager.GetString("DisabledSOutputPattern", resourceCulture);
            }
        }
        
        public static string DisabledZonePattern {
            get {
                return ResourceManager.GetString("DisabledZonePattern", resourceCulture);
            }
        }
        
        public static string DisableInterlockingOutputPattern {
            get {
                return ResourceManager.GetString("DisableInterlockingOutputPattern", resourceCulture);
            }
        }
        
        public static string DisableInterlockingOutputString {
            get {
                return ResourceManager.GetString("DisableInterlockingOutputString", resourceCulture);
            }
        }
        
        public static string DisableLoopUnitOutputPattern {
            get {
                return ResourceManager.GetString("DisableLoopUnitOutputPattern", resourceCulture);
            }
        }
        
        public static string DisableLoschanlageOutputPattern {
            get {
                return ResourceManager.GetString("DisableLoschanlageOutputPattern", resourceCulture);
            }
        }
        
        public static string DisableOutputPattern {
            get {
                return ResourceManager.GetString("DisableOutputPattern", resourceCulture);
            }
        }
        
        public static string DisableOutputString {
            get {
                return ResourceManager.GetString("DisableOutputString", resourceCulture);
            }
        }
        
        public static string DisableRE8OutputPattern {
            get {
                return ResourceManager.GetString("DisableRE8OutputPattern", resourceCulture);
            }
        }
        
        public static string DisableReEnableString {
            get {
                return ResourceManager.GetString("DisableReEnableString", resourceCulture);
            }
        }
        
        public static string DisableROutputPattern {
            get {
                return ResourceManager.GetString("DisableROutputPattern", resourceCulture);
            }
        }
        
        public static string DisableSOutputPattern {
            get {
                return ResourceManager.GetString("DisableSOutputPattern", resourceCulture);
            }
        }
        
        public static string DisableZonePattern {
            get {
                return ResourceManager.GetString("DisableZonePattern", resourceCulture);
            }
        }
        
        public static string DisableZoneString {
            get {
                return ResourceManager.GetString("DisableZoneString", resourceCulture);
            }
        }
        
        public static string DisableZoneXPattern {
            get {
                return ResourceManager.GetString("DisableZoneXPattern", resourceCulture);
            }
        }
        
        public static string DisableZoneXString {
            get {
                return ResourceManager.GetString("DisableZoneXString", resourceCulture);
            }
        }
        
        public static string DisconnectionByTCPattern {
            get {
                return ResourceManager.GetString("DisconnectionByTCPattern", resourceCulture);
            }
        }
        
        public static string DisplayAlarmsString {
            get {
                return ResourceManager.GetString("DisplayAlarmsString", resourceCulture);
            }
        }
        
        public static string DisplayBS4LoopCurrentPattern {
            get {
                return ResourceManager.GetString("DisplayBS4LoopCurrentPattern", resourceCulture);
            }
        }
        
        public static string DisplayDisablementString {
            get {
                return ResourceManager.GetString("DisplayDisablementString", resourceCulture);
            }
        }
        
        public static string DisplayFaultsString {
            get {
                return ResourceManager.GetString("DisplayFaultsString", resourceCulture);
            }
        }
        
        public static string DisplayLoopCurrentString {
            get {
                return ResourceManager.GetString("DisplayLoopCurrentString", resourceCulture);
            }
        }
        
        public static string DisplayLoopStatisticsPattern {
            get {
                return ResourceManager.GetString("DisplayLoopStatisticsPattern", resourceCulture);
            }
        }
        
        public static string DisplayLoopStatisticsString {
            get {
                return ResourceManager.GetString("DisplayLoopStatisticsString", resourceCulture);
            }
        }
        
        public static string DisplayNMASTLoopCurrentPattern {
            get {
                return ResourceManager.GetString("DisplayNMASTLoopCurrentPattern", resourceCulture);
            }
        }
        
        public static string DisplayUnitCurrentsPattern {
            get {
                return ResourceManager.GetString("DisplayUnitCurrentsPattern", resourceCulture);
            }
        }
        
        public static string DisplayUnitCurrentsString {
            get {
                return ResourceManager.GetString("DisplayUnitCurrentsString", resourceCulture);
            }
        }
        
        public static string DoneString {
            get {
                return ResourceManager.GetString("DoneString", resourceCulture);
            }
        }
        
        public static string DoorOpenControlUnitPattern {
            get {
                return ResourceManager.GetString("DoorOpenControlUnitPattern", resourceCulture);
            }
        }
        
        public static string DoorOpenFBP1582Pattern {
            get {
                return ResourceManager.GetString("DoorOpenFBP1582Pattern", resourceCulture);
            }
        }
        
        public static string DoorOpenFBP1587Pattern {
            get {
                return ResourceManager.GetString("DoorOpenFBP1587Pattern", resourceCulture);
            }
        }
        
        public static string DoubleAddressFaultEventPattern {
            get {
                return ResourceManager.GetString("DoubleAddressFaultEventPattern", resourceCulture);
            }
        }
        
        public static string DoubleAddressFaultPattern {
            get {
                return ResourceManager.GetString("DoubleAddressFaultPattern", resourceCulture);
            }
        }
        
        public static string DownloadFaultString {
            get {
                return ResourceManager.GetString("DownloadFaultString", resourceCulture);
            }
        }
        
        public static string DownloadingCompletedString {
            get {
                return ResourceManager.GetString("DownloadingCompletedString", resourceCulture);
            }
        }
        
        public static string DownloadInProgressPatter {
            get {
                return ResourceManager.GetString("DownloadInProgressPatter", resourceCulture);
            }
        }
        
        public static string DUBoardFaultPattern {
            get {
                return ResourceManager.GetString("DUBoardFaultPattern", resourceCulture);
            }
        }
        
        public static string DUBoardFuseFaultEventPattern {
            get {
                return ResourceManager.GetString("DUBoardFuseFaultEventPattern", resourceCulture);
            }
        }
        
        public static string DUBoardFuseFaultPattern {
            get {
                return ResourceManager.GetString("DUBoardFuseFaultPattern", resourceCulture);
            }
        }
        
        public static string DUBoardGeneralFaultEventPattern {
            get {
                return ResourceManager.GetString("DUBoardGeneralFaultEventPattern", resourceCulture);
            }
        }
        
        public static string DUReadyForDownloadEventPattern {
            get {
                return ResourceManager.GetString("DUReadyForDownloadEventPattern", resourceCulture);
            }
        }
        
        public static string EarthFaultToAnodPattern {
            get {
                return ResourceManager.GetString("EarthFaultToAnodPattern", resourceCulture);
            }
        }
        
        public static string EarthFaultToChatodPattern {
            get {
                return ResourceManager.GetString("EarthFaultToChatodPattern", resourceCulture);
            }
        }
        
        public static string EarthLoopUnitFaultEventPattern {
            get {
                return ResourceManager.GetString("EarthLoopUnitFaultEventPattern", resourceCulture);
            }
        }
        
        public static string EarthLoopUnitFaultPattern {
            get {
                return ResourceManager.GetString("EarthLoopUnitFaultPattern", resourceCulture);
            }
        }
        
        public static string EgyptianConventionString {
            get {
                return ResourceManager.GetString("EgyptianConventionString", resourceCulture);
            }
        }
        
        public static string EgyptianLanguageString {
            get {
                return ResourceManager.GetString("EgyptianLanguageString", resourceCulture);
            }
        }
        
        public static string EmiranConventionString {
            get {
                return ResourceManager.GetString("EmiranConventionString", resourceCulture);
            }
        }
        
        public static string EmiranLanguageString {
            get {
                return ResourceManager.GetString("EmiranLanguageString", resourceCulture);
            }
        }
        
        public static string EncapsulatedAddressPattern {
            get {
                return ResourceManager.GetString("EncapsulatedAddressPattern", resourceCulture);
            }
        }
        
        public static string EncapsulatedResetAlarmPointEventPattern {
            get {
                return ResourceManager.GetString("EncapsulatedResetAlarmPointEventPattern", resourceCulture);
            }
        }
        
        public static string EndDUSSDDataEventPattern {
            get {
                return ResourceManager.GetString("EndDUSSDDataEventPattern", resourceCulture);
            }
        }
        
        public static string EndDUSSDUploadEventPattern {
            get {
                return ResourceManager.GetString("EndDUSSDUploadEventPattern", resourceCulture);
            }
        }
        
        public static string EndSSDDataEventPattern {
            get {
                return ResourceManager.GetString("EndSSDDataEventPattern", resourceCulture);
            }
        }
        
        public static string EnglishConventionString {
            get {
                return ResourceManager.GetString("EnglishConventionString", resourceCulture);
            }
        }
        
        public static string EnglishLanguageString {
            get {
                return ResourceManager.GetString("EnglishLanguageString", resourceCulture);
            }
        }
        
        public static string EnterNumberOfLogsPattern {
            get {
                return ResourceManager.GetString("EnterNumberOfLogsPattern", resourceCulture);
            }
        }
        
        public static string EPUCommFaultEventPattern {
            get {
                return ResourceManager.GetString("EPUCommFaultEventPattern", resourceCulture);
            }
        }
        
        public static string EPUCommFaultPattern {
            get {
                return ResourceManager.GetString("EPUCommFaultPattern", resourceCulture);
            }
        }
        
        public static string EPUFaultEventPattern {
            get {
                return ResourceManager.GetString("EPUFaultEventPattern", resourceCulture);
            }
        }
        
        public static string EPUFaultPattern {
            get {
                return ResourceManager.GetString("EPUFaultPattern", resourceCulture);
            }
        }
        
        public static string EPUSSDFaultEventPattern {
            get {
                return ResourceManager.GetString("EPUSSDFaultEventPattern", resourceCulture);
            }
        }
        
        public static string EPUSSDFaultPattern {
            get {
                return ResourceManager.GetString("EPUSSDFaultPattern", resourceCulture);
            }
        }
        
        public static string ErasingEchelonString {
            get {
                return ResourceManager.GetString("ErasingEchelonString", resourceCulture);
            }
        }
        
        public static string ErasingSSDFlashString {
            get {
                return ResourceManager.GetString("ErasingSSDFlashString", resourceCulture);
            }
        }
        
        public static string ErasingSSWString {
            get {
                return ResourceManager.GetString("ErasingSSWString", resourceCulture);
            }
        }
        
        public static string ErasingSysInfoString {
            get {
                return ResourceManager.GetString("ErasingSysInfoString", resourceCulture);
            }
        }
        
        public static string ErasingTextsString {
            get {
                return ResourceManager.GetString("ErasingTextsString", resourceCulture);
            }
        }
        
        public static string EvacuateString {
            get {
                return ResourceManager.GetString("EvacuateString", resourceCulture);
            }
        }
        
        public static string EventAcknowledgedString {
            get {
                return ResourceManager.GetString("EventAcknowledgedString", resourceCulture);
            }
        }
        
        public static string EventPattern {
            get {
                return ResourceManager.GetString("EventPattern", resourceCulture);
            }
        }
        
        public static string ExternalFuseFaultPattern {
            get {
                return ResourceManager.GetString("ExternalFuseFaultPattern", resourceCulture);
            }
        }
        
        public static string ExternalPowerSupplyDelayedBatteryFaultPattern {
            get {
                return ResourceManager.GetString("ExternalPowerSupplyDelayedBatteryFaultPattern", resourceCulture);
            }
        }
        
        public static string ExternalPowerSupplyDelayedMainsFaultPattern {
            get {
                return ResourceManager.GetString("ExternalPowerSupplyDelayedMainsFaultPattern", resourceCulture);
            }
        }
        
        public static string ExternalProgrammableTextFaultEventPattern {
            get {
                return ResourceManager.GetString("ExternalProgrammableTextFaultEventPattern", resourceCulture);
            }
        }
        
        public static string ExternalProgrammableTextFaultPattern {
            get {
                return ResourceManager.GetString("ExternalProgrammableTextFaultPattern", resourceCulture);
            }
        }
        
        public static string ExternalPWSFaultPattern {
            get {
                return ResourceManager.GetString("ExternalPWSFaultPattern", resourceCulture);
            }
        }
        
        public static string ExternalPWSFuseFaultPattern {
            get {
                return ResourceManager.GetString("ExternalPWSFuseFaultPattern", resourceCulture);
            }
        }
        
        public static string ExtinguisherBlockedCUEventString {
            get {
                return ResourceManager.GetString("ExtinguisherBlockedCUEventString", resourceCulture);
            }
        }
        
        public static string ExtinguisherBlockedEventString {
            get {
                return ResourceManager.GetString("ExtinguisherBlockedEventString", resourceCulture);
            }
        }
        
        public static string ExtinguisherFaultPattern {
            get {
                return ResourceManager.GetString("ExtinguisherFaultPattern", resourceCulture);
            }
        }
        
        public static string ExtinguisherUnBlockedCUEventString {
            get {
                return ResourceManager.GetString("ExtinguisherUnBlockedCUEventString", resourceCulture);
            }
        }
        
        public static string ExtinguisherUnBlockedEventString {
            get {
                return ResourceManager.GetString("ExtinguisherUnBlockedEventString", resourceCulture);
            }
        }
        
        public static string ExtinguisherWireFaultPattern {
            get {
                return ResourceManager.GetString("ExtinguisherWireFaultPattern", resourceCulture);
            }
        }
        
        public static string FanControlFaultPattern {
            get {
                return ResourceManager.GetString("FanControlFaultPattern", resourceCulture);
            }
        }
        
        public static string FaultEventPattern {
            get {
                return ResourceManager.GetString("FaultEventPattern", resourceCulture);
            }
        }
        
        public static string FaultPattern {
            get {
                return ResourceManager.GetString("FaultPattern", resourceCulture);
            }
        }
        
        public static string FBP1582DoorClosedPattern {
            get {
                return ResourceManager.GetString("FBP1582DoorClosedPattern", resourceCulture);
            }
        }
        
        public static string FBP1582DoorOpenedPattern {
            get {
                return ResourceManager.GetString("FBP1582DoorOpenedPattern", resourceCulture);
            }
        }
        
        public static string FBP1587DoorClosedPattern {
            get {
                return ResourceManager.GetString("FBP1587DoorClosedPattern", resourceCulture);
            }
        }
        
        public static string FBP1587DoorOpenedPattern {
            get {
                return ResourceManager.GetString("FBP1587DoorOpenedPattern", resourceCulture);
            }
        }
        
        public static string FBPBoardExtinguisherFaultEventPattern {
            get {
                return ResourceManager.GetString("FBPBoardExtinguisherFaultEventPattern", resourceCulture);
            }
        }
        
        public static string FBPBoardExtinguisherWireFaultEventPattern {
            get {
                return ResourceManager.GetString("FBPBoardExtinguisherWireFaultEventPattern", resourceCulture);
            }
        }
        
        public static string FBPBoardFaultPattern {
            get {
                return ResourceManager.GetString("FBPBoardFaultPattern", resourceCulture);
            }
        }
        
        public static string FBPBoardGeneralFaultEventPattern {
            get {
                return ResourceManager.GetString("FBPBoardGeneralFaultEventPattern", resourceCulture);
            }
        }
        
        public static string FBPCommFaultEventPattern {
            get {
                return ResourceManager.GetString("FBPCommFaultEventPattern", resourceCulture);
            }
        }
        
        public static string FBPCommFaultPattern {
            get {
                return ResourceManager.GetString("FBPCommFaultPattern", resourceCulture);
            }
        }
        
        public static string FBPCommunicationExpansionBoardFaultEventPattern {
            get {
                return ResourceManager.GetString("FBPCommunicationExpansionBoardFaultEventPattern", resourceCulture);
            }
        }
        
        public static string FBPCommunicationExpansionBoardFaultPattern {
            get {
                return ResourceManager.GetString("FBPCommunicationExpansionBoardFaultPattern", resourceCulture);
            }
        }
        
        public static string FBPFaultEventPattern {
            get {
                return ResourceManager.GetString("FBPFaultEventPattern", resourceCulture);
            }
        }
        
        public static string FBPFaultPattern {
            get {
                return ResourceManager.GetString("FBPFaultPattern", resourceCulture);
            }
        }
        
        public static string FBPSSDFaultEventPattern {
            get {
                return ResourceManager.GetString("FBPSSDFaultEventPattern", resourceCulture);
            }
        }
        
        public static string FBPSSDFaultPattern {
            get {
                return ResourceManager.GetString("FBPSSDFaultPattern", resourceCulture);
            }
        }
        
        public static string FBSilenceSwitchFaultPattern {
            get {
                return ResourceManager.GetString("FBSilenceSwitchFaultPattern", resourceCulture);
            }
        }
        
        public static string FinishConventionString {
            get {
                return ResourceManager.GetString("FinishConventionString", resourceCulture);
            }
        }
        
        public static string FinishLanguageString {
            get {
                return ResourceManager.GetString("FinishLanguageString", resourceCulture);
            }
        }
        
        public static string FireAlarmEventPattern {
            get {
                return ResourceManager.GetString("FireAlarmEventPattern", resourceCulture);
            }
        }
        
        public static string FTRBlockedEventString {
            get {
                return ResourceManager.GetString("FTRBlockedEventString", resourceCulture);
            }
        }
        
        public static string FTROutputActivatedEventPattern {
            get {
                return ResourceManager.GetString("FTROutputActivatedEventPattern", resourceCulture);
            }
        }
        
        public static string FTROutputBlockedEventPattern {
            get {
                return ResourceManager.GetString("FTROutputBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string FTROutputDeActivatedEventPattern {
            get {
                return ResourceManager.GetString("FTROutputDeActivatedEventPattern", resourceCulture);
            }
        }
        
        public static string FTROutputUnBlockedEventPattern {
            get {
                return ResourceManager.GetString("FTROutputUnBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string FTRUnBlockedEventString {
            get {
                return ResourceManager.GetString("FTRUnBlockedEventString", resourceCulture);
            }
        }
        
        public static string FuseLoopUnitFaultEventPattern {
            get {
                return ResourceManager.GetString("FuseLoopUnitFaultEventPattern", resourceCulture);
            }
        }
        
        public static string FuseLoopUnitFaultPattern {
            get {
                return ResourceManager.GetString("FuseLoopUnitFaultPattern", resourceCulture);
            }
        }
        
        public static string FuseNMASTLoopFaultEventPattern {
            get {
                return ResourceManager.GetString("FuseNMASTLoopFaultEventPattern", resourceCulture);
            }
        }
        
        public static string FuseNMASTLoopFaultPattern {
            get {
                return ResourceManager.GetString("FuseNMASTLoopFaultPattern", resourceCulture);
            }
        }
        
        public static string G3AAUCommFaultEventPattern {
            get {
                return ResourceManager.GetString("G3AAUCommFaultEventPattern", resourceCulture);
            }
        }
        
        public static string G3AAUCommFaultPattern {
            get {
                return ResourceManager.GetString("G3AAUCommFaultPattern", resourceCulture);
            }
        }
        
        public static string G3AAUFaultEventPattern {
            get {
                return ResourceManager.GetString("G3AAUFaultEventPattern", resourceCulture);
            }
        }
        
        public static string G3AAUFaultPattern {
            get {
                return ResourceManager.GetString("G3AAUFaultPattern", resourceCulture);
            }
        }
        
        public static string G3AAUSSDFaultEventPattern {
            get {
                return ResourceManager.GetString("G3AAUSSDFaultEventPattern", resourceCulture);
            }
        }
        
        public static string G3AAUSSDFaultPattern {
            get {
                return ResourceManager.GetString("G3AAUSSDFaultPattern", resourceCulture);
            }
        }
        
        public static string G3DoorOpenFBPPattern {
            get {
                return ResourceManager.GetString("G3DoorOpenFBPPattern", resourceCulture);
            }
        }
        
        public static string G3EPUCommFaultEventPattern {
            get {
                return ResourceManager.GetString("G3EPUCommFaultEventPattern", resourceCulture);
            }
        }
        
        public static string G3EPUCommFaultPattern {
            get {
                return ResourceManager.GetString("G3EPUCommFaultPattern", resourceCulture);
            }
        }
        
        public static string G3EPUFaultEventPattern {
            get {
                return ResourceManager.GetString("G3EPUFaultEventPattern", resourceCulture);
            }
        }
        
        public static string G3EPUFaultPattern {
            get {
                return ResourceManager.GetString("G3EPUFaultPattern", resourceCulture);
            }
        }
        
        public static string G3EPUSSDFaultEventPattern {
            get {
                return ResourceManager.GetString("G3EPUSSDFaultEventPattern", resourceCulture);
            }
        }
        
        public static string G3EPUSSDFaultPattern {
            get {
                return ResourceManager.GetString("G3EPUSSDFaultPattern", resourceCulture);
            }
        }
        
        public static string G3ExpansionBoardGeneralFaultPattern {
            get {
                return ResourceManager.GetString("G3ExpansionBoardGeneralFaultPattern", resourceCulture);
            }
        }
        
        public static string G3ExpansionBoardInputFaultEventPattern {
            get {
                return ResourceManager.GetString("G3ExpansionBoardInputFaultEventPattern", resourceCulture);
            }
        }
        
        public static string G3ExpansionBoardInputFaultPattern {
            get {
                return ResourceManager.GetString("G3ExpansionBoardInputFaultPattern", resourceCulture);
            }
        }
        
        public static string G3ExpansionBoardNoReplyFaultPattern {
            get {
                return ResourceManager.GetString("G3ExpansionBoardNoReplyFaultPattern", resourceCulture);
            }
        }
        
        public static string G3ExpansionBoardWrongTypeFaultPattern {
            get {
                return ResourceManager.GetString("G3ExpansionBoardWrongTypeFaultPattern", resourceCulture);
            }
        }
        
        public static string G3FBPCommFaultEventPattern {
            get {
                return ResourceManager.GetString("G3FBPCommFaultEventPattern", resourceCulture);
            }
        }
        
        public static string G3FBPCommFaultPattern {
            get {
                return ResourceManager.GetString("G3FBPCommFaultPattern", resourceCulture);
            }
        }
        
        public static string G3FBPDoorClosedPattern {
            get {
                return ResourceManager.GetString("G3FBPDoorClosedPattern", resourceCulture);
            }
        }
        
        public static string G3FBPDoorOpenedPattern {
            get {
                return ResourceManager.GetString("G3FBPDoorOpenedPattern", resourceCulture);
            }
        }
        
        public static string G3FBPFaultEventPattern {
            get {
                return ResourceManager.GetString("G3FBPFaultEventPattern", resourceCulture);
            }
        }
        
        public static string G3FBPFaultPattern {
            get {
                return ResourceManager.GetString("G3FBPFaultPattern", resourceCulture);
            }
        }
        
        public static string G3FBPSSDFaultEventPattern {
            get {
                return ResourceManager.GetString("G3FBPSSDFaultEventPattern", resourceCulture);
            }
        }
        
        public static string G3FBPSSDFaultPattern {
            get {
                return ResourceManager.GetString("G3FBPSSDFaultPattern", resourceCulture);
            }
        }
        
        public static string GeneralDisablementAAUString {
            get {
                return ResourceManager.GetString("GeneralDisablementAAUString", resourceCulture);
            }
        }
        
        public static string GeneralDisconnectionPattern {
            get {
                return ResourceManager.GetString("GeneralDisconnectionPattern", resourceCulture);
            }
        }
        
        public static string GeneralFaultAAUString {
            get {
                return ResourceManager.GetString("GeneralFaultAAUString", resourceCulture);
            }
        }
        
        public static string GeneralInputLoopUnitFaultEventPattern {
            get {
                return ResourceManager.GetString("GeneralInputLoopUnitFaultEventPattern", resourceCulture);
            }
        }
        
        public static string GeneralInputLoopUnitFaultPattern {
            get {
                return ResourceManager.GetString("GeneralInputLoopUnitFaultPattern", resourceCulture);
            }
        }
        
        public static string GeneralLoopUnitFaultEventPattern {
            get {
                return ResourceManager.GetString("GeneralLoopUnitFaultEventPattern", resourceCulture);
            }
        }
        
        public static string GeneralLoopUnitFaultPattern {
            get {
                return ResourceManager.GetString("GeneralLoopUnitFaultPattern", resourceCulture);
            }
        }
        
        public static string GeneralSensorLoopUnitFaultEventPattern {
            get {
                return ResourceManager.GetString("GeneralSensorLoopUnitFaultEventPattern", resourceCulture);
            }
        }
        
        public static string GeneralSensorLoopUnitFaultPattern {
            get {
                return ResourceManager.GetString("GeneralSensorLoopUnitFaultPattern", resourceCulture);
            }
        }
        
        public static string GermanConventionString {
            get {
                return ResourceManager.GetString("GermanConventionString", resourceCulture);
            }
        }
        
        public static string GermanLanguageString {
            get {
                return ResourceManager.GetString("GermanLanguageString", resourceCulture);
            }
        }
        
        public static string GFBPOutputBlockedEventPattern {
            get {
                return ResourceManager.GetString("GFBPOutputBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string GFBPOutputUnBlockedEventPattern {
            get {
                return ResourceManager.GetString("GFBPOutputUnBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string GoSleepCommandEventPattern {
            get {
                return ResourceManager.GetString("GoSleepCommandEventPattern", resourceCulture);
            }
        }
        
        public static string HighCurrentConsumptionFaultPattern {
            get {
                return ResourceManager.GetString("HighCurrentConsumptionFaultPattern", resourceCulture);
            }
        }
        
        public static string HighHeatAlarmEventPattern {
            get {
                return ResourceManager.GetString("HighHeatAlarmEventPattern", resourceCulture);
            }
        }
        
        public static string HollandConventionString {
            get {
                return ResourceManager.GetString("HollandConventionString", resourceCulture);
            }
        }
        
        public static string HollandLanguageString {
            get {
                return ResourceManager.GetString("HollandLanguageString", resourceCulture);
            }
        }
        
        public static string HungarianConventionString {
            get {
                return ResourceManager.GetString("HungarianConventionString", resourceCulture);
            }
        }
        
        public static string HungarianLanguageString {
            get {
                return ResourceManager.GetString("HungarianLanguageString", resourceCulture);
            }
        }
        
        public static string InterlockingBlockedEventString {
            get {
                return ResourceManager.GetString("InterlockingBlockedEventString", resourceCulture);
            }
        }
        
        public static string InterlockingCombinationActivatedString {
            get {
                return ResourceManager.GetString("InterlockingCombinationActivatedString", resourceCulture);
            }
        }
        
        public static string InterlockingFaultEventPattern {
            get {
                return ResourceManager.GetString("InterlockingFaultEventPattern", resourceCulture);
            }
        }
        
        public static string InterlockingFaultPattern {
            get {
                return ResourceManager.GetString("InterlockingFaultPattern", resourceCulture);
            }
        }
        
        public static string InterlockingInformationInputAndOutputPattern {
            get {
                return ResourceManager.GetString("InterlockingInformationInputAndOutputPattern", resourceCulture);
            }
        }
        
        public static string InterlockingInformationInputPattern {
            get {
                return ResourceManager.GetString("InterlockingInformationInputPattern", resourceCulture);
            }
        }
        
        public static string InterlockingInformationOutputPattern {
            get {
                return ResourceManager.GetString("InterlockingInformationOutputPattern", resourceCulture);
            }
        }
        
        public static string InterlockingInformationString {
            get {
                return ResourceManager.GetString("InterlockingInformationString", resourceCulture);
            }
        }
        
        public static string InterlockingInputActivateEventPattern {
            get {
                return ResourceManager.GetString("InterlockingInputActivateEventPattern", resourceCulture);
            }
        }
        
        public static string InterlockingInputDeActivateEventPattern {
            get {
                return ResourceManager.GetString("InterlockingInputDeActivateEventPattern", resourceCulture);
            }
        }
        
        public static string InterlockingMenuString {
            get {
                return ResourceManager.GetString("InterlockingMenuString", resourceCulture);
            }
        }
        
        public static string InterlockingOutputActivateEventPattern {
            get {
                return ResourceManager.GetString("InterlockingOutputActivateEventPattern", resourceCulture);
            }
        }
        
        public static string InterlockingOutputBlockedCUEventPattern {
            get {
                return ResourceManager.GetString("InterlockingOutputBlockedCUEventPattern", resourceCulture);
            }
        }
        
        public static string InterlockingOutputBlockedEventPattern {
            get {
                return ResourceManager.GetString("InterlockingOutputBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string InterlockingOutputDeActivateEventPattern {
            get {
                return ResourceManager.GetString("InterlockingOutputDeActivateEventPattern", resourceCulture);
            }
        }
        
        public static string InterlockingOutputUnBlockedCUEventPattern {
            get {
                return ResourceManager.GetString("InterlockingOutputUnBlockedCUEventPattern", resourceCulture);
            }
        }
        
        public static string InterlockingOutputUnBlockedEventPattern {
            get {
                return ResourceManager.GetString("InterlockingOutputUnBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string InterlockingUnBlockedEventString {
            get {
                return ResourceManager.GetString("InterlockingUnBlockedEventString", resourceCulture);
            }
        }
        
        public static string IrishConventionString {
            get {
                return ResourceManager.GetString("IrishConventionString", resourceCulture);
            }
        }
        
        public static string IrishLanguageString {
            get {
                return ResourceManager.GetString("IrishLanguageString", resourceCulture);
            }
        }
        
        public static string IsolateAllAlarmsCommandEventString {
            get {
                return ResourceManager.GetString("IsolateAllAlarmsCommandEventString", resourceCulture);
            }
        }
        
        public static string IsolatedFireAlarmEventPattern {
            get {
                return ResourceManager.GetString("IsolatedFireAlarmEventPattern", resourceCulture);
            }
        }
        
        public static string ItalianConventionString {
            get {
                return ResourceManager.GetString("ItalianConventionString", resourceCulture);
            }
        }
        
        public static string ItalianLanguageString {
            get {
                return ResourceManager.GetString("ItalianLanguageString", resourceCulture);
            }
        }
        
        public static string KeyBlockString {
            get {
                return ResourceManager.GetString("KeyBlockString", resourceCulture);
            }
        }
        
        public static string KeyCabinetAlarmTextString {
            get {
                return ResourceManager.GetString("KeyCabinetAlarmTextString", resourceCulture);
            }
        }
        
        public static string KeyCabinetFaultEventPattern {
            get {
                return ResourceManager.GetString("KeyCabinetFaultEventPattern", resourceCulture);
            }
        }
        
        public static string KeyCabinetSabotagePattern {
            get {
                return ResourceManager.GetString("KeyCabinetSabotagePattern", resourceCulture);
            }
        }
        
        public static string KeyCabinetShortZoneString {
            get {
                return ResourceManager.GetString("KeyCabinetShortZoneString", resourceCulture);
            }
        }
        
        public static string KeyPressedGlobalBlockString {
            get {
                return ResourceManager.GetString("KeyPressedGlobalBlockString", resourceCulture);
            }
        }
        
        public static string LampTestPattern {
            get {
                return ResourceManager.GetString("LampTestPattern", resourceCulture);
            }
        }
        
        public static string LampTestString {
            get {
                return ResourceManager.GetString("LampTestString", resourceCulture);
            }
        }
        
        public static string LCNMASTLoopFaultEventPattern {
            get {
                return ResourceManager.GetString("LCNMASTLoopFaultEventPattern", resourceCulture);
            }
        }
        
        public static string LCNMASTLoopFaultPattern {
            get {
                return ResourceManager.GetString("LCNMASTLoopFaultPattern", resourceCulture);
            }
        }
        
        public static string ListDisablementsString {
            get {
                return ResourceManager.GetString("ListDisablementsString", resourceCulture);
            }
        }
        
        public static string LockBS4DirectionPattern {
            get {
                return ResourceManager.GetString("LockBS4DirectionPattern", resourceCulture);
            }
        }
        
        public static string LockBS4LoopACommandEventPattern {
            get {
                return ResourceManager.GetString("LockBS4LoopACommandEventPattern", resourceCulture);
            }
        }
        
        public static string LockBS4LoopBCommandEventPattern {
            get {
                return ResourceManager.GetString("LockBS4LoopBCommandEventPattern", resourceCulture);
            }
        }
        
        public static string LockCommDirectionPattern {
            get {
                return ResourceManager.GetString("LockCommDirectionPattern", resourceCulture);
            }
        }
        
        public static string LockCommDirectionString {
            get {
                return ResourceManager.GetString("LockCommDirectionString", resourceCulture);
            }
        }
        
        public static string LockLoopACommandEventPattern {
            get {
                return ResourceManager.GetString("LockLoopACommandEventPattern", resourceCulture);
            }
        }
        
        public static string LockLoopBCommandEventPattern {
            get {
                return ResourceManager.GetString("LockLoopBCommandEventPattern", resourceCulture);
            }
        }
        
        public static string LoggedOutActivatedTwoDependentSensorPattern {
            get {
                return ResourceManager.GetString("LoggedOutActivatedTwoDependentSensorPattern", resourceCulture);
            }
        }
        
        public static string LoggedOutActivatedTwoDependentZonePattern {
            get {
                return ResourceManager.GetString("LoggedOutActivatedTwoDependentZonePattern", resourceCulture);
            }
        }
        
        public static string LoggedOutPattern {
            get {
                return ResourceManager.GetString("LoggedOutPattern", resourceCulture);
            }
        }
        
        public static string LoginFailedString {
            get {
                return ResourceManager.GetString("LoginFailedString", resourceCulture);
            }
        }
        
        public static string LoginOperationPattern {
            get {
                return ResourceManager.GetString("LoginOperationPattern", resourceCulture);
            }
        }
        
        public static string LoopUnitExpansionBoardGeneralFaultPattern {
            get {
                return ResourceManager.GetString("LoopUnitExpansionBoardGeneralFaultPattern", resourceCulture);
            }
        }
        
        public static string LoopUnitExpansionBoardNoReplyFaultPattern {
            get {
                return ResourceManager.GetString("LoopUnitExpansionBoardNoReplyFaultPattern", resourceCulture);
            }
        }
        
        public static string LoopUnitExpansionBoardWrongTypeFaultPattern {
            get {
                return ResourceManager.GetString("LoopUnitExpansionBoardWrongTypeFaultPattern", resourceCulture);
            }
        }
        
        public static string LoopUnitLoopBlockedEventPattern {
            get {
                return ResourceManager.GetString("LoopUnitLoopBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string LoopUnitLoopBlockedPattern {
            get {
                return ResourceManager.GetString("LoopUnitLoopBlockedPattern", resourceCulture);
            }
        }
        
        public static string LoopUnitLoopUnBlockedEventPattern {
            get {
                return ResourceManager.GetString("LoopUnitLoopUnBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string LoopUnitOutputActivatedEventPattern {
            get {
                return ResourceManager.GetString("LoopUnitOutputActivatedEventPattern", resourceCulture);
            }
        }
        
        public static string LoopUnitOutputBlockedEventPattern {
            get {
                return ResourceManager.GetString("LoopUnitOutputBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string LoopUnitOutputDeActivatedEventPattern {
            get {
                return ResourceManager.GetString("LoopUnitOutputDeActivatedEventPattern", resourceCulture);
            }
        }
        
        public static string LoopUnitOutputUnBlockedEventPattern {
            get {
                return ResourceManager.GetString("LoopUnitOutputUnBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string LoopUnitWrongTypeFaultEventPattern {
            get {
                return ResourceManager.GetString("LoopUnitWrongTypeFaultEventPattern", resourceCulture);
            }
        }
        
        public static string LoopUnitWrongTypeFaultPattern {
            get {
                return ResourceManager.GetString("LoopUnitWrongTypeFaultPattern", resourceCulture);
            }
        }
        
        public static string LostCommunicationEventPattern {
            get {
                return ResourceManager.GetString("LostCommunicationEventPattern", resourceCulture);
            }
        }
        
        public static string LowBatteryCapacityFaultPattern {
            get {
                return ResourceManager.GetString("LowBatteryCapacityFaultPattern", resourceCulture);
            }
        }
        
        public static string LowSystemVoltageFaultPattern {
            get {
                return ResourceManager.GetString("LowSystemVoltageFaultPattern", resourceCulture);
            }
        }
        
        public static string LowVoltageLoopUnitFaultEventPattern {
            get {
                return ResourceManager.GetString("LowVoltageLoopUnitFaultEventPattern", resourceCulture);
            }
        }
        
        public static string LowVoltageLoopUnitFaultPattern {
            get {
                return ResourceManager.GetString("LowVoltageLoopUnitFaultPattern", resourceCulture);
            }
        }
        
        public static string MainDoorCloseEventPattern {
            get {
                return ResourceManager.GetString("MainDoorCloseEventPattern", resourceCulture);
            }
        }
        
        public static string MainDoorOpenEventPattern {
            get {
                return ResourceManager.GetString("MainDoorOpenEventPattern", resourceCulture);
            }
        }
        
        public static string MainsFaultPattern {
            get {
                return ResourceManager.GetString("MainsFaultPattern", resourceCulture);
            }
        }
        
        public static string MainsLoopUnitFaultEventPattern {
            get {
                return ResourceManager.GetString("MainsLoopUnitFaultEventPattern", resourceCulture);
            }
        }
        
        public static string MainsLoopUnitFaultPattern {
            get {
                return ResourceManager.GetString("MainsLoopUnitFaultPattern", resourceCulture);
            }
        }
        
        public static string MaintenanceString {
            get {
                return ResourceManager.GetString("MaintenanceString", resourceCulture);
            }
        }
        
        public static string ManualBlockString {
            get {
                return ResourceManager.GetString("ManualBlockString", resourceCulture);
            }
        }
        
        public static string ManyAlarmsInZoneString {
            get {
                return ResourceManager.GetString("ManyAlarmsInZoneString", resourceCulture);
            }
        }
        
        public static string MaxBlockedObjectsReachedString {
            get {
                return ResourceManager.GetString("MaxBlockedObjectsReachedString", resourceCulture);
            }
        }
        
        public static string MemoryFaultInProgramAreaString {
            get {
                return ResourceManager.GetString("MemoryFaultInProgramAreaString", resourceCulture);
            }
        }
        
        public static string MMICRCFaultPattern {
            get {
                return ResourceManager.GetString("MMICRCFaultPattern", resourceCulture);
            }
        }
        
        public static string MonitoredLoopUnitOutputFaultEventPattern {
            get {
                return ResourceManager.GetString("MonitoredLoopUnitOutputFaultEventPattern", resourceCulture);
            }
        }
        
        public static string MonitoredOutputFaultPattern {
            get {
                return ResourceManager.GetString("MonitoredOutputFaultPattern", resourceCulture);
            }
        }
        
        public static string MonitoredOutputLoopUnitFaultPattern {
            get {
                return ResourceManager.GetString("MonitoredOutputLoopUnitFaultPattern", resourceCulture);
            }
        }
        
        public static string MonitoredSOutputFaultEventPattern {
            get {
                return ResourceManager.GetString("MonitoredSOutputFaultEventPattern", resourceCulture);
            }
        }
        
        public static string MonthlyTestCompleteString {
            get {
                return ResourceManager.GetString("MonthlyTestCompleteString", resourceCulture);
            }
        }
        
        public static string MonthlyTestString {
            get {
                return ResourceManager.GetString("MonthlyTestString", resourceCulture);
            }
        }
        
        public static string MuchFireAlarmEventPattern {
            get {
                return ResourceManager.GetString("MuchFireAlarmEventPattern", resourceCulture);
            }
        }
        
        public static string MultipleFaultsNMASTLoopFaultEventPattern {
            get {
                return ResourceManager.GetString("MultipleFaultsNMASTLoopFaultEventPattern", resourceCulture);
            }
        }
        
        public static string MultipleFaultsNMASTLoopFaultPattern {
            get {
                return ResourceManager.GetString("MultipleFaultsNMASTLoopFaultPattern", resourceCulture);
            }
        }
        
        public static string NeutralBlockedEventString {
            get {
                return ResourceManager.GetString("NeutralBlockedEventString", resourceCulture);
            }
        }
        
        public static string NeutralUnBlockedEventString {
            get {
                return ResourceManager.GetString("NeutralUnBlockedEventString", resourceCulture);
            }
        }
        
        public static string NewCommunicationEventPattern {
            get {
                return ResourceManager.GetString("NewCommunicationEventPattern", resourceCulture);
            }
        }
        
        public static string NewZealandConventionString {
            get {
                return ResourceManager.GetString("NewZealandConventionString", resourceCulture);
            }
        }
        
        public static string NewZealandLanguageString {
            get {
                return ResourceManager.GetString("NewZealandLanguageString", resourceCulture);
            }
        }
        
        public static string NMASTLoopBlockedEventPattern {
            get {
                return ResourceManager.GetString("NMASTLoopBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string NMASTLoopBlockedPattern {
            get {
                return ResourceManager.GetString("NMASTLoopBlockedPattern", resourceCulture);
            }
        }
        
        public static string NMASTLoopUnBlockedEventPattern {
            get {
                return ResourceManager.GetString("NMASTLoopUnBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string NoAutomaticReEnablePattern {
            get {
                return ResourceManager.GetString("NoAutomaticReEnablePattern", resourceCulture);
            }
        }
        
        public static string NoConnectionWithMMIFaultPattern {
            get {
                return ResourceManager.GetString("NoConnectionWithMMIFaultPattern", resourceCulture);
            }
        }
        
        public static string NoInformationFoundString {
            get {
                return ResourceManager.GetString("NoInformationFoundString", resourceCulture);
            }
        }
        
        public static string NoMoreDisabledAddressByTimeChannelPattern {
            get {
                return ResourceManager.GetString("NoMoreDisabledAddressByTimeChannelPattern", resourceCulture);
            }
        }
        
        public static string NoReplyLoopUnitEventPattern {
            get {
                return ResourceManager.GetString("NoReplyLoopUnitEventPattern", resourceCulture);
            }
        }
        
        public static string NoReplyLoopUnitFaultEventPattern {
            get {
                return ResourceManager.GetString("NoReplyLoopUnitFaultEventPattern", resourceCulture);
            }
        }
        
        public static string NoReplyLoopUnitFaultPattern {
            get {
                return ResourceManager.GetString("NoReplyLoopUnitFaultPattern", resourceCulture);
            }
        }
        
        public static string NorwegianConventionString {
            get {
                return ResourceManager.GetString("NorwegianConventionString", resourceCulture);
            }
        }
        
        public static string NorwegianLanguageString {
            get {
                return ResourceManager.GetString("NorwegianLanguageString", resourceCulture);
            }
        }
        
        public static string NoSensorFoundString {
            get {
                return ResourceManager.GetString("NoSensorFoundString", resourceCulture);
            }
        }
        
        public static string NoShutdownReply {
            get {
                return ResourceManager.GetString("NoShutdownReply", resourceCulture);
            }
        }
        
        public static string NoString {
            get {
                return ResourceManager.GetString("NoString", resourceCulture);
            }
        }
        
        public static string NoUnitCurrentFoundString {
            get {
                return ResourceManager.GetString("NoUnitCurrentFoundString", resourceCulture);
            }
        }
        
        public static string OC_0_1FaultEventPattern {
            get {
                return ResourceManager.GetString("OC_0_1FaultEventPattern", resourceCulture);
            }
        }
        
        public static string OC_0_1FaultPattern {
            get {
                return ResourceManager.GetString("OC_0_1FaultPattern", resourceCulture);
            }
        }
        
        public static string OC_3_CUFaultEventPattern {
            get {
                return ResourceManager.GetString("OC_3_CUFaultEventPattern", resourceCulture);
            }
        }
        
        public static string OC_3_CUFaultPattern {
            get {
                return ResourceManager.GetString("OC_3_CUFaultPattern", resourceCulture);
            }
        }
        
        public static string OC_CU_0FaultEventPattern {
            get {
                return ResourceManager.GetString("OC_CU_0FaultEventPattern", resourceCulture);
            }
        }
        
        public static string OC_CU_0FaultPattern {
            get {
                return ResourceManager.GetString("OC_CU_0FaultPattern", resourceCulture);
            }
        }
        
        public static string OCConventionalLoopFaultPattern {
            get {
                return ResourceManager.GetString("OCConventionalLoopFaultPattern", resourceCulture);
            }
        }
        
        public static string OCNMASTLoopFaultEventPattern {
            get {
                return ResourceManager.GetString("OCNMASTLoopFaultEventPattern", resourceCulture);
            }
        }
        
        public static string OCNMASTLoopFaultPattern {
            get {
                return ResourceManager.GetString("OCNMASTLoopFaultPattern", resourceCulture);
            }
        }
        
        public static string OKIBOConventionString {
            get {
                return ResourceManager.GetString("OKIBOConventionString", resourceCulture);
            }
        }
        
        public static string OKIBOLanguageString {
            get {
                return ResourceManager.GetString("OKIBOLanguageString", resourceCulture);
            }
        }
        
        public static string OneAcknowledgedPointAlarmPattern {
            get {
                return ResourceManager.GetString("OneAcknowledgedPointAlarmPattern", resourceCulture);
            }
        }
        
        public static string OneAcknowledgedZoneAlarmPattern {
            get {
                return ResourceManager.GetString("OneAcknowledgedZoneAlarmPattern", resourceCulture);
            }
        }
        
        public static string OneIsolatedPointAlarmPattern {
            get {
                return ResourceManager.GetString("OneIsolatedPointAlarmPattern", resourceCulture);
            }
        }
        
        public static string OneIsolatedZoneAlarmPattern {
            get {
                return ResourceManager.GetString("OneIsolatedZoneAlarmPattern", resourceCulture);
            }
        }
        
        public static string OnePointAlarmPattern {
            get {
                return ResourceManager.GetString("OnePointAlarmPattern", resourceCulture);
            }
        }
        
        public static string OneZoneAlarmPattern {
            get {
                return ResourceManager.GetString("OneZoneAlarmPattern", resourceCulture);
            }
        }
        
        public static string OnlyOneDisablementString {
            get {
                return ResourceManager.GetString("OnlyOneDisablementString", resourceCulture);
            }
        }
        
        public static string OpenDoorBlockString {
            get {
                return ResourceManager.GetString("OpenDoorBlockString", resourceCulture);
            }
        }
        
        public static string OpenDoorUnBlockString {
            get {
                return ResourceManager.GetString("OpenDoorUnBlockString", resourceCulture);
            }
        }
        
        public static string OpenedDoorPattern {
            get {
                return ResourceManager.GetString("OpenedDoorPattern", resourceCulture);
            }
        }
        
        public static string OutputBoardFaultPattern {
            get {
                return ResourceManager.GetString("OutputBoardFaultPattern", resourceCulture);
            }
        }
        
        public static string OutputLoopUnitFaultEventPattern {
            get {
                return ResourceManager.GetString("OutputLoopUnitFaultEventPattern", resourceCulture);
            }
        }
        
        public static string OutputLoopUnitFaultPattern {
            get {
                return ResourceManager.GetString("OutputLoopUnitFaultPattern", resourceCulture);
            }
        }
        
        public static string PleaseWaitString {
            get {
                return ResourceManager.GetString("PleaseWaitString", resourceCulture);
            }
        }
        
        public static string PolishConventionString {
            get {
                return ResourceManager.GetString("PolishConventionString", resourceCulture);
            }
        }
        
        public static string PolishLanguageString {
            get {
                return ResourceManager.GetString("PolishLanguageString", resourceCulture);
            }
        }
        
        public static string PoolChecksumFaultPattern {
            get {
                return ResourceManager.GetString("PoolChecksumFaultPattern", resourceCulture);
            }
        }
        
        public static string PortugueseConventionString {
            get {
                return ResourceManager.GetString("PortugueseConventionString", resourceCulture);
            }
        }
        
        public static string PortugueseLanguageString {
            get {
                return ResourceManager.GetString("PortugueseLanguageString", resourceCulture);
            }
        }
        
        public static string PowerOutLoopUnitFaultEventPattern {
            get {
                return ResourceManager.GetString("PowerOutLoopUnitFaultEventPattern", resourceCulture);
            }
        }
        
        public static string PowerOutLoopUnitFaultPattern {
            get {
                return ResourceManager.GetString("PowerOutLoopUnitFaultPattern", resourceCulture);
            }
        }
        
        public static string PreAlarmsPattern {
            get {
                return ResourceManager.GetString("PreAlarmsPattern", resourceCulture);
            }
        }
        
        public static string PreAlarmZonePattern {
            get {
                return ResourceManager.GetString("PreAlarmZonePattern", resourceCulture);
            }
        }
        
        public static string PreFireAlarmEventPattern {
            get {
                return ResourceManager.GetString("PreFireAlarmEventPattern", resourceCulture);
            }
        }
        
        public static string PrepareDUSSDDownloadEventPattern {
            get {
                return ResourceManager.GetString("PrepareDUSSDDownloadEventPattern", resourceCulture);
            }
        }
        
        public static string PrepareDUSSDUploadEventPattern {
            get {
                return ResourceManager.GetString("PrepareDUSSDUploadEventPattern", resourceCulture);
            }
        }
        
        public static string PrepareModeChangeCommandEventPattern {
            get {
                return ResourceManager.GetString("PrepareModeChangeCommandEventPattern", resourceCulture);
            }
        }
        
        public static string PrepareSSDDownloadEventPattern {
            get {
                return ResourceManager.GetString("PrepareSSDDownloadEventPattern", resourceCulture);
            }
        }
        
        public static string PrepareSSDUploadEventPattern {
            get {
                return ResourceManager.GetString("PrepareSSDUploadEventPattern", resourceCulture);
            }
        }
        
        public static string PrinterAlarmNoAddressPattern {
            get {
                return ResourceManager.GetString("PrinterAlarmNoAddressPattern", resourceCulture);
            }
        }
        
        public static string PrinterAlarmPattern {
            get {
                return ResourceManager.GetString("PrinterAlarmPattern", resourceCulture);
            }
        }
        
        public static string PrinterBoardFuseFaultEventPattern {
            get {
                return ResourceManager.GetString("PrinterBoardFuseFaultEventPattern", resourceCulture);
            }
        }
        
        public static string PrinterBoardGeneralFaultEventPattern {
            get {
                return ResourceManager.GetString("PrinterBoardGeneralFaultEventPattern", resourceCulture);
            }
        }
        
        public static string PrinterFaultPattern {
            get {
                return ResourceManager.GetString("PrinterFaultPattern", resourceCulture);
            }
        }
        
        public static string PrinterHeaderAlarmPattern {
            get {
                return ResourceManager.GetString("PrinterHeaderAlarmPattern", resourceCulture);
            }
        }
        
        public static string PrinterHeaderHighHeatPattern {
            get {
                return ResourceManager.GetString("PrinterHeaderHighHeatPattern", resourceCulture);
            }
        }
        
        public static string PrinterHeaderMuchSmokePattern {
            get {
                return ResourceManager.GetString("PrinterHeaderMuchSmokePattern", resourceCulture);
            }
        }
        
        public static string PrinterStopString {
            get {
                return ResourceManager.GetString("PrinterStopString", resourceCulture);
            }
        }
        
        public static string PrinterTestString {
            get {
                return ResourceManager.GetString("PrinterTestString", resourceCulture);
            }
        }
        
        public static string PrintingStoppedString {
            get {
                return ResourceManager.GetString("PrintingStoppedString", resourceCulture);
            }
        }
        
        public static string PrintSensorValuesFinishedString {
            get {
                return ResourceManager.GetString("PrintSensorValuesFinishedString", resourceCulture);
            }
        }
        
        public static string PrintSensorValuesHeaderString {
            get {
                return ResourceManager.GetString("PrintSensorValuesHeaderString", resourceCulture);
            }
        }
        
        public static string PrintSensorValuesHeaderTimeString {
            get {
                return ResourceManager.GetString("PrintSensorValuesHeaderTimeString", resourceCulture);
            }
        }
        
        public static string PrintSensorValuesHeaderUnderlinedString {
            get {
                return ResourceManager.GetString("PrintSensorValuesHeaderUnderlinedString", resourceCulture);
            }
        }
        
        public static string PrintSensorValuesHeatPattern {
            get {
                return ResourceManager.GetString("PrintSensorValuesHeatPattern", resourceCulture);
            }
        }
        
        public static string PrintSensorValuesOldPattern {
            get {
                return ResourceManager.GetString("PrintSensorValuesOldPattern", resourceCulture);
            }
        }
        
        public static string PrintSensorValuesSmokePattern {
            get {
                return ResourceManager.GetString("PrintSensorValuesSmokePattern", resourceCulture);
            }
        }
        
        public static string ProgrammingInstallationString {
            get {
                return ResourceManager.GetString("ProgrammingInstallationString", resourceCulture);
            }
        }
        
        public static string PRTBoardFaultPattern {
            get {
                return ResourceManager.GetString("PRTBoardFaultPattern", resourceCulture);
            }
        }
        
        public static string PRTFuseFaultPattern {
            get {
                return ResourceManager.GetString("PRTFuseFaultPattern", resourceCulture);
            }
        }
        
        public static string PutDUInAddressingModePattern {
            get {
                return ResourceManager.GetString("PutDUInAddressingModePattern", resourceCulture);
            }
        }
        
        public static string PutDUInAddressingModeString {
            get {
                return ResourceManager.GetString("PutDUInAddressingModeString", resourceCulture);
            }
        }
        
        public static string QuietAlarmEventPattern {
            get {
                return ResourceManager.GetString("QuietAlarmEventPattern", resourceCulture);
            }
        }
        
        public static string QuietAlarmsPattern {
            get {
                return ResourceManager.GetString("QuietAlarmsPattern", resourceCulture);
            }
        }
        
        public static string QuietAlarmZonePattern {
            get {
                return ResourceManager.GetString("QuietAlarmZonePattern", resourceCulture);
            }
        }
        
        public static string RE8BoardGeneralFaultEventPattern {
            get {
                return ResourceManager.GetString("RE8BoardGeneralFaultEventPattern", resourceCulture);
            }
        }
        
        public static string ReadyForDownloadEventPattern {
            get {
                return ResourceManager.GetString("ReadyForDownloadEventPattern", resourceCulture);
            }
        }
        
        public static string ReadyForModeChangeEventPattern {
            get {
                return ResourceManager.GetString("ReadyForModeChangeEventPattern", resourceCulture);
            }
        }
        
        public static string RealGeneralControlUnitInputPointActivatedEventPattern {
            get {
                return ResourceManager.GetString("RealGeneralControlUnitInputPointActivatedEventPattern", resourceCulture);
            }
        }
        
        public static string RealGeneralControlUnitInputPointDeActivatedEventPattern {
            get {
                return ResourceManager.GetString("RealGeneralControlUnitInputPointDeActivatedEventPattern", resourceCulture);
            }
        }
        
        public static string RealTestModePattern {
            get {
                return ResourceManager.GetString("RealTestModePattern", resourceCulture);
            }
        }
        
        public static string RealTestModeString {
            get {
                return ResourceManager.GetString("RealTestModeString", resourceCulture);
            }
        }
        
        public static string ReEnableAddressPattern {
            get {
                return ResourceManager.GetString("ReEnableAddressPattern", resourceCulture);
            }
        }
        
        public static string ReEnableAddressString {
            get {
                return ResourceManager.GetString("ReEnableAddressString", resourceCulture);
            }
        }
        
        public static string ReEnableEncapsulatedResetAlarmPointEventPattern {
            get {
                return ResourceManager.GetString("ReEnableEncapsulatedResetAlarmPointEventPattern", resourceCulture);
            }
        }
        
        public static string ReEnableInterlockingOutputPattern {
            get {
                return ResourceManager.GetString("ReEnableInterlockingOutputPattern", resourceCulture);
            }
        }
        
        public static string ReEnableInterlockingOutputString {
            get {
                return ResourceManager.GetString("ReEnableInterlockingOutputString", resourceCulture);
            }
        }
        
        public static string ReEnableLoopUnitOutputPattern {
            get {
                return ResourceManager.GetString("ReEnableLoopUnitOutputPattern", resourceCulture);
            }
        }
        
        public static string ReEnableLoschanlageOutputPattern {
            get {
                return ResourceManager.GetString("ReEnableLoschanlageOutputPattern", resourceCulture);
            }
        }
        
        public static string ReEnableNonResetZonePattern {
            get {
                return ResourceManager.GetString("ReEnableNonResetZonePattern", resourceCulture);
            }
        }
        
        public static string ReEnableNonResetZoneString {
            get {
                return ResourceManager.GetString("ReEnableNonResetZoneString", resourceCulture);
            }
        }
        
        public static string ReEnableOutputPattern {
            get {
                return ResourceManager.GetString("ReEnableOutputPattern", resourceCulture);
            }
        }
        
        public static string ReEnableOutputString {
            get {
                return ResourceManager.GetString("ReEnableOutputString", resourceCulture);
            }
        }
        
        public static string ReEnableRE8OutputPattern {
            get {
                return ResourceManager.GetString("ReEnableRE8OutputPattern", resourceCulture);
            }
        }
        
        public static string ReEnableROutputPattern {
            get {
                return ResourceManager.GetString("ReEnableROutputPattern", resourceCulture);
            }
        }
        
        public static string ReEnableSOutputPattern {
            get {
                return ResourceManager.GetString("ReEnableSOutputPattern", resourceCulture);
            }
        }
        
        public static string ReEnableZonePattern {
            get {
                return ResourceManager.GetString("ReEnableZonePattern", resourceCulture);
            }
        }
        
        public static string ReEnableZoneString {
            get {
                return ResourceManager.GetString("ReEnableZoneString", resourceCulture);
            }
        }
        
        public static string ReEnableZoneXPattern {
            get {
                return ResourceManager.GetString("ReEnableZoneXPattern", resourceCulture);
            }
        }
        
        public static string ReEnableZoneXString {
            get {
                return ResourceManager.GetString("ReEnableZoneXString", resourceCulture);
            }
        }
        
        public static string RelayCardOutputActivatedEventPattern {
            get {
                return ResourceManager.GetString("RelayCardOutputActivatedEventPattern", resourceCulture);
            }
        }
        
        public static string RelayCardOutputBlockedEventPattern {
            get {
                return ResourceManager.GetString("RelayCardOutputBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string RelayCardOutputDeActivatedEventPattern {
            get {
                return ResourceManager.GetString("RelayCardOutputDeActivatedEventPattern", resourceCulture);
            }
        }
        
        public static string RelayCardOutputUnBlockedEventPattern {
            get {
                return ResourceManager.GetString("RelayCardOutputUnBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string ResetAlarmPointEventPattern {
            get {
                return ResourceManager.GetString("ResetAlarmPointEventPattern", resourceCulture);
            }
        }
        
        public static string ResetAllAlarmsCommandEventString {
            get {
                return ResourceManager.GetString("ResetAllAlarmsCommandEventString", resourceCulture);
            }
        }
        
        public static string ResetInterlockingOutputCommandEventPattern {
            get {
                return ResourceManager.GetString("ResetInterlockingOutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string ResetInterlockingOutputPattern {
            get {
                return ResourceManager.GetString("ResetInterlockingOutputPattern", resourceCulture);
            }
        }
        
        public static string ResetInterlockingOutputString {
            get {
                return ResourceManager.GetString("ResetInterlockingOutputString", resourceCulture);
            }
        }
        
        public static string ResetSensorWeekAverageCommandEventPattern {
            get {
                return ResourceManager.GetString("ResetSensorWeekAverageCommandEventPattern", resourceCulture);
            }
        }
        
        public static string ResetSensorWeekAverageFromWin512CommandEventPattern {
            get {
                return ResourceManager.GetString("ResetSensorWeekAverageFromWin512CommandEventPattern", resourceCulture);
            }
        }
        
        public static string RestartFaultActivateEventPattern {
            get {
                return ResourceManager.GetString("RestartFaultActivateEventPattern", resourceCulture);
            }
        }
        
        public static string RestartFaultDeActivateEventPattern {
            get {
                return ResourceManager.GetString("RestartFaultDeActivateEventPattern", resourceCulture);
            }
        }
        
        public static string RestartFaultPattern {
            get {
                return ResourceManager.GetString("RestartFaultPattern", resourceCulture);
            }
        }
        
        public static string ROutputActivatedEventPattern {
            get {
                return ResourceManager.GetString("ROutputActivatedEventPattern", resourceCulture);
            }
        }
        
        public static string ROutputBlockedEventPattern {
            get {
                return ResourceManager.GetString("ROutputBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string ROutputDeActivatedEventPattern {
            get {
                return ResourceManager.GetString("ROutputDeActivatedEventPattern", resourceCulture);
            }
        }
        
        public static string ROutputUnBlockedEventPattern {
            get {
                return ResourceManager.GetString("ROutputUnBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string RussianLanguageString {
            get {
                return ResourceManager.GetString("RussianLanguageString", resourceCulture);
            }
        }
        
        public static string SC_0_1FaultEventPattern {
            get {
                return ResourceManager.GetString("SC_0_1FaultEventPattern", resourceCulture);
            }
        }
        
        public static string SC_0_1FaultPattern {
            get {
                return ResourceManager.GetString("SC_0_1FaultPattern", resourceCulture);
            }
        }
        
        public static string SC_3_CUFaultEventPattern {
            get {
                return ResourceManager.GetString("SC_3_CUFaultEventPattern", resourceCulture);
            }
        }
        
        public static string SC_3_CUFaultPattern {
            get {
                return ResourceManager.GetString("SC_3_CUFaultPattern", resourceCulture);
            }
        }
        
        public static string SC_CU_0FaultEventPattern {
            get {
                return ResourceManager.GetString("SC_CU_0FaultEventPattern", resourceCulture);
            }
        }
        
        public static string SC_CU_0FaultPattern {
            get {
                return ResourceManager.GetString("SC_CU_0FaultPattern", resourceCulture);
            }
        }
        
        public static string SCADirFaultEventPattern {
            get {
                return ResourceManager.GetString("SCADirFaultEventPattern", resourceCulture);
            }
        }
        
        public static string SCADirFaultPattern {
            get {
                return ResourceManager.GetString("SCADirFaultPattern", resourceCulture);
            }
        }
        
        public static string SCBDirFaultEventPattern {
            get {
                return ResourceManager.GetString("SCBDirFaultEventPattern", resourceCulture);
            }
        }
        
        public static string SCBDirFaultPattern {
            get {
                return ResourceManager.GetString("SCBDirFaultPattern", resourceCulture);
            }
        }
        
        public static string SCConventionalLoopFaultPattern {
            get {
                return ResourceManager.GetString("SCConventionalLoopFaultPattern", resourceCulture);
            }
        }
        
        public static string SCNMASTLoopFaultEventPattern {
            get {
                return ResourceManager.GetString("SCNMASTLoopFaultEventPattern", resourceCulture);
            }
        }
        
        public static string SCNMASTLoopFaultPattern {
            get {
                return ResourceManager.GetString("SCNMASTLoopFaultPattern", resourceCulture);
            }
        }
        
        public static string SecondRowAlarmPointPattern {
            get {
                return ResourceManager.GetString("SecondRowAlarmPointPattern", resourceCulture);
            }
        }
        
        public static string SecondRowAlarmZonePattern {
            get {
                return ResourceManager.GetString("SecondRowAlarmZonePattern", resourceCulture);
            }
        }
        
        public static string SelectBS4LoopDisplayCurrentPattern {
            get {
                return ResourceManager.GetString("SelectBS4LoopDisplayCurrentPattern", resourceCulture);
            }
        }
        
        public static string SelectBS4LoopUnitToMonitorPattern {
            get {
                return ResourceManager.GetString("SelectBS4LoopUnitToMonitorPattern", resourceCulture);
            }
        }
        
        public static string SelectLoopDisplayStatisticsPattern {
            get {
                return ResourceManager.GetString("SelectLoopDisplayStatisticsPattern", resourceCulture);
            }
        }
        
        public static string SelectLoopTypeToBlockPattern {
            get {
                return ResourceManager.GetString("SelectLoopTypeToBlockPattern", resourceCulture);
            }
        }
        
        public static string SelectMonitoredLoopUnitString {
            get {
                return ResourceManager.GetString("SelectMonitoredLoopUnitString", resourceCulture);
            }
        }
        
        public static string SelectNMASTLoopDisplayCurrentPattern {
            get {
                return ResourceManager.GetString("SelectNMASTLoopDisplayCurrentPattern", resourceCulture);
            }
        }
        
        public static string SelectNMASTLoopUnitToMonitorPattern {
            get {
                return ResourceManager.GetString("SelectNMASTLoopUnitToMonitorPattern", resourceCulture);
            }
        }
        
        public static string SelectStartAndStopSensor {
            get {
                return ResourceManager.GetString("SelectStartAndStopSensor", resourceCulture);
            }
        }
        
        public static string SelectStartSensor {
            get {
                return ResourceManager.GetString("SelectStartSensor", resourceCulture);
            }
        }
        
        public static string SelectTypeOfLoopUnitToMonitorPattern {
            get {
                return ResourceManager.GetString("SelectTypeOfLoopUnitToMonitorPattern", resourceCulture);
            }
        }
        
        public static string SelectTypeToLockPattern {
            get {
                return ResourceManager.GetString("SelectTypeToLockPattern", resourceCulture);
            }
        }
        
        public static string SelectUnitDisplayCurrentsPattern {
            get {
                return ResourceManager.GetString("SelectUnitDisplayCurrentsPattern", resourceCulture);
            }
        }
        
        public static string SensorActivatedServicePattern {
            get {
                return ResourceManager.GetString("SensorActivatedServicePattern", resourceCulture);
            }
        }
        
        public static string SensorValueNotFoundPattern {
            get {
                return ResourceManager.GetString("SensorValueNotFoundPattern", resourceCulture);
            }
        }
        
        public static string SensorValuePattern {
            get {
                return ResourceManager.GetString("SensorValuePattern", resourceCulture);
            }
        }
        
        public static string SensorValuesPattern {
            get {
                return ResourceManager.GetString("SensorValuesPattern", resourceCulture);
            }
        }
        
        public static string ServicedString {
            get {
                return ResourceManager.GetString("ServicedString", resourceCulture);
            }
        }
        
        public static string SetCalendarPattern {
            get {
                return ResourceManager.GetString("SetCalendarPattern", resourceCulture);
            }
        }
        
        public static string SetCalendarString {
            get {
                return ResourceManager.GetString("SetCalendarString", resourceCulture);
            }
        }
        
        public static string SetServiceLevelOffCommandEventPattern {
            get {
                return ResourceManager.GetString("SetServiceLevelOffCommandEventPattern", resourceCulture);
            }
        }
        
        public static string SetServiceLevelOnCommandEventPattern {
            get {
                return ResourceManager.GetString("SetServiceLevelOnCommandEventPattern", resourceCulture);
            }
        }
        
        public static string SetServiceLevelPattern {
            get {
                return ResourceManager.GetString("SetServiceLevelPattern", resourceCulture);
            }
        }
        
        public static string SetServiceLevelString {
            get {
                return ResourceManager.GetString("SetServiceLevelString", resourceCulture);
            }
        }
        
        public static string SetTimeCommEventString {
            get {
                return ResourceManager.GetString("SetTimeCommEventString", resourceCulture);
            }
        }
        
        public static string SeveralAcknowledgedPointAlarmPattern {
            get {
                return ResourceManager.GetString("SeveralAcknowledgedPointAlarmPattern", resourceCulture);
            }
        }
        
        public static string SeveralAcknowledgedZoneAlarmPattern {
            get {
                return ResourceManager.GetString("SeveralAcknowledgedZoneAlarmPattern", resourceCulture);
            }
        }
        
        public static string SeveralDisablementsString {
            get {
                return ResourceManager.GetString("SeveralDisablementsString", resourceCulture);
            }
        }
        
        public static string SeveralFaultsString {
            get {
                return ResourceManager.GetString("SeveralFaultsString", resourceCulture);
            }
        }
        
        public static string SeveralIsolatedPointAlarmPattern {
            get {
                return ResourceManager.GetString("SeveralIsolatedPointAlarmPattern", resourceCulture);
            }
        }
        
        public static string SeveralIsolatedZoneAlarmPattern {
            get {
                return ResourceManager.GetString("SeveralIsolatedZoneAlarmPattern", resourceCulture);
            }
        }
        
        public static string SeveralPointAlarmPattern {
            get {
                return ResourceManager.GetString("SeveralPointAlarmPattern", resourceCulture);
            }
        }
        
        public static string SeveralZoneAlarmPattern {
            get {
                return ResourceManager.GetString("SeveralZoneAlarmPattern", resourceCulture);
            }
        }
        
        public static string ShortCircuitInternalNMASTLoopFaultEventPattern {
            get {
                return ResourceManager.GetString("ShortCircuitInternalNMASTLoopFaultEventPattern", resourceCulture);
            }
        }
        
        public static string ShortCircuitInternalNMASTLoopFaultPattern {
            get {
                return ResourceManager.GetString("ShortCircuitInternalNMASTLoopFaultPattern", resourceCulture);
            }
        }
        
        public static string ShowConfigurationPattern {
            get {
                return ResourceManager.GetString("ShowConfigurationPattern", resourceCulture);
            }
        }
        
        public static string ShowCurrentAlgorithmPattern {
            get {
                return ResourceManager.GetString("ShowCurrentAlgorithmPattern", resourceCulture);
            }
        }
        
        public static string ShowEventLogPattern {
            get {
                return ResourceManager.GetString("ShowEventLogPattern", resourceCulture);
            }
        }
        
        public static string ShowMomentaryAndWeeklyAverageInPercentPattern {
            get {
                return ResourceManager.GetString("ShowMomentaryAndWeeklyAverageInPercentPattern", resourceCulture);
            }
        }
        
        public static string ShowMomentaryAndWeeklyAveragePattern {
            get {
                return ResourceManager.GetString("ShowMomentaryAndWeeklyAveragePattern", resourceCulture);
            }
        }
        
        public static string ShowPerformanceFactorAndMinMaxPattern {
            get {
                return ResourceManager.GetString("ShowPerformanceFactorAndMinMaxPattern", resourceCulture);
            }
        }
        
        public static string ShowTemperaturePattern {
            get {
                return ResourceManager.GetString("ShowTemperaturePattern", resourceCulture);
            }
        }
        
        public static string ShutDownCommandEventPattern {
            get {
                return ResourceManager.GetString("ShutDownCommandEventPattern", resourceCulture);
            }
        }
        
        public static string ShutdownConfirmPattern {
            get {
                return ResourceManager.GetString("ShutdownConfirmPattern", resourceCulture);
            }
        }
        
        public static string ShutdownMenuString {
            get {
                return ResourceManager.GetString("ShutdownMenuString", resourceCulture);
            }
        }
        
        public static string SilencedAlarmDevicesString {
            get {
                return ResourceManager.GetString("SilencedAlarmDevicesString", resourceCulture);
            }
        }
        
        public static string SlovakianConventionString {
            get {
                return ResourceManager.GetString("SlovakianConventionString", resourceCulture);
            }
        }
        
        public static string SlovakianLanguageString {
            get {
                return ResourceManager.GetString("SlovakianLanguageString", resourceCulture);
            }
        }
        
        public static string SomethingBlockedByTCPattern {
            get {
                return ResourceManager.GetString("SomethingBlockedByTCPattern", resourceCulture);
            }
        }
        
        public static string SOutputActivatedEventPattern {
            get {
                return ResourceManager.GetString("SOutputActivatedEventPattern", resourceCulture);
            }
        }
        
        public static string SOutputBlockedEventPattern {
            get {
                return ResourceManager.GetString("SOutputBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string SOutputDeActivatedEventPattern {
            get {
                return ResourceManager.GetString("SOutputDeActivatedEventPattern", resourceCulture);
            }
        }
        
        public static string SOutputUnBlockedEventPattern {
            get {
                return ResourceManager.GetString("SOutputUnBlockedEventPattern", resourceCulture);
            }
        }
        
        public static string SpanishConventionString {
            get {
                return ResourceManager.GetString("SpanishConventionString", resourceCulture);
            }
        }
        
        public static string SpanishLanguageString {
            get {
                return ResourceManager.GetString("SpanishLanguageString", resourceCulture);
            }
        }
        
        public static string SSDDataEventPattern {
            get {
                return ResourceManager.GetString("SSDDataEventPattern", resourceCulture);
            }
        }
        
        public static string SSDRAMFaultPattern {
            get {
                return ResourceManager.GetString("SSDRAMFaultPattern", resourceCulture);
            }
        }
        
        public static string SSDROMFaultPattern {
            get {
                return ResourceManager.GetString("SSDROMFaultPattern", resourceCulture);
            }
        }
        
        public static string SSDSysInfoFaultPattern {
            get {
                return ResourceManager.GetString("SSDSysInfoFaultPattern", resourceCulture);
            }
        }
        
        public static string SwedishConventionString {
            get {
                return ResourceManager.GetString("SwedishConventionString", resourceCulture);
            }
        }
        
        public static string SwedishLanguageString {
            get {
                return ResourceManager.GetString("SwedishLanguageString", resourceCulture);
            }
        }
        
        public static string SynchronizeControlUnitPattern {
            get {
                return ResourceManager.GetString("SynchronizeControlUnitPattern", resourceCulture);
            }
        }
        
        public static string SynchronizeControlUnitString {
            get {
                return ResourceManager.GetString("SynchronizeControlUnitString", resourceCulture);
            }
        }
        
        public static string SynchronizeFinishedPattern {
            get {
                return ResourceManager.GetString("SynchronizeFinishedPattern", resourceCulture);
            }
        }
        
        public static string SynchronizeWaitPattern {
            get {
                return ResourceManager.GetString("SynchronizeWaitPattern", resourceCulture);
            }
        }
        
        public static string SystemCommunicationFaultEventPattern {
            get {
                return ResourceManager.GetString("SystemCommunicationFaultEventPattern", resourceCulture);
            }
        }
        
        public static string SystemCommunicationFaultPattern {
            get {
                return ResourceManager.GetString("SystemCommunicationFaultPattern", resourceCulture);
            }
        }
        
        public static string SystemInformationCommandEventPattern {
            get {
                return ResourceManager.GetString("SystemInformationCommandEventPattern", resourceCulture);
            }
        }
        
        public static string SystemInformationEventPattern {
            get {
                return ResourceManager.GetString("SystemInformationEventPattern", resourceCulture);
            }
        }
        
        public static string SystemStatusString {
            get {
                return ResourceManager.GetString("SystemStatusString", resourceCulture);
            }
        }
        
        public static string TemperatureSensorFaultPattern {
            get {
                return ResourceManager.GetString("TemperatureSensorFaultPattern", resourceCulture);
            }
        }
        
        public static string TestAlarmDevicesPattern {
            get {
                return ResourceManager.GetString("TestAlarmDevicesPattern", resourceCulture);
            }
        }
        
        public static string TestAlarmDevicesProgressPattern {
            get {
                return ResourceManager.GetString("TestAlarmDevicesProgressPattern", resourceCulture);
            }
        }
        
        public static string TestAlarmDevicesString {
            get {
                return ResourceManager.GetString("TestAlarmDevicesString", resourceCulture);
            }
        }
        
        public static string TestModeAlarmZoneActivatedEventPattern {
            get {
                return ResourceManager.GetString("TestModeAlarmZoneActivatedEventPattern", resourceCulture);
            }
        }
        
        public static string TestModeAlarmZoneDeActivatedEventPattern {
            get {
                return ResourceManager.GetString("TestModeAlarmZoneDeActivatedEventPattern", resourceCulture);
            }
        }
        
        public static string TestModeFireAlarmEventPattern {
            get {
                return ResourceManager.GetString("TestModeFireAlarmEventPattern", resourceCulture);
            }
        }
        
        public static string TestOfRoutingEquipmentProgressString {
            get {
                return ResourceManager.GetString("TestOfRoutingEquipmentProgressString", resourceCulture);
            }
        }
        
        public static string TestOfRoutingEquipmentString {
            get {
                return ResourceManager.GetString("TestOfRoutingEquipmentString", resourceCulture);
            }
        }
        
        public static string TestZoneString {
            get {
                return ResourceManager.GetString("TestZoneString", resourceCulture);
            }
        }
        
        public static string TimeChannelActivateEventPattern {
            get {
                return ResourceManager.GetString("TimeChannelActivateEventPattern", resourceCulture);
            }
        }
        
        public static string TimeChannelBlockString {
            get {
                return ResourceManager.GetString("TimeChannelBlockString", resourceCulture);
            }
        }
        
        public static string TimeChannelDeActivateEventPattern {
            get {
                return ResourceManager.GetString("TimeChannelDeActivateEventPattern", resourceCulture);
            }
        }
        
        public static string TimeTextPattern {
            get {
                return ResourceManager.GetString("TimeTextPattern", resourceCulture);
            }
        }
        
        public static string TLONACKFaultPattern {
            get {
                return ResourceManager.GetString("TLONACKFaultPattern", resourceCulture);
            }
        }
        
        public static string TransmissionFaultAAUString {
            get {
                return ResourceManager.GetString("TransmissionFaultAAUString", resourceCulture);
            }
        }
        
        public static string UkraineConventionString {
            get {
                return ResourceManager.GetString("UkraineConventionString", resourceCulture);
            }
        }
        
        public static string UnBlockAlarmDevicesCommandEventString {
            get {
                return ResourceManager.GetString("UnBlockAlarmDevicesCommandEventString", resourceCulture);
            }
        }
        
        public static string UnBlockAlarmPointCommandEventPattern {
            get {
                return ResourceManager.GetString("UnBlockAlarmPointCommandEventPattern", resourceCulture);
            }
        }
        
        public static string UnBlockAlarmZoneCommandEventPattern {
            get {
                return ResourceManager.GetString("UnBlockAlarmZoneCommandEventPattern", resourceCulture);
            }
        }
        
        public static string UnBlockATRCommandEventString {
            get {
                return ResourceManager.GetString("UnBlockATRCommandEventString", resourceCulture);
            }
        }
        
        public static string UnBlockATROutputCommandEventPattern {
            get {
                return ResourceManager.GetString("UnBlockATROutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string UnBlockBS4LoopCommandEventPattern {
            get {
                return ResourceManager.GetString("UnBlockBS4LoopCommandEventPattern", resourceCulture);
            }
        }
        
        public static string UnBlockBS4LoopPattern {
            get {
                return ResourceManager.GetString("UnBlockBS4LoopPattern", resourceCulture);
            }
        }
        
        public static string UnBlockControlCommandEventString {
            get {
                return ResourceManager.GetString("UnBlockControlCommandEventString", resourceCulture);
            }
        }
        
        public static string UnBlockCUAlarmDevicesCommandEventString {
            get {
                return ResourceManager.GetString("UnBlockCUAlarmDevicesCommandEventString", resourceCulture);
            }
        }
        
        public static string UnBlockCUATRCommandEventString {
            get {
                return ResourceManager.GetString("UnBlockCUATRCommandEventString", resourceCulture);
            }
        }
        
        public static string UnBlockCUControlCommandEventString {
            get {
                return ResourceManager.GetString("UnBlockCUControlCommandEventString", resourceCulture);
            }
        }
        
        public static string UnBlockCUExtinguisherCommandEventString {
            get {
                return ResourceManager.GetString("UnBlockCUExtinguisherCommandEventString", resourceCulture);
            }
        }
        
        public static string UnBlockCUFTRCommandEventString {
            get {
                return ResourceManager.GetString("UnBlockCUFTRCommandEventString", resourceCulture);
            }
        }
        
        public static string UnBlockCUVentilationCommandEventString {
            get {
                return ResourceManager.GetString("UnBlockCUVentilationCommandEventString", resourceCulture);
            }
        }
        
        public static string UnBlockDET8LoopCommandEventPattern {
            get {
                return ResourceManager.GetString("UnBlockDET8LoopCommandEventPattern", resourceCulture);
            }
        }
        
        public static string UnBlockDET8LoopPattern {
            get {
                return ResourceManager.GetString("UnBlockDET8LoopPattern", resourceCulture);
            }
        }
        
        public static string UnBlockExtinguisherCommandEventString {
            get {
                return ResourceManager.GetString("UnBlockExtinguisherCommandEventString", resourceCulture);
            }
        }
        
        public static string UnBlockFTRCommandEventString {
            get {
                return ResourceManager.GetString("UnBlockFTRCommandEventString", resourceCulture);
            }
        }
        
        public static string UnBlockFTROutputCommandEventPattern {
            get {
                return ResourceManager.GetString("UnBlockFTROutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string UnBlockGFBPOutputCommandEventPattern {
            get {
                return ResourceManager.GetString("UnBlockGFBPOutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string UnBlockInterlockingOutputCommandEventPattern {
            get {
                return ResourceManager.GetString("UnBlockInterlockingOutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string UnBlockInterlockingOutputsCommandEventString {
            get {
                return ResourceManager.GetString("UnBlockInterlockingOutputsCommandEventString", resourceCulture);
            }
        }
        
        public static string UnBlockLoopPattern {
            get {
                return ResourceManager.GetString("UnBlockLoopPattern", resourceCulture);
            }
        }
        
        public static string UnBlockLoopString {
            get {
                return ResourceManager.GetString("UnBlockLoopString", resourceCulture);
            }
        }
        
        public static string UnBlockLoopUnitLoopCommandEventPattern {
            get {
                return ResourceManager.GetString("UnBlockLoopUnitLoopCommandEventPattern", resourceCulture);
            }
        }
        
        public static string UnBlockLoopUnitLoopPattern {
            get {
                return ResourceManager.GetString("UnBlockLoopUnitLoopPattern", resourceCulture);
            }
        }
        
        public static string UnBlockLoopUnitOutputCommandEventPattern {
            get {
                return ResourceManager.GetString("UnBlockLoopUnitOutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string UnBlockNeutralCommandEventString {
            get {
                return ResourceManager.GetString("UnBlockNeutralCommandEventString", resourceCulture);
            }
        }
        
        public static string UnBlockNMASTLoopCommandEventPattern {
            get {
                return ResourceManager.GetString("UnBlockNMASTLoopCommandEventPattern", resourceCulture);
            }
        }
        
        public static string UnBlockNMASTLoopPattern {
            get {
                return ResourceManager.GetString("UnBlockNMASTLoopPattern", resourceCulture);
            }
        }
        
        public static string UnBlockRelayCardOutputCommandEventPattern {
            get {
                return ResourceManager.GetString("UnBlockRelayCardOutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string UnBlockROutputCommandEventPattern {
            get {
                return ResourceManager.GetString("UnBlockROutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string UnBlockSOutputCommandEventPattern {
            get {
                return ResourceManager.GetString("UnBlockSOutputCommandEventPattern", resourceCulture);
            }
        }
        
        public static string UnBlockVentilationCommandEventString {
            get {
                return ResourceManager.GetString("UnBlockVentilationCommandEventString", resourceCulture);
            }
        }
        
        public static string UnknownEventPattern {
            get {
                return ResourceManager.GetString("UnknownEventPattern", resourceCulture);
            }
        }
        
        public static string UnLockBS4LoopCommandEventPattern {
            get {
                return ResourceManager.GetString("UnLockBS4LoopCommandEventPattern", resourceCulture);
            }
        }
        
        public static string UnLockLoopCommandEventPattern {
            get {
                return ResourceManager.GetString("UnLockLoopCommandEventPattern", resourceCulture);
            }
        }
        
        public static string VentilationBlockedCUEventString {
            get {
                return ResourceManager.GetString("VentilationBlockedCUEventString", resourceCulture);
            }
        }
        
        public static string VentilationBlockedEventString {
            get {
                return ResourceManager.GetString("VentilationBlockedEventString", resourceCulture);
            }
        }
        
        public static string VentilationUnBlockedCUEventString {
            get {
                return ResourceManager.GetString("VentilationUnBlockedCUEventString", resourceCulture);
            }
        }
        
        public static string VentilationUnBlockedEventString {
            get {
                return ResourceManager.GetString("VentilationUnBlockedEventString", resourceCulture);
            }
        }
        
        public static string WaitForAcknowledgeFireAlarmEventPattern {
            get {
                return ResourceManager.GetString("WaitForAcknowledgeFireAlarmEventPattern", resourceCulture);
            }
        }
        
        public static string WaitForDependencyFireAlarmEventPattern {
            get {
                return ResourceManager.GetString("WaitForDependencyFireAlarmEventPattern", resourceCulture);
            }
        }
        
        public static string WaitForInvestigationFireAlarmEventPattern {
            get {
                return ResourceManager.GetString("WaitForInvestigationFireAlarmEventPattern", resourceCulture);
            }
        }
        
        public static string WaitForInvestigationFireAlarmZoneEventPattern {
            get {
                return ResourceManager.GetString("WaitForInvestigationFireAlarmZoneEventPattern", resourceCulture);
            }
        }
        
        public static string WaitForLoopCurrentValueString {
            get {
                return ResourceManager.GetString("WaitForLoopCurrentValueString", resourceCulture);
            }
        }
        
        public static string WaitForLoopStatisticsValuesString {
            get {
                return ResourceManager.GetString("WaitForLoopStatisticsValuesString", resourceCulture);
            }
        }
        
        public static string WaitForUnitCurrentValuesString {
            get {
                return ResourceManager.GetString("WaitForUnitCurrentValuesString", resourceCulture);
            }
        }
        
        public static string WaitShutdownPattern {
            get {
                return ResourceManager.GetString("WaitShutdownPattern", resourceCulture);
            }
        }
        
        public static string WakeupFromSleepCommandEventPattern {
            get {
                return ResourceManager.GetString("WakeupFromSleepCommandEventPattern", resourceCulture);
            }
        }
        
        public static string WrongALFAIdLoopUnitFaultEventPattern {
            get {
                return ResourceManager.GetString("WrongALFAIdLoopUnitFaultEventPattern", resourceCulture);
            }
        }
        
        public static string WrongALFAIdLoopUnitFaultPattern {
            get {
                return ResourceManager.GetString("WrongALFAIdLoopUnitFaultPattern", resourceCulture);
            }
        }
        
        public static string ZoneInTestModePattern {
            get {
                return ResourceManager.GetString("ZoneInTestModePattern", resourceCulture);
            }
        }
        
        public static string ZoneToTestEndPattern {
            get {
                return ResourceManager.GetString("ZoneToTestEndPattern", resourceCulture);
            }
        }
        
        public static string ZoneToTestStartPattern {
            get {
                return ResourceManager.GetString("ZoneToTestStartPattern", resourceCulture);
            }
        }
        
        public static string ZoneToTestWaitPattern {
            get {
                return ResourceManager.GetString("ZoneToTestWaitPattern", resourceCulture);
            }
        }
    }
}
