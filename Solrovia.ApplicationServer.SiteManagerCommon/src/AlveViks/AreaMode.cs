/*
 * Operating modes of an area, marked Serializable. None is 0, so a default-initialised field reads
 * as None. The seventeen implicit members run 0 to 16, and the explicit block continues from Armed
 * at 17 to Cancel at 55 with no gaps or shared values.
 */
using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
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

        /// <summary>
        /// ForceNightMode is 16; adding an implicit member before it would give it 17 and make it
        /// share a value with Armed.
        /// </summary>
        ForceNightMode,
        // Names the translation configuration (066) uses.
        Armed = 17,
        Armed_Level1 = 18,
        Armed_Level2 = 19,
        DayOff = 20,
        DayOn = 21,
        Disarmed = 22,
        CloudArmed = 23,
        CloudDisarmed = 24,
        Unset = 25,
        Setting = 26,
        Set = 27,
        MultipleSetUnset = 28,
        ForceSetAndUnset = 29,
        ForceSet = 30,
        SetAndUnset = 31,
        DaySet = 32,
        DayForceSet = 33,
        DaySetAndUnset = 34,
        DayMultipleSetUnset = 35,
        DayForceSetAndUnset = 36,
        ChimeOff = 37,
        MultipleForceSetUnset = 38,
        DayMultipleForceSetUnset = 39,
        AllOff = 40,
        Stay = 41,
        AllOn = 42,
        SchedulerOn = 43,
        SchedulerOff = 44,
        Latchkey = 45,
        Alarm = 46,
        Hold_Up = 47,
        Manual = 48,
        Fire = 49,
        Burglar_Alarm = 50,
        NoChange = 51,
        Panic = 52,
        Veto = 53,
        Clear = 54,
        Cancel = 55,
    }
}
