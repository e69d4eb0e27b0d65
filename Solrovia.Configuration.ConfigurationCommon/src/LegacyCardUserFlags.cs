/*
 * Legacy card user option bit flags on bits 0 to 9; for example, UsePinToAccess | PermanentUser =
 * 16 | 512 = 528 stores both options.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    [Flags]
    public enum LegacyCardUserFlags
    {
        None = 0,

        DualUserControl = 1 << 0,

        ExtendedShuntStrikeTime = 1 << 1,
        
        AddLastCodeByteToPin = 1 << 2,

        StoreCodeForDegradedMode = 1 << 3,

        UsePinToAccess = 1 << 4,

        SupervisorOperation = 1 << 5,

        ExecutiveOperation = 1 << 6,

        EscortCapable = 1 << 7,

        EscortRequred = 1 << 8,

        PermanentUser = 1 << 9
    }
}
