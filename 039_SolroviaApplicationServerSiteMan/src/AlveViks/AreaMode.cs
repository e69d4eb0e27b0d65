using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Serializable, and None is 0. The numbers follow declaration order, so inserting a mode
    /// shifts every later one.
    /// </summary>
    [Serializable]
    public enum AreaMode
    {   
        None,
        
        NightMode,
        
        RestrictedMode,
        
        DayMode,

        AtmMode,
        
        CleanerMode,

        OtherModes,

        EngineeringMode,

        TestMode,

        Guard,

        Auxiliary1,

        Auxiliary2,

        ExitToNight,

        LateWork,

        AlarmConfirmation,

        PerformSelfTest,

        ForceNightMode
    }
}
