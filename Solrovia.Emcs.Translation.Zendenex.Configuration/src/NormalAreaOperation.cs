/*
 * Area operation codes. Most names stand behind only eight distinct values, 0x00 to 0x07, with
 * several names for each value; the later names take 8 to 15.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum NormalAreaOperation
    {
        UseProfileTimesForceEntryAndExit = 0x00,
        
        /// <summary>
        /// These three names share 0x01, and the next groups share 0x02, 0x05 and 0x06. Names in a
        /// group compare equal, a switch can have a case for only one of them, and ToString may
        /// return any name of the group.
        /// </summary>
        PermanentNight = 0x01,
        PermanentRestricted = 0x01,
        PermanentClose = 0x01,
        
        PermanentDay = 0x02,
        PermanentNightNoDayMode = 0x02,
        PermanentOpen = 0x02,

        UseProfileTimes = 0x03,

        UseProfileTimesForceEntry = 0x04,

        PermanentNightForceExit = 0x05,
        PermanentRestrictedForceExit = 0x05,
        PermanentCloseForceExit = 0x05,

        PermanentDayForceEntry = 0x06,
        PermanentNightForceEntryNoDayMode = 0x06,
        PermanentOpenForceExit = 0x06,

        UseProfileTimesForceExit = 0x07,
        /// <summary>
        /// The names the normal hours records give the two other codes that carry a profile.
        /// </summary>
        StaffEntryUseProfileTimes = UseProfileTimesForceEntry,
        /// <summary>
        /// Both of these alias 0x00, which is also the value of a new or default field.
        /// </summary>
        StaffExitUseProfileTimes = UseProfileTimesForceEntryAndExit,
        UseProfileTimeForceToArmedState = UseProfileTimesForceEntry,
        UseProfileTimesForceExitForceToArmedState = UseProfileTimesForceEntryAndExit,
        // Names the translation configuration (066) uses.
        Stay_Secured_IllegalStaffEntryExit = 8,
        /// <summary>
        /// Stay_Secured_IllegalStaffEntryExit, just above, starts the later names at 8, and each
        /// takes its own code up to 15, with none shared.
        /// </summary>
        Stay_Secured_IllegalAreaEntry = 9,
        Stay_Secured_IllegalEntry = 10,
        Stay_Secured = 11,
        Stay_Unsecured_IllegalAreaEntry = 12,
        Stay_Unsecured = 13,
        Stay_Unsecured_IllegalEntry = 14,
        Stay_Unsecured_Permanently = 15,
    }
}
