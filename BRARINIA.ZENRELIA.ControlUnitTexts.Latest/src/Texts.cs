namespace BRARINIA.ZENRELIA.ControlUnitTexts.Latest
{
    /// <summary>
    /// The control-unit texts of the newest panel generation, as the messages, deviations and
    /// types show them. The texts are in Texts.resx.
    /// </summary>
    public class Texts
    {
        private static global::System.Resources.ResourceManager _ResourceManager;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (_ResourceManager == null)
                {
                    _ResourceManager = new global::System.Resources.ResourceManager("BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts", typeof(Texts).Assembly);
                }
                return _ResourceManager;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static void SetLanguage(string Language)
        {
            Culture = new global::System.Globalization.CultureInfo(Language);
        }

        public static string AAUCommFaultPattern => ResourceManager.GetString("AAUCommFaultPattern", Culture);

        public static string AAUCommFaultWithChannelPattern => ResourceManager.GetString("AAUCommFaultWithChannelPattern", Culture);

        public static string AAUCommPriFaultPattern => ResourceManager.GetString("AAUCommPriFaultPattern", Culture);

        public static string AAUCommSecFaultPattern => ResourceManager.GetString("AAUCommSecFaultPattern", Culture);

        public static string AAUFaultPattern => ResourceManager.GetString("AAUFaultPattern", Culture);

        public static string AAUFaultWithChannelPattern => ResourceManager.GetString("AAUFaultWithChannelPattern", Culture);

        public static string AAUSSDFaultPattern => ResourceManager.GetString("AAUSSDFaultPattern", Culture);

        public static string AAUSSDFaultWithChannelPattern => ResourceManager.GetString("AAUSSDFaultWithChannelPattern", Culture);

        public static string AAUSupplyPriFaultPattern => ResourceManager.GetString("AAUSupplyPriFaultPattern", Culture);

        public static string AAUSupplySecFaultPattern => ResourceManager.GetString("AAUSupplySecFaultPattern", Culture);

        public static string ATRFuseFaultPattern => ResourceManager.GetString("ATRFuseFaultPattern", Culture);

        public static string AVFAlarmEventPattern => ResourceManager.GetString("AVFAlarmEventPattern", Culture);

        public static string AbortSSDDownloadEventPattern => ResourceManager.GetString("AbortSSDDownloadEventPattern", Culture);

        public static string AcknowledgeAlarmCommandPattern => ResourceManager.GetString("AcknowledgeAlarmCommandPattern", Culture);

        public static string AcknowledgeControlGroupDelayPattern => ResourceManager.GetString("AcknowledgeControlGroupDelayPattern", Culture);

        public static string AcknowledgedAlarmEventPattern => ResourceManager.GetString("AcknowledgedAlarmEventPattern", Culture);

        public static string ActivateATRCommandEventString => ResourceManager.GetString("ActivateATRCommandEventString", Culture);

        public static string ActivateAlarmDevicesCUTestCommandString => ResourceManager.GetString("ActivateAlarmDevicesCUTestCommandString", Culture);

        public static string ActivateAlarmDevicesTestCommandString => ResourceManager.GetString("ActivateAlarmDevicesTestCommandString", Culture);

        public static string ActivateFTRCommandEventString => ResourceManager.GetString("ActivateFTRCommandEventString", Culture);

        public static string ActivateInterlockingOutputCommandEventPattern => ResourceManager.GetString("ActivateInterlockingOutputCommandEventPattern", Culture);

        public static string ActivateRealTestModeCommandEventPattern => ResourceManager.GetString("ActivateRealTestModeCommandEventPattern", Culture);

        public static string ActivateTestModeCommandEventPattern => ResourceManager.GetString("ActivateTestModeCommandEventPattern", Culture);

        public static string ActivatedAlarmDevicesPattern => ResourceManager.GetString("ActivatedAlarmDevicesPattern", Culture);

        public static string ActivatedControlOutputsPattern => ResourceManager.GetString("ActivatedControlOutputsPattern", Culture);

        public static string ActivatedExtinguisherOutputsPattern => ResourceManager.GetString("ActivatedExtinguisherOutputsPattern", Culture);

        public static string ActivatedFireAlarmTransmittersPattern => ResourceManager.GetString("ActivatedFireAlarmTransmittersPattern", Culture);

        public static string ActivatedFireVentilationOutputsPattern => ResourceManager.GetString("ActivatedFireVentilationOutputsPattern", Culture);

        public static string ActivatedInterlockingInputOutputPattern => ResourceManager.GetString("ActivatedInterlockingInputOutputPattern", Culture);

        public static string ActivatedInterlockingInputPattern => ResourceManager.GetString("ActivatedInterlockingInputPattern", Culture);

        public static string ActivatedInterlockingOutputPattern => ResourceManager.GetString("ActivatedInterlockingOutputPattern", Culture);

        public static string ActivateEventString => ResourceManager.GetString("ActivateEventString", Culture);

        public static string AlarmDevicesBlockedCUEventString => ResourceManager.GetString("AlarmDevicesBlockedCUEventString", Culture);

        public static string AlarmDevicesKeyOffEventString => ResourceManager.GetString("AlarmDevicesKeyOffEventString", Culture);

        public static string AlarmDevicesKeyOnEventString => ResourceManager.GetString("AlarmDevicesKeyOnEventString", Culture);

        public static string AlarmDevicesUnBlockedCUEventString => ResourceManager.GetString("AlarmDevicesUnBlockedCUEventString", Culture);

        public static string AlarmFromCUInputFaultPattern => ResourceManager.GetString("AlarmFromCUInputFaultPattern", Culture);

        public static string AlarmPointBlockedByTCEventPattern => ResourceManager.GetString("AlarmPointBlockedByTCEventPattern", Culture);

        public static string AlarmPointBlockedEventPattern => ResourceManager.GetString("AlarmPointBlockedEventPattern", Culture);

        public static string AlarmPointNormalEventPattern => ResourceManager.GetString("AlarmPointNormalEventPattern", Culture);

        public static string AlarmPointUnBlockedByTCPattern => ResourceManager.GetString("AlarmPointUnBlockedByTCPattern", Culture);

        public static string AlarmPointUnBlockedEventPattern => ResourceManager.GetString("AlarmPointUnBlockedEventPattern", Culture);

        public static string AlarmRoutingEquipmentFaultPattern => ResourceManager.GetString("AlarmRoutingEquipmentFaultPattern", Culture);

        public static string AlarmSourceExtinguishing => ResourceManager.GetString("AlarmSourceExtinguishing", Culture);

        public static string AlarmSourceHeat => ResourceManager.GetString("AlarmSourceHeat", Culture);

        public static string AlarmSourceMCP => ResourceManager.GetString("AlarmSourceMCP", Culture);

        public static string AlarmSourceMulti => ResourceManager.GetString("AlarmSourceMulti", Culture);

        public static string AlarmSourceOther => ResourceManager.GetString("AlarmSourceOther", Culture);

        public static string AlarmSourceSmoke => ResourceManager.GetString("AlarmSourceSmoke", Culture);

        public static string AlarmSourceUnknown => ResourceManager.GetString("AlarmSourceUnknown", Culture);

        public static string AlarmZoneBlockedEventPattern => ResourceManager.GetString("AlarmZoneBlockedEventPattern", Culture);

        public static string AlarmZoneNormalEventPattern => ResourceManager.GetString("AlarmZoneNormalEventPattern", Culture);

        public static string AlarmZoneUnBlockedEventPattern => ResourceManager.GetString("AlarmZoneUnBlockedEventPattern", Culture);

        public static string AlertAnnunciationAcknowledgeEventString => ResourceManager.GetString("AlertAnnunciationAcknowledgeEventString", Culture);

        public static string AlertAnnunciationDisabledEventPattern => ResourceManager.GetString("AlertAnnunciationDisabledEventPattern", Culture);

        public static string AlertAnnunciationDisabledNotAllSucceededEventPattern => ResourceManager.GetString("AlertAnnunciationDisabledNotAllSucceededEventPattern", Culture);

        public static string AlertAnnunciationReEnabledEventPattern => ResourceManager.GetString("AlertAnnunciationReEnabledEventPattern", Culture);

        public static string AlertAnnunciationReEnabledNotAllSucceededEventPattern => ResourceManager.GetString("AlertAnnunciationReEnabledNotAllSucceededEventPattern", Culture);

        public static string AlertAnnunciationResetEventString => ResourceManager.GetString("AlertAnnunciationResetEventString", Culture);

        public static string AllDUAddressSettingEventPattern => ResourceManager.GetString("AllDUAddressSettingEventPattern", Culture);

        public static string AllDUAddressSettingWithChannelEventPattern => ResourceManager.GetString("AllDUAddressSettingWithChannelEventPattern", Culture);

        public static string AllInterlockingOutputBlockedEventPattern => ResourceManager.GetString("AllInterlockingOutputBlockedEventPattern", Culture);

        public static string AllInterlockingOutputUnBlockedEventPattern => ResourceManager.GetString("AllInterlockingOutputUnBlockedEventPattern", Culture);

        public static string ApplicationShutDownEventPattern => ResourceManager.GetString("ApplicationShutDownEventPattern", Culture);

        public static string ApplicationSleepingEventPattern => ResourceManager.GetString("ApplicationSleepingEventPattern", Culture);

        public static string ApplicationStartup100EventPattern => ResourceManager.GetString("ApplicationStartup100EventPattern", Culture);

        public static string ApplicationStartup98EventPattern => ResourceManager.GetString("ApplicationStartup98EventPattern", Culture);

        public static string ApplicationStartup99EventPattern => ResourceManager.GetString("ApplicationStartup99EventPattern", Culture);

        public static string ApplicationStartupEventPattern => ResourceManager.GetString("ApplicationStartupEventPattern", Culture);

        public static string AspectNotCalibratedDoubleAddressFault => ResourceManager.GetString("AspectNotCalibratedDoubleAddressFault", Culture);

        public static string AspectNotCalibratedDoubleAddressOnlyZoneFault => ResourceManager.GetString("AspectNotCalibratedDoubleAddressOnlyZoneFault", Culture);

        public static string AspectNotCalibratedFaultPattern => ResourceManager.GetString("AspectNotCalibratedFaultPattern", Culture);

        public static string AutomaticReEnablePattern => ResourceManager.GetString("AutomaticReEnablePattern", Culture);

        public static string BatteryLoopUnitFaultPattern => ResourceManager.GetString("BatteryLoopUnitFaultPattern", Culture);

        public static string BatteryNotConnectedFaultPattern => ResourceManager.GetString("BatteryNotConnectedFaultPattern", Culture);

        public static string BlockATRCommandEventString => ResourceManager.GetString("BlockATRCommandEventString", Culture);

        public static string BlockAlarmDevicesCommandEventString => ResourceManager.GetString("BlockAlarmDevicesCommandEventString", Culture);

        public static string BlockAlarmPointCommandEventPattern => ResourceManager.GetString("BlockAlarmPointCommandEventPattern", Culture);

        public static string BlockAlarmZoneCommandEventPattern => ResourceManager.GetString("BlockAlarmZoneCommandEventPattern", Culture);

        public static string BlockCUATRCommandEventString => ResourceManager.GetString("BlockCUATRCommandEventString", Culture);

        public static string BlockCUAlarmDevicesCommandEventString => ResourceManager.GetString("BlockCUAlarmDevicesCommandEventString", Culture);

        public static string BlockCUControlCommandEventString => ResourceManager.GetString("BlockCUControlCommandEventString", Culture);

        public static string BlockCUExtinguisherCommandEventString => ResourceManager.GetString("BlockCUExtinguisherCommandEventString", Culture);

        public static string BlockCUFTRCommandEventString => ResourceManager.GetString("BlockCUFTRCommandEventString", Culture);

        public static string BlockCUInterlockingCommandEventString => ResourceManager.GetString("BlockCUInterlockingCommandEventString", Culture);

        public static string BlockCUVentilationCommandEventString => ResourceManager.GetString("BlockCUVentilationCommandEventString", Culture);

        public static string BlockControlCommandEventString => ResourceManager.GetString("BlockControlCommandEventString", Culture);

        public static string BlockDET8LoopCommandEventPattern => ResourceManager.GetString("BlockDET8LoopCommandEventPattern", Culture);

        public static string BlockExpansionBoardOutputCommandEventPattern => ResourceManager.GetString("BlockExpansionBoardOutputCommandEventPattern", Culture);

        public static string BlockExtinguisherCommandEventString => ResourceManager.GetString("BlockExtinguisherCommandEventString", Culture);

        public static string BlockFTRCommandEventString => ResourceManager.GetString("BlockFTRCommandEventString", Culture);

        public static string BlockInterlockingCommandEventString => ResourceManager.GetString("BlockInterlockingCommandEventString", Culture);

        public static string BlockInterlockingOutputCommandEventPattern => ResourceManager.GetString("BlockInterlockingOutputCommandEventPattern", Culture);

        public static string BlockLoopUnitLoopCommandEventPattern => ResourceManager.GetString("BlockLoopUnitLoopCommandEventPattern", Culture);

        public static string BlockLoopUnitOutputCommandEventPattern => ResourceManager.GetString("BlockLoopUnitOutputCommandEventPattern", Culture);

        public static string BlockNMASTLoopCommandEventPattern => ResourceManager.GetString("BlockNMASTLoopCommandEventPattern", Culture);

        public static string BlockNMASTSubLoopCommandEventPattern => ResourceManager.GetString("BlockNMASTSubLoopCommandEventPattern", Culture);

        public static string BlockROutputCommandEventPattern => ResourceManager.GetString("BlockROutputCommandEventPattern", Culture);

        public static string BlockSOutputCommandEventPattern => ResourceManager.GetString("BlockSOutputCommandEventPattern", Culture);

        public static string BlockVentilationCommandEventString => ResourceManager.GetString("BlockVentilationCommandEventString", Culture);

        public static string Board1590FaultPattern => ResourceManager.GetString("Board1590FaultPattern", Culture);

        public static string CalibrationOutputsCommandEventPattern => ResourceManager.GetString("CalibrationOutputsCommandEventPattern", Culture);

        public static string ChangeAuthorizationCodeCommandEventPattern => ResourceManager.GetString("ChangeAuthorizationCodeCommandEventPattern", Culture);

        public static string ChargeFaultPattern => ResourceManager.GetString("ChargeFaultPattern", Culture);

        public static string ChargeLoopUnitFaultPattern => ResourceManager.GetString("ChargeLoopUnitFaultPattern", Culture);

        public static string ChecksumMMIFaultPattern => ResourceManager.GetString("ChecksumMMIFaultPattern", Culture);

        public static string ChecksumProgramFaultPattern => ResourceManager.GetString("ChecksumProgramFaultPattern", Culture);

        public static string ControlBlockedCUEventString => ResourceManager.GetString("ControlBlockedCUEventString", Culture);

        public static string ControlGroupAutoCommandPattern => ResourceManager.GetString("ControlGroupAutoCommandPattern", Culture);

        public static string ControlGroupDeActivatedPattern => ResourceManager.GetString("ControlGroupDeActivatedPattern", Culture);

        public static string ControlGroupForcedOffCommandPattern => ResourceManager.GetString("ControlGroupForcedOffCommandPattern", Culture);

        public static string ControlGroupForcedOffPattern => ResourceManager.GetString("ControlGroupForcedOffPattern", Culture);

        public static string ControlGroupForcedOnCommandPattern => ResourceManager.GetString("ControlGroupForcedOnCommandPattern", Culture);

        public static string ControlGroupForcedOnPattern => ResourceManager.GetString("ControlGroupForcedOnPattern", Culture);

        public static string ControlGroupOnByControlExpressionPattern => ResourceManager.GetString("ControlGroupOnByControlExpressionPattern", Culture);

        public static string ControlGroupWaitingForAcknowledgePattern => ResourceManager.GetString("ControlGroupWaitingForAcknowledgePattern", Culture);

        public static string ControlGroupWaitingForInvestigationPattern => ResourceManager.GetString("ControlGroupWaitingForInvestigationPattern", Culture);

        public static string ControlUnBlockedCUEventString => ResourceManager.GetString("ControlUnBlockedCUEventString", Culture);

        public static string DET8LoopBlockedEventPattern => ResourceManager.GetString("DET8LoopBlockedEventPattern", Culture);

        public static string DET8LoopUnBlockedEventPattern => ResourceManager.GetString("DET8LoopUnBlockedEventPattern", Culture);

        public static string DUAddressSettingEventPattern => ResourceManager.GetString("DUAddressSettingEventPattern", Culture);

        public static string DUAddressSettingWithChannelEventPattern => ResourceManager.GetString("DUAddressSettingWithChannelEventPattern", Culture);

        public static string DUReadyForDownloadEventPattern => ResourceManager.GetString("DUReadyForDownloadEventPattern", Culture);

        public static string DeActivateATRCommandEventString => ResourceManager.GetString("DeActivateATRCommandEventString", Culture);

        public static string DeActivateAlarmDevicesCUTestCommandString => ResourceManager.GetString("DeActivateAlarmDevicesCUTestCommandString", Culture);

        public static string DeActivateAlarmDevicesTestCommandString => ResourceManager.GetString("DeActivateAlarmDevicesTestCommandString", Culture);

        public static string DeActivateEventString => ResourceManager.GetString("DeActivateEventString", Culture);

        public static string DeActivateFTRCommandEventString => ResourceManager.GetString("DeActivateFTRCommandEventString", Culture);

        public static string DeActivateTestModeCommandEventPattern => ResourceManager.GetString("DeActivateTestModeCommandEventPattern", Culture);

        public static string DeactivatedAlarmDevicesPattern => ResourceManager.GetString("DeactivatedAlarmDevicesPattern", Culture);

        public static string DeactivatedControlOutputsPattern => ResourceManager.GetString("DeactivatedControlOutputsPattern", Culture);

        public static string DeactivatedExtinguisherOutputsPattern => ResourceManager.GetString("DeactivatedExtinguisherOutputsPattern", Culture);

        public static string DeactivatedFireAlarmTransmittersPattern => ResourceManager.GetString("DeactivatedFireAlarmTransmittersPattern", Culture);

        public static string DeactivatedFireVentilationOutputsPattern => ResourceManager.GetString("DeactivatedFireVentilationOutputsPattern", Culture);

        public static string DelayedAlarmEventPattern => ResourceManager.GetString("DelayedAlarmEventPattern", Culture);

        public static string DetectorRemovedFaultPattern => ResourceManager.GetString("DetectorRemovedFaultPattern", Culture);

        public static string DirtyByAgeSensorActivateEventPattern => ResourceManager.GetString("DirtyByAgeSensorActivateEventPattern", Culture);

        public static string DirtyByAgeSensorPattern => ResourceManager.GetString("DirtyByAgeSensorPattern", Culture);

        public static string DirtySensorActivateEventPattern => ResourceManager.GetString("DirtySensorActivateEventPattern", Culture);

        public static string DirtySensorDeActivateEventPattern => ResourceManager.GetString("DirtySensorDeActivateEventPattern", Culture);

        public static string DirtySensorPattern => ResourceManager.GetString("DirtySensorPattern", Culture);

        public static string DisableAlertAnnunciationCommandString => ResourceManager.GetString("DisableAlertAnnunciationCommandString", Culture);

        public static string DisabledAllAlarmDevicesByFBPPattern => ResourceManager.GetString("DisabledAllAlarmDevicesByFBPPattern", Culture);

        public static string DisabledAllAlarmDevicesNotAllPattern => ResourceManager.GetString("DisabledAllAlarmDevicesNotAllPattern", Culture);

        public static string DisabledAllAlarmDevicesPattern => ResourceManager.GetString("DisabledAllAlarmDevicesPattern", Culture);

        public static string DisabledAllControlOutputsByFBPPattern => ResourceManager.GetString("DisabledAllControlOutputsByFBPPattern", Culture);

        public static string DisabledAllControlOutputsNotAllPattern => ResourceManager.GetString("DisabledAllControlOutputsNotAllPattern", Culture);

        public static string DisabledAllControlOutputsPattern => ResourceManager.GetString("DisabledAllControlOutputsPattern", Culture);

        public static string DisabledAllExtinguisherOutputsByFBPPattern => ResourceManager.GetString("DisabledAllExtinguisherOutputsByFBPPattern", Culture);

        public static string DisabledAllExtinguisherOutputsNotAllPattern => ResourceManager.GetString("DisabledAllExtinguisherOutputsNotAllPattern", Culture);

        public static string DisabledAllExtinguisherOutputsPattern => ResourceManager.GetString("DisabledAllExtinguisherOutputsPattern", Culture);

        public static string DisabledAllFaultAlarmTransmittersByOpenDoorPattern => ResourceManager.GetString("DisabledAllFaultAlarmTransmittersByOpenDoorPattern", Culture);

        public static string DisabledAllFaultAlarmTransmittersNotAllPattern => ResourceManager.GetString("DisabledAllFaultAlarmTransmittersNotAllPattern", Culture);

        public static string DisabledAllFaultAlarmTransmittersPattern => ResourceManager.GetString("DisabledAllFaultAlarmTransmittersPattern", Culture);

        public static string DisabledAllFireAlarmTransmittersByFBPPattern => ResourceManager.GetString("DisabledAllFireAlarmTransmittersByFBPPattern", Culture);

        public static string DisabledAllFireAlarmTransmittersByOpenDoorPattern => ResourceManager.GetString("DisabledAllFireAlarmTransmittersByOpenDoorPattern", Culture);

        public static string DisabledAllFireAlarmTransmittersNotAllPattern => ResourceManager.GetString("DisabledAllFireAlarmTransmittersNotAllPattern", Culture);

        public static string DisabledAllFireAlarmTransmittersPattern => ResourceManager.GetString("DisabledAllFireAlarmTransmittersPattern", Culture);

        public static string DisabledAllFireVentilationOutputsByFBPPattern => ResourceManager.GetString("DisabledAllFireVentilationOutputsByFBPPattern", Culture);

        public static string DisabledAllFireVentilationOutputsNotAllPattern => ResourceManager.GetString("DisabledAllFireVentilationOutputsNotAllPattern", Culture);

        public static string DisabledAllFireVentilationOutputsPattern => ResourceManager.GetString("DisabledAllFireVentilationOutputsPattern", Culture);

        public static string DisabledAllInterlockingOutputsNotAllPattern => ResourceManager.GetString("DisabledAllInterlockingOutputsNotAllPattern", Culture);

        public static string DisabledAllInterlockingOutputsPattern => ResourceManager.GetString("DisabledAllInterlockingOutputsPattern", Culture);

        public static string DisabledCUATRPattern => ResourceManager.GetString("DisabledCUATRPattern", Culture);

        public static string DisabledCUAlarmDevicesPattern => ResourceManager.GetString("DisabledCUAlarmDevicesPattern", Culture);

        public static string DisabledCUControlOutputsPattern => ResourceManager.GetString("DisabledCUControlOutputsPattern", Culture);

        public static string DisabledCUExtinguisherOutputsPattern => ResourceManager.GetString("DisabledCUExtinguisherOutputsPattern", Culture);

        public static string DisabledCUFTRPattern => ResourceManager.GetString("DisabledCUFTRPattern", Culture);

        public static string DisabledCUFireVentilationOutputsPattern => ResourceManager.GetString("DisabledCUFireVentilationOutputsPattern", Culture);

        public static string DisabledCUInterlockingPattern => ResourceManager.GetString("DisabledCUInterlockingPattern", Culture);

        public static string DisabledExpBoardOutputPattern => ResourceManager.GetString("DisabledExpBoardOutputPattern", Culture);

        public static string DisabledLU3361_3364Pattern => ResourceManager.GetString("DisabledLU3361_3364Pattern", Culture);

        public static string DisabledROutputPattern => ResourceManager.GetString("DisabledROutputPattern", Culture);

        public static string DisabledSOutputPattern => ResourceManager.GetString("DisabledSOutputPattern", Culture);

        public static string DisplayBatteryDataPattern => ResourceManager.GetString("DisplayBatteryDataPattern", Culture);

        public static string DisplayUnitCablesMixedFaultPattern => ResourceManager.GetString("DisplayUnitCablesMixedFaultPattern", Culture);

        public static string DoorOpenFPBPattern => ResourceManager.GetString("DoorOpenFPBPattern", Culture);

        public static string DUReadyForDownloadWithChannelEventPattern => ResourceManager.GetString("DUReadyForDownloadWithChannelEventPattern", Culture);

        public static string EPUCommFaultPattern => ResourceManager.GetString("EPUCommFaultPattern", Culture);

        public static string EPUFaultPattern => ResourceManager.GetString("EPUFaultPattern", Culture);

        public static string EPUSSDFaultPattern => ResourceManager.GetString("EPUSSDFaultPattern", Culture);

        public static string EarthFaultToAnodPattern => ResourceManager.GetString("EarthFaultToAnodPattern", Culture);

        public static string EarthFaultToChatodPattern => ResourceManager.GetString("EarthFaultToChatodPattern", Culture);

        public static string EarthLoopUnitFaultPattern => ResourceManager.GetString("EarthLoopUnitFaultPattern", Culture);

        public static string EncapsulatedResetAlarmPointEventPattern => ResourceManager.GetString("EncapsulatedResetAlarmPointEventPattern", Culture);

        public static string EncapsulatedResetAlarmZoneEventPattern => ResourceManager.GetString("EncapsulatedResetAlarmZoneEventPattern", Culture);

        public static string EndDUSSDDataEventPattern => ResourceManager.GetString("EndDUSSDDataEventPattern", Culture);

        public static string EndDUSSDDataWithChannelEventPattern => ResourceManager.GetString("EndDUSSDDataWithChannelEventPattern", Culture);

        public static string EndSSDDataEventPattern => ResourceManager.GetString("EndSSDDataEventPattern", Culture);

        public static string EPUCommFaultWithChannelPattern => ResourceManager.GetString("EPUCommFaultWithChannelPattern", Culture);

        public static string EPUCommPriFaultPattern => ResourceManager.GetString("EPUCommPriFaultPattern", Culture);

        public static string EPUCommSecFaultPattern => ResourceManager.GetString("EPUCommSecFaultPattern", Culture);

        public static string EPUFaultWithChannelPattern => ResourceManager.GetString("EPUFaultWithChannelPattern", Culture);

        public static string EPUSSDFaultWithChannelPattern => ResourceManager.GetString("EPUSSDFaultWithChannelPattern", Culture);

        public static string EPUSupplyPriFaultPattern => ResourceManager.GetString("EPUSupplyPriFaultPattern", Culture);

        public static string EPUSupplySecFaultPattern => ResourceManager.GetString("EPUSupplySecFaultPattern", Culture);

        public static string EvacuateInputOffPattern => ResourceManager.GetString("EvacuateInputOffPattern", Culture);

        public static string EvacuateInputOnPattern => ResourceManager.GetString("EvacuateInputOnPattern", Culture);

        public static string EvacuateKeyOffString => ResourceManager.GetString("EvacuateKeyOffString", Culture);

        public static string EvacuateKeyOnString => ResourceManager.GetString("EvacuateKeyOnString", Culture);

        public static string EventAcknowledgedString => ResourceManager.GetString("EventAcknowledgedString", Culture);

        public static string ExitLightAnnualTestFailedPattern => ResourceManager.GetString("ExitLightAnnualTestFailedPattern", Culture);

        public static string ExitLightAnnualTestPassedPattern => ResourceManager.GetString("ExitLightAnnualTestPassedPattern", Culture);

        public static string ExitLightMonthlyTestFailedPattern => ResourceManager.GetString("ExitLightMonthlyTestFailedPattern", Culture);

        public static string ExitLightMonthlyTestPassedPattern => ResourceManager.GetString("ExitLightMonthlyTestPassedPattern", Culture);

        public static string ExpansionBoardGeneralFaultPattern => ResourceManager.GetString("ExpansionBoardGeneralFaultPattern", Culture);

        public static string ExpansionBoardInputPattern => ResourceManager.GetString("ExpansionBoardInputPattern", Culture);

        public static string ExpansionBoardNoReplyFaultPattern => ResourceManager.GetString("ExpansionBoardNoReplyFaultPattern", Culture);

        public static string ExpansionBoardOutputBlockedEventPattern => ResourceManager.GetString("ExpansionBoardOutputBlockedEventPattern", Culture);

        public static string ExpansionBoardOutputForcedActivePattern => ResourceManager.GetString("ExpansionBoardOutputForcedActivePattern", Culture);

        public static string ExpansionBoardOutputNormalPattern => ResourceManager.GetString("ExpansionBoardOutputNormalPattern", Culture);

        public static string ExpansionBoardOutputUnBlockedEventPattern => ResourceManager.GetString("ExpansionBoardOutputUnBlockedEventPattern", Culture);

        public static string ExpansionBoardWrongTypeFaultPattern => ResourceManager.GetString("ExpansionBoardWrongTypeFaultPattern", Culture);

        public static string ExternalFuseFaultPattern => ResourceManager.GetString("ExternalFuseFaultPattern", Culture);

        public static string ExternalPWSFaultEventPattern => ResourceManager.GetString("ExternalPWSFaultEventPattern", Culture);

        public static string ExternalPWSFaultPattern => ResourceManager.GetString("ExternalPWSFaultPattern", Culture);

        public static string ExternalPowerSupplyDelayedBatteryFaultPattern => ResourceManager.GetString("ExternalPowerSupplyDelayedBatteryFaultPattern", Culture);

        public static string ExternalPowerSupplyDelayedMainsFaultPattern => ResourceManager.GetString("ExternalPowerSupplyDelayedMainsFaultPattern", Culture);

        public static string ExtinguisherBlockedCUEventString => ResourceManager.GetString("ExtinguisherBlockedCUEventString", Culture);

        public static string ExtinguisherUnBlockedCUEventString => ResourceManager.GetString("ExtinguisherUnBlockedCUEventString", Culture);

        public static string ExtinguishingSystemFaultPattern => ResourceManager.GetString("ExtinguishingSystemFaultPattern", Culture);

        public static string FBPCommFaultPattern => ResourceManager.GetString("FBPCommFaultPattern", Culture);

        public static string FBPDoorCloseEventPattern => ResourceManager.GetString("FBPDoorCloseEventPattern", Culture);

        public static string FBPDoorOpenEventPattern => ResourceManager.GetString("FBPDoorOpenEventPattern", Culture);

        public static string FBPFaultPattern => ResourceManager.GetString("FBPFaultPattern", Culture);

        public static string FBPSSDFaultPattern => ResourceManager.GetString("FBPSSDFaultPattern", Culture);

        public static string FBSilenceSwitchFaultPattern => ResourceManager.GetString("FBSilenceSwitchFaultPattern", Culture);

        public static string FanControlFaultPattern => ResourceManager.GetString("FanControlFaultPattern", Culture);

        public static string FaultWarningRoutingEquipmentFaultPattern => ResourceManager.GetString("FaultWarningRoutingEquipmentFaultPattern", Culture);

        public static string FBPCommFaultWithChannelPattern => ResourceManager.GetString("FBPCommFaultWithChannelPattern", Culture);

        public static string FBPCommPriFaultPattern => ResourceManager.GetString("FBPCommPriFaultPattern", Culture);

        public static string FBPCommSecFaultPattern => ResourceManager.GetString("FBPCommSecFaultPattern", Culture);

        public static string FBPFaultWithChannelPattern => ResourceManager.GetString("FBPFaultWithChannelPattern", Culture);

        public static string FBPSSDFaultWithChannelPattern => ResourceManager.GetString("FBPSSDFaultWithChannelPattern", Culture);

        public static string FBPSupplyPriFaultPattern => ResourceManager.GetString("FBPSupplyPriFaultPattern", Culture);

        public static string FBPSupplySecFaultPattern => ResourceManager.GetString("FBPSupplySecFaultPattern", Culture);

        public static string FireAlarmEventPattern => ResourceManager.GetString("FireAlarmEventPattern", Culture);

        public static string FireStatusAVFAlarm => ResourceManager.GetString("FireStatusAVFAlarm", Culture);

        public static string FireStatusAlertAnnunciation => ResourceManager.GetString("FireStatusAlertAnnunciation", Culture);

        public static string FireStatusAlertAnnunciationAck => ResourceManager.GetString("FireStatusAlertAnnunciationAck", Culture);

        public static string FireStatusCoincidence => ResourceManager.GetString("FireStatusCoincidence", Culture);

        public static string FireStatusDelayedAlarm => ResourceManager.GetString("FireStatusDelayedAlarm", Culture);

        public static string FireStatusHausAlarm => ResourceManager.GetString("FireStatusHausAlarm", Culture);

        public static string FireStatusHeavyHeat => ResourceManager.GetString("FireStatusHeavyHeat", Culture);

        public static string FireStatusHeavySmoke => ResourceManager.GetString("FireStatusHeavySmoke", Culture);

        public static string FireStatusIsolatedAlarm => ResourceManager.GetString("FireStatusIsolatedAlarm", Culture);

        public static string FireStatusPreWarning => ResourceManager.GetString("FireStatusPreWarning", Culture);

        public static string FireStatusQuietAlarm => ResourceManager.GetString("FireStatusQuietAlarm", Culture);

        public static string FireStatusQuietTestAlarm => ResourceManager.GetString("FireStatusQuietTestAlarm", Culture);

        public static string ForceActivateExpansionBoardOutputCommandPattern => ResourceManager.GetString("ForceActivateExpansionBoardOutputCommandPattern", Culture);

        public static string ForceActivateLoopUnitOutputCommandPattern => ResourceManager.GetString("ForceActivateLoopUnitOutputCommandPattern", Culture);

        public static string ForceActivateROutputCommandPattern => ResourceManager.GetString("ForceActivateROutputCommandPattern", Culture);

        public static string ForceActivateSOutputCommandPattern => ResourceManager.GetString("ForceActivateSOutputCommandPattern", Culture);

        public static string FuseNMASTLoopFaultPattern => ResourceManager.GetString("FuseNMASTLoopFaultPattern", Culture);

        public static string FuseOutputLoopUnitFaultPattern => ResourceManager.GetString("FuseOutputLoopUnitFaultPattern", Culture);

        public static string GCPCommFaultPattern => ResourceManager.GetString("GCPCommFaultPattern", Culture);

        public static string GCPCommFaultWithChannelPattern => ResourceManager.GetString("GCPCommFaultWithChannelPattern", Culture);

        public static string GCPCommPriFaultPattern => ResourceManager.GetString("GCPCommPriFaultPattern", Culture);

        public static string GCPCommSecFaultPattern => ResourceManager.GetString("GCPCommSecFaultPattern", Culture);

        public static string GCPFaultPattern => ResourceManager.GetString("GCPFaultPattern", Culture);

        public static string GCPFaultWithChannelPattern => ResourceManager.GetString("GCPFaultWithChannelPattern", Culture);

        public static string GCPMismatchSSDFaultPattern => ResourceManager.GetString("GCPMismatchSSDFaultPattern", Culture);

        public static string GCPMismatchSSDFaultWithChannelPattern => ResourceManager.GetString("GCPMismatchSSDFaultWithChannelPattern", Culture);

        public static string GCPSSDFaultPattern => ResourceManager.GetString("GCPSSDFaultPattern", Culture);

        public static string GCPSSDFaultWithChannelPattern => ResourceManager.GetString("GCPSSDFaultWithChannelPattern", Culture);

        public static string GCPSupplyPriFaultPattern => ResourceManager.GetString("GCPSupplyPriFaultPattern", Culture);

        public static string GCPSupplySecFaultPattern => ResourceManager.GetString("GCPSupplySecFaultPattern", Culture);

        public static string GeneralAspectDoubleAddressFault => ResourceManager.GetString("GeneralAspectDoubleAddressFault", Culture);

        public static string GeneralAspectDoubleAddressOnlyZoneFault => ResourceManager.GetString("GeneralAspectDoubleAddressOnlyZoneFault", Culture);

        public static string GeneralAspectFaultPattern => ResourceManager.GetString("GeneralAspectFaultPattern", Culture);

        public static string GeneralInputLoopUnitFaultPattern => ResourceManager.GetString("GeneralInputLoopUnitFaultPattern", Culture);

        public static string GeneralLoopUnitFaultPattern => ResourceManager.GetString("GeneralLoopUnitFaultPattern", Culture);

        public static string GeneralSensorLoopUnitDoubleAddressFault => ResourceManager.GetString("GeneralSensorLoopUnitDoubleAddressFault", Culture);

        public static string GeneralSensorLoopUnitDoubleAddressOnlyZoneFault => ResourceManager.GetString("GeneralSensorLoopUnitDoubleAddressOnlyZoneFault", Culture);

        public static string GeneralSensorLoopUnitFaultPattern => ResourceManager.GetString("GeneralSensorLoopUnitFaultPattern", Culture);

        public static string GoSleepCommandEventPattern => ResourceManager.GetString("GoSleepCommandEventPattern", Culture);

        public static string HighCurrentConsumptionFaultPattern => ResourceManager.GetString("HighCurrentConsumptionFaultPattern", Culture);

        public static string HighCurrentNMASTLoopFaultPattern => ResourceManager.GetString("HighCurrentNMASTLoopFaultPattern", Culture);

        public static string HighHeatAlarmEventPattern => ResourceManager.GetString("HighHeatAlarmEventPattern", Culture);

        public static string HighResistanceNMASTLoopFaultPattern => ResourceManager.GetString("HighResistanceNMASTLoopFaultPattern", Culture);

        public static string InterlockingFaultPattern => ResourceManager.GetString("InterlockingFaultPattern", Culture);

        public static string InterlockingInputActivateEventPattern => ResourceManager.GetString("InterlockingInputActivateEventPattern", Culture);

        public static string InterlockingInputDeActivateEventPattern => ResourceManager.GetString("InterlockingInputDeActivateEventPattern", Culture);

        public static string InterlockingOutputActivateEventPattern => ResourceManager.GetString("InterlockingOutputActivateEventPattern", Culture);

        public static string InterlockingOutputBlockedEventPattern => ResourceManager.GetString("InterlockingOutputBlockedEventPattern", Culture);

        public static string InterlockingOutputDeActivateEventPattern => ResourceManager.GetString("InterlockingOutputDeActivateEventPattern", Culture);

        public static string InterlockingOutputUnBlockedEventPattern => ResourceManager.GetString("InterlockingOutputUnBlockedEventPattern", Culture);

        public static string InternalFuse_485_Pattern => ResourceManager.GetString("InternalFuse_485_Pattern", Culture);

        public static string InternalFuse_EXP2_Pattern => ResourceManager.GetString("InternalFuse_EXP2_Pattern", Culture);

        public static string InternalFuse_EXP_Pattern => ResourceManager.GetString("InternalFuse_EXP_Pattern", Culture);

        public static string InternalFuse_MMI_Pattern => ResourceManager.GetString("InternalFuse_MMI_Pattern", Culture);

        public static string InternalFuse_P0_Pattern => ResourceManager.GetString("InternalFuse_P0_Pattern", Culture);

        public static string InternalFuse_P1_Pattern => ResourceManager.GetString("InternalFuse_P1_Pattern", Culture);

        public static string InternalFuse_P2to4_Pattern => ResourceManager.GetString("InternalFuse_P2to4_Pattern", Culture);

        public static string InternalFuse_S_Pattern => ResourceManager.GetString("InternalFuse_S_Pattern", Culture);

        public static string InternalFuse_WWW_Pattern => ResourceManager.GetString("InternalFuse_WWW_Pattern", Culture);

        public static string InternalShortCircuitLoopFaultPattern => ResourceManager.GetString("InternalShortCircuitLoopFaultPattern", Culture);

        public static string IsolateAllAlarmsCommandString => ResourceManager.GetString("IsolateAllAlarmsCommandString", Culture);

        public static string IsolatedAlarmEventPattern => ResourceManager.GetString("IsolatedAlarmEventPattern", Culture);

        public static string KeyCabinetAlarmEventPattern => ResourceManager.GetString("KeyCabinetAlarmEventPattern", Culture);

        public static string KeyCabinetReleaseTriggeredString => ResourceManager.GetString("KeyCabinetReleaseTriggeredString", Culture);

        public static string KeyCabinetSabotagePattern => ResourceManager.GetString("KeyCabinetSabotagePattern", Culture);

        public static string LCNMASTLoopFaultPattern => ResourceManager.GetString("LCNMASTLoopFaultPattern", Culture);

        public static string LoginReplyEventString => ResourceManager.GetString("LoginReplyEventString", Culture);

        public static string LogoutReplyEventString => ResourceManager.GetString("LogoutReplyEventString", Culture);

        public static string LoopExpansionBoardGeneralFaultPattern => ResourceManager.GetString("LoopExpansionBoardGeneralFaultPattern", Culture);

        public static string LoopExpansionBoardNoReplyFaultPattern => ResourceManager.GetString("LoopExpansionBoardNoReplyFaultPattern", Culture);

        public static string LoopExpansionBoardWrongTypeFaultPattern => ResourceManager.GetString("LoopExpansionBoardWrongTypeFaultPattern", Culture);

        public static string LoopUnitLoopBlockedEventPattern => ResourceManager.GetString("LoopUnitLoopBlockedEventPattern", Culture);

        public static string LoopUnitLoopUnBlockedEventPattern => ResourceManager.GetString("LoopUnitLoopUnBlockedEventPattern", Culture);

        public static string LoopUnitOutputBlockedEventPattern => ResourceManager.GetString("LoopUnitOutputBlockedEventPattern", Culture);

        public static string LoopUnitOutputForcedActivePattern => ResourceManager.GetString("LoopUnitOutputForcedActivePattern", Culture);

        public static string LoopUnitOutputNormalPattern => ResourceManager.GetString("LoopUnitOutputNormalPattern", Culture);

        public static string LoopUnitOutputUnBlockedEventPattern => ResourceManager.GetString("LoopUnitOutputUnBlockedEventPattern", Culture);

        public static string LoopUnitWrongTypeDoubleAddressFault => ResourceManager.GetString("LoopUnitWrongTypeDoubleAddressFault", Culture);

        public static string LoopUnitWrongTypeDoubleAddressOnlyZoneFault => ResourceManager.GetString("LoopUnitWrongTypeDoubleAddressOnlyZoneFault", Culture);

        public static string LoopUnitWrongTypeFaultPattern => ResourceManager.GetString("LoopUnitWrongTypeFaultPattern", Culture);

        public static string LowBatteryCapacityFaultPattern => ResourceManager.GetString("LowBatteryCapacityFaultPattern", Culture);

        public static string LowBatteryCapacityLoopUnitFaultPattern => ResourceManager.GetString("LowBatteryCapacityLoopUnitFaultPattern", Culture);

        public static string LowPerformancePrimaryNetworkFaultPattern => ResourceManager.GetString("LowPerformancePrimaryNetworkFaultPattern", Culture);

        public static string LowPerformanceSecondaryNetworkFaultPattern => ResourceManager.GetString("LowPerformanceSecondaryNetworkFaultPattern", Culture);

        public static string LowPrimaryBatteryCapacityFaultPattern => ResourceManager.GetString("LowPrimaryBatteryCapacityFaultPattern", Culture);

        public static string LowSecondaryBatteryCapacityFaultPattern => ResourceManager.GetString("LowSecondaryBatteryCapacityFaultPattern", Culture);

        public static string LowSystemVoltageFaultPattern => ResourceManager.GetString("LowSystemVoltageFaultPattern", Culture);

        public static string LowVoltageLoopUnitFaultPattern => ResourceManager.GetString("LowVoltageLoopUnitFaultPattern", Culture);

        public static string MainDoorCloseEventPattern => ResourceManager.GetString("MainDoorCloseEventPattern", Culture);

        public static string MainDoorOpenEventPattern => ResourceManager.GetString("MainDoorOpenEventPattern", Culture);

        public static string MainsFaultPattern => ResourceManager.GetString("MainsFaultPattern", Culture);

        public static string MainsLoopUnitFaultPattern => ResourceManager.GetString("MainsLoopUnitFaultPattern", Culture);

        public static string ManualBlockString => ResourceManager.GetString("ManualBlockString", Culture);

        public static string ManualInterlockingBlockString => ResourceManager.GetString("ManualInterlockingBlockString", Culture);

        public static string MonitoredInputExpansionBoardFaultPattern => ResourceManager.GetString("MonitoredInputExpansionBoardFaultPattern", Culture);

        public static string MonitoredInputFaultPattern => ResourceManager.GetString("MonitoredInputFaultPattern", Culture);

        public static string MonitoredInputLoopUnitFaultPattern => ResourceManager.GetString("MonitoredInputLoopUnitFaultPattern", Culture);

        public static string MonitoredOutputExpansionBoardFaultPattern => ResourceManager.GetString("MonitoredOutputExpansionBoardFaultPattern", Culture);

        public static string MonitoredOutputFaultPattern => ResourceManager.GetString("MonitoredOutputFaultPattern", Culture);

        public static string MonitoredOutputLoopUnitFaultPattern => ResourceManager.GetString("MonitoredOutputLoopUnitFaultPattern", Culture);

        public static string MuchFireAlarmEventPattern => ResourceManager.GetString("MuchFireAlarmEventPattern", Culture);

        public static string MultipleLoopFaultsPattern => ResourceManager.GetString("MultipleLoopFaultsPattern", Culture);

        public static string NMASTLoopBlockedEventPattern => ResourceManager.GetString("NMASTLoopBlockedEventPattern", Culture);

        public static string NMASTLoopUnBlockedEventPattern => ResourceManager.GetString("NMASTLoopUnBlockedEventPattern", Culture);

        public static string NMASTSubLoopBlockedEventPattern => ResourceManager.GetString("NMASTSubLoopBlockedEventPattern", Culture);

        public static string NMASTSubLoopUnBlockedEventPattern => ResourceManager.GetString("NMASTSubLoopUnBlockedEventPattern", Culture);

        public static string NetworkCablesMixedFaultPattern => ResourceManager.GetString("NetworkCablesMixedFaultPattern", Culture);

        public static string NetworkCommunicationBackupChannelFaultPattern => ResourceManager.GetString("NetworkCommunicationBackupChannelFaultPattern", Culture);

        public static string NetworkCommunicationFaultPattern => ResourceManager.GetString("NetworkCommunicationFaultPattern", Culture);

        public static string NoConnectionWithMMIFaultPattern => ResourceManager.GetString("NoConnectionWithMMIFaultPattern", Culture);

        public static string NoReasonBlockString => ResourceManager.GetString("NoReasonBlockString", Culture);

        public static string NoReplyLoopUnitDoubleAddressFault => ResourceManager.GetString("NoReplyLoopUnitDoubleAddressFault", Culture);

        public static string NoReplyLoopUnitDoubleAddressOnlyZoneFault => ResourceManager.GetString("NoReplyLoopUnitDoubleAddressOnlyZoneFault", Culture);

        public static string NoReplyLoopUnitFaultPattern => ResourceManager.GetString("NoReplyLoopUnitFaultPattern", Culture);

        public static string NotUsedMessageString => ResourceManager.GetString("NotUsedMessageString", Culture);

        public static string OC_0_1FaultPattern => ResourceManager.GetString("OC_0_1FaultPattern", Culture);

        public static string OpenDoorBlockString => ResourceManager.GetString("OpenDoorBlockString", Culture);

        public static string OpenDoorUnBlockString => ResourceManager.GetString("OpenDoorUnBlockString", Culture);

        public static string OutputsCalibratedEventString => ResourceManager.GetString("OutputsCalibratedEventString", Culture);

        public static string OutputsCalibratedNotAllSucceededEventString => ResourceManager.GetString("OutputsCalibratedNotAllSucceededEventString", Culture);

        public static string PasswordChangedEventPattern => ResourceManager.GetString("PasswordChangedEventPattern", Culture);

        public static string PoolChecksumFaultPattern => ResourceManager.GetString("PoolChecksumFaultPattern", Culture);

        public static string PowerOutLoopUnitFaultPattern => ResourceManager.GetString("PowerOutLoopUnitFaultPattern", Culture);

        public static string PreFireAlarmEventPattern => ResourceManager.GetString("PreFireAlarmEventPattern", Culture);

        public static string PrepareDUSSDDownloadEventPattern => ResourceManager.GetString("PrepareDUSSDDownloadEventPattern", Culture);

        public static string PrepareDUSSDDownloadWithChannelEventPattern => ResourceManager.GetString("PrepareDUSSDDownloadWithChannelEventPattern", Culture);

        public static string PrepareDUSSDUploadEventPattern => ResourceManager.GetString("PrepareDUSSDUploadEventPattern", Culture);

        public static string PrepareDUSSDUploadWithChannelEventPattern => ResourceManager.GetString("PrepareDUSSDUploadWithChannelEventPattern", Culture);

        public static string PrepareSSDDownloadEventPattern => ResourceManager.GetString("PrepareSSDDownloadEventPattern", Culture);

        public static string PrepareSSDUploadEventPattern => ResourceManager.GetString("PrepareSSDUploadEventPattern", Culture);

        public static string PrimaryBatteryNotConnectedFaultPattern => ResourceManager.GetString("PrimaryBatteryNotConnectedFaultPattern", Culture);

        public static string PrinterFaultPattern => ResourceManager.GetString("PrinterFaultPattern", Culture);

        public static string ProductionSSDFaultPattern => ResourceManager.GetString("ProductionSSDFaultPattern", Culture);

        public static string PutAllDUInAddressSettingModeCommandString => ResourceManager.GetString("PutAllDUInAddressSettingModeCommandString", Culture);

        public static string PutAllDUInAddressSettingModeWithChannelCommandString => ResourceManager.GetString("PutAllDUInAddressSettingModeWithChannelCommandString", Culture);

        public static string PutDUInAddressSettingModeCommandString => ResourceManager.GetString("PutDUInAddressSettingModeCommandString", Culture);

        public static string PutDUInAddressSettingModeWithChannelCommandString => ResourceManager.GetString("PutDUInAddressSettingModeWithChannelCommandString", Culture);

        public static string QuietAlarmEventPattern => ResourceManager.GetString("QuietAlarmEventPattern", Culture);

        public static string QuietTestAlarmEventPattern => ResourceManager.GetString("QuietTestAlarmEventPattern", Culture);

        public static string ROutputBlockedEventPattern => ResourceManager.GetString("ROutputBlockedEventPattern", Culture);

        public static string ROutputForcedActivePattern => ResourceManager.GetString("ROutputForcedActivePattern", Culture);

        public static string ROutputNormalPattern => ResourceManager.GetString("ROutputNormalPattern", Culture);

        public static string ROutputUnBlockedEventPattern => ResourceManager.GetString("ROutputUnBlockedEventPattern", Culture);

        public static string ReadyForDownloadEventPattern => ResourceManager.GetString("ReadyForDownloadEventPattern", Culture);

        public static string ReenableAlertAnnunciationCommandString => ResourceManager.GetString("ReenableAlertAnnunciationCommandString", Culture);

        public static string ReenabledAllAlarmDevicesNotAllPattern => ResourceManager.GetString("ReenabledAllAlarmDevicesNotAllPattern", Culture);

        public static string ReenabledAllAlarmDevicesPattern => ResourceManager.GetString("ReenabledAllAlarmDevicesPattern", Culture);

        public static string ReenabledAllControlOutputsNotAllPattern => ResourceManager.GetString("ReenabledAllControlOutputsNotAllPattern", Culture);

        public static string ReenabledAllControlOutputsPattern => ResourceManager.GetString("ReenabledAllControlOutputsPattern", Culture);

        public static string ReenabledAllExtinguisherOutputsNotAllPattern => ResourceManager.GetString("ReenabledAllExtinguisherOutputsNotAllPattern", Culture);

        public static string ReenabledAllExtinguisherOutputsPattern => ResourceManager.GetString("ReenabledAllExtinguisherOutputsPattern", Culture);

        public static string ReenabledAllFaultAlarmTransmittersByClosedDoorPattern => ResourceManager.GetString("ReenabledAllFaultAlarmTransmittersByClosedDoorPattern", Culture);

        public static string ReenabledAllFaultAlarmTransmittersNotAllPattern => ResourceManager.GetString("ReenabledAllFaultAlarmTransmittersNotAllPattern", Culture);

        public static string ReenabledAllFaultAlarmTransmittersPattern => ResourceManager.GetString("ReenabledAllFaultAlarmTransmittersPattern", Culture);

        public static string ReenabledAllFireAlarmTransmittersByClosedDoorPattern => ResourceManager.GetString("ReenabledAllFireAlarmTransmittersByClosedDoorPattern", Culture);

        public static string ReenabledAllFireAlarmTransmittersNotAllPattern => ResourceManager.GetString("ReenabledAllFireAlarmTransmittersNotAllPattern", Culture);

        public static string ReenabledAllFireAlarmTransmittersPattern => ResourceManager.GetString("ReenabledAllFireAlarmTransmittersPattern", Culture);

        public static string ReenabledAllFireVentilationOutputsNotAllPattern => ResourceManager.GetString("ReenabledAllFireVentilationOutputsNotAllPattern", Culture);

        public static string ReenabledAllFireVentilationOutputsPattern => ResourceManager.GetString("ReenabledAllFireVentilationOutputsPattern", Culture);

        public static string ReenabledAllInterlockingOutputsNotAllPattern => ResourceManager.GetString("ReenabledAllInterlockingOutputsNotAllPattern", Culture);

        public static string ReenabledAllInterlockingOutputsPattern => ResourceManager.GetString("ReenabledAllInterlockingOutputsPattern", Culture);

        public static string ResetAlarmCounterCommandEventPattern => ResourceManager.GetString("ResetAlarmCounterCommandEventPattern", Culture);

        public static string ResetAlarmPointEventPattern => ResourceManager.GetString("ResetAlarmPointEventPattern", Culture);

        public static string ResetAlarmZoneEventPattern => ResourceManager.GetString("ResetAlarmZoneEventPattern", Culture);

        public static string ResetAllAlarmsCommandEventString => ResourceManager.GetString("ResetAllAlarmsCommandEventString", Culture);

        public static string ResetExpansionBoardOutputCommandPattern => ResourceManager.GetString("ResetExpansionBoardOutputCommandPattern", Culture);

        public static string ResetInterlockingOutputCommandEventPattern => ResourceManager.GetString("ResetInterlockingOutputCommandEventPattern", Culture);

        public static string ResetLoopUnitOutputCommandPattern => ResourceManager.GetString("ResetLoopUnitOutputCommandPattern", Culture);

        public static string ResetROutputCommandPattern => ResourceManager.GetString("ResetROutputCommandPattern", Culture);

        public static string ResetSOutputCommandPattern => ResourceManager.GetString("ResetSOutputCommandPattern", Culture);

        public static string ResetSensorWeekAverageCommandEventPattern => ResourceManager.GetString("ResetSensorWeekAverageCommandEventPattern", Culture);

        public static string ResetUserPassWordsString => ResourceManager.GetString("ResetUserPassWordsString", Culture);

        public static string RestartCUCommandEventPattern => ResourceManager.GetString("RestartCUCommandEventPattern", Culture);

        public static string RestartFaultPattern => ResourceManager.GetString("RestartFaultPattern", Culture);

        public static string SC_0_1FaultPattern => ResourceManager.GetString("SC_0_1FaultPattern", Culture);

        public static string SOutputBlockedEventPattern => ResourceManager.GetString("SOutputBlockedEventPattern", Culture);

        public static string SOutputForcedActivePattern => ResourceManager.GetString("SOutputForcedActivePattern", Culture);

        public static string SOutputNormalPattern => ResourceManager.GetString("SOutputNormalPattern", Culture);

        public static string SOutputUnBlockedEventPattern => ResourceManager.GetString("SOutputUnBlockedEventPattern", Culture);

        public static string SSDRAMFaultPattern => ResourceManager.GetString("SSDRAMFaultPattern", Culture);

        public static string SSDROMFaultPattern => ResourceManager.GetString("SSDROMFaultPattern", Culture);

        public static string SecondBoard1590FaultPattern => ResourceManager.GetString("SecondBoard1590FaultPattern", Culture);

        public static string SecondaryBatteryNotConnectedFaultPattern => ResourceManager.GetString("SecondaryBatteryNotConnectedFaultPattern", Culture);

        public static string SensitiveFaultDetectionActivatedNotAllSucceededString => ResourceManager.GetString("SensitiveFaultDetectionActivatedNotAllSucceededString", Culture);

        public static string SensitiveFaultDetectionActivatedString => ResourceManager.GetString("SensitiveFaultDetectionActivatedString", Culture);

        public static string SensitiveFaultDetectionDeactivatedNotAllSucceededString => ResourceManager.GetString("SensitiveFaultDetectionDeactivatedNotAllSucceededString", Culture);

        public static string SensitiveFaultDetectionDeactivatedString => ResourceManager.GetString("SensitiveFaultDetectionDeactivatedString", Culture);

        public static string ServiceDoorCloseEventPattern => ResourceManager.GetString("ServiceDoorCloseEventPattern", Culture);

        public static string ServiceDoorOpenEventPattern => ResourceManager.GetString("ServiceDoorOpenEventPattern", Culture);

        public static string ServiceModeForCOMLoopADirCommandString => ResourceManager.GetString("ServiceModeForCOMLoopADirCommandString", Culture);

        public static string ServiceModeForCOMLoopADirString => ResourceManager.GetString("ServiceModeForCOMLoopADirString", Culture);

        public static string ServiceModeForCOMLoopBDirCommandString => ResourceManager.GetString("ServiceModeForCOMLoopBDirCommandString", Culture);

        public static string ServiceModeForCOMLoopBDirString => ResourceManager.GetString("ServiceModeForCOMLoopBDirString", Culture);

        public static string ServiceModeForCOMLoopBothDirCommandString => ResourceManager.GetString("ServiceModeForCOMLoopBothDirCommandString", Culture);

        public static string ServiceModeForCOMLoopBothDirString => ResourceManager.GetString("ServiceModeForCOMLoopBothDirString", Culture);

        public static string ServiceModeForCOMLoopOffCommandString => ResourceManager.GetString("ServiceModeForCOMLoopOffCommandString", Culture);

        public static string ServiceModeForCOMLoopOffString => ResourceManager.GetString("ServiceModeForCOMLoopOffString", Culture);

        public static string SetServiceLevelOffCommandEventPattern => ResourceManager.GetString("SetServiceLevelOffCommandEventPattern", Culture);

        public static string SetServiceLevelOnCommandEventPattern => ResourceManager.GetString("SetServiceLevelOnCommandEventPattern", Culture);

        public static string SetTimeCommEventString => ResourceManager.GetString("SetTimeCommEventString", Culture);

        public static string ShutDownCommandEventPattern => ResourceManager.GetString("ShutDownCommandEventPattern", Culture);

        public static string SmokeOnlyPattern => ResourceManager.GetString("SmokeOnlyPattern", Culture);

        public static string SomethingBlockedByTCPattern => ResourceManager.GetString("SomethingBlockedByTCPattern", Culture);

        public static string SomethingUnBlockedByTCPattern => ResourceManager.GetString("SomethingUnBlockedByTCPattern", Culture);

        public static string SubloopString => ResourceManager.GetString("SubloopString", Culture);

        public static string SystemCommunicationBackupChannelFaultPattern => ResourceManager.GetString("SystemCommunicationBackupChannelFaultPattern", Culture);

        public static string SystemCommunicationFaultPattern => ResourceManager.GetString("SystemCommunicationFaultPattern", Culture);

        public static string TechnicalNumberPattern => ResourceManager.GetString("TechnicalNumberPattern", Culture);

        public static string TechnicalWarningDeactivateServicedString => ResourceManager.GetString("TechnicalWarningDeactivateServicedString", Culture);

        public static string TechnicalWarningNoReplyPattern => ResourceManager.GetString("TechnicalWarningNoReplyPattern", Culture);

        public static string TechnicalWarningWrongTypePattern => ResourceManager.GetString("TechnicalWarningWrongTypePattern", Culture);

        public static string TemperatureLoopUnitFaultPattern => ResourceManager.GetString("TemperatureLoopUnitFaultPattern", Culture);

        public static string TemperatureSensorFaultPattern => ResourceManager.GetString("TemperatureSensorFaultPattern", Culture);

        public static string TestAlarmDevicesActivatedNotAllSucceededString => ResourceManager.GetString("TestAlarmDevicesActivatedNotAllSucceededString", Culture);

        public static string TestAlarmDevicesActivatedString => ResourceManager.GetString("TestAlarmDevicesActivatedString", Culture);

        public static string TestAlarmDevicesDeactivatedNotAllSucceededString => ResourceManager.GetString("TestAlarmDevicesDeactivatedNotAllSucceededString", Culture);

        public static string TestAlarmDevicesDeactivatedString => ResourceManager.GetString("TestAlarmDevicesDeactivatedString", Culture);

        public static string TestAlarmDevicesSingleCUActivatedString => ResourceManager.GetString("TestAlarmDevicesSingleCUActivatedString", Culture);

        public static string TestAlarmDevicesSingleCUDeactivatedString => ResourceManager.GetString("TestAlarmDevicesSingleCUDeactivatedString", Culture);

        public static string TestModeAlarmZoneActivatedEventPattern => ResourceManager.GetString("TestModeAlarmZoneActivatedEventPattern", Culture);

        public static string TestModeAlarmZoneDeActivatedEventPattern => ResourceManager.GetString("TestModeAlarmZoneDeActivatedEventPattern", Culture);

        public static string TestModeFireAlarmEventPattern => ResourceManager.GetString("TestModeFireAlarmEventPattern", Culture);

        public static string TimeChannelBlockString => ResourceManager.GetString("TimeChannelBlockString", Culture);

        public static string UnableMessageString => ResourceManager.GetString("UnableMessageString", Culture);

        public static string UnBlockATRCommandEventString => ResourceManager.GetString("UnBlockATRCommandEventString", Culture);

        public static string UnBlockAlarmDevicesCommandEventString => ResourceManager.GetString("UnBlockAlarmDevicesCommandEventString", Culture);

        public static string UnBlockAlarmPointCommandEventPattern => ResourceManager.GetString("UnBlockAlarmPointCommandEventPattern", Culture);

        public static string UnBlockAlarmZoneCommandEventPattern => ResourceManager.GetString("UnBlockAlarmZoneCommandEventPattern", Culture);

        public static string UnBlockCUATRCommandEventString => ResourceManager.GetString("UnBlockCUATRCommandEventString", Culture);

        public static string UnBlockCUAlarmDevicesCommandEventString => ResourceManager.GetString("UnBlockCUAlarmDevicesCommandEventString", Culture);

        public static string UnBlockCUControlCommandEventString => ResourceManager.GetString("UnBlockCUControlCommandEventString", Culture);

        public static string UnBlockCUExtinguisherCommandEventString => ResourceManager.GetString("UnBlockCUExtinguisherCommandEventString", Culture);

        public static string UnBlockCUFTRCommandEventString => ResourceManager.GetString("UnBlockCUFTRCommandEventString", Culture);

        public static string UnBlockCUInterlockingCommandEventString => ResourceManager.GetString("UnBlockCUInterlockingCommandEventString", Culture);

        public static string UnBlockCUVentilationCommandEventString => ResourceManager.GetString("UnBlockCUVentilationCommandEventString", Culture);

        public static string UnBlockControlCommandEventString => ResourceManager.GetString("UnBlockControlCommandEventString", Culture);

        public static string UnBlockDET8LoopCommandEventPattern => ResourceManager.GetString("UnBlockDET8LoopCommandEventPattern", Culture);

        public static string UnBlockExpansionBoardOutputCommandEventPattern => ResourceManager.GetString("UnBlockExpansionBoardOutputCommandEventPattern", Culture);

        public static string UnBlockExtinguisherCommandEventString => ResourceManager.GetString("UnBlockExtinguisherCommandEventString", Culture);

        public static string UnBlockFTRCommandEventString => ResourceManager.GetString("UnBlockFTRCommandEventString", Culture);

        public static string UnBlockInterlockingCommandEventString => ResourceManager.GetString("UnBlockInterlockingCommandEventString", Culture);

        public static string UnBlockInterlockingOutputCommandEventPattern => ResourceManager.GetString("UnBlockInterlockingOutputCommandEventPattern", Culture);

        public static string UnBlockLoopUnitLoopCommandEventPattern => ResourceManager.GetString("UnBlockLoopUnitLoopCommandEventPattern", Culture);

        public static string UnBlockLoopUnitOutputCommandEventPattern => ResourceManager.GetString("UnBlockLoopUnitOutputCommandEventPattern", Culture);

        public static string UnBlockNMASTLoopCommandEventPattern => ResourceManager.GetString("UnBlockNMASTLoopCommandEventPattern", Culture);

        public static string UnBlockNMASTSubLoopCommandEventPattern => ResourceManager.GetString("UnBlockNMASTSubLoopCommandEventPattern", Culture);

        public static string UnBlockROutputCommandEventPattern => ResourceManager.GetString("UnBlockROutputCommandEventPattern", Culture);

        public static string UnBlockSOutputCommandEventPattern => ResourceManager.GetString("UnBlockSOutputCommandEventPattern", Culture);

        public static string UnBlockVentilationCommandEventString => ResourceManager.GetString("UnBlockVentilationCommandEventString", Culture);

        public static string UpdateMaxNoOfLoopUnitsCommandPattern => ResourceManager.GetString("UpdateMaxNoOfLoopUnitsCommandPattern", Culture);

        public static string UpdateMaxNoOfLoopUnitsReplyPattern0 => ResourceManager.GetString("UpdateMaxNoOfLoopUnitsReplyPattern0", Culture);

        public static string UpdateMaxNoOfLoopUnitsReplyPattern1 => ResourceManager.GetString("UpdateMaxNoOfLoopUnitsReplyPattern1", Culture);

        public static string UpdateMaxNoOfLoopUnitsReplyPattern2 => ResourceManager.GetString("UpdateMaxNoOfLoopUnitsReplyPattern2", Culture);

        public static string UserLoggedOutString => ResourceManager.GetString("UserLoggedOutString", Culture);

        public static string UserPattern => ResourceManager.GetString("UserPattern", Culture);

        public static string UserSuccessfullyLoggedInString => ResourceManager.GetString("UserSuccessfullyLoggedInString", Culture);

        public static string VentilationBlockedCUEventString => ResourceManager.GetString("VentilationBlockedCUEventString", Culture);

        public static string VentilationUnBlockedCUEventString => ResourceManager.GetString("VentilationUnBlockedCUEventString", Culture);

        public static string WaitForAcknowledgeFireAlarmEventPattern => ResourceManager.GetString("WaitForAcknowledgeFireAlarmEventPattern", Culture);

        public static string WaitForDependencyFireAlarmEventPattern => ResourceManager.GetString("WaitForDependencyFireAlarmEventPattern", Culture);

        public static string WaitForInvestigationFireAlarmEventPattern => ResourceManager.GetString("WaitForInvestigationFireAlarmEventPattern", Culture);

        public static string WeeklyAverageClearedPattern => ResourceManager.GetString("WeeklyAverageClearedPattern", Culture);

        public static string WrongPrimaryNetworkConnectionsFaultPattern => ResourceManager.GetString("WrongPrimaryNetworkConnectionsFaultPattern", Culture);

        public static string WrongSecondaryNetworkConnectionsFaultPattern => ResourceManager.GetString("WrongSecondaryNetworkConnectionsFaultPattern", Culture);

        public static string ZoneAddressPattern => ResourceManager.GetString("ZoneAddressPattern", Culture);

        public static string ZoneInTestModePattern => ResourceManager.GetString("ZoneInTestModePattern", Culture);

        public static string ZoneLineInputBlockedEventPattern => ResourceManager.GetString("ZoneLineInputBlockedEventPattern", Culture);

        public static string ZonePattern => ResourceManager.GetString("ZonePattern", Culture);
    }
}
