namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Trigger source code for a macro; None (0x00) is the default value of an unset field.
    /// </summary>
    public enum AlarmMacroType
    {
        None = 0x00,
        PseudoState = 0x01,
        Input = 0x02,
        Output = 0x03,
        GraphicStatus = 0x04,
        TimerExpired = 0x05,
        TimerActivated = 0x06,
        NetworkStatus = 0x07,
        PanelStatus = 0x08,
        UnmaskedInput = 0x09,
        TamperStatus = 0x0A,
        OfflineStatus = 0x0B,
        InputCategory = 0x0C,
        AnalogInput = 0x0D,
        TimeZoneMacro = 0x0E,
        AdvancedMacro = 0x0F,
    }
}
