/*
 * Flags for operating modes, each a single bit. Bit 7 (128) is unused and separates the low group
 * from the group that starts at 256. Values from Day upward need more than 16 bits.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    using System;

    [Flags]
    public enum ModeStates
    {
        MaintenanceDuress = 1,
        RestrictedAccess = 2,
        Auxiliary1 = 4,
        Auxiliary2 = 8,
        SubArea = 16,
        Guard = 32,
        Courier = 64,

        Program = 256,
        ExternalAtm = 512,
        InternalAtm = 1024,
        ExternalCleaner = 2048,
        InternalCleaner = 4096,
        Duress = 8192,
        AtmDuress = 16384,
        CleanerDuress = 32768,

        Day = 65536,
        Night = 131072,
        Atm = 262144,
        Cleaner = 524288,
        Maintenance = 1048576,
        Test = 2097152,
        Management = 4194304,
        Engineer = 8388608
    }
}
