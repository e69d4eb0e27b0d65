/*
 * Declares the data operations for time scheduling: day types, regions, standard weeks, calendars
 * and calendar days, time schedules and their time intervals, plus conversions between site
 * numbers, site ids and regions. Lists come back as DataTables and single items as typed objects.
 * The save methods return the saved object, except SaveCalendarDay, which returns an int.
 */
namespace Solrovia.ApplicationServer.Common.Interfaces
{
	using System.Data;

	using Solrovia.ApplicationServer.Common;
	using Solrovia.ApplicationServer.Common.TimeScheduling;

	public interface ITimeScheduleController
	{
		DataTable GetDayTypes();

		DayType SaveDayType(DayType dayType);

		void DeleteDayType(DayType dayType);

		DataTable GetRegionSpecificDayTypes(int regionId);

		DataTable GetCommonDayTypes();

		DataTable GetUsedInformationOfDayType(int dayTypeId);

		DataTable GetRegions();

		int GetRegionIdFromSiteNumber(long siteNumber);

		Region GetRegion(int regionId);

		Region SaveRegion(Region region);

		void DeleteRegion(Region region);

		DataTable GetRegionDayTypes(int regionId);

		DataTable GetRegionDayTypeInfo(int dayTypeId);

		StandardWeek GetStandardWeek(int weekId);

		DataTable GetStandardWeeks();

		StandardWeek SaveStandardWeek(StandardWeek week);

		void DeleteStandardWeek(StandardWeek week);

		Calendar GetCalendar(int regionId);

		Calendar SaveCalendar(Calendar calendar);

		void DeleteCalendar(Calendar calendar);

		DataTable GetCalendarDays(int regionId, int year);

		int SaveCalendarDay(CalendarDay day);

		void DeleteCalendarDay(CalendarDay day);

		TimeSchedule GetTimeSchedule(int timeSchedulerId);

		DataTable GetTimeSchedules(int regionId);

		/// <summary>
		/// The overload is chosen by argument type: an int selects the region overload and a long
		/// selects this site overload, so a site id held in an int calls the region version.
		/// </summary>
		DataTable GetTimeSchedules(long siteId);

		DataTable GetTimeSchedulesByRegion(int regionId);

		DataTable GetTimeSchedules();

		TimeSchedule SaveTimeSchedule(TimeSchedule timeScheduler);

		void DeleteTimeSchedule(TimeSchedule timeScheduler);

		bool GetTimeScheduleUsedStatus(int timeSchedulerId);

		TimeInterval GetTimeInterval(int tiId);

		DataTable GetTimeIntervals(int timeScheduleId);

		TimeInterval SaveTimeInterval(TimeInterval ti);

		void DeleteTimeInterval(TimeInterval ti);

		long GetSiteIdFromSiteNumberInOneRegion(long siteNumber, int regionId);

		long GetSiteNumberFromSiteId(long siteId);

		DataTable GetSitesByRegion(int regionId);
	}
}
