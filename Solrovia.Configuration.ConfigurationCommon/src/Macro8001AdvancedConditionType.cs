/*
 * Numbers condition kinds in two blocks. Input, vault, power supply, wireless receiver and area
 * states, together with a few others, take implicit values 0 to 52 in declared order. The Cri
 * block starts at an explicit 53 and runs to CriKeyOverride at 80. The explicit 53 equals the next
 * implicit number, so the two blocks meet with no gap.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum Macro8001AdvancedConditionType
    {
        InputNormalAlarm,
        InputSecure,
        InputOpenCircuit,
        InputCloseCircuit,
        InputTrouble,
        InputSuspicion,
        InputBattery,
        InputTamper,
        InputIsolated,
        InputSoaked,
        VaultDoorOpen,
        VaultSeismicAlarm,
        VaultUnlocked,
        VaultTamper,
        VaultOffline,
        PowerSupplyFuseFailed,
        PowerSupplyACFailed,
        PowerSupplyBattery,
        PowerSupplyTemperatureFailed,
        PowerSupplyNoBattery,
        PowerSupplyTamper,
        PowerSupplyOffline,
        WirelessReceiverTamper,
        WirelessReceiverOffline,
        VaultDoorAlarm,
        AreaFailToSet,
        AreaNight,
        AreaDay,
        AreaRestricted,
        AreaEngineering,
        AreaTest,
        AreaCleaner,
        AreaAtm,
        AreaGuard,
        AreaAux1,
        AreaAux2,
        AreaAnyAlarms,
        AreaAnyTrouble,
        AreaAmbush,
        AreaEntryDelay,
        AreaExitDelay,      //Warning
        AreaWarning,
        AreaDayLock,
        AreaAntiFalse,      // SmartWorks
        AreaLateWork,       // AlarmPro2.01
        AreaPrimaryEntry,   // AlarmPro2.01
        /// <summary>
        /// RingCount is 46 even though it sits among area states, because numbering follows
        /// position only.
        /// </summary>
        RingCount,          // AlarmPro2.00
        VaultInWaitingTime,
        ScheduleActive,
        InputAntimasking,
        InputRangeReduction,
        AreaSystemReset,    // AlarmOps1.15
        /// <summary>
        /// AreaInDuressMode is 52. A member added after it with no explicit value would also take
        /// 53, which C# allows, giving that number two names alongside CriDeviceLowBattery.
        /// </summary>
        AreaInDuressMode,   // AlarmOps1.15

        //CRI-Types
        CriDeviceLowBattery = 53,      // AlarmOps1.15
        CriValidCardAccepted,
        CriCardDenied,
        CriReaderDoorContactAlarmActive,
        CriReaderDoorStrikeAlarmActive,
        CriReaderIsLocked,
        CriReaderIsUnlocked,
        CriDuressEnteredOnReader,
        CriInvalidPinEnteredOnReader,
        CriReaderIsInterlocked,
        CriEgressActivated,
        CriExtendedStrikeEnabled,
        CriCardBlocked,
        CriCardExpired,
        CriCardAntiPassback,
        CriCardInOutError,
        CriValidGuardTour,
        CriCardTraced,
        CriUnmaskedReaderContactActive,
        CriDualSwipeWithSameCard,
        CriTripleSwipeWithSameCard,
        CriValidSystemIdCard,
        CriReaderDoorAjar,
        CriRearDoorForced,
        CriDeadBoltExtended,
        CriPushButtonPressed,
        CriRequestForEntry,
        CriKeyOverride
    }
}
