namespace BRARINIA.ZENRELIA.Types
{
    /// <summary>What an input (zone line, general input) of a convention is used for.</summary>
    public enum eInputType
    {
        NotUsed,
        Alarm,
        AlarmFromCU,
        ALDA,
        AirHandling,
        FanPhaseFault,
        FanSwitch,
        Waterflow,
        InputTypeTrigger,
        GI_ASSIGN_FAN_CONTROL,
        eActivateOutput,
        eAlgorithm,
        eFanControl,
        eInUseInput,
        eInputTypeActivateAlarm,
        eInputTypeActivateOutput,
        eInputTypeDrillAlarm,
        eInputTypeFanControl,
        eInputTypeLEDFilterCounter,
        eInputTypeSilenceSounders,
        eInputTypeTriggerActivateOutput,
        eInterlocking,
        eOutputSignalPeriod,
        eTechnicalWarning
    }
}
