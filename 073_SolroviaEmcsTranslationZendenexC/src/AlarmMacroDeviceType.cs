namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Selects which kind of device a macro step targets.
    /// </summary>
    public enum AlarmMacroDeviceType
    {
        Keypad = 0x00,
        IO = 0x01,
        CardReader = 0x02,
    }
}
