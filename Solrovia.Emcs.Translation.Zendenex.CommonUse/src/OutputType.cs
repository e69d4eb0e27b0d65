namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// What an output drives: the upper nibble of the output number byte of the output commands
    /// (0 to 15).
    /// </summary>
    public enum OutputType
    {
        Output,
        Controller = Output,
        OutputTypeNormal = Output,
        Cctv,
        OutputTypeCCTV = Cctv,
        Trigger,
        OutputTypeTrigger = Trigger,

        // Names the Zendenex translators (077) use.
        Physical = 3,
        Relay = 4,
        TriggerAlarm = 5,

        // Names the translation configuration (066) uses.
        Camera = 6,
        OsDoCtrl = 7,
        OsDoTrigger = 8,
        OutputType = 9,
    }
}
