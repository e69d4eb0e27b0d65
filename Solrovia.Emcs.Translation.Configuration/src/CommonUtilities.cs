namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.Emcs.Translation.Zendenex.Configuration;
    using Solrovia.Emcs.Translation.Utils;
    using Solrovia.Messaging;

    /// <summary>
    /// Class has some methods to help with common translation.
    /// </summary>
    public sealed class CommonUtilities
    {
        /// <summary>
        /// Prevents a default instance of the <see cref="CommonUtilities"/> class from being created.
        /// </summary>
        private CommonUtilities()
        {
        }

        /// <summary>
        /// Counts the bits set.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>number of bits set as int</returns>
        public static int CountBitsSet(int value)
        {
            // Walks all 32 bit positions, so a negative value counts its sign bit too; for example
            // -1 gives 32 and 0x0A gives 2.
            int count = 0;
            int y = 1;
            for (int x = 0; x < 32; ++x)
            {
                if ((y & value) != 0)
                {
                    count++;
                }

                y <<= 1;
            }

            return count;
        }

        /// <summary>
        /// Convert bitmask to list of string items.
        /// </summary>
        /// <param name="selectedItems">The selected items, encoded into bits.</param>
        /// <param name="type">The type of enum involved.</param>
        /// <returns>
        /// a comma separated list of selected items
        /// </returns>
        public static string ConvertToStringFormat(int selectedItems, Type type)
        {
            // Only enum members with exactly one bit set are listed, so combined or zero-valued
            // members never appear even when their bits are selected.
            var b = new StringBuilder();

            foreach (Enum val in Enum.GetValues(type))
            {
                int item = Convert.ToInt32(val, CultureInfo.InvariantCulture);

                // Skips zero and multi-bit members; a member equal to 3 would otherwise be listed
                // whenever bit 0 or bit 1 was set.
                if (CountBitsSet(item) == 1)
                {
                    if ((selectedItems & item) != 0)
                    {
                        b.Append(val.ToString());
                        b.Append(',');
                    }
                }
            }

            // When nothing matches the result is an empty string, not null.
            string s = b.ToString();
            if (!string.IsNullOrEmpty(s))
            {
                // remove last comma
                s = s.Remove(s.LastIndexOf(','));
            }

            return s;
        }

        /// <summary>
        /// Convert bitmask to list of string items.
        /// </summary>
        /// <param name="array">The array, input bits.</param>
        /// <param name="numberOfItems">The number of items.</param>
        /// <returns>a comma separated list of selected items</returns>
        public static string ConvertToStringFormat(BitArray array, int numberOfItems)
        {
            // Positions are reported 1-based: bits 0 and 2 set with numberOfItems 4 give "1,3".
            var b = new StringBuilder();

            // Reads only the first numberOfItems bits; a larger count than the array length makes
            // Get throw.
            for (int i = 1; i <= numberOfItems; ++i)
            {
                if (array.Get(i - 1)) 
                {
                    b.Append(i);
                    b.Append(',');
                }
            }

            string s = b.ToString();
            if (!string.IsNullOrEmpty(s))
            {
                // remove last comma
                s = s.Remove(s.LastIndexOf(','));
            }

            return s;
        }

        /// <summary>
        /// Is structure used in binary.
        /// </summary>
        /// <param name="data">The data, structure.</param>
        /// <returns><see langword="true"/> if something set, else <see langword="false"/>.</returns>
        public static bool IsUsed(byte[] data)
        {
            // An all-zero block counts as unused, and so does an empty array.
            bool used = false;
            for (int i = 0; i < data.Length; ++i)
            {
                if (data[i] != 0) 
                {
                    used = true;
                    break;
                }
            }

            return used;
        }

        /// <summary>
        /// Gets read only collection of configuration for access readers in a site(node)
        /// </summary>
        /// <param name="configurationReader">The configuration reader. (solrovia 105x configuration from database)</param>
        /// <param name="siteNumber">Node Number</param>
        /// <returns><see cref="IList{LegacyReader}"/></returns>
        public static IList<LegacyReader> ListOfReaders(IConfigurationDataReader configurationReader, long siteNumber)
        {
            // Each reader row costs a separate ReadConfigurationData call; the result is
            // read-only, so callers cannot add readers to it.
            List<LegacyReader> readers = new List<LegacyReader>();

            var readerTable = configurationReader.GetAlveVikCollectionNodeContentDetail(siteNumber, OpenAlveVikType.Reader);
            foreach (System.Data.DataRow row in readerTable.Rows)
            {
                LegacyReader reader = (LegacyReader)configurationReader.ReadConfigurationData((long)row["Id"]); 

                // populate to list
                readers.Add(reader);
            }

            // create read only list.
            var readOnlyReaders = new System.Collections.ObjectModel.ReadOnlyCollection<LegacyReader>(readers);

            return readOnlyReaders;
        }

        /// <summary>
        /// Makes a list of card profiles used by access readers. (empty ones filtered out)
        /// </summary>
        /// <param name="siteNumber">The site number.</param>
        /// <param name="configurationReader">The configuration reader. (solrovia 105x configuration from database)</param>
        /// <returns><see cref="IList{Int64}"/> list of card profile ids.</returns>
        public static IList<long> CardProfilesUsedByReaders(long siteNumber, IConfigurationDataReader configurationReader)
        {
            // Keyed by logical id, so the result comes back in ascending logical-id order with
            // each profile only once.
            var cardProfilesUsed = new SortedDictionary<int, long>();
            
            var readerTable = configurationReader.GetAlveVikCollectionNodeContentDetail(siteNumber, OpenAlveVikType.Reader);
            // Profile ids with no matching row in this table are dropped by addToList rather than
            // reported.
            var globalCardProfileInfo = configurationReader.GetAllCardProfiles;
            foreach (System.Data.DataRow row in readerTable.Rows)
            {
                LegacyReader reader = (LegacyReader)configurationReader.ReadConfigurationData((long)row["Id"]); 

                // A profile value of 0 means no profile is set, so it is never looked up.
                if (reader.CardProfile1 != 0) addToList(cardProfilesUsed, reader.CardProfile1, globalCardProfileInfo);

                // 1074s have more card profiles that just one.
                if (reader.Model == Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderModelType.Reader1074)
                {
                    if (reader.CardProfile2 != 0) addToList(cardProfilesUsed, reader.CardProfile2, globalCardProfileInfo);
                    if (reader.CardProfile3 != 0) addToList(cardProfilesUsed, reader.CardProfile3, globalCardProfileInfo);
                    if (reader.CardProfile4 != 0) addToList(cardProfilesUsed, reader.CardProfile4, globalCardProfileInfo);
                    if (reader.CardProfile5 != 0) addToList(cardProfilesUsed, reader.CardProfile5, globalCardProfileInfo);
                }
            }

            return new System.Collections.ObjectModel.ReadOnlyCollection<long>(cardProfilesUsed.Values.ToList());
        }

        /// <summary>
        /// Makes a list of card profiles used by access readers. (empty ones filtered out)
        /// </summary>
        /// <param name="configurationReader">The configuration reader. (solrovia 105x configuration from database)</param>
        /// <param name="listOfReaders">The list of readers.</param>
        /// <returns><see cref="IList{Int64}"/> list of card profile ids.</returns>
        public static IList<long> CardProfilesUsedByReaders(IConfigurationDataReader configurationReader, ICollection<LegacyReader> listOfReaders)
        {
            // Same rules as the overload above, but it uses readers already loaded, which saves a
            // database read per reader.
            var cardProfilesUsed = new SortedDictionary<int, long>();
            
            var globalCardProfileInfo = configurationReader.GetAllCardProfiles;
            foreach (LegacyReader reader in listOfReaders)
            {
                if (reader.CardProfile1 != 0) addToList(cardProfilesUsed, reader.CardProfile1, globalCardProfileInfo);

                // 1074s have more card profiles that just one.
                if (reader.Model == Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderModelType.Reader1074)
                {
                    if (reader.CardProfile2 != 0) addToList(cardProfilesUsed, reader.CardProfile2, globalCardProfileInfo);
                    if (reader.CardProfile3 != 0) addToList(cardProfilesUsed, reader.CardProfile3, globalCardProfileInfo);
                    if (reader.CardProfile4 != 0) addToList(cardProfilesUsed, reader.CardProfile4, globalCardProfileInfo);
                    if (reader.CardProfile5 != 0) addToList(cardProfilesUsed, reader.CardProfile5, globalCardProfileInfo);
                }
            }

            return new System.Collections.ObjectModel.ReadOnlyCollection<long>(cardProfilesUsed.Values.ToList());
        }

        /// <summary>
        /// Finds the time schedules used by alarm macros at a made level.
        /// </summary>
        /// <param name="siteNumber">The site number at which to search the macros.</param>
        /// <param name="configurationReader">The configuration reader. (solrovia 105x configuration from database)</param>
        /// <returns>a collection of Time schedules used by the macros at the site)</returns>
        public static IList<long> TimeSchedulesUsedByAlarmMacros(long siteNumber, IConfigurationDataReader configurationReader)
        {
            // Keyed by logical id so schedules shared by several macros appear only once, in
            // ascending logical-id order.
            var timeSchedules = new SortedDictionary<int, long>();
            
            var macroTable = configurationReader.GetAlveVikCollectionNodeContentDetail(siteNumber, OpenAlveVikType.Macro);
            var globalTimeScheduleInfo = configurationReader.GetAllAlveViksInSystem(OpenAlveVikType.TimeSchedule);
            foreach (System.Data.DataRow row in macroTable.Rows)
            {
                var macro = (Macro)configurationReader.ReadConfigurationData((long)row["Id"]);

                var macroConditions = macro.Rules;
                for (int i = 0; i < macroConditions.Conditions.Count; ++i)
                {
                    MacroConditionRule condition = macroConditions.Conditions[i];
                    if (condition.AlveVikType == OpenAlveVikType.TimeSchedule)
                    {
                        // The cast relies on every condition tagged with the TimeSchedule object
                        // type being a TimeScheduleCondition; any other type throws
                        // InvalidCastException.
                        var timeScheduleCondition = (TimeScheduleCondition)condition;
                        // Only conditions with no area condition count here; the ones with an area
                        // condition are picked up by TimeSchedulesUsedByReaders instead.
                        if (timeScheduleCondition.TimeScheduleIdSpecified && timeScheduleCondition.AreaCondition == 0)
                        {
                            addToList(timeSchedules, timeScheduleCondition.ObjectId, globalTimeScheduleInfo);
                        }
                    }
                }
            }

            return new System.Collections.ObjectModel.ReadOnlyCollection<long>(timeSchedules.Values.ToList());
        }

        /// <summary>
        /// Finds the time schedules used by readers and by a conditional rule, at a made level.
        /// </summary>
        /// <param name="siteNumber">The site number at which to search the macros.</param>
        /// <param name="configurationReader">The configuration reader. (solrovia 105x configuration from database)</param>
        /// <returns>a collection of Time schedules used by the macros at the site)</returns>
        public static IList<long> TimeSchedulesUsedByReaders(long siteNumber, IConfigurationDataReader configurationReader)
        {
            var timeSchedules = new SortedDictionary<int, long>();
            var readerTable = configurationReader.GetAlveVikCollectionNodeContentDetail(siteNumber, OpenAlveVikType.Reader);
            var globalTimeScheduleInfo = configurationReader.GetAllAlveViksInSystem(OpenAlveVikType.TimeSchedule);
            foreach (System.Data.DataRow row in readerTable.Rows)
            {
                var reader = (LegacyReader)configurationReader.ReadConfigurationData((long)row["Id"]);
                // Replaces the reader's Door with a fresh read, so the door schedules below always
                // come from the database.
                reader.Door = (Door)configurationReader.ReadConfigurationData(reader.DoorId);

                // used in door
                if (reader.Door.AlarmInhibitTimeSchedule != 0) addToList(timeSchedules, reader.Door.AlarmInhibitTimeSchedule, globalTimeScheduleInfo);
                if (reader.Door.LockDoorTimeSchedule != 0) addToList(timeSchedules, reader.Door.LockDoorTimeSchedule, globalTimeScheduleInfo);
                if (reader.Door.UnlockDoorTimeSchedule != 0) addToList(timeSchedules, reader.Door.UnlockDoorTimeSchedule, globalTimeScheduleInfo);

                // pin code
                if (reader.KeypadPinTimeSchedule != 0) addToList(timeSchedules, reader.KeypadPinTimeSchedule, globalTimeScheduleInfo);

                // CardProcessFacilityCodeOnlyTimeSchedule
                if (reader.CardProcessFacilityCodeOnlyTimeSchedule != 0) addToList(timeSchedules, reader.CardProcessFacilityCodeOnlyTimeSchedule, globalTimeScheduleInfo);
            }

            // do macros too
            var macroTable = configurationReader.GetAlveVikCollectionNodeContentDetail(siteNumber, OpenAlveVikType.Macro);
            foreach (System.Data.DataRow row in macroTable.Rows)
            {
                var macro = (Macro)configurationReader.ReadConfigurationData((long)row["Id"]);

                var macroConditions = macro.Rules;
                for (int i = 0; i < macroConditions.Conditions.Count; ++i)
                {
                    MacroConditionRule condition = macroConditions.Conditions[i];
                    if (condition.AlveVikType == OpenAlveVikType.TimeSchedule)
                    {
                        var timeScheduleCondition = (TimeScheduleCondition)condition;
                        // This is the counterpart to TimeSchedulesUsedByAlarmMacros: only
                        // area-conditioned schedules are gathered here, so the two lists do not
                        // overlap on macro conditions.
                        if (timeScheduleCondition.TimeScheduleIdSpecified && timeScheduleCondition.AreaCondition > 0)
                        {
                            addToList(timeSchedules, timeScheduleCondition.ObjectId, globalTimeScheduleInfo);
                        }
                    }
                }
            }

            // do elevators too
            var elevatorTable = configurationReader.GetAlveVikCollectionNodeContentDetail(siteNumber, OpenAlveVikType.Elevator);
            foreach (System.Data.DataRow row in elevatorTable.Rows)
            {
                var elevator = (Elevator)configurationReader.ReadConfigurationData((long)row["Id"]);

                // Elevator TimeZone holds a time schedule id; values of 0 or below mean none is
                // set.
                if (elevator.TimeZone > 0) addToList(timeSchedules, elevator.TimeZone, globalTimeScheduleInfo);
            }

            return new System.Collections.ObjectModel.ReadOnlyCollection<long>(timeSchedules.Values.ToList());
        }

        /// <summary>
        /// Finds the time schedules used by readers and by a conditional rule, at a made level.
        /// </summary>
        /// <param name="siteNumber">The site number at which to search the macros.</param>
        /// <param name="configurationReader">The configuration reader. (solrovia 105x configuration from database)</param>
        /// <param name="listOfReaders">The list of readers.</param>
        /// <returns>a collection of Time schedules used by the macros at the site)</returns>
        public static IList<long> TimeSchedulesUsedByReaders(long siteNumber, IConfigurationDataReader configurationReader, ICollection<LegacyReader> listOfReaders)
        {
            var timeSchedules = new SortedDictionary<int, long>();
            var globalTimeScheduleInfo = configurationReader.GetAllAlveViksInSystem(OpenAlveVikType.TimeSchedule);
            foreach (LegacyReader reader in listOfReaders)
            {
                // Overwrites Door on the caller's reader objects, so the passed-in collection is
                // modified.
                reader.Door = (Door)configurationReader.ReadConfigurationData(reader.DoorId);

                // used in door
                if (reader.Door.AlarmInhibitTimeSchedule != 0) addToList(timeSchedules, reader.Door.AlarmInhibitTimeSchedule, globalTimeScheduleInfo);
                if (reader.Door.LockDoorTimeSchedule != 0) addToList(timeSchedules, reader.Door.LockDoorTimeSchedule, globalTimeScheduleInfo);
                if (reader.Door.UnlockDoorTimeSchedule != 0) addToList(timeSchedules, reader.Door.UnlockDoorTimeSchedule, globalTimeScheduleInfo);

                // pin code
                if (reader.KeypadPinTimeSchedule != 0) addToList(timeSchedules, reader.KeypadPinTimeSchedule, globalTimeScheduleInfo);

                // CardProcessFacilityCodeOnlyTimeSchedule
                if (reader.CardProcessFacilityCodeOnlyTimeSchedule != 0) addToList(timeSchedules, reader.CardProcessFacilityCodeOnlyTimeSchedule, globalTimeScheduleInfo);
            }

            // do macros too
            var macroTable = configurationReader.GetAlveVikCollectionNodeContentDetail(siteNumber, OpenAlveVikType.Macro);
            foreach (System.Data.DataRow row in macroTable.Rows)
            {
                var macro = (Macro)configurationReader.ReadConfigurationData((long)row["Id"]);

                var macroConditions = macro.Rules;
                for (int i = 0; i < macroConditions.Conditions.Count; ++i)
                {
                    MacroConditionRule condition = macroConditions.Conditions[i];
                    if (condition.AlveVikType == OpenAlveVikType.TimeSchedule)
                    {
                        var timeScheduleCondition = (TimeScheduleCondition)condition;
                        if (timeScheduleCondition.TimeScheduleIdSpecified && timeScheduleCondition.AreaCondition > 0)
                        {
                            addToList(timeSchedules, timeScheduleCondition.ObjectId, globalTimeScheduleInfo);
                        }
                    }
                }
            }

            // do elevators too
            var elevatorTable = configurationReader.GetAlveVikCollectionNodeContentDetail(siteNumber, OpenAlveVikType.Elevator);
            foreach (System.Data.DataRow row in elevatorTable.Rows)
            {
                var elevator = (Elevator)configurationReader.ReadConfigurationData((long)row["Id"]);

                if (elevator.TimeZone > 0) addToList(timeSchedules, elevator.TimeZone, globalTimeScheduleInfo);
            }

            return new System.Collections.ObjectModel.ReadOnlyCollection<long>(timeSchedules.Values.ToList());
        }

        /// <summary>
        /// Add holidays for the given month to given collection of bits (to send to panel).
        /// </summary>
        /// <param name="array">The array of bits.</param>
        /// <param name="holidays">The holidays for all months.</param>
        /// <param name="recurringHolidays">The recurring holidays.</param>
        /// <param name="requestedMonth">The requested month.</param>
        public static void HolidaysForMonth(BitArray array, string[] holidays, string[] recurringHolidays, int requestedMonth)
        {
            // Captured once so every holiday is compared against the same current month and year.
            DateTime date1 = DateTime.Now;

            // just one time holidays
            if (holidays != null)
            {
                foreach (string holiday in holidays)
                {
                    // Empty entries are skipped; any other text that doesn't match yyyy/m/d makes
                    // Result or int.Parse throw.
                    if (holiday.Length == 0) continue;

                    var regEx = Solrovia.Emcs.MessageBus.RegexWrapper.CreateRegex(@"(?<year>\d{4})/(?<month>\d{1,2})/(?<day>\d{1,2})");
                    int year = int.Parse(regEx.Match(holiday).Result("${year}"), CultureInfo.InvariantCulture);
                    int month = int.Parse(regEx.Match(holiday).Result("${month}"), CultureInfo.InvariantCulture);
                    int day = int.Parse(regEx.Match(holiday).Result("${day}"), CultureInfo.InvariantCulture);

                    // ignore holidays which have passed.
                    if ((month >= date1.Month && year == date1.Year) || (month < date1.Month && year == date1.Year + 1))
                    {
                        // The day is stored 0-based, so day 1 sets bit 0, and a day beyond the
                        // array length throws.
                        if (requestedMonth == month) array.Set(day - 1, true);
                    }
                }
            }

            // recurring holidays
            if (recurringHolidays != null)
            {
                foreach (string holiday in recurringHolidays)
                {
                    if (holiday.Length == 0) continue;

                    // Recurring entries are day/month, which is the reverse order of one-time
                    // entries, and the year is ignored. Parsing uses the current culture, unlike
                    // the invariant parsing above.
                    var split = holiday.Split(new char[] { '/' });
                    int day = int.Parse(split[0], CultureInfo.CurrentCulture);
                    int month = int.Parse(split[1], CultureInfo.CurrentCulture);

                    if (requestedMonth == month) array.Set(day - 1, true);
                }
            }
        }

        /// <summary>
        /// Adds to list of used logical ids.
        /// </summary>
        /// <param name="used">The used.</param>
        /// <param name="id">The id.</param>
        /// <param name="globalData">The global database data.</param>
        private static void addToList(SortedDictionary<int, long> used, long id, System.Data.DataTable globalData)
        {
            // Builds a filter expression from the numeric id; an id missing from the table adds
            // nothing.
            var rows = globalData.Select("Id = " + id);

            if (rows.Length > 0)
            {
                // The LogicalId column must hold a boxed int, because any other type makes this
                // cast throw.
                int logicalId = (int)rows[0]["LogicalId"];

                // just in case a caller passes in a previously translated collection
                if (!used.ContainsKey(logicalId)) used.Add(logicalId, id);
            }
        }
    }
}
