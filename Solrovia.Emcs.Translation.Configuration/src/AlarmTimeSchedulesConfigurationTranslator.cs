/*
 * Converts alarm time schedules in both directions between AlarmTimeSchedulesConfiguration binary
 * blocks and SolroviaOpenTimeSchedule objects, copying three intervals of seven day slots plus one
 * holiday slot. On the inbound path, ToOpenSolrovia fills a new schedule with setTimeSchedule,
 * which also derives its increment, type and hardware type. isNewTimeSchedule then looks for an
 * identical cached schedule. A new schedule gets the next free logical Id and a unique name before
 * it is stored, and updateMacros repoints matching macro conditions at the chosen Id. On the
 * outbound path, ToPelnoZo reads each schedule that CommonUtilities reports as used by alarm
 * macros through the injected reader, packs it with getBinaryData, and numbers the blocks 1, 2, 3
 * in list order. The inbound path reads and changes only the object cache; the reader is used only
 * on the outbound path.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// Implements the time schedule specific translations.
    /// </summary>
    public sealed class AlarmTimeSchedulesConfigurationTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Read only by ToPelnoZo. It may be null when only ToOpenSolrovia is used, so the null
        /// check is made there rather than here.
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;

        /// <summary>
        /// No other setup is done, so an instance holds no state besides the reader and keeps
        /// nothing between translation calls.
        /// </summary>
        public AlarmTimeSchedulesConfigurationTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        /// <summary>
        /// Translates from Solrovia 1000 binary configuration to an OpenSOLROVIA time schedule.
        /// 
        /// Checks if the time schedule already exists on open solrovia and creates one if necessary.
        /// Updates the condition rules for all macros' rules if the solrovia 1000 time schedule condition
        /// rule is used.
        /// </summary>
        /// <param name="configuration">Solrovia 1000 time schedules configuration.</param>
        /// <param name="objectCache">Open Solrovia configuration object cache.</param>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            // The cast throws InvalidCastException for any other ObjectBase; a null configuration
            // passes the cast and then fails on the GetBinaryData call.
            AlarmTimeSchedulesConfiguration binaryBlock = (AlarmTimeSchedulesConfiguration)configuration;
            // A block that CommonUtilities.IsUsed rejects produces no schedule and also skips
            // updateMacros, so macro conditions that point at its Id keep the binary Id.
            if (!CommonUtilities.IsUsed(binaryBlock.GetBinaryData()))
                return;

            // The 0 here is never passed on: either isNewTimeSchedule writes the matching cached
            // schedule's LogicalId into it, or the new-schedule branch assigns the new LogicalId.
            int globalTimeSchedule = 0;
            SolroviaOpenTimeSchedule timeSchedule = new SolroviaOpenTimeSchedule();
            // This must run before isNewTimeSchedule, which filters cached schedules by the
            // TimeScheduleHardwareType and compares the Increments that setTimeSchedule derives
            // from the block.
            setTimeSchedule(timeSchedule, binaryBlock);

            // isNewTimeSchedule returns true when nothing matched; on a match it has already set
            // globalTimeSchedule and nothing is created or stored.
            if (isNewTimeSchedule(timeSchedule, objectCache, ref globalTimeSchedule))
            {
                // Time schedule doesn't exist, create one
                if (objectCache.GetAlveVikLookup(OpenAlveVikType.OpenTimeSchedule).Count > 0)
                    timeSchedule.LogicalId =
                        objectCache.GetAlveVikLookup(OpenAlveVikType.OpenTimeSchedule).Keys.Max() + 1;
                else
                    timeSchedule.LogicalId = 1;

                // The Id is one above the largest key in the time schedule lookup, or 1 when the
                // lookup is empty, so gaps are not reused: keys 1, 2 and 5 give 6. This Id is what
                // macro conditions will be remapped to.
                globalTimeSchedule = timeSchedule.LogicalId;

                // Check for existing names.
                IEnumerable<string> scheduleNames = objectCache.GetAlveVikLookup(OpenAlveVikType.OpenTimeSchedule)
                        .Values.Select(t => t.ObjectName.ToUpper(CultureInfo.CurrentCulture));

                // scheduleNames is a lazy Select over the lookup, so it is re-run on each Contains
                // below; all of that happens before StoreAlveVik, so the new schedule is not yet
                // among the names.
                var newTimeScheduleName = string.Empty;
                // This offset is added to the LogicalId only for the number placed in the name, so
                // the name's number can end up higher than the LogicalId itself.
                int getUniqueString = 0;
                do
                {
                    // Example: with LogicalId 6 the first try formats 6 into the resource pattern;
                    // if the upper-cased result equals an upper-cased existing name, the next try
                    // formats 7, and so on until a free name turns up.
                    newTimeScheduleName = string.Format(CultureInfo.InvariantCulture,
                        ResourceManager.GetString("AlarmTimeSchedulesConfigurationTranslator_TimeSchedule"),
                        timeSchedule.LogicalId + getUniqueString);

                    // Checking for possible name clash and checking for cases. 
                    getUniqueString++;

                } while (scheduleNames.Contains(newTimeScheduleName.ToUpper(CultureInfo.CurrentCulture)));

                // The stored name's current-culture upper-case form differs from every name in the
                // lookup at this point.
                timeSchedule.ObjectName = newTimeScheduleName;

                // Only a newly built schedule is stored; when a match was found, the cached
                // schedule is reused unchanged.
                objectCache.StoreAlveVik(timeSchedule);
            }

            // This runs in both branches and maps macro conditions that still hold this block's Id
            // to globalTimeSchedule.
            updateMacros(binaryBlock.Id, objectCache, globalTimeSchedule);
        }

        /// <summary>
        /// Translates from an Open Solrovia time schedule object to a Solrovia 1000 binary time schedule configuration.
        /// 
        /// Identifies all alarm macros that are using a time schedule.
        /// Converts any of those schedules to Solrovia 1000 binary configuration.
        /// </summary>
        /// <param name="configuration">Open Solrovia site configuration</param>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            // The pattern match both type-checks and binds site, so a null configuration and any
            // AlveVik that is not a Site both throw ArgumentNullException here.
            if (!(configuration is Site site))
                throw new ArgumentNullException(nameof(configuration));

            // The argument is checked first, so a bad configuration is reported even when the
            // reader is also missing.
            if (configurationReader is null)
                throw new Exceptions.SolroviaException("configurationReader is null");

            // The order of this list alone decides the logical Ids given to the binary blocks
            // below.
            IList<long> objectIds =
                CommonUtilities.TimeSchedulesUsedByAlarmMacros(site.SiteNumber, configurationReader);
            List<ObjectBase> timeSchedules = new List<ObjectBase>();

            for (int i = 0; i < objectIds.Count; i++)
            {
                // The cast throws if the object read for an Id is not a SolroviaOpenTimeSchedule.
                var timeSchedule = (SolroviaOpenTimeSchedule)configurationReader.ReadConfigurationData(objectIds[i]);

                // Logical Ids are list positions starting at 1, not the schedules' own LogicalId
                // values: the third listed schedule becomes block 3, whatever its Id in the open
                // configuration.
                AlarmTimeSchedulesConfiguration binaryBlock = getBinaryData(timeSchedule, (i + 1));

                timeSchedules.Add(binaryBlock);
            }

            // The caller gets a read-only wrapper; an empty Id list yields an empty collection and
            // no reads.
            return new ReadOnlyCollection<ObjectBase>(timeSchedules);
        }

        /// <summary>
        /// Convert from an Open Solrovia time schedule object to a Solrovia 1000 binary time schedule configuration.
        /// </summary>
        /// <param name="timeSchedule">OpenSolrovia time schedule.</param>
        /// <param name="logicalId">Solrovia 1000 Time schedule logical Id.</param>
        /// <returns>Solrovia 1000 binary time schedule configuration.</returns>
        private static AlarmTimeSchedulesConfiguration getBinaryData(SolroviaOpenTimeSchedule timeSchedule, int logicalId)
        {
            // Only the 48 start and stop times (three intervals of seven days plus HolidayOne) are
            // written. Increments, TimeScheduleType and hardware type are not stored in the block,
            // so setTimeSchedule re-derives them from the times when the block is read back.
            AlarmTimeSchedulesConfiguration binaryBlock = new AlarmTimeSchedulesConfiguration(logicalId);

            // First interval.
            int interval = 1;
            // Collection indexes 0 to 2 must exist. Block interval numbers are 1-based, so index 0
            // becomes block interval 1.
            OpenTimeScheduleInterval tsInterval = timeSchedule.TimeScheduleCollection[0];

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Sunday, tsInterval.Sunday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Sunday, tsInterval.Sunday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Monday, tsInterval.Monday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Monday, tsInterval.Monday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Tuesday, tsInterval.Tuesday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Tuesday, tsInterval.Tuesday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Wednesday, tsInterval.Wednesday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Wednesday, tsInterval.Wednesday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Thursday, tsInterval.Thursday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Thursday, tsInterval.Thursday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Friday, tsInterval.Friday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Friday, tsInterval.Friday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Saturday, tsInterval.Saturday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Saturday, tsInterval.Saturday.Stop);

            // Holiday times go through their own setters with no day argument, and only HolidayOne
            // is copied for each interval.
            binaryBlock.SetStartHolidayShift(interval, tsInterval.HolidayOne.Start);
            binaryBlock.SetEndHolidayShift(interval, tsInterval.HolidayOne.Stop);

            // Second interval.
            interval = 2;
            // Interval 2 takes collection index 1, with the same day and holiday mapping as
            // interval 1.
            tsInterval = timeSchedule.TimeScheduleCollection[1];

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Sunday, tsInterval.Sunday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Sunday, tsInterval.Sunday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Monday, tsInterval.Monday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Monday, tsInterval.Monday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Tuesday, tsInterval.Tuesday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Tuesday, tsInterval.Tuesday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Wednesday, tsInterval.Wednesday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Wednesday, tsInterval.Wednesday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Thursday, tsInterval.Thursday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Thursday, tsInterval.Thursday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Friday, tsInterval.Friday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Friday, tsInterval.Friday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Saturday, tsInterval.Saturday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Saturday, tsInterval.Saturday.Stop);

            binaryBlock.SetStartHolidayShift(interval, tsInterval.HolidayOne.Start);
            binaryBlock.SetEndHolidayShift(interval, tsInterval.HolidayOne.Stop);

            // Third interval.
            interval = 3;
            // Interval 3 takes collection index 2; nothing beyond the third interval is written.
            tsInterval = timeSchedule.TimeScheduleCollection[2];

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Sunday, tsInterval.Sunday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Sunday, tsInterval.Sunday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Monday, tsInterval.Monday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Monday, tsInterval.Monday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Tuesday, tsInterval.Tuesday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Tuesday, tsInterval.Tuesday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Wednesday, tsInterval.Wednesday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Wednesday, tsInterval.Wednesday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Thursday, tsInterval.Thursday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Thursday, tsInterval.Thursday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Friday, tsInterval.Friday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Friday, tsInterval.Friday.Stop);

            binaryBlock.SetStartDayshift(interval, DayOfWeek.Saturday, tsInterval.Saturday.Start);
            binaryBlock.SetEndDayshift(interval, DayOfWeek.Saturday, tsInterval.Saturday.Stop);

            binaryBlock.SetStartHolidayShift(interval, tsInterval.HolidayOne.Start);
            binaryBlock.SetEndHolidayShift(interval, tsInterval.HolidayOne.Stop);

            return binaryBlock;
        }

        /// <summary>
        /// Sets the OpenSOLROVIA time schedule based on the Solrovia 1000 binary configuration.
        /// </summary>
        /// <param name="timeSchedule">OpenSOLROVIA time schedule.</param>
        /// <param name="binaryBlock">Solrovia 1000 binary configuration.</param>
        private static void setTimeSchedule(SolroviaOpenTimeSchedule timeSchedule, AlarmTimeSchedulesConfiguration binaryBlock)
        {
            // Assumption is that all intervals will be execute at the same interval; either at 2- or 10-minute intervals.
            // First, check to see if all time blocks are all started on the 10-minute mark.
            timeSchedule.Increments = IncrementalStep.TenMinutes;

            // First interval.
            int interval = 1;
            // Values are written into the interval objects the new schedule already holds, at
            // indexes 0 to 2, mirroring the mapping in getBinaryData.
            OpenTimeScheduleInterval tsInterval = timeSchedule.TimeScheduleCollection[0];

            tsInterval.Sunday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Sunday);
            tsInterval.Sunday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Sunday);

            tsInterval.Monday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Monday);
            tsInterval.Monday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Monday);

            tsInterval.Tuesday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Tuesday);
            tsInterval.Tuesday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Tuesday);

            tsInterval.Wednesday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Wednesday);
            tsInterval.Wednesday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Wednesday);

            tsInterval.Thursday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Thursday);
            tsInterval.Thursday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Thursday);

            tsInterval.Friday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Friday);
            tsInterval.Friday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Friday);

            tsInterval.Saturday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Saturday);
            tsInterval.Saturday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Saturday);

            tsInterval.HolidayOne.Start = binaryBlock.GetStartHolidayShift(interval);
            tsInterval.HolidayOne.Stop = binaryBlock.GetEndHolidayShift(interval);

            // intervalTenMinutes returns true when some time is off a multiple of 10. For example,
            // a Monday start whose Seconds is 25 gives 25 % 10 = 5, so the schedule switches to
            // TwoMinutes. Nothing later sets it back to TenMinutes.
            if (intervalTenMinutes(tsInterval))
                timeSchedule.Increments = IncrementalStep.TwoMinutes;

            // Second interval.
            interval = 2;
            tsInterval = timeSchedule.TimeScheduleCollection[1];

            tsInterval.Sunday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Sunday);
            tsInterval.Sunday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Sunday);

            tsInterval.Monday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Monday);
            tsInterval.Monday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Monday);

            tsInterval.Tuesday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Tuesday);
            tsInterval.Tuesday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Tuesday);

            tsInterval.Wednesday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Wednesday);
            tsInterval.Wednesday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Wednesday);

            tsInterval.Thursday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Thursday);
            tsInterval.Thursday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Thursday);

            tsInterval.Friday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Friday);
            tsInterval.Friday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Friday);

            tsInterval.Saturday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Saturday);
            tsInterval.Saturday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Saturday);

            tsInterval.HolidayOne.Start = binaryBlock.GetStartHolidayShift(interval);
            tsInterval.HolidayOne.Stop = binaryBlock.GetEndHolidayShift(interval);

            // The same test as interval 1; a switch made by an earlier interval stays in effect
            // whatever this one holds.
            if (intervalTenMinutes(tsInterval))
                timeSchedule.Increments = IncrementalStep.TwoMinutes;

            // Third interval.
            interval = 3;
            tsInterval = timeSchedule.TimeScheduleCollection[2];

            tsInterval.Sunday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Sunday);
            tsInterval.Sunday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Sunday);

            tsInterval.Monday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Monday);
            tsInterval.Monday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Monday);

            tsInterval.Tuesday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Tuesday);
            tsInterval.Tuesday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Tuesday);

            tsInterval.Wednesday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Wednesday);
            tsInterval.Wednesday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Wednesday);

            tsInterval.Thursday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Thursday);
            tsInterval.Thursday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Thursday);

            tsInterval.Friday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Friday);
            tsInterval.Friday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Friday);

            tsInterval.Saturday.Start = binaryBlock.GetStartDayshift(interval, DayOfWeek.Saturday);
            tsInterval.Saturday.Stop = binaryBlock.GetEndDayshift(interval, DayOfWeek.Saturday);

            tsInterval.HolidayOne.Start = binaryBlock.GetStartHolidayShift(interval);
            tsInterval.HolidayOne.Stop = binaryBlock.GetEndHolidayShift(interval);

            // After this third test, Increments remains TenMinutes only if all 48 values passed.
            if (intervalTenMinutes(tsInterval))
                timeSchedule.Increments = IncrementalStep.TwoMinutes;

            // Worked cases: all 48 Seconds values on multiples of 10 keep TenMinutes, giving
            // Extended and then Holiday; a single value such as 25 gives TwoMinutes, Standard and
            // Hardware.
            timeSchedule.TimeScheduleType = timeSchedule.Increments == IncrementalStep.TwoMinutes ? OpenTimeScheduleType.Standard : OpenTimeScheduleType.Extended;

            // The hardware type depends only on the type, which depends only on Increments, so
            // here the three values always change together. isNewTimeSchedule filters on this
            // hardware type.
            timeSchedule.TimeScheduleHardwareType = timeSchedule.TimeScheduleType == OpenTimeScheduleType.Extended
                ? TimeScheduleHardwareType.Holiday
                : TimeScheduleHardwareType.Hardware;
        }

        /// <summary>
        /// Checks whether an interval is executed in 10-minute intervals. 
        /// </summary>
        /// <param name="interval">OpenSolrovia time schedule interval.</param>
        /// <returns>False when all start and stop times fall on a multiple of 10, otherwise true.</returns>
        private static bool intervalTenMinutes(OpenTimeScheduleInterval interval)
        {
            bool ten = true;

            // Sixteen values are tested: start and stop for each of the seven days and for
            // HolidayOne. A zero passes because 0 % 10 is 0. A single value such as 15 makes the
            // whole interval count as not on ten-minute marks, even if the other fifteen are 0,
            // 10, 20 and so on.
            if (interval.Sunday.Start.Seconds % 10 == 0 &&
               interval.Sunday.Stop.Seconds % 10 == 0 &&
               interval.Monday.Start.Seconds % 10 == 0 &&
               interval.Monday.Stop.Seconds % 10 == 0 &&
               interval.Tuesday.Start.Seconds % 10 == 0 &&
               interval.Tuesday.Stop.Seconds % 10 == 0 &&
               interval.Wednesday.Start.Seconds % 10 == 0 &&
               interval.Wednesday.Stop.Seconds % 10 == 0 &&
               interval.Thursday.Start.Seconds % 10 == 0 &&
               interval.Thursday.Stop.Seconds % 10 == 0 &&
               interval.Friday.Start.Seconds % 10 == 0 &&
               interval.Friday.Stop.Seconds % 10 == 0 &&
               interval.Saturday.Start.Seconds % 10 == 0 &&
               interval.Saturday.Stop.Seconds % 10 == 0 &&
               interval.HolidayOne.Start.Seconds % 10 == 0 &&
               interval.HolidayOne.Stop.Seconds % 10 == 0)
                return false;

            return ten;
        }

        /// <summary>
        /// Checks if a time schedule is already in the system.
        /// </summary>
        /// <param name="timeSchedule">OpenSolrovia time schedule.</param>
        /// <param name="objectCache">OpenSolrovia site configuration cache.</param>
        /// <param name="globalTimeSchedule">Global time schedule logical Id.</param>
        /// <returns>True if time schedule is new, otherwise false.</returns>
        private static bool isNewTimeSchedule(SolroviaOpenTimeSchedule timeSchedule, IObjectCache objectCache, ref int globalTimeSchedule)
        {
            // This holds whether the current cached schedule matched, not whether the schedule is
            // new; the method returns its negation.
            bool newTimeSchedule = false;

            // Only the time schedule lookup is searched. With an empty lookup the loop never runs,
            // so the method returns true and leaves globalTimeSchedule unchanged.
            var timeSchedules = objectCache.GetAlveVikLookup(OpenAlveVikType.OpenTimeSchedule);

            OpenTimeScheduleInterval localInterval1 = timeSchedule.TimeScheduleCollection[0];
            OpenTimeScheduleInterval localInterval2 = timeSchedule.TimeScheduleCollection[1];
            OpenTimeScheduleInterval localInterval3 = timeSchedule.TimeScheduleCollection[2];
            OpenTimeScheduleInterval globalInterval1;
            OpenTimeScheduleInterval globalInterval2;
            OpenTimeScheduleInterval globalInterval3;

            // OfType skips lookup entries that are not SolroviaOpenTimeSchedule, and only
            // schedules with the same hardware type as the new one are compared.
            foreach (SolroviaOpenTimeSchedule ts in timeSchedules.Values.OfType<SolroviaOpenTimeSchedule>().Where(t => t.TimeScheduleHardwareType == timeSchedule.TimeScheduleHardwareType))
            {
                globalInterval1 = ts.TimeScheduleCollection[0];
                globalInterval2 = ts.TimeScheduleCollection[1];
                globalInterval3 = ts.TimeScheduleCollection[2];

                // A match needs equal Increments and all 48 start and stop values equal, interval
                // by interval in the same order. Names and TimeScheduleType are not compared, so a
                // schedule with another name but identical times is reused.
                newTimeSchedule = ts.Increments ==  timeSchedule.Increments &&
                            globalInterval1.Sunday.Start == localInterval1.Sunday.Start &&
                            globalInterval1.Sunday.Stop == localInterval1.Sunday.Stop &&
                            globalInterval1.Monday.Start == localInterval1.Monday.Start &&
                            globalInterval1.Monday.Stop == localInterval1.Monday.Stop &&
                            globalInterval1.Tuesday.Start == localInterval1.Tuesday.Start &&
                            globalInterval1.Tuesday.Stop == localInterval1.Tuesday.Stop &&
                            globalInterval1.Wednesday.Start == localInterval1.Wednesday.Start &&
                            globalInterval1.Wednesday.Stop == localInterval1.Wednesday.Stop &&
                            globalInterval1.Thursday.Start == localInterval1.Thursday.Start &&
                            globalInterval1.Thursday.Stop == localInterval1.Thursday.Stop &&
                            globalInterval1.Friday.Start == localInterval1.Friday.Start &&
                            globalInterval1.Friday.Stop == localInterval1.Friday.Stop &&
                            globalInterval1.Saturday.Start == localInterval1.Saturday.Start &&
                            globalInterval1.Saturday.Stop == localInterval1.Saturday.Stop &&
                            globalInterval1.HolidayOne.Start == localInterval1.HolidayOne.Start &&
                            globalInterval1.HolidayOne.Stop == localInterval1.HolidayOne.Stop &&
                            globalInterval2.Sunday.Start == localInterval2.Sunday.Start &&
                            globalInterval2.Sunday.Stop == localInterval2.Sunday.Stop &&
                            globalInterval2.Monday.Start == localInterval2.Monday.Start &&
                            globalInterval2.Monday.Stop == localInterval2.Monday.Stop &&
                            globalInterval2.Tuesday.Start == localInterval2.Tuesday.Start &&
                            globalInterval2.Tuesday.Stop == localInterval2.Tuesday.Stop &&
                            globalInterval2.Wednesday.Start == localInterval2.Wednesday.Start &&
                            globalInterval2.Wednesday.Stop == localInterval2.Wednesday.Stop &&
                            globalInterval2.Thursday.Start == localInterval2.Thursday.Start &&
                            globalInterval2.Thursday.Stop == localInterval2.Thursday.Stop &&
                            globalInterval2.Friday.Start == localInterval2.Friday.Start &&
                            globalInterval2.Friday.Stop == localInterval2.Friday.Stop &&
                            globalInterval2.Saturday.Start == localInterval2.Saturday.Start &&
                            globalInterval2.Saturday.Stop == localInterval2.Saturday.Stop &&
                            globalInterval2.HolidayOne.Start == localInterval2.HolidayOne.Start &&
                            globalInterval2.HolidayOne.Stop == localInterval2.HolidayOne.Stop &&
                            globalInterval3.Sunday.Start == localInterval3.Sunday.Start &&
                            globalInterval3.Sunday.Stop == localInterval3.Sunday.Stop &&
                            globalInterval3.Monday.Start == localInterval3.Monday.Start &&
                            globalInterval3.Monday.Stop == localInterval3.Monday.Stop &&
                            globalInterval3.Tuesday.Start == localInterval3.Tuesday.Start &&
                            globalInterval3.Tuesday.Stop == localInterval3.Tuesday.Stop &&
                            globalInterval3.Wednesday.Start == localInterval3.Wednesday.Start &&
                            globalInterval3.Wednesday.Stop == localInterval3.Wednesday.Stop &&
                            globalInterval3.Thursday.Start == localInterval3.Thursday.Start &&
                            globalInterval3.Thursday.Stop == localInterval3.Thursday.Stop &&
                            globalInterval3.Friday.Start == localInterval3.Friday.Start &&
                            globalInterval3.Friday.Stop == localInterval3.Friday.Stop &&
                            globalInterval3.Saturday.Start == localInterval3.Saturday.Start &&
                            globalInterval3.Saturday.Stop == localInterval3.Saturday.Stop &&
                            globalInterval3.HolidayOne.Start == localInterval3.HolidayOne.Start &&
                            globalInterval3.HolidayOne.Stop == localInterval3.HolidayOne.Stop;

                if (newTimeSchedule)
                {
                    // The first match in the lookup's enumeration order wins, and its LogicalId
                    // becomes the Id that macro conditions are pointed at.
                    globalTimeSchedule = ts.LogicalId;
                    break;
                }
            }

            // This is true only when the loop finished without finding a match.
            return !newTimeSchedule;
        }

        /// <summary>
        /// Updates the macros that uses this time schedule in a condition rule.
        /// 
        /// Solrovia 1000 uses logical Id for macro's time schedule condition rule, but OpenSOLROVIA uses object Id.
        /// Conversion is needed.
        /// </summary>
        /// <param name="localTimeSchedule">Solrovia 1000 time schedule logical Id.</param>
        /// <param name="objectCache">OpenSolrovia site configuration cache.</param>
        /// <param name="globalTimeSchedule">OpenSolrovia time schedule object Id.</param>
        private static void updateMacros(int localTimeSchedule, IObjectCache objectCache, int globalTimeSchedule)
        {
            // Every macro in the cache is scanned, not only those linked to this block. The
            // foreach casts each value to Macro, so an entry of another type in this lookup throws
            // InvalidCastException.
            IDictionary<int, AlveVik> macros = objectCache.GetAlveVikLookup(OpenAlveVikType.Macro);

            foreach (Macro macro in macros.Values)
            {
                MacroRuleCollection macroRules = macro.Rules;
                // Conditions are picked by AlveVikType and then cast. A condition with that
                // type that is not a TimeScheduleCondition makes the Cast throw while enumerating.
                IEnumerable<TimeScheduleCondition> timeScheduleConditions = macroRules.Conditions.Where(m => m.AlveVikType == OpenAlveVikType.OpenTimeSchedule).Cast<TimeScheduleCondition>();

                foreach (TimeScheduleCondition condition in timeScheduleConditions)
                {
                    // All three tests matter. ObjectId is read as a binary logical Id only while
                    // GlobalTimeSchedule is false, so a condition remapped by an earlier call is
                    // skipped. Example: block 1 maps to global 3; without the flag test, a later
                    // call for block 3 would remap that condition again.
                    if (condition.TimeScheduleIdSpecified && !condition.GlobalTimeSchedule && condition.ObjectId == localTimeSchedule)
                    {
                        // This starts true and is cleared when a reader condition in the same
                        // macro has an Order equal to this condition's AreaCondition.
                        bool localTimeSchedule1 = true;

                        // Need to check if any reader is using the same order also, because reader time schedule are stored on reader object.
                        IEnumerable<ReaderCondition> readerConditions = macroRules.Conditions.Where(m => m.AlveVikType == OpenAlveVikType.Area).Cast<ReaderCondition>();

                        // Like the time schedule query, this casts every Area condition to
                        // ReaderCondition while enumerating and throws if one is another type. The
                        // query is re-run for each matching time schedule condition.
                        foreach (ReaderCondition reader in readerConditions)
                        {
                            // Example: with AreaCondition 2, a reader with Order 2 leaves the
                            // condition holding the binary Id; with no reader of Order 2, the
                            // condition is remapped.
                            if (reader.Order == condition.AreaCondition)
                            {
                                localTimeSchedule1 = false;
                                break;
                            }
                        }

                        if (localTimeSchedule1)
                        {
                            // Example: with block Id 2 and globalTimeSchedule 7, a condition with
                            // ObjectId 2 becomes ObjectId 7. The flag set next marks it as
                            // translated, so the test above skips it on later calls.
                            condition.ObjectId = globalTimeSchedule;
                            condition.GlobalTimeSchedule = true;
                        }
                    }
                }
            }
        }
    }
}
