/*
 * Bit flags for mode-driven activation, combined with bitwise OR; for example, NightMode | AtmMode
 * is 0x09.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    [Flags]
    public enum ModeActivations
    {
        None = 0x00,
        NightMode = 0x01,
        DayMode = 0x02,
        RestrictedMode = 0x04,
        AtmMode = 0x08,
        CleanerMode = 0x10,
        OtherModes = 0x20,
        // Names the translation configuration (066) uses.
        ArmedMode = 64,
        /// <summary>
        /// ArmedMode, just above, continues the bits at 64, and each later name doubles, ending
        /// with DisarmedMode at 2048.
        /// </summary>
        ArmedLevel1Mode = 128,
        ArmedLevel2Mode = 256,
        DayOff = 512,
        DayOn = 1024,
        DisarmedMode = 2048,
    }
}
