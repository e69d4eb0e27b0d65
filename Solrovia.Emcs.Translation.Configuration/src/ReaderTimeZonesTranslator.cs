/*
 * Converts reader time-zone blocks to and from open time schedules. Each block holds two or three
 * time zones, and each zone has start and stop times for every weekday and three holidays.
 * ToOpenSolrovia decodes a block with setTimeSchedule and asks isNewTimeSchedule whether an
 * identical schedule is already in the object cache. If none is, it stores a new schedule with the
 * next logical id and an unused name; either way it then rewrites references to the block's local
 * id in cached readers, elevators and macros to that global id. ToPelnoZo reads each schedule the
 * site's readers use and encodes it with getBinaryData, numbering blocks from 1. Five-minute
 * blocks pair with Reader7000 schedules holding two zones, and ten-minute blocks pair with
 * Reader6000 schedules that also carry a third zone.
 */
namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.Emcs.Translation.Zendenex.Configuration;
    using Solrovia.ResourceManagement;

    /// <summary>
    /// Translates between open solrovia time schedule and solrovia 105X reader time zones.
    /// </summary>
    public sealed class ReaderTimeZonesTranslator : IConfigurationTranslator<Solrovia.Emcs.Translation.Zendenex.Configuration.ObjectBase>
    {
        #region Private Members

        /// <summary>
        /// Configuration reader to be used
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderTimeZonesTranslator"/> class.
        /// </summary>
        public ReaderTimeZonesTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }
        #endregion Constructors

        #region ToOpenSolrovia

        /// <summary>
        /// Translates to open solrovia.
        /// </summary>
        /// <param name="configuration">The solrovia configuration.</param>
        /// <param name="objectCache">The object cache.</param>
        public void ToOpenSolrovia(Solrovia.Emcs.Translation.Zendenex.Configuration.ObjectBase configuration, IObjectCache objectCache)
        {
            // The cast throws InvalidCastException for any other ObjectBase type, so only reader
            // time-zone blocks may be routed to this method.
            Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderTimeZones readerSchedule = (Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderTimeZones)configuration;

            // Check to see if the binary information is used
            if (!CommonUtilities.IsUsed(readerSchedule.GetBinaryData()))
            {
                // An unused block produces no schedule and leaves every reader, elevator and macro
                // reference to its id untouched.
                return;
            }

            // The zero never reaches the update calls below. isNewTimeSchedule sets this to the
            // matching cached id whenever it returns false, and the new-schedule branch overwrites
            // it with the new logical id.
            int globalTimeSchedule = 0;
            SolroviaOpenTimeSchedule timeSchedule = new SolroviaOpenTimeSchedule();
            // Decoding must come before the cache comparison, because isNewTimeSchedule compares
            // the decoded increments and zone times, not the binary block.
            ReaderTimeZonesTranslator.setTimeSchedule(timeSchedule, readerSchedule);

            // The method returns true when no cached schedule of the same hardware type has the
            // same increments and zone times. On a match it returns false and fills
            // globalTimeSchedule with the cached schedule's logical id, so the block is folded
            // into that schedule rather than duplicated.
            if (ReaderTimeZonesTranslator.isNewTimeSchedule(timeSchedule, objectCache, ref globalTimeSchedule))
            {
                // The else branch covers an empty lookup, which has no largest key, and starts
                // numbering at 1. Otherwise the next id is one past the largest key, so gaps are
                // not reused: keys 1, 3 and 7 give 8.
                if (objectCache.GetAlveVikLookup(Solrovia.Messaging.OpenAlveVikType.OpenTimeSchedule).Any())
                {
                    timeSchedule.LogicalId = objectCache.GetAlveVikLookup(Solrovia.Messaging.OpenAlveVikType.OpenTimeSchedule).Keys.Max() + 1;
                }
                else
                {
                    timeSchedule.LogicalId = 1;
                }

                // Recording the new id here makes the reference rewrites below point at the
                // schedule about to be stored.
                globalTimeSchedule = timeSchedule.LogicalId;

                /* Open Solrovia name is composed from the time schedule logical id.
                 * The logical id is incremented to find an unused name. */
                var timeSchedules = objectCache.GetAlveVikLookup(Solrovia.Messaging.OpenAlveVikType.OpenTimeSchedule).Values.Select(t => t.ObjectName.ToUpper(CultureInfo.CurrentCulture));
                // The name is derived from the logical id but may end up with a higher number, and
                // the logical id is not changed to match it.
                var timeScheduleString = string.Empty;
                var increment = 0;
                // The first pass uses the logical id itself, because increment is bumped only
                // after formatting. Both sides are upper-cased in the current culture, so the
                // check ignores case. For example, logical id 8 with names for 8 and 9 already
                // taken yields a name built from 10, while the logical id stays 8.
                do
                {
                    timeScheduleString = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("ReaderTimeZonesTranslator_TimeSchedule"), timeSchedule.LogicalId + increment);
                    increment++;
                }
                while (timeSchedules.Contains(timeScheduleString.ToUpper(CultureInfo.CurrentCulture)));

                timeSchedule.ObjectName = timeScheduleString;

                // Only newly created schedules are stored; a matched block reuses the cached
                // schedule and adds nothing to the cache.
                objectCache.StoreAlveVik(timeSchedule);
            }

            // These rewrites run for both new and matched schedules. They map the block's own Id,
            // its local number, to the global logical id in every cached reader, elevator and
            // macro. Each rewrite touches only references not yet marked global, so calls made for
            // later blocks cannot remap them a second time.
            ReaderTimeZonesTranslator.updateReaders(readerSchedule.Id, objectCache, globalTimeSchedule);
            ReaderTimeZonesTranslator.updateElevators(readerSchedule.Id, objectCache, globalTimeSchedule);
            ReaderTimeZonesTranslator.updateMacros(readerSchedule.Id, objectCache, globalTimeSchedule);
        }

        #endregion ToOpenSolrovia

        #region ToPelnoZo

        /// <summary>
        /// Translates to the zendenex reader schedule.
        /// </summary>
        /// <param name="configuration">The open solrovia configuration.</param>
        /// <returns>Solrovia 105X configuration.</returns>
        public ICollection<Solrovia.Emcs.Translation.Zendenex.Configuration.ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            // The as cast yields null both for a null argument and for a non-Site object, so
            // either case throws ArgumentNullException.
            Site site = configuration as Site;

            if (site == null)
            {
                throw new ArgumentNullException("configuration");
            }

            // A translator built with a null reader can still handle ToOpenSolrovia, but this
            // direction needs the reader, so it fails here.
            if (this.configurationReader == null)
            {
                throw new Solrovia.Exceptions.SolroviaException("configurationReader is null");
            }

            // Holds the ids of the time schedules referenced by readers of this site number. The
            // order of this list decides the block numbers produced below.
            IList<long> readerTimeSchedules = CommonUtilities.TimeSchedulesUsedByReaders(site.SiteNumber, this.configurationReader);
            List<Solrovia.Emcs.Translation.Zendenex.Configuration.ObjectBase> collection = new List<Solrovia.Emcs.Translation.Zendenex.Configuration.ObjectBase>();

            for (int timeSchedule = 0; timeSchedule < readerTimeSchedules.Count; timeSchedule++)
            {
                // Each id returned for the site is expected to read back as a
                // SolroviaOpenTimeSchedule. Any other type makes this cast throw
                // InvalidCastException.
                SolroviaOpenTimeSchedule readerTimeSchedule = (SolroviaOpenTimeSchedule)this.configurationReader.ReadConfigurationData(readerTimeSchedules[timeSchedule]);
                // Blocks are numbered by position starting at 1, not by the schedule's own logical
                // id: ids 12 and 40 become blocks 1 and 2.
                Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderTimeZones configurationObject = getBinaryData(readerTimeSchedule, timeSchedule + 1);
                collection.Add(configurationObject);
            }

            // An empty id list gives an empty read-only collection rather than null, and the
            // wrapper rejects adding to or removing from the result.
            return new ReadOnlyCollection<Solrovia.Emcs.Translation.Zendenex.Configuration.ObjectBase>(collection);
        }

        #endregion ToPelnoZo

        #region Private Helpers

        /// <summary>
        /// Converts the open solrovia schedule information to solrovia readers timezone binary format.
        /// </summary>
        /// <param name="timeSchedule">The open time schedule.</param>
        /// <returns>The solrovia readers time zone in binary format.</returns>
        private static Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderTimeZones getBinaryData(SolroviaOpenTimeSchedule timeSchedule, int logicalId)
        {
            // Encodes one open schedule into a reader time-zone block, the reverse of
            // setTimeSchedule. Binary zones 1, 2 and, for ten-minute blocks, 3 are written from
            // collection entries 0, 1 and 2. The logicalId argument becomes the block's number.
            Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderTimeZones binaryBlock = new Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderTimeZones(logicalId);
            // Only Reader7000 hardware selects five-minute increments. Reader6000 and any other
            // hardware type get ten-minute increments, and that choice decides below whether a
            // third zone is written.
            binaryBlock.Increments = timeSchedule.TimeScheduleHardwareType == TimeScheduleHardwareType.Reader7000 ? ReaderTimeZoneIncrement.FiveMinuteIncrements : ReaderTimeZoneIncrement.TenMinuteIncrements;


            // Binary zone numbers start at 1 while TimeScheduleCollection starts at 0, so zone 1
            // takes entry 0. Each zone receives twenty values: a start and an end for the seven
            // weekdays and for the three holidays.
            int timeZone = 1;
            var openTimeZone = timeSchedule.TimeScheduleCollection[0];
            binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Sunday, openTimeZone.Sunday.Start);
            binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Sunday, openTimeZone.Sunday.Stop);
            binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Monday, openTimeZone.Monday.Start);
            binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Monday, openTimeZone.Monday.Stop);
            binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Tuesday, openTimeZone.Tuesday.Start);
            binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Tuesday, openTimeZone.Tuesday.Stop);
            binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Wednesday, openTimeZone.Wednesday.Start);
            binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Wednesday, openTimeZone.Wednesday.Stop);
            binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Thursday, openTimeZone.Thursday.Start);
            binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Thursday, openTimeZone.Thursday.Stop);
            binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Friday, openTimeZone.Friday.Start);
            binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Friday, openTimeZone.Friday.Stop);
            binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Saturday, openTimeZone.Saturday.Start);
            binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Saturday, openTimeZone.Saturday.Stop);
            binaryBlock.SetStartHolidayShift(timeZone, Holiday.HolidayOne, openTimeZone.HolidayOne.Start);
            binaryBlock.SetEndHolidayShift(timeZone, Holiday.HolidayOne, openTimeZone.HolidayOne.Stop);
            binaryBlock.SetStartHolidayShift(timeZone, Holiday.HolidayTwo, openTimeZone.HolidayTwo.Start);
            binaryBlock.SetEndHolidayShift(timeZone, Holiday.HolidayTwo, openTimeZone.HolidayTwo.Stop);
            binaryBlock.SetStartHolidayShift(timeZone, Holiday.HolidayThree, openTimeZone.HolidayThree.Start);
            binaryBlock.SetEndHolidayShift(timeZone, Holiday.HolidayThree, openTimeZone.HolidayThree.Stop);

            // Zone 2 is written for both increment settings, so entry 1 must exist in every
            // schedule passed in.
            timeZone = 2;
            var timezoneB = timeSchedule.TimeScheduleCollection[1];
            binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Sunday, timezoneB.Sunday.Start);
            binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Sunday, timezoneB.Sunday.Stop);
            binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Monday, timezoneB.Monday.Start);
            binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Monday, timezoneB.Monday.Stop);
            binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Tuesday, timezoneB.Tuesday.Start);
            binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Tuesday, timezoneB.Tuesday.Stop);
            binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Wednesday, timezoneB.Wednesday.Start);
            binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Wednesday, timezoneB.Wednesday.Stop);
            binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Thursday, timezoneB.Thursday.Start);
            binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Thursday, timezoneB.Thursday.Stop);
            binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Friday, timezoneB.Friday.Start);
            binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Friday, timezoneB.Friday.Stop);
            binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Saturday, timezoneB.Saturday.Start);
            binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Saturday, timezoneB.Saturday.Stop);
            binaryBlock.SetStartHolidayShift(timeZone, Holiday.HolidayOne, timezoneB.HolidayOne.Start);
            binaryBlock.SetEndHolidayShift(timeZone, Holiday.HolidayOne, timezoneB.HolidayOne.Stop);
            binaryBlock.SetStartHolidayShift(timeZone, Holiday.HolidayTwo, timezoneB.HolidayTwo.Start);
            binaryBlock.SetEndHolidayShift(timeZone, Holiday.HolidayTwo, timezoneB.HolidayTwo.Stop);
            binaryBlock.SetStartHolidayShift(timeZone, Holiday.HolidayThree, timezoneB.HolidayThree.Start);
            binaryBlock.SetEndHolidayShift(timeZone, Holiday.HolidayThree, timezoneB.HolidayThree.Stop);

            // A third zone is written only for ten-minute blocks. Five-minute blocks leave zone 3
            // unwritten and never read entry 2 of the collection here.
            timeZone = 3;
            if (binaryBlock.Increments == ReaderTimeZoneIncrement.TenMinuteIncrements)
            {
                var timeZoneC = timeSchedule.TimeScheduleCollection[2];
                binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Sunday, timeZoneC.Sunday.Start);
                binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Sunday, timeZoneC.Sunday.Stop);
                binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Monday, timeZoneC.Monday.Start);
                binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Monday, timeZoneC.Monday.Stop);
                binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Tuesday, timeZoneC.Tuesday.Start);
                binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Tuesday, timeZoneC.Tuesday.Stop);
                binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Wednesday, timeZoneC.Wednesday.Start);
                binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Wednesday, timeZoneC.Wednesday.Stop);
                binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Thursday, timeZoneC.Thursday.Start);
                binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Thursday, timeZoneC.Thursday.Stop);
                binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Friday, timeZoneC.Friday.Start);
                binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Friday, timeZoneC.Friday.Stop);
                binaryBlock.SetStartDayshift(timeZone, DayOfWeek.Saturday, timeZoneC.Saturday.Start);
                binaryBlock.SetEndDayshift(timeZone, DayOfWeek.Saturday, timeZoneC.Saturday.Stop);
                binaryBlock.SetStartHolidayShift(timeZone, Holiday.HolidayOne, timeZoneC.HolidayOne.Start);
                binaryBlock.SetEndHolidayShift(timeZone, Holiday.HolidayOne, timeZoneC.HolidayOne.Stop);
                binaryBlock.SetStartHolidayShift(timeZone, Holiday.HolidayTwo, timeZoneC.HolidayTwo.Start);
                binaryBlock.SetEndHolidayShift(timeZone, Holiday.HolidayTwo, timeZoneC.HolidayTwo.Stop);
                binaryBlock.SetStartHolidayShift(timeZone, Holiday.HolidayThree, timeZoneC.HolidayThree.Start);
                binaryBlock.SetEndHolidayShift(timeZone, Holiday.HolidayThree, timeZoneC.HolidayThree.Stop);
            }

            return binaryBlock;
        }

        /// <summary>
        /// Sets the time schedule.
        /// </summary>
        /// <param name="timeSchedule">The time schedule.</param>
        /// <param name="binaryBlock">The binary block.</param>
        private static void setTimeSchedule(SolroviaOpenTimeSchedule timeSchedule, Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderTimeZones binaryBlock)
        {
            // Decodes a block into the given schedule in place, filling its existing zone entries
            // without adding any. The three settings form a chain, each read from the one before,
            // so their order matters. A five-minute block gives FiveMinuteIncrements, then
            // FiveMinute, then Reader7000; any other increment gives TenMinuteLogic, TenMinute and
            // Reader6000.
            timeSchedule.Increments = binaryBlock.Increments == ReaderTimeZoneIncrement.FiveMinuteIncrements ? IncrementalStep.FiveMinuteIncrements : IncrementalStep.TenMinuteLogic;
            timeSchedule.TimeScheduleType = timeSchedule.Increments == IncrementalStep.TenMinuteLogic ? OpenTimeScheduleType.TenMinute : OpenTimeScheduleType.FiveMinute;
            timeSchedule.TimeScheduleHardwareType = timeSchedule.TimeScheduleType == OpenTimeScheduleType.FiveMinute ? TimeScheduleHardwareType.Reader7000 : TimeScheduleHardwareType.Reader6000;

            // Zone 1 of the block fills collection entry 0. The getters mirror the setters used in
            // getBinaryData, so a round trip keeps the same zone numbering and the same twenty
            // values per zone.
            int timeZone = 1;
            var openTimeZone = timeSchedule.TimeScheduleCollection[0];

            openTimeZone.Sunday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Sunday);
            openTimeZone.Sunday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Sunday);
            openTimeZone.Monday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Monday);
            openTimeZone.Monday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Monday);
            openTimeZone.Tuesday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Tuesday);
            openTimeZone.Tuesday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Tuesday);
            openTimeZone.Wednesday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Wednesday);
            openTimeZone.Wednesday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Wednesday);
            openTimeZone.Thursday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Thursday);
            openTimeZone.Thursday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Thursday);
            openTimeZone.Friday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Friday);
            openTimeZone.Friday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Friday);
            openTimeZone.Saturday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Saturday);
            openTimeZone.Saturday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Saturday);
            openTimeZone.HolidayOne.Start = binaryBlock.GetStartHolidayShift(timeZone, Holiday.HolidayOne);
            openTimeZone.HolidayOne.Stop = binaryBlock.GetEndHolidayShift(timeZone, Holiday.HolidayOne);
            openTimeZone.HolidayTwo.Start = binaryBlock.GetStartHolidayShift(timeZone, Holiday.HolidayTwo);
            openTimeZone.HolidayTwo.Stop = binaryBlock.GetEndHolidayShift(timeZone, Holiday.HolidayTwo);
            openTimeZone.HolidayThree.Start = binaryBlock.GetStartHolidayShift(timeZone, Holiday.HolidayThree);
            openTimeZone.HolidayThree.Stop = binaryBlock.GetEndHolidayShift(timeZone, Holiday.HolidayThree);

            // Zone 2 is copied for both increment settings, so entry 1 must already exist in the
            // schedule.
            timeZone = 2;
            var timeZoneB = timeSchedule.TimeScheduleCollection[1];

            timeZoneB.Sunday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Sunday);
            timeZoneB.Sunday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Sunday);
            timeZoneB.Monday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Monday);
            timeZoneB.Monday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Monday);
            timeZoneB.Tuesday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Tuesday);
            timeZoneB.Tuesday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Tuesday);
            timeZoneB.Wednesday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Wednesday);
            timeZoneB.Wednesday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Wednesday);
            timeZoneB.Thursday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Thursday);
            timeZoneB.Thursday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Thursday);
            timeZoneB.Friday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Friday);
            timeZoneB.Friday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Friday);
            timeZoneB.Saturday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Saturday);
            timeZoneB.Saturday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Saturday);
            timeZoneB.HolidayOne.Start = binaryBlock.GetStartHolidayShift(timeZone, Holiday.HolidayOne);
            timeZoneB.HolidayOne.Stop = binaryBlock.GetEndHolidayShift(timeZone, Holiday.HolidayOne);
            timeZoneB.HolidayTwo.Start = binaryBlock.GetStartHolidayShift(timeZone, Holiday.HolidayTwo);
            timeZoneB.HolidayTwo.Stop = binaryBlock.GetEndHolidayShift(timeZone, Holiday.HolidayTwo);
            timeZoneB.HolidayThree.Start = binaryBlock.GetStartHolidayShift(timeZone, Holiday.HolidayThree);
            timeZoneB.HolidayThree.Stop = binaryBlock.GetEndHolidayShift(timeZone, Holiday.HolidayThree);

            // Only ten-minute blocks carry a third zone. For five-minute blocks entry 2 keeps
            // whatever values a new schedule starts with. isNewTimeSchedule compares entry 2 only
            // for Reader6000 schedules, so those values never affect matching.
            if (binaryBlock.Increments == ReaderTimeZoneIncrement.TenMinuteIncrements)
            {
                timeZone = 3;
                var timeZoneC = timeSchedule.TimeScheduleCollection[2];

                timeZoneC.Sunday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Sunday);
                timeZoneC.Sunday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Sunday);
                timeZoneC.Monday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Monday);
                timeZoneC.Monday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Monday);
                timeZoneC.Tuesday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Tuesday);
                timeZoneC.Tuesday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Tuesday);
                timeZoneC.Wednesday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Wednesday);
                timeZoneC.Wednesday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Wednesday);
                timeZoneC.Thursday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Thursday);
                timeZoneC.Thursday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Thursday);
                timeZoneC.Friday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Friday);
                timeZoneC.Friday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Friday);
                timeZoneC.Saturday.Start = binaryBlock.GetStartDayshift(timeZone, DayOfWeek.Saturday);
                timeZoneC.Saturday.Stop = binaryBlock.GetEndDayshift(timeZone, DayOfWeek.Saturday);
                timeZoneC.HolidayOne.Start = binaryBlock.GetStartHolidayShift(timeZone, Holiday.HolidayOne);
                timeZoneC.HolidayOne.Stop = binaryBlock.GetEndHolidayShift(timeZone, Holiday.HolidayOne);
                timeZoneC.HolidayTwo.Start = binaryBlock.GetStartHolidayShift(timeZone, Holiday.HolidayTwo);
                timeZoneC.HolidayTwo.Stop = binaryBlock.GetEndHolidayShift(timeZone, Holiday.HolidayTwo);
                timeZoneC.HolidayThree.Start = binaryBlock.GetStartHolidayShift(timeZone, Holiday.HolidayThree);
                timeZoneC.HolidayThree.Stop = binaryBlock.GetEndHolidayShift(timeZone, Holiday.HolidayThree);
            }
        }

        /// <summary>
        /// Determines whether [is new time schedule] [the specified time schedule].
        /// </summary>
        /// <param name="timeSchedule">The solrovia time schedule to be compared.</param>
        /// <param name="objectCache">The object cache.</param>
        /// <param name="globalTimeSchedule">The resultant logical id corresponding to the matching time schedule, when one exists.</param>
        /// <returns>
        ///   <c>true</c> if [is new time schedule] [the specified time schedule]; otherwise, <c>false</c>.
        /// </returns>
        private static bool isNewTimeSchedule(SolroviaOpenTimeSchedule timeSchedule, IObjectCache objectCache, ref int globalTimeSchedule)
        {
            // The flag is true while the cached schedule under test matches, and the method
            // returns its negation. It starts false, so an empty cache, or one with no schedule of
            // this hardware type, makes the method return true.
            bool isNewTimeSchedule = false;
            var cachedTimeSchedules = objectCache.GetAlveVikLookup(Solrovia.Messaging.OpenAlveVikType.OpenTimeSchedule);

            // Entry 2 is read for every schedule, even a five-minute one, so the collection must
            // hold at least three entries. It is compared only for Reader6000 schedules.
            var timeScheduleA = timeSchedule.TimeScheduleCollection[0];
            var timeScheduleB = timeSchedule.TimeScheduleCollection[1];
            var timeScheduleC = timeSchedule.TimeScheduleCollection[2];

            // OfType skips lookup values of other types, and the filter keeps only schedules with
            // the same hardware type, so a Reader7000 schedule never matches a Reader6000 one even
            // with equal times. Names and logical ids play no part in matching.
            foreach (var cachedTimeSchedule in cachedTimeSchedules.Values.OfType<SolroviaOpenTimeSchedule>().Where(t => t.TimeScheduleHardwareType == timeSchedule.TimeScheduleHardwareType))
            {
                var cachedTimeScheduleA = cachedTimeSchedule.TimeScheduleCollection[0];
                var cachedTimeScheduleB = cachedTimeSchedule.TimeScheduleCollection[1];
                // A match needs equal increments and equality of all forty start and stop values
                // of zones 1 and 2. Each zone contributes seven weekdays and three holidays, each
                // with a start and a stop. The && chain stops at the first difference.
                isNewTimeSchedule = cachedTimeSchedule.Increments == timeSchedule.Increments &&
                        cachedTimeScheduleA.Sunday.Start == timeScheduleA.Sunday.Start &&
                        cachedTimeScheduleA.Sunday.Stop == timeScheduleA.Sunday.Stop &&
                        cachedTimeScheduleA.Monday.Start == timeScheduleA.Monday.Start &&
                        cachedTimeScheduleA.Monday.Stop == timeScheduleA.Monday.Stop &&
                        cachedTimeScheduleA.Tuesday.Start == timeScheduleA.Tuesday.Start &&
                        cachedTimeScheduleA.Tuesday.Stop == timeScheduleA.Tuesday.Stop &&
                        cachedTimeScheduleA.Wednesday.Start == timeScheduleA.Wednesday.Start &&
                        cachedTimeScheduleA.Wednesday.Stop == timeScheduleA.Wednesday.Stop &&
                        cachedTimeScheduleA.Thursday.Start == timeScheduleA.Thursday.Start &&
                        cachedTimeScheduleA.Thursday.Stop == timeScheduleA.Thursday.Stop &&
                        cachedTimeScheduleA.Friday.Start == timeScheduleA.Friday.Start &&
                        cachedTimeScheduleA.Friday.Stop == timeScheduleA.Friday.Stop &&
                        cachedTimeScheduleA.Saturday.Start == timeScheduleA.Saturday.Start &&
                        cachedTimeScheduleA.Saturday.Stop == timeScheduleA.Saturday.Stop &&
                        cachedTimeScheduleA.HolidayOne.Start == timeScheduleA.HolidayOne.Start &&
                        cachedTimeScheduleA.HolidayOne.Stop == timeScheduleA.HolidayOne.Stop &&
                        cachedTimeScheduleA.HolidayTwo.Start == timeScheduleA.HolidayTwo.Start &&
                        cachedTimeScheduleA.HolidayTwo.Stop == timeScheduleA.HolidayTwo.Stop &&
                        cachedTimeScheduleA.HolidayThree.Start == timeScheduleA.HolidayThree.Start &&
                        cachedTimeScheduleA.HolidayThree.Stop == timeScheduleA.HolidayThree.Stop &&

                        cachedTimeScheduleB.Sunday.Start == timeScheduleB.Sunday.Start &&
                        cachedTimeScheduleB.Sunday.Stop == timeScheduleB.Sunday.Stop &&
                        cachedTimeScheduleB.Monday.Start == timeScheduleB.Monday.Start &&
                        cachedTimeScheduleB.Monday.Stop == timeScheduleB.Monday.Stop &&
                        cachedTimeScheduleB.Tuesday.Start == timeScheduleB.Tuesday.Start &&
                        cachedTimeScheduleB.Tuesday.Stop == timeScheduleB.Tuesday.Stop &&
                        cachedTimeScheduleB.Wednesday.Start == timeScheduleB.Wednesday.Start &&
                        cachedTimeScheduleB.Wednesday.Stop == timeScheduleB.Wednesday.Stop &&
                        cachedTimeScheduleB.Thursday.Start == timeScheduleB.Thursday.Start &&
                        cachedTimeScheduleB.Thursday.Stop == timeScheduleB.Thursday.Stop &&
                        cachedTimeScheduleB.Friday.Start == timeScheduleB.Friday.Start &&
                        cachedTimeScheduleB.Friday.Stop == timeScheduleB.Friday.Stop &&
                        cachedTimeScheduleB.Saturday.Start == timeScheduleB.Saturday.Start &&
                        cachedTimeScheduleB.Saturday.Stop == timeScheduleB.Saturday.Stop &&
                        cachedTimeScheduleB.HolidayOne.Start == timeScheduleB.HolidayOne.Start &&
                        cachedTimeScheduleB.HolidayOne.Stop == timeScheduleB.HolidayOne.Stop &&
                        cachedTimeScheduleB.HolidayTwo.Start == timeScheduleB.HolidayTwo.Start &&
                        cachedTimeScheduleB.HolidayTwo.Stop == timeScheduleB.HolidayTwo.Stop &&
                        cachedTimeScheduleB.HolidayThree.Start == timeScheduleB.HolidayThree.Start &&
                        cachedTimeScheduleB.HolidayThree.Stop == timeScheduleB.HolidayThree.Stop;

                // Because of the hardware filter, the cached type equals the new schedule's type
                // here. For Reader6000 pairs the third zone must match as well, and its result
                // replaces the flag.
                if (isNewTimeSchedule && cachedTimeSchedule.TimeScheduleHardwareType == TimeScheduleHardwareType.Reader6000)
                {
                    var mappedTimeSchedule = cachedTimeSchedule.TimeScheduleCollection[2];
                    isNewTimeSchedule = mappedTimeSchedule.Sunday.Start == timeScheduleC.Sunday.Start &&
                        mappedTimeSchedule.Sunday.Stop == timeScheduleC.Sunday.Stop &&
                        mappedTimeSchedule.Monday.Start == timeScheduleC.Monday.Start &&
                        mappedTimeSchedule.Monday.Stop == timeScheduleC.Monday.Stop &&
                        mappedTimeSchedule.Tuesday.Start == timeScheduleC.Tuesday.Start &&
                        mappedTimeSchedule.Tuesday.Stop == timeScheduleC.Tuesday.Stop &&
                        mappedTimeSchedule.Wednesday.Start == timeScheduleC.Wednesday.Start &&
                        mappedTimeSchedule.Wednesday.Stop == timeScheduleC.Wednesday.Stop &&
                        mappedTimeSchedule.Thursday.Start == timeScheduleC.Thursday.Start &&
                        mappedTimeSchedule.Thursday.Stop == timeScheduleC.Thursday.Stop &&
                        mappedTimeSchedule.Friday.Start == timeScheduleC.Friday.Start &&
                        mappedTimeSchedule.Friday.Stop == timeScheduleC.Friday.Stop &&
                        mappedTimeSchedule.Saturday.Start == timeScheduleC.Saturday.Start &&
                        mappedTimeSchedule.Saturday.Stop == timeScheduleC.Saturday.Stop &&
                        mappedTimeSchedule.HolidayOne.Start == timeScheduleC.HolidayOne.Start &&
                        mappedTimeSchedule.HolidayOne.Stop == timeScheduleC.HolidayOne.Stop &&
                        mappedTimeSchedule.HolidayTwo.Start == timeScheduleC.HolidayTwo.Start &&
                        mappedTimeSchedule.HolidayTwo.Stop == timeScheduleC.HolidayTwo.Stop &&
                        mappedTimeSchedule.HolidayThree.Start == timeScheduleC.HolidayThree.Start &&
                        mappedTimeSchedule.HolidayThree.Stop == timeScheduleC.HolidayThree.Stop;
                }

                if (isNewTimeSchedule)
                {
                    // The first match in the lookup's enumeration order supplies the global id,
                    // and the search stops without looking at later identical schedules.
                    globalTimeSchedule = cachedTimeSchedule.LogicalId;
                    break;
                }
            }

            // True means no match was found, and the caller then creates and stores a new
            // schedule.
            return !isNewTimeSchedule;
        }

        /// <summary>
        /// Updates all of the readers with time zones affected by the time schedule, to use the global time schedule.
        /// </summary>
        /// <param name="localTimeSchedule">The current time schedule id.</param>
        /// <param name="objectCache">The object cache.</param>
        /// <param name="globalTimeSchedule">The target time schedule.</param>
        private static void updateReaders(int localTimeSchedule, IObjectCache objectCache, int globalTimeSchedule)
        {
            // The foreach casts each value to LegacyReader, so any other type in the Reader lookup
            // throws InvalidCastException. Each reader's five references are checked and rewritten
            // independently of one another.
            var readers = objectCache.GetAlveVikLookup(Solrovia.Messaging.OpenAlveVikType.Reader);

            foreach (LegacyReader reader in readers.Values)
            {
                // A reference is rewritten only while it is still local and equals the block's
                // local id, and its global flag is set at the same time. For example, if block 2
                // maps to global 5, a later call for block 5 leaves this reference alone because
                // the flag is already set.
                if (reader.GlobalCardProcessFacilityCodeOnlyTimeSchedule == false && reader.CardProcessFacilityCodeOnlyTimeSchedule == localTimeSchedule)
                {
                    reader.CardProcessFacilityCodeOnlyTimeSchedule = globalTimeSchedule;
                    reader.GlobalCardProcessFacilityCodeOnlyTimeSchedule = true;
                }

                if (reader.GlobalKeypadPinTimeScheduleTimeSchedule == false && reader.KeypadPinTimeSchedule == localTimeSchedule)
                {
                    reader.KeypadPinTimeSchedule = globalTimeSchedule;
                    reader.GlobalKeypadPinTimeScheduleTimeSchedule = true;
                }

                // The three door references are read and written through reader.Door, but their
                // global flags are kept on the reader itself.
                if (reader.GlobalAlarmInhibitTimeScheduleTimeSchedule == false && reader.Door.AlarmInhibitTimeSchedule == localTimeSchedule)
                {
                    reader.Door.AlarmInhibitTimeSchedule = globalTimeSchedule;
                    reader.GlobalAlarmInhibitTimeScheduleTimeSchedule = true;
                }

                if (reader.GlobalLockDoorTimeScheduleTimeSchedule == false && reader.Door.LockDoorTimeSchedule == localTimeSchedule)
                {
                    reader.Door.LockDoorTimeSchedule = globalTimeSchedule;
                    reader.GlobalLockDoorTimeScheduleTimeSchedule = true;
                }

                if (reader.GlobalUnlockDoorTimeScheduleTimeSchedule == false && reader.Door.UnlockDoorTimeSchedule == localTimeSchedule)
                {
                    reader.Door.UnlockDoorTimeSchedule = globalTimeSchedule;
                    reader.GlobalUnlockDoorTimeScheduleTimeSchedule = true;
                }
            }
        }

        /// <summary>
        /// Updates all of the elevators with time zones affected by the time schedule, to use the global time schedule.
        /// </summary>
        /// <param name="localTimeSchedule">The local time schedule.</param>
        /// <param name="objectCache">The object cache.</param>
        /// <param name="globalTimeSchedule">The global time schedule.</param>
        private static void updateElevators(int localTimeSchedule, IObjectCache objectCache, int globalTimeSchedule)
        {
            // Elevators follow the same rule as readers, with a single time-zone reference and
            // flag per elevator. The foreach cast to Elevator throws for any other value type in
            // the lookup.
            var elevators = objectCache.GetAlveVikLookup(Solrovia.Messaging.OpenAlveVikType.Elevator);

            foreach (Elevator elevator in elevators.Values)
            {
                if (elevator.GlobalTimeZone == false && elevator.TimeZone == localTimeSchedule)
                {
                    elevator.TimeZone = globalTimeSchedule;
                    elevator.GlobalTimeZone = true;
                }
            }
        }

        /// <summary>
        /// Updates all of the macros with time zones affected by the time schedule, to use the global time schedule.
        /// </summary>
        /// <param name="localTimeSchedule">The local time schedule.</param>
        /// <param name="objectCache">The object cache.</param>
        /// <param name="globalTimeSchedule">The global time schedule.</param>
        private static void updateMacros(int localTimeSchedule, IObjectCache objectCache, int globalTimeSchedule)
        {
            // Only time-schedule conditions tied to a reader condition are remapped. A schedule
            // condition is tied to a reader condition when its AreaCondition equals that reader
            // condition's Order. Schedule conditions with no such reader condition keep their
            // local id.
            var macros = objectCache.GetAlveVikLookup(Solrovia.Messaging.OpenAlveVikType.Macro);

            // The Cast in the inner query throws InvalidCastException if a condition typed as
            // OpenTimeSchedule is not a TimeScheduleCondition. Macros with no reader conditions
            // are skipped entirely.
            foreach (Macro macro in macros.Values)
            {
                var macroRules = macro.Rules;

                // Iterate through rules that use a reader
                foreach (var conditionScheduleRules in macroRules.Conditions.Where(m => m.AlveVikType == Solrovia.Messaging.OpenAlveVikType.Reader))
                {
                     // Find any time schedules conditions...
                    foreach (TimeScheduleCondition condition in macroRules.Conditions.Where(m => m.AlveVikType == Solrovia.Messaging.OpenAlveVikType.OpenTimeSchedule).Cast<TimeScheduleCondition>())
                    {
                        // The condition must also have its id flagged as specified, still be
                        // local, and equal the local id. With several reader conditions the inner
                        // loop revisits the same schedule conditions, but the global flag set on
                        // the first rewrite makes later visits skip them.
                        if (condition.TimeScheduleIdSpecified && conditionScheduleRules.Order == condition.AreaCondition && condition.GlobalTimeSchedule == false && condition.ObjectId == localTimeSchedule)
                        {
                            condition.ObjectId = globalTimeSchedule;
                            condition.GlobalTimeSchedule = true;
                        }
                    }
                }
            }
        }
        #endregion Private Helpers
    }
}
