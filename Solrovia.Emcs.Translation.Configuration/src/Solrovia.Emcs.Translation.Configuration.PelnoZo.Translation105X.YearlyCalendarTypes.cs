/*
 * Translates yearly holiday calendars between the panel's binary block of per-month day bitmaps
 * and cached calendar objects, which hold three holiday types as comma-separated "day/month"
 * strings. Inbound, ToOpenSolrovia fills the one cached calendar flagged NewCalendar from the
 * block. It then drops that calendar, keeps it as a shared calendar, or compares it with the
 * calendar the controller already references, and writes the chosen logical id into the
 * controller's ReaderCalendar. Outbound, ToPelnoZo loads the site controller's reader calendar, or
 * an empty one, and encodes holiday types two and three month by month. The interfaces and flags
 * enum below define the reader, cache and translator contract this class uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

using Solrovia.ApplicationServer.Common.TimeScheduling;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Exceptions;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// Stateless apart from the injected reader, which only ToPelnoZo uses; ToOpenSolrovia works
    /// entirely through the cache it is given.
    /// </summary>
    public sealed class YearlyCalendarTypesTranslator
        : IConfigurationTranslator<Solrovia.Emcs.Translation.Zendenex.Configuration.ObjectBase>
    {
        /// <summary>
        /// May be null; ToPelnoZo checks it before use and throws SolroviaException if it is null.
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;

        public YearlyCalendarTypesTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        public void ToOpenSolrovia(Solrovia.Emcs.Translation.Zendenex.Configuration.ObjectBase configuration, IObjectCache objectCache)
        {
            // The remote address's object id is used as the controller's logical id; a
            // non-Controller result becomes null through the as cast and fails later on the first
            // member access.
            Controller pc = objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, OpenAlveVikType.Controller) as Controller;
            Solrovia.Emcs.Translation.Zendenex.Configuration.YearlyCalendarTypes binaryConfiguration = (Solrovia.Emcs.Translation.Zendenex.Configuration.YearlyCalendarTypes)configuration;
            // Exactly one cached calendar must carry NewCalendar, or Single throws; the cast also
            // throws if the lookup holds any other object type.
            SolroviaCalendar solroviaCalendar = objectCache.GetAlveVikLookup(OpenAlveVikType.YearlyCalendar).Values.Cast<SolroviaCalendar>().Where(c => c.NewCalendar).Single();
            // Stays 0 when the calendar ends up with no recurring dates, which clears the
            // controller's ReaderCalendar below.
            int globalCalendar = 0;

            // Must run before the emptiness test, because it moves dates from the block into types
            // two and three and removes them from type one.
            setCalendar(solroviaCalendar, binaryConfiguration);

            if (string.IsNullOrEmpty(solroviaCalendar.RecurringHolidayOne) && string.IsNullOrEmpty(solroviaCalendar.RecurringHolidayTwo) && string.IsNullOrEmpty(solroviaCalendar.RecurringHolidayThree))
            {
                objectCache.GetAlveVikLookup(OpenAlveVikType.YearlyCalendar).Remove(solroviaCalendar.LogicalId);
            }
            else
            {
                // Zero means the controller has no reader calendar yet.
                if (pc.ReaderCalendar == 0)
                {
                    // On a match, isNewCalendar has already set globalCalendar to the matching
                    // calendar's id, so the controller reuses it and the duplicate is removed.
                    if (isNewCalendar(solroviaCalendar, objectCache, ref globalCalendar))
                    {
                        globalCalendar = solroviaCalendar.LogicalId;
                        objectCache.StoreAlveVik(solroviaCalendar);
                    }
                    else
                    {
                        objectCache.GetAlveVikLookup(OpenAlveVikType.YearlyCalendar).Remove(solroviaCalendar.LogicalId);
                    }
                }
                else
                {
                    // isSameCalendar always sets globalCalendar to the existing reader calendar's
                    // id, so the controller keeps that calendar; a difference only sets
                    // DownloadReaderCalendar.
                    if (!isSameCalendar(solroviaCalendar, pc.ReaderCalendar, objectCache, ref globalCalendar))
                    {
                        pc.DownloadReaderCalendar = true;
                    }

                    objectCache.GetAlveVikLookup(OpenAlveVikType.YearlyCalendar).Remove(solroviaCalendar.LogicalId);
                }
            }

            pc.ReaderCalendar = globalCalendar;
        }

        public ICollection<Solrovia.Emcs.Translation.Zendenex.Configuration.ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            Site site = configuration as Site;
            // Any argument that is not a Site, including null, is reported as
            // ArgumentNullException.
            if (site == null)
                throw new ArgumentNullException("configuration");
            if (configurationReader == null)
                throw new SolroviaException("configurationReader is null");

            DataTable dtController = configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Controller);
            // Only the first controller row of the site is used; an empty table makes Rows[0]
            // throw, and the Id column must hold a long for the unboxing cast.
            Controller controller = (Controller)configurationReader.ReadConfigurationData((long)dtController.Rows[0]["Id"]);

            // A ReaderCalendar of 0 yields an empty SolroviaCalendar, so the block is built with
            // no holidays set.
            SolroviaCalendar calendar = controller.ReaderCalendar > 0
                ? (SolroviaCalendar)configurationReader.ReadConfigurationData(controller.ReaderCalendar)
                : new SolroviaCalendar();
            Solrovia.Emcs.Translation.Zendenex.Configuration.YearlyCalendarTypes calendarBlock = getBinaryData(calendar);

            List<Solrovia.Emcs.Translation.Zendenex.Configuration.ObjectBase> calendars = new List<Solrovia.Emcs.Translation.Zendenex.Configuration.ObjectBase>();
            calendars.Add(calendarBlock);
            return new ReadOnlyCollection<Solrovia.Emcs.Translation.Zendenex.Configuration.ObjectBase>(calendars);
        }

        private static Solrovia.Emcs.Translation.Zendenex.Configuration.YearlyCalendarTypes getBinaryData(SolroviaCalendar calendar)
        {
            Solrovia.Emcs.Translation.Zendenex.Configuration.YearlyCalendarTypes binaryBlock = new Solrovia.Emcs.Translation.Zendenex.Configuration.YearlyCalendarTypes();

            // Missing lists are passed as null rather than as an empty array.
            string[] dates = String.IsNullOrEmpty(calendar.HolidayTwo) ? null : calendar.HolidayTwo.Split(',');
            string[] recurringDates = String.IsNullOrEmpty(calendar.RecurringHolidayTwo) ? null : calendar.RecurringHolidayTwo.Split(',');

            for (int month = 1; month <= 12; month++)
            {
                // Always 31 bits, whatever the month's length; setCalendar reads bit d as day d +
                // 1.
                BitArray days = new BitArray(31);
                CommonUtilities.HolidaysForMonth(days, dates, recurringDates, month);

                // Only holiday types two and three are written to the block; type one is never
                // encoded here.
                binaryBlock.SetHolidayTwo(month, days);
            }

            dates = String.IsNullOrEmpty(calendar.HolidayThree) ? null : calendar.HolidayThree.Split(',');
            recurringDates = String.IsNullOrEmpty(calendar.RecurringHolidayThree) ? null : calendar.RecurringHolidayThree.Split(',');

            for (int month = 1; month <= 12; month++)
            {
                BitArray days = new BitArray(31);
                CommonUtilities.HolidaysForMonth(days, dates, recurringDates, month);

                binaryBlock.SetHolidayThree(month, days);
            }

            return binaryBlock;
        }

        private static void setCalendar(SolroviaCalendar calendar, Solrovia.Emcs.Translation.Zendenex.Configuration.YearlyCalendarTypes binaryBlock)
        {
            // With no type-one dates, the block is not read and types two and three keep their
            // current values.
            if (String.IsNullOrEmpty(calendar.RecurringHolidayOne))
                return;

            // Type-one dates that also appear in the block are removed below. For example, with
            // "1/1,25/12" in type one and bit 24 of month 12 set for type two, type two gets
            // "25/12" and type one becomes "1/1".
            List<string> existingDates = calendar.RecurringHolidayOne.Split(',').ToList();
            StringBuilder holidayTwoString = new StringBuilder();
            StringBuilder holidayThreeString = new StringBuilder();

            for(int month = 1; month <= 12; month++)
            {
                BitArray holidays = binaryBlock.GetHolidayTwo(month);
                for (int day = 0; day < holidays.Count; day++)
                {
                    if (holidays.Get(day))
                    {
                        // Day and month are written without padding, so removal only matches
                        // type-one entries written as "5/3", not "05/03".
                        string holiday = String.Format(CultureInfo.InvariantCulture, "{0}/{1}", day + 1, month);
                        holidayTwoString.AppendFormat("{0},", holiday);
                        // List.Remove drops only the first equal entry, so a date listed twice in
                        // type one leaves one copy.
                        existingDates.Remove(holiday);
                    }
                }

                holidays = binaryBlock.GetHolidayThree(month);
                for (int day = 0; day < holidays.Count; day++)
                {
                    if (holidays.Get(day))
                    {
                        string holiday = String.Format(CultureInfo.InvariantCulture, "{0}/{1}", day + 1, month);
                        holidayThreeString.AppendFormat("{0},", holiday);
                        existingDates.Remove(holiday);
                    }
                }
            }

            calendar.RecurringHolidayOne = String.Join(",", existingDates.ToArray());
            calendar.RecurringHolidayTwo = holidayTwoString.ToString();
            // Each date was appended with a trailing comma, so only that final comma is stripped.
            calendar.RecurringHolidayTwo = removeLastComma(calendar.RecurringHolidayTwo);
            calendar.RecurringHolidayThree = holidayThreeString.ToString();
            calendar.RecurringHolidayThree = removeLastComma(calendar.RecurringHolidayThree);
        }

        private static bool isNewCalendar(SolroviaCalendar calendar, IObjectCache objectCache, ref int globalCalendar)
        {
            bool sameCalendar = false;
            IDictionary<int, AlveVik> solroviaCalendars = objectCache.GetAlveVikLookup(OpenAlveVikType.YearlyCalendar);
            // The foreach casts every value to SolroviaCalendar and throws on any other type.
            foreach (SolroviaCalendar pc in solroviaCalendars.Values)
            {
                if (pc.LogicalId == calendar.LogicalId)
                    continue;

                // Ordinal string comparison, so the same dates in a different order, such as
                // "1/1,2/1" and "2/1,1/1", do not match.
                sameCalendar = pc.RecurringHolidayOne == calendar.RecurringHolidayOne &&
                               pc.RecurringHolidayTwo == calendar.RecurringHolidayTwo &&
                               pc.RecurringHolidayThree == calendar.RecurringHolidayThree;

                if (sameCalendar)
                {
                    globalCalendar = pc.LogicalId;
                    break;
                }
            }

            // True when no other cached calendar has identical strings; globalCalendar is left
            // untouched in that case.
            return !sameCalendar;
        }

        private static bool isSameCalendar(SolroviaCalendar calendar, long id, IObjectCache objectCache, ref int globalCalendar)
        {
            bool sameCalendar = true;
            // Matches by logical id, the value the controller stores; exactly one cached calendar
            // must carry it, or Single throws.
            SolroviaCalendar pc = (SolroviaCalendar)objectCache.GetAlveVikLookup(OpenAlveVikType.YearlyCalendar).Values.Cast<SolroviaCalendar>().Where(c => c.LogicalId == id).Single();

            string[] recurringDatesOne = String.IsNullOrEmpty(calendar.RecurringHolidayOne) ? null : calendar.RecurringHolidayOne.Split(',');
            string[] recurringDatesTwo = String.IsNullOrEmpty(calendar.RecurringHolidayTwo) ? null : calendar.RecurringHolidayTwo.Split(',');
            string[] recurringDatesThree = String.IsNullOrEmpty(calendar.RecurringHolidayThree) ? null : calendar.RecurringHolidayThree.Split(',');

            // Checks stop at the first holiday type that differs.
            sameCalendar = sameDates(recurringDatesOne, pc.HolidayOne, pc.RecurringHolidayOne);
            if(sameCalendar) sameCalendar = sameDates(recurringDatesTwo, pc.HolidayTwo, pc.RecurringHolidayTwo);
            if(sameCalendar) sameCalendar = sameDates(recurringDatesThree, pc.HolidayThree, pc.RecurringHolidayThree);

            // Set whether or not the dates match, so the caller always falls back to the existing
            // calendar.
            globalCalendar = pc.LogicalId;

            return sameCalendar;
        }

        private static string removeLastComma(string str)
        {
            if (!String.IsNullOrEmpty(str))
            {
                // Callers pass strings with a trailing comma, so only the comma is removed:
                // "5/3,6/3," becomes "5/3,6/3". A non-empty string with no comma gives -1 here,
                // and Remove throws.
                int removeLastComma = str.LastIndexOf(',');
                str = str.Remove(removeLastComma);
            }

            return str;
        }

        private static bool sameDates(string[] newHoliday, string oldHoliday, string oldRecurringHoliday)
        {
            bool sameCalendar = true;

            // A null new list counts as the same even when the old calendar has dates of that
            // type.
            if (newHoliday != null)
            {
                for(int month = 1; month <= 12; month++)
                {
                    BitArray holidayBit = new BitArray(31);

                    // The old side merges fixed and recurring dates into one bitmap.
                    string[] dates = String.IsNullOrEmpty(oldHoliday) ? null : oldHoliday.Split(',');
                    string[] recurringDates = String.IsNullOrEmpty(oldRecurringHoliday) ? null : oldRecurringHoliday.Split(',');

                    CommonUtilities.HolidaysForMonth(holidayBit, dates, recurringDates, month);

                    BitArray holidayBitTwo = new BitArray(31);
                    // The new side uses recurring dates only, because the block carries no fixed
                    // dates.
                    CommonUtilities.HolidaysForMonth(holidayBitTwo, null, newHoliday, month);

                    for (int d = 0; d < 31; d++)
                    {
                        if (holidayBit[d] != holidayBitTwo[d])
                        {
                            sameCalendar = false;
                            // Exits only the day loop; the remaining months are still built, but
                            // the result stays false.
                            break;
                        }
                    }
                }
            }

            return sameCalendar;
        }
    }

    /// <summary>
    /// ToPelnoZo relies on GetAlveVikCollectionNodeContentDetail returning a table with an Id
    /// column, and on ReadConfigurationData(long) returning the matching object.
    /// </summary>
    public interface IConfigurationDataReader
    {
        IObjectCache Cache { get; }
        int GetNextLogicalIdForAlveVik(long siteId, OpenAlveVikType objType);

        ICollection<LogicalAddress> GetItemAddresses(long currentSiteId, OpenAlveVikType objectType);
        ICollection<LogicalAddress> GetItemAddresses(OpenAlveVikType objectType);
        object ReadBasicData(LogicalAddress objectAddress, string dataIdentifier);
        AlveVik ReadConfigurationData(LogicalAddress objectAddress);
        AlveVik ReadConfigurationData(long objectId);
        AlveVikGeneric ReadOpenConfigurationData(LogicalAddress objectAddress);
        DataTable GetAlveVikCollectionNodeContentDetail(long siteNumber, OpenAlveVikType objectType);
        ICollection<Area> GetAllAreas(long siteNumber);
        ICollection<AlveVik> GetAlveViksOfOneSiteAllDetails(long siteNumber, OpenAlveVikType objectType);
        DataTable GetControllerKeypadLanguage(long siteId);
        DataTable GetControllerConnectionTablesBySiteNo(long siteNo);
        ICollection<string> GetControllerSecurityInfo(long controllerId);
        TimeSchedule GetTimeSchedule(long scheduleId);
        Stream GetFileContent(string fileName);
        DataTable GetDeviceElevatorLevelsOfOneSite(long siteId, long elevatorId);
        DataTable GetAllCardProfiles { get; }
        DataTable GetAllAlveViksInSystem(OpenAlveVikType alveVikType);
        T GetCommonProperties<T>(long siteNumber) where T : AlveVik, new();
        DataTable GetModemString { get; }
        ICollection<UserGroup> GetUserGroups();
        DataTable GetUsersOfOneSite(long siteId);
        DataTable GetOpenMacrosOfOneSite(long siteId);
        string GetDigitalReceiverTemplateXml(int id);        
        int GetPrimary8003CommunicationConnection();
    }

    /// <summary>
    /// Produces a reader bound to one remote address.
    /// </summary>
    public interface IConfigurationReaderFactory
    {
        IConfigurationDataReader CreateCacheConfigurationReader(LogicalAddress remoteAddress);
    }

    // Interface to panel object Configuration translators
    public interface IConfigurationTranslator<T>
    {
        /// <summary>
        /// Writes panel configuration into the cache; implementations may add, change or remove
        /// cached objects.
        /// </summary>
        void ToOpenSolrovia(T configuration, IObjectCache objectCache);

        /// <summary>
        /// Builds panel blocks from a configuration object; this calendar translator always returns
        /// exactly one block.
        /// </summary>
        ICollection<T> ToPelnoZo(AlveVik configuration);
    }

    public interface IObjectCache
    {
        LogicalAddress RemoteAddress { get; }
        UnsupportedAlveViks UntranslatedConfiguration { get; set; }
        IDictionary<long, int> DeviceInputCounter { get; }
        IDictionary<long, int> DeviceOutputCounter { get; }
        IDictionary<long, int> DeviceCameraCounter { get; }
        IDictionary<long, int> DevicePulseCounter { get; }
        IDictionary<string, int> InovonicsInputCounter { get; } 

        byte[] GetBytes();
        byte[] GetBytesForObjectArray(bool removeOthersFromDevices);
        /// <summary>
        /// Keyed by logical id; the calendar translator removes entries directly from the returned
        /// dictionary to discard calendars.
        /// </summary>
        IDictionary<int, AlveVik> GetAlveVikLookup(OpenAlveVikType alveVikType);
        ICollection<LogicalAddress> GetLogicalAddressesLookup(OpenAlveVikType alveVikType);
        DataTable GetAlveVikCollectionNodeContentDetail(OpenAlveVikType alveVikType, bool includeAllIODevices);
        int GetNextLogicalIdForAlveVik(long siteId, OpenAlveVikType objType);
        int GetNextLogicalIdForSolroviaAlarmUser(long siteId, bool isTemporaryUser);
        IDictionary<int, AlveVik> GetAlveVikLookupFromCacheOnly(OpenAlveVikType alveVikType, AlveVik po, int logicalId);
        AlveVik GetAlveVik(int logicalId, OpenAlveVikType alveVikType);
        AlveVik GetAlveVikFromCacheOnly(int logicalId, OpenAlveVikType alveVikType, AlveVik po);
        ICollection<AlveVik> GetAllAlveViksFromCache();
        void StoreAlveVik(AlveVik cacheObject);
        AlveVikGeneric GetAlveVikGeneric(int logicalId, OpenAlveVikType alveVikType);
        IDictionary<int, AlveVik> GetAlveVikGenericLookup(OpenAlveVikType alveVikType);
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Named to be consistent with GetAlveVikLookup(...)")]
        IDictionary<int, TimeSchedule> GetTimeScheduleLookup();
        TimeSchedule GetTimeSchedule(int scheduleId);
        void StoreTimeSchedule(TimeSchedule schedule);
        ICollection<AlveVik> GetAlveVikOfAnotherSite(long siteNumber, OpenAlveVikType alveVikType);
    }

    /// <summary>
    /// Values are distinct powers of two, so several kinds can be combined in one value, and None
    /// (0) means no flag is set.
    /// </summary>
    [Flags]
    public enum UnsupportedAlveViks
    {
        None = 0,
        Unknown = 1,
        Solrovia1030 = 2,
        SolroviaWitness = 4,
        Solrovia1074 = 8,
        IrisPanel = 16,
        ChubbIO = 32,
        CameraController = 64
    }
}
