/*
 * Translates the alarm yearly calendar between the panel's binary block and the site model's
 * calendar and area objects, in both directions. On import, ToOpenSolrovia turns each month's day
 * bits into a "day/month" recurring-holiday list. It then reuses or creates a cached calendar, or
 * compares against the controller's assigned one. It writes the calendar id back to the controller
 * and copies each area's use-calendar flag. On export, ToPelnoZo reads the site's controller, its
 * calendar and its areas through the configuration reader. getBinaryData then rebuilds the month
 * bit arrays and area flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using Solrovia.Exceptions;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class AlarmYearlyCalendarTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Only the export path uses the reader; a null reader makes ToPelnoZo throw before any
        /// data is read.
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;
        /// <summary>
        /// Sets how many areas the import loop visits (32 instead of 8) and whether export builds
        /// the enhanced block type.
        /// </summary>
        private readonly bool enhancedMode;

        public AlarmYearlyCalendarTranslator(IConfigurationDataReader configurationReader, bool enhancedMode)
        {
            this.configurationReader = configurationReader;
            this.enhancedMode = enhancedMode;
        }

        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            // The controller is taken as present; a null here would fail at the first read of
            // AlarmCalendar below.
            var controller = objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, OpenAlveVikType.Controller) as Controller;
            var zendenexInfo = (AlarmYearlyCalendarBase)configuration;
            // Zero means the controller has no alarm calendar; it stays zero when no day is set in
            // any month.
            const int NoLocalCalendar = 0;
            int localCalendar = NoLocalCalendar;

            var newCalendar = new SolroviaCalendar();
            setCalendar(newCalendar, zendenexInfo);

            // An empty list means no day bit was set in any month, so no calendar is looked up or
            // created and the controller is cleared to zero.
            if (!string.IsNullOrEmpty(newCalendar.RecurringHolidayOne))
            {
                if (controller.AlarmCalendar == 0)
                {
                    //new local calendar file required
                    if (isNewCalendar(newCalendar, objectCache, ref localCalendar))
                    {
                        // The new id is one above the highest cached calendar key, e.g. keys {1,
                        // 4} give id 5; an empty lookup starts at 1.
                        if (objectCache.GetAlveVikLookup(OpenAlveVikType.Calendar).Count > 0)
                            newCalendar.LogicalId = objectCache.GetAlveVikLookup(OpenAlveVikType.Calendar).Keys.Max() + 1;
                        else
                            newCalendar.LogicalId = 1;

                        localCalendar = newCalendar.LogicalId;
                        newCalendar.ObjectName = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlarmYearlyCalendarTranslator_Calendar"), newCalendar.LogicalId );
                        objectCache.StoreAlveVik(newCalendar);
                    }
                }
                else
                {
                    // localCalendar always becomes the assigned calendar's id; a content
                    // difference only flags the controller for a calendar download and does not
                    // change the cached calendar.
                    if (!isSameCalendar(newCalendar, controller.AlarmCalendar, objectCache, ref localCalendar))
                    {
                        controller.DownloadAlarmCalendar = true;
                    }
                }
            }

            // Runs on every path, so the controller ends up with the reused, new, existing or zero
            // calendar id.
            controller.AlarmCalendar = localCalendar;

            for (int areaNo = 1; areaNo <= (this.enhancedMode ? 32 : 8); areaNo++)
            {
                // Areas missing from the cache are skipped, so their flag is left unset.
                AlveVik areaObj = objectCache.GetAlveVik(areaNo, OpenAlveVikType.Area) as Area;
                if (areaObj != null)
                    ((Area)areaObj).ApplyAlarmYearlyCalendar = zendenexInfo.GetAreaToUseCalendar(areaNo);
            }
        }

        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var site = configuration as Site;
            if (site == null)
                throw new ArgumentNullException( "configuration" );
            if (this.configurationReader == null)
                throw new SolroviaException("configurationReader is null");

            //read yearly calendar
            var sitePrimaryController = this.configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Controller);
            // The first row of the site's controller table is treated as the primary controller;
            // an empty table throws here.
            var controller = (Controller)this.configurationReader.ReadConfigurationData((long)sitePrimaryController.Rows[0]["Id"]);
            // With no assigned calendar an empty one is used, so every month exports with all day
            // bits clear.
            var calendar = controller.AlarmCalendar > 0 ? (SolroviaCalendar)this.configurationReader.ReadConfigurationData( controller.AlarmCalendar ) : new SolroviaCalendar();
            var zendenexConfig = getBinaryData(calendar, site.SiteNumber, controller.AlarmPanelOperatingMode);

            var configCollection = new List<ObjectBase> { zendenexConfig };
            return new ReadOnlyCollection<ObjectBase>(configCollection);
        }

        private AlarmYearlyCalendarBase getBinaryData(SolroviaCalendar calendar, long siteNumber, AlarmPanelOperatingMode mode)
        {
            AlarmYearlyCalendarBase zendenexBinary = null;
            if (enhancedMode)
            {
                zendenexBinary = new AlarmYearlyCalendarEnhanced();
            }
            else
            {
                zendenexBinary = new AlarmYearlyCalendar();
            }

            // Empty holiday strings become null arrays, so no holidays are taken from them.
            string[] yearHolidays = string.IsNullOrEmpty(calendar.HolidayOne) ? null : calendar.HolidayOne.Split(new char[] { ',' });
            string[] recurringHolidays = string.IsNullOrEmpty(calendar.RecurringHolidayOne) ? null : calendar.RecurringHolidayOne.Split(new char[] { ',' });
            for (int i = 1; i <= 12; i++)
            {
                // Each month gets 31 bits whatever its length; bit 0 stands for day 1.
                BitArray bits = new BitArray(31);
                CommonUtilities.HolidaysForMonth(bits, yearHolidays, recurringHolidays, i);
                zendenexBinary.SetDates(i, bits);
            }

            var areas = configurationReader.GetAllAreas(siteNumber);
            if (areas != null && areas.Count > 0)
            {
                foreach (Area area in areas)
                {
                    int areaId = area.LogicalId;
                    // This limit follows the controller's operating mode, not the enhancedMode
                    // field that chose the block type.
                    if (areaId > (mode == AlarmPanelOperatingMode.SolroviaEnhanced ? 32 : 8))
                      continue;

                    zendenexBinary.SetAreaToUserCalendar( areaId, area.ApplyAlarmYearlyCalendar );
                }
            }

            return zendenexBinary;
        }

        /// <summary>
        /// Builds a comma-separated "day/month" list from the block, e.g. March bits 0 and 14 give
        /// "1/3,15/3", and clears the other two recurring fields.
        /// </summary>
        private static void setCalendar(SolroviaCalendar calendar, AlarmYearlyCalendarBase binaryBlock)
        {
            var sb = new StringBuilder();

            for (int i = 1; i <= 12; i++)
            {
                BitArray bits = binaryBlock.GetDates(i);
                for (int day = 0; day < bits.Count; day++)
                {
                    if (bits.Get(day))
                        sb.AppendFormat("{0}/{1},", day + 1, i);
                }

            }

            calendar.RecurringHolidayOne = sb.ToString();
            if (!string.IsNullOrEmpty(calendar.RecurringHolidayOne))
            {
                // Drops the trailing comma left by the append loop.
                int commalastindex = calendar.RecurringHolidayOne.LastIndexOf(',');
                calendar.RecurringHolidayOne = calendar.RecurringHolidayOne.Remove(commalastindex);
            }

            calendar.RecurringHolidayTwo = string.Empty;
            calendar.RecurringHolidayThree = string.Empty;
        }

        /// <summary>
        /// Returns false and sets the ref id when a cached calendar has exactly the same
        /// recurring-holiday text; the first match ends the search.
        /// </summary>
        private static bool isNewCalendar(SolroviaCalendar calendar, IObjectCache objectCache, ref int globalCalendar)
        {
            bool isFound = false;
            IDictionary<int, AlveVik> collection = objectCache.GetAlveVikLookup(OpenAlveVikType.Calendar);
            foreach (SolroviaCalendar c in collection.Values)
            {
                isFound = (c.RecurringHolidayOne == calendar.RecurringHolidayOne);
                if (isFound)
                {
                    globalCalendar = c.LogicalId;
                    break;
                }
            }

            return !isFound;
        }

        private static bool isSameCalendar(SolroviaCalendar calendar, long id, IObjectCache objectCache, ref int globalCalendar)
        {
            bool isSame = true;

            // Single throws if no cached calendar, or more than one, carries this id.
            var cObj = (SolroviaCalendar)objectCache.GetAlveVikLookup(OpenAlveVikType.Calendar).Values.Cast<SolroviaCalendar>().Where( c => c.LogicalId == id ).Single();

            // The imported calendar has only recurring holidays, while the stored one is expanded
            // from both its yearly and recurring lists before the day bits are compared.
            string[] recurringHolidays = calendar.RecurringHolidayOne.Split(new char[] { ',' });
            for (int i = 1; i <= 12; i++)
            {
                BitArray cbits = new BitArray(31);
                string[] yearHolidays = string.IsNullOrEmpty( cObj.HolidayOne ) ? null : cObj.HolidayOne.Split( new char[] { ',' } );
                string[] rHolidays = string.IsNullOrEmpty( cObj.RecurringHolidayOne ) ? null : cObj.RecurringHolidayOne.Split( new char[] { ',' } );
                CommonUtilities.HolidaysForMonth(cbits, yearHolidays, rHolidays, i);
                BitArray nbits = new BitArray(31);
                CommonUtilities.HolidaysForMonth(nbits, null, recurringHolidays, i);
                for (int j = 0; j < 31; j++)
                {
                    if (cbits[j] != nbits[j])
                    {
                        isSame = false;
                        // This break only leaves the day loop; isSame cannot return to true, so
                        // the remaining months do not change the result.
                        break;
                    }
                }
            }

            globalCalendar = cObj.LogicalId;
            return isSame;
        }
    }
}
