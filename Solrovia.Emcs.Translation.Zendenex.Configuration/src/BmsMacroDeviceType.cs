namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Selects the counter a BMS macro reads.
    /// </summary>
    public enum BmsMacroDeviceType
    {
        PulseCounter = 0x00,
        AreaCounter = 0x01,
        // Names the translation configuration (066) uses.
        AccessControlUnit = 2,
        Area = 3,
    }
}
