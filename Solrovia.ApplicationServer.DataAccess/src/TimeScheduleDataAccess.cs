using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.Common.TimeScheduling;
using Solrovia.Exceptions;
using Solrovia.ResourceManagement;
using Solrovia.Server;
using System.Configuration;

namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>
    /// Provide data access functionality for timescheduler information.
    /// </summary>
    public class TimeScheduleDataAccess : DataAccessBaseMain
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public TimeScheduleDataAccess()
            : base(ConfigurationManager.ConnectionStrings["Config"].ConnectionString)
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transaction">The existing transaction.</param>
        public TimeScheduleDataAccess(SqlTransaction transaction)
            : base(transaction)
        {
        }
        #endregion
        #region DayType Methods

        /// <summary>
        /// Gets all available day types
        /// </summary>
        /// <returns></returns>
        public DataTable GetDayTypes()
        {
            // Only the first result table is returned; 30 is the timeout in seconds.
            DataTable dayTypes = this.ExecuteScriptDataSet("dbo.GetDayTypes", 30).Tables[0];

            return dayTypes;
        }

        /// <summary>
        /// Gets all non-region specific day types
        /// </summary>
        /// <returns></returns>
        public DataTable GetCommonDayTypes()
        {
            DataTable dayTypes = this.ExecuteScriptDataSet("dbo.GetCommonDayTypes", 30).Tables[0];

            return dayTypes;
        }
 
        /// <summary>
        /// Gets region specific day types.
        /// </summary>
        /// <param name="regionId">The region id.</param>
        /// <returns></returns>
        public DataTable GetRegionSpecificDayTypes(int regionId)
        {
            // Throws if the procedure returns no result set, since Tables[0] is read directly.
            DataTable dayTypes = this.ExecuteSpParamsDataSet("dbo.GetRegionSpecificDayTypes", regionId).Tables[0];

            return dayTypes;
        }

        /// <summary>
        /// Gets the used information of day type.
        /// </summary>
        /// <param name="dayTypeId">The day type id.</param>
        /// <returns></returns>
        public DataTable GetUsedInformationOfDayType(int dayTypeId)
        {
            DataTable usedStatus = this.ExecuteSpParamsDataSet("dbo.GetUsedInformationOfDayType", dayTypeId).Tables[0];

            return usedStatus;
        }

        /// <summary>
        /// Saves a day type to the database
        /// </summary>
        /// <param name="dayTypeId">The day type id.</param>
        /// <param name="dayTypeName">Name of the day type.</param>
        /// <param name="currentVersion">The current version.</param>
        /// <param name="regionDayTypeInfo">The region day type info.</param>
        /// <returns></returns>
        public DataTable SaveDayType(int dayTypeId, string dayTypeName, int currentVersion, string regionDayTypeInfo)
        {
            // regionDayTypeInfo is passed last, after the audit values, matching the procedure's
            // parameter order.
            DataTable dayType = this.ExecuteSpParamsDataSet("dbo.SaveDayType",
                dayTypeId, dayTypeName, currentVersion, DateTime.UtcNow,
                Thread.CurrentPrincipal.Identity.Name,
                Enum.GetName(typeof(AuditActionType), AuditActionType.InsertUpdate),
                Enum.GetName(typeof(AuditActionType), AuditActionType.Saved),
                Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.DayType), regionDayTypeInfo).Tables[0];

            return dayType;
        }

        /// <summary>
        /// Deletes a day type from the database
        /// </summary>
        /// <param name="dayTypeId">The day type id.</param>
        /// <param name="currentVersion">The current version.</param>
        public void DeleteDayType(int dayTypeId, int currentVersion)
        {
            try
            {
                this.ExecuteSpParamsVoid("dbo.DeleteDayType", dayTypeId, currentVersion,
                    DateTime.UtcNow,
                    Thread.CurrentPrincipal.Identity.Name,
                    Enum.GetName(typeof(AuditActionType), AuditActionType.Deleted),
                Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.DayType));
            }
            catch (SqlException ex)
            {
                // 50015 is raised when the day type is still referenced; any other SQL error is
                // wrapped with its raw message.
                if (ex.Number == 50015)
                {
                    throw new SolroviaException(ResourceManager.GetString("TimeScheduleProvider_DayTypeDeleteInUse"), ex);
                }
                else
                {
                    throw new SolroviaException(ex.Message, ex);
                }
            }
        }
        #endregion
        #region StandardWeek Methods

        /// <summary>
        /// Gets the available day types.
        /// </summary>
        /// <returns></returns>
        public DataTable GetAvailableDayTypes()
        {
            DataTable availableDayTypes = this.ExecuteScriptDataSet("dbo.GetAvailableDayTypes", 30).Tables[0];

            return availableDayTypes;
        }

        /// <summary>
        /// Gets a standard week.
        /// </summary>
        /// <param name="weekId">The week id.</param>
        /// <returns></returns>
        public DataTable GetStandardWeek(int weekId)
        {
            DataTable standardWeek = this.ExecuteSpParamsDataSet("dbo.GetStandardWeek", weekId).Tables[0];

            return standardWeek;
        }

        /// <summary>
        /// Gets the standard weeks.
        /// </summary>
        /// <returns></returns>
        public DataTable GetStandardWeeks()
        {
            DataTable standardWeeks = this.ExecuteScriptDataSet("dbo.GetStandardWeeks", 30).Tables[0];

            return standardWeeks;
        }

        /// <summary>
        /// Gets the available standard weeks.
        /// </summary>
        /// <returns></returns>
        public DataTable GetAvailableStandardWeeks()
        {
            DataTable availableStandardWeeks = this.ExecuteScriptDataSet("dbo.GetAvailableStandardWeeks", 30).Tables[0];

            return availableStandardWeeks;
        }

        /// <summary>
        /// Saves the standard week.
        /// </summary>
        /// <param name="weekId">The week id.</param>
        /// <param name="weekName">Name of the week.</param>
        /// <param name="weekdaysAsXml">The weekdays as XML.</param>
        /// <param name="currentVersion">The current version.</param>
        /// <returns></returns>
        public DataTable SaveStandardWeek(int weekId, string weekName, string weekdaysAsXml, int currentVersion)
        {
            // The week's days go as one XML string; the version lets the procedure detect
            // concurrent edits.
            DataTable standardWeek = this.ExecuteSpParamsDataSet("dbo.SaveStandardWeek", weekId, weekName, weekdaysAsXml, currentVersion, DateTime.UtcNow,
                Thread.CurrentPrincipal.Identity.Name,
                Enum.GetName(typeof(AuditActionType), AuditActionType.InsertUpdate),
                Enum.GetName(typeof(AuditActionType), AuditActionType.Saved),
                Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.StandardWeek)).Tables[0];

            return standardWeek;
        }

        /// <summary>
        /// Deletes a standard week.
        /// </summary>
        /// <param name="weekId">The week id.</param>
        /// <param name="currentVersion">The current version.</param>
        public void DeleteStandardWeek(int weekId, int currentVersion)
        {
            // No catch, so SqlException reaches the caller unwrapped.
            this.ExecuteSpParamsVoid("dbo.DeleteStandardWeek", weekId, currentVersion,
                    DateTime.UtcNow,
                    Thread.CurrentPrincipal.Identity.Name,
                    Enum.GetName(typeof(AuditActionType), AuditActionType.Deleted),
                    Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.StandardWeek));
        }

        #endregion
        #region Region Methods
        /// <summary>
        /// Retrieves the regions.
        /// </summary>
        /// <returns></returns>
        public DataTable GetRegions()
        {
            // A null parameter array calls the procedure without parameters; 30 is the timeout in
            // seconds.
            DataTable regions = ExecuteSpSqlParametersDataSet("dbo.GetRegions", null, 30).Tables[0];
            return regions;
        }

        /// <summary>
        /// Gets the region id from site number.
        /// </summary>
        /// <param name="siteNumber">The site number.</param>
        /// <returns></returns>
        public int GetRegionIdFromSiteNumber(long siteNumber)
        {
            // The site number is sent to dbo.GetRegionIdFromSiteId as its single argument.
            int regionId = ExecuteSpParamsT<int>("dbo.GetRegionIdFromSiteId", siteNumber);
            return regionId;
        }


        /// <summary>
        /// Gets the region day types.
        /// </summary>
        /// <param name="regionId">The region id.</param>
        /// <returns></returns>
        public DataTable GetRegionDayTypes(int regionId)
        {
            DataTable regionDayType = this.ExecuteSpParamsDataSet("dbo.GetRegionDayTypes",regionId).Tables[0];
            return regionDayType;
        }

        /// <summary>
        /// Saves the region.
        /// </summary>
        /// <param name="regionId">The region id.</param>
        /// <param name="regionName">Name of the region.</param>
        /// <param name="timeZoneName">Name of the time zone.</param>
        /// <param name="standardWeekId">The standard week id.</param>
        /// <param name="currentVersion">The current version.</param>
        /// <param name="systemId">The system id.</param>
        /// <returns></returns>
        public DataTable SaveRegion(int regionId, string regionName, string timeZoneName, int standardWeekId, int currentVersion, int systemId)
        {
            DataTable regionResult = null;
            try
            {
                // systemId is narrowed to byte, so values outside 0 to 255 throw OverflowException
                // in checked contexts or wrap otherwise before reaching the database.
                regionResult = this.ExecuteSpParamsDataSet("dbo.SaveRegion", regionId, regionName, timeZoneName, standardWeekId, currentVersion, (byte)systemId, DateTime.UtcNow,
                      Thread.CurrentPrincipal.Identity.Name,
                      Enum.GetName(typeof(AuditActionType), AuditActionType.InsertUpdate),
                      Enum.GetName(typeof(AuditActionType), AuditActionType.Saved),
                      Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Region)).Tables[0];
            }
            catch (SqlException ex)
            {
                // 50023 marks a duplicate region name; any other SQL error is rethrown unchanged
                // with its stack kept.
                if (ex.Number == 50023)
                {
                    string duplicateErrorMsg = null;
                    duplicateErrorMsg = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateRegion"), regionName);
                    throw new SolroviaException(duplicateErrorMsg, ex);
                }
                throw;
            }

            return regionResult;

        }

        /// <summary>
        /// Deletes the region.
        /// </summary>
        /// <param name="regionId">The region id.</param>
        /// <param name="currentVersion">The current version.</param>
        public void DeleteRegion(int regionId, int currentVersion)
        {
            try
            {
                // The audit object type sent here is Region, the value this call passes.
                this.ExecuteSpParamsVoid("dbo.DeleteRegion", regionId, currentVersion, DateTime.UtcNow,
                    Thread.CurrentPrincipal.Identity.Name,
                    Enum.GetName(typeof(AuditActionType), AuditActionType.Deleted),
                    Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Region));
            }
            catch (SqlException ex)
            {
                // 50042 blocks deleting the default region; other SQL errors are wrapped with
                // their raw message.
                if (ex.Number == 50042)
                {
                    throw new SolroviaException(ResourceManager.GetString("TimeScheduleDataAccess_Error_CannotDeleteDefaultRegion"), ex);
                }
                throw new SolroviaException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Gets the region calendar info.
        /// </summary>
        /// <param name="regionId">The region id.</param>
        /// <returns></returns>
        public DataSet GetRegionCalendarInfo(int regionId)
        {
            // The whole DataSet is returned so callers can read every result set.
            DataSet regionCalendarInfo = this.ExecuteSpParamsDataSet("dbo.GetRegionCalendarInfo", regionId);
            return regionCalendarInfo;
        }

        /// <summary>
        /// Gets the region day type info.
        /// </summary>
        /// <param name="dayTypeId">The day type id.</param>
        /// <returns></returns>
        public DataTable GetRegionDayTypeInfo(int dayTypeId)
        {
            DataTable dayTypeInfo = this.ExecuteSpParamsDataSet("dbo.GetRegionDayTypeInfo", dayTypeId).Tables[0];
            return dayTypeInfo;
        }

        /// <summary>
        /// Gets the available regions.
        /// </summary>
        /// <returns></returns>
        public DataTable GetAvailableRegions()
        {
            DataTable regions = this.ExecuteScriptDataSet("dbo.GetAvailableRegions", 30).Tables[0];
            return regions;
        }

        #endregion
        #region Time Schedule Methods

        /// <summary>
        /// Gets the time schedule.
        /// </summary>
        /// <param name="tsId">The ts id.</param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "ts")]
        public DataTable GetTimeSchedule(int tsId)
        {
            DataTable timeSchedule = this.ExecuteSpParamsDataSet("dbo.GetTimeSchedule", tsId).Tables[0];
            return timeSchedule;
        }

        /// <summary>
        /// Gets the time schedules.
        /// </summary>
        /// <returns></returns>
        public DataTable GetTimeSchedules()
        {
            DataTable timeSchedules = this.ExecuteScriptDataSet("dbo.GetTimeSchedules", 30).Tables[0];
            return timeSchedules;
        }

        /// <summary>
        /// Gets the time schedules for a particular region.
        /// </summary>
        /// <param name="regionId">The region id.</param>
        /// <returns></returns>
        public DataTable GetTimeSchedulesOfRegion(int regionId)
        {
            DataTable timeSchedules = this.ExecuteSpParamsDataSet("dbo.GetTimeSchedulesOfRegion", regionId).Tables[0];
            return timeSchedules;
        }

        /// <summary>
        /// Gets the time schedules of a site.
        /// </summary>
        /// <param name="siteId">The site id.</param>
        /// <returns></returns>
        public DataTable GetTimeSchedulesOfSite(long siteId)
        {
            DataTable timeSchedules = this.ExecuteSpParamsDataSet("dbo.GetTimeSchedulesOfSite", siteId).Tables[0];
            return timeSchedules;
        }

        /// <summary>
        /// Gets the time schedules by region.
        /// </summary>
        /// <param name="regionId">The region id.</param>
        /// <returns></returns>
        public DataTable GetTimeSchedulesByRegion(int regionId)
        {
            DataTable timeSchedules = this.ExecuteSpParamsDataSet("dbo.GetTimeSchedulesByRegion", regionId).Tables[0];
            return timeSchedules;
        }

        /// <summary>
        /// Saves a time schedule.
        /// </summary>
        /// <param name="timeSchedulerId">The time schedule id.</param>
        /// <param name="tsName">Name of the time schedule.</param>
        /// <param name="timeSchedulerType">The time schedule type.</param>
        /// <param name="regionId">The region id.</param>
        /// <param name="siteId">The site id.</param>
        /// <param name="currentVersion">The current version.</param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "ts")]
        public DataTable SaveTimeSchedule(int timeSchedulerId, string tsName, TimeScheduleTypes timeSchedulerType, int? regionId, long? siteId, int currentVersion)
        {
            // Null regionId or siteId are passed as nullable values; the enum is sent as its
            // integer value.
            DataTable timeSchedule = this.ExecuteSpParamsDataSet("dbo.SaveTimeSchedule",
                                                                timeSchedulerId,
                                                                tsName,
                                                                (int)timeSchedulerType,
                                                                regionId,
                                                                siteId,
                                                                currentVersion,
                                                                DateTime.UtcNow,
                                                                Thread.CurrentPrincipal.Identity.Name,
                                                                Enum.GetName(typeof(AuditActionType), AuditActionType.InsertUpdate),
                                                                Enum.GetName(typeof(AuditActionType), AuditActionType.Saved),
                                                                Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.TimeSchedule)).Tables[0];

            return timeSchedule;
        }

        /// <summary>
        /// Deletes a time schedule.
        /// </summary>
        /// <param name="timeSchedulerId">The time scheduler id.</param>
        /// <param name="currentVersion">The current version.</param>
        public void DeleteTimeSchedule(int timeSchedulerId, int currentVersion)
        {
            this.ExecuteSpParamsVoid("dbo.DeleteTimeSchedule", timeSchedulerId, currentVersion, DateTime.UtcNow,
                    Thread.CurrentPrincipal.Identity.Name,
                    Enum.GetName(typeof(AuditActionType), AuditActionType.Deleted),
                    Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.TimeSchedule));
        }

        /// <summary>
        /// Gets the time schedule used status.
        /// </summary>
        /// <param name="timeSchedulerId">The time scheduler id.</param>
        public int GetTimeScheduleUsedStatus(int timeSchedulerId)
        {
            // The returned count is what the procedure's scalar result gives.
            int usedCount = this.ExecuteSpParamsT<int>("dbo.GetTimeScheduleUsedStatus", timeSchedulerId);
            return usedCount;
        }

        /// <summary>
        /// Gets the available time schedules.
        /// </summary>
        /// <returns></returns>
        public DataTable GetAvailableTimeSchedules()
        {
            DataTable availableTimeSchedules = this.ExecuteScriptDataSet("dbo.GetAvailableTimeSchedules", 30).Tables[0];

            return availableTimeSchedules;
        }

        #endregion
        #region Time Interval Methods

        /// <summary>
        /// Gets the time interval.
        /// </summary>
        /// <param name="timeIntervalId">The time interval id.</param>
        /// <returns></returns>
        public DataTable GetTimeInterval(int timeIntervalId)
        {
            DataTable timeInterval = this.ExecuteSpParamsDataSet("dbo.GetTimeInterval", timeIntervalId).Tables[0];
            return timeInterval;
        }

        /// <summary>
        /// Gets the time intervals of time schedule.
        /// </summary>
        /// <param name="timeSchedulerId">The time scheduler id.</param>
        /// <returns></returns>
        public DataTable GetTimeIntervalsOfTimeSchedule(int timeSchedulerId)
        {
            DataTable timeInterval = this.ExecuteSpParamsDataSet("dbo.GetTimeIntervalsOfTimeSchedule", timeSchedulerId).Tables[0];
            return timeInterval;
        }

        /// <summary>
        /// Saves a time interval.
        /// </summary>
        /// <param name="timeIntervalId">The time interval id.</param>
        /// <param name="timeOn">The time on.</param>
        /// <param name="timeOff">The time off.</param>
        /// <param name="timeScheduleId">The time schedule id.</param>
        /// <param name="dayTypeId">The day type id.</param>
        /// <param name="currentVersion">The current version.</param>
        /// <returns></returns>
        public DataTable SaveTimeInterval(int timeIntervalId, string timeOn, string timeOff, int timeScheduleId, int dayTypeId, int currentVersion)
        {
            // Time on and off are passed as strings, unparsed here.
            DataTable timeInterval = this.ExecuteSpParamsDataSet("dbo.SaveTimeInterval", timeIntervalId, timeOn, timeOff, timeScheduleId, dayTypeId, currentVersion, DateTime.UtcNow,
                                                                                    Thread.CurrentPrincipal.Identity.Name,
                                                                                    Enum.GetName(typeof(AuditActionType), AuditActionType.InsertUpdate),
                                                                                    Enum.GetName(typeof(AuditActionType), AuditActionType.Saved),
                                                                                    Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.TimeInterval)).Tables[0];

            return timeInterval;
        }

        /// <summary>
        /// Deletes a time interval.
        /// </summary>
        /// <param name="tiId">The ti id.</param>
        /// <param name="currentVersion">The current version.</param>
        public void DeleteTimeInterval(int tiId, int currentVersion)
        {
            this.ExecuteSpParamsVoid("dbo.DeleteTimeInterval", tiId, currentVersion,  DateTime.UtcNow,
                                                                            Thread.CurrentPrincipal.Identity.Name,
                                                                            Enum.GetName(typeof(AuditActionType), AuditActionType.Deleted),
                                                                            Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.TimeInterval));
        }

        #endregion
        #region Site Methods

        /// <summary>
        /// Gets the site number from site id.
        /// </summary>
        /// <param name="siteId">The site id.</param>
        /// <returns></returns>
        public long GetSiteNumberFromSiteId(long siteId)
        {
            long siteNumber = this.ExecuteSpParamsT<long>("dbo.GetSiteNumberFromSiteId", siteId);
            return siteNumber;
        }

        /// <summary>
        /// Gets the site id from site number in one region.
        /// </summary>
        /// <param name="siteNumber">The site number.</param>
        /// <param name="regionId">The region id.</param>
        /// <returns></returns>
        public long GetSiteIdFromSiteNumberInOneRegion(long siteNumber, int regionId)
        {
            long siteId = this.ExecuteSpParamsT<long>("dbo.GetSiteIdFromSiteNumberInOneRegion", siteNumber, regionId);
        return siteId;
        }


        #endregion

        #region Region Calendar Based Day Types Methods

        /// <summary>
        /// Returns the days for a region for a calendar.
        /// </summary>
        /// <param name="regionId">The identifier of the region.</param>
        /// <param name="year">The year.</param>
        /// <returns>The days of the year for the given region with the 
        /// associated daytype.</returns>
        public DataTable GetCalendarDays(int regionId, int year)
        {
            DataTable regionDays = this.ExecuteSpParamsDataSet("dbo.GetCalendarDays", regionId, year).Tables[0];
            return regionDays;
        }

        /// <summary>
        /// Gets the calendar day.
        /// </summary>
        /// <param name="regionId">The region id.</param>
        /// <param name="currentDate">The current date.</param>
        /// <returns></returns>
        public DataTable GetCalendarDay(int regionId, DateTime currentDate)
        {
            DataTable regionDays = this.ExecuteSpParamsDataSet("dbo.GetCalendarDay", regionId, currentDate).Tables[0];
            return regionDays;
        }

        /// <summary>
        /// Gets the calendar.
        /// </summary>
        /// <param name="regionId">The region id.</param>
        /// <returns></returns>
        public DataTable GetCalendar(int regionId)
        {
            DataTable calendars = this.ExecuteSpParamsDataSet("dbo.GetCalendar", regionId).Tables[0];
            return calendars;
        }

        /// <summary>
        /// Saves the calendar.
        /// </summary>
        /// <param name="calendarId">The calendar id.</param>
        /// <param name="calendarName">Name of the calendar.</param>
        /// <param name="regionId">The region id.</param>
        /// <param name="currentVersion">The current version.</param>
        /// <returns></returns>
        public DataTable SaveCalendar(int calendarId, string calendarName, int regionId, int currentVersion)
        {
            DataTable calendars = this.ExecuteSpParamsDataSet("dbo.SaveCalendar",
              calendarId, calendarName, regionId, currentVersion, DateTime.UtcNow,                  
              Thread.CurrentPrincipal.Identity.Name,
              Enum.GetName(typeof(AuditActionType), AuditActionType.InsertUpdate),
              Enum.GetName(typeof(AuditActionType), AuditActionType.Saved),
              Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Calendar)).Tables[0];
            return calendars;
        }

        /// <summary>
        /// Saves the calendar day.
        /// </summary>
        /// <param name="calendarDayId">The calendar day id.</param>
        /// <param name="date">The date.</param>
        /// <param name="recurring">if set to <c>true</c> [recurring].</param>
        /// <param name="calendarId">The calendar id.</param>
        /// <param name="dayTypeId">The day type id.</param>
        /// <returns></returns>
        public int SaveCalendarDay(int calendarDayId, DateTime date, bool recurring, int calendarId, int dayTypeId)
        {
            // Returns the procedure's scalar result. Calendar day calls send no audit values,
            // unlike the other saves.
            int result = this.ExecuteSpParamsT<int>("dbo.SaveCalendarDay",
                                                            calendarDayId, date, recurring, calendarId, dayTypeId);
            return result;
        }

        /// <summary>
        /// Deletes the calendar.
        /// </summary>
        /// <param name="calendarId">The calendar id.</param>
        /// <param name="currentVersion">The current version.</param>
        public void DeleteCalendar(int calendarId, int currentVersion)
        {
            this.ExecuteSpParamsVoid("dbo.DeleteCalendar",calendarId, currentVersion, DateTime.UtcNow,
                                                                        Thread.CurrentPrincipal.Identity.Name,
                                                                        Enum.GetName(typeof(AuditActionType), AuditActionType.Deleted),
                                                                        Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Calendar));
        }

        /// <summary>
        /// Deletes the calendar day.
        /// </summary>
        /// <param name="calendarDayId">The calendar day id.</param>
        /// <param name="date">The date.</param>
        /// <param name="calendarId">The calendar id.</param>
        public void DeleteCalendarDay(int calendarDayId, DateTime date, int calendarId)
        {
            // Date and calendar id are passed along with the day id, in this positional order.
            this.ExecuteSpParamsVoid("dbo.DeleteCalendarDay", calendarDayId, date, calendarId);
        }
        #endregion

        /// <summary>
        /// Gets the sites by region.
        /// </summary>
        /// <param name="regionId">The region id.</param>
        /// <returns></returns>
        public DataTable GetSitesByRegion(int regionId)
        {
            DataTable siteData = this.ExecuteSpParamsDataSet("dbo.GetSitesByRegion", regionId).Tables[0];
            return siteData;
        }
    }
}
