/*
 * Numbers card access record types with sparse, explicitly anchored values.
 */
namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    public enum RequestCardAccessRecordType
    {
        UserConfiguration,
        TimeZoneEntry,

        FloorAccessGroup = 14,
        /// <summary>
        /// Runs on from 14, giving 15, 16 and 17.
        /// </summary>
        TemporaryAccessGroup,
        ReaderConfig,
        ReaderAreaConfig,

        ReaderTimeZone = 19,

        YearlyCalendar = 21,
        ElevatorBlock,
        YearlyCalendarType
    }
}
