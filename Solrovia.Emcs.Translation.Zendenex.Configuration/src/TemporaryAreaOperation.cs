/*
 * Names area operations where several names share one value, as PermanentNight,
 * PermanentRestricted and PermanentClose all equal 1, so turning a value back into text gives only
 * one of them.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum TemporaryAreaOperation
    {
        TemporaryNone = 0,
        PermanentNight = 1,
        PermanentRestricted = 1,
        PermanentClose = 1,
        PermanentDay = 2,
        PermanentNightNoDayMode = 2,
        PermanentOpen = 2,
        UseProfileTimes = 3,

        /// <summary>
        /// Each force variant sits four above its base, so PermanentDay 2 pairs with 6.
        /// </summary>
        TemporaryNoneForceExit = 4,
        PermanentNightForceExit = 5,
        PermanentRestrictedForceExit = 5,
        PermanentCloseForceExit = 5,
        PermanentDayForceEntry = 6,
        PermanentNightForceEntryNoDayMode = 6,
        TemporaryPermanentDayForceExit = 6,
        TemporaryPermanentNightForceExitNoDayMode = 6,
        PermanentOpenForceExit = 6,
        UseProfileTimesForceExit = 7,
        // Names the translation configuration (066) uses.
        UseTemporaryTimesForceExit = 8,
        UseTemporaryTimes = 9,
        UsePermanentTimesForceExit = 10,
        TimeLockOff = 11,
        TimeLockOffForceExit = 12,
        TimeLockNow = 13,
        TimeLockNowForceExit = 14,
        TimeLockOn = 15,
    }
}
