/*
 * Translates per-area normal-hours settings and a pool of numbered hour profiles between cached
 * site objects and a NormalHoursProfiles binary block, in both directions. ToPelnoZo reads the
 * site's areas through the configuration reader and writes each area's flags into a new block. It
 * then walks every area's normal and temporary weekly hours, collects the distinct five-time
 * profiles into the shared profileList dictionary, and decodes each key into the block under its
 * assigned number. ToOpenSolrovia copies the flags from a given block back onto cached areas and
 * rebuilds profileList from the block's own profile slots, numbering each profile by its slot.
 * Both directions clear profileList before filling it, and ProfileList exposes whatever the last
 * conversion left there.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// This class handles the translation of normal hours profiles configuration
    /// </summary>
    public sealed class NormalHoursProfilesTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Source of the site's areas for ToPelnoZo; ToOpenSolrovia works from the object cache and
        /// does not use it.
        /// </summary>
        readonly IConfigurationDataReader configurationReader;
        /// <summary>
        /// Maps a five-part profile key to its profile number. Keys are the tick counts of staff
        /// entry, day start, day end, staff exit and latest staff exit, joined by commas in that
        /// order; for example 08:00, 09:00, 17:00, 17:30, 18:00 gives
        /// "288000000000,324000000000,612000000000,630000000000,648000000000". The dictionary lives
        /// on the instance and is cleared at the start of each conversion, so profiles from one
        /// conversion do not carry into the next.
        /// </summary>
        private Dictionary<string, int> profileList = new Dictionary<string, int>();
        /// <summary>
        /// Sets the area limit in both directions: 32 areas when true, 8 when false. ToPelnoZo also
        /// passes it to the NormalHoursProfiles constructor, and it is set only in the constructor.
        /// </summary>
        private bool enhancedMode = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public NormalHoursProfilesTranslator(IConfigurationDataReader configurationReader, bool enhancedMode)
        {
            this.configurationReader = configurationReader;
            this.enhancedMode = enhancedMode;
        }

        /// <summary>
        /// Convert to open solrovia
        /// </summary>
        /// <param name="configuration">configuration</param>
        /// <param name="objectCache">object cache</param>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            Solrovia.Emcs.Translation.Zendenex.Configuration.NormalHoursProfiles binaryBlock = (NormalHoursProfiles)configuration;
            // Areas are numbered from 1, so with enhancedMode false this visits areas 1 to 8, and
            // with it true areas 1 to 32.
            for (int areaNumber = 1; areaNumber <= (enhancedMode ? 32 : 8); areaNumber++)
            {
                Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Area area = objectCache.GetAlveVik(areaNumber, Solrovia.Messaging.OpenAlveVikType.Area) as Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Area;
                // The cast with as gives null both when the cache has nothing for the number and
                // when it holds an object that is not an Area, so either case skips the area
                // instead of throwing.
                if (area != null)
                    translate(area, binaryBlock, areaNumber);
            }

            //Generate Normalhour Profile
            profileList.Clear();
            // profileList was cleared just above, so keys from an earlier conversion cannot
            // survive into this one; getSchedule then fills it from the block's slots, and the
            // area loop before it never reads the dictionary.
            getSchedule(binaryBlock);
        }

        /// <summary>
        /// Convert to Solrovia 1000
        /// </summary>
        /// <param name="configuration">configuration</param>
        /// <returns>object base</returns>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            // Anything that is not a Site, including a non-null object of another type, ends in
            // the ArgumentNullException below.
            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Site site = configuration as Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Site;
            if (site == null)
                throw new ArgumentNullException("configuration");

            NormalHoursProfiles normalHoursProfiles = new NormalHoursProfiles(enhancedMode);
            // Clearing here restarts profile numbering at 1 on every call, because
            // nextProfileNumber picks the lowest number not already present in the dictionary.
            profileList.Clear();
            getArea(site.SiteNumber, normalHoursProfiles);
            List<ObjectBase> list = new List<ObjectBase>();
            list.Add(normalHoursProfiles);
            // The caller gets a read-only wrapper around a one-element list that holds the filled
            // block.
            return new System.Collections.ObjectModel.ReadOnlyCollection<ObjectBase>(list);
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so callers see it change on the next
        /// conversion, and any change they make affects this instance. After ToPelnoZo the values
        /// are assigned profile numbers; after ToOpenSolrovia they are block slot numbers.
        /// </summary>
        public Dictionary<string, int> ProfileList
        {
            get { return profileList; }
        }

        #region Area
        /// <summary>
        /// Get properties of area
        /// </summary>
        /// <param name="siteNumber">siteNumber</param>
        /// <param name="binaryBlock">Area CommonBinary</param>
        private void getArea(long siteNumber, NormalHoursProfiles binaryBlock)
        {
            // A null or empty result skips the area loop, so the block below gets no profiles.
            ICollection<Area> areas = configurationReader.GetAllAreas(siteNumber);
            if (areas != null && areas.Count > 0)
            {

                foreach (Area area in areas)
                {
                    int areaNumber = area.LogicalId;

                    // An area with LogicalId above the limit, such as 9 when enhancedMode is
                    // false, is skipped entirely, so neither its flags nor its hours reach the
                    // block.
                    if (areaNumber > (enhancedMode ? 32 : 8))
                        continue;

                    // The block stores the inverse of AllowOutsideHours, and translate negates it
                    // again when reading, so the two directions stay symmetric.
                    binaryBlock.SetDoNotAllowOutsideHours(areaNumber, !area.AllowOutsideHours);
                    binaryBlock.SetRestrictedAccessDuration(areaNumber, area.RestrictedAccessDuration);
                    binaryBlock.SetDisableLateToOpen(areaNumber, area.DisableLateToOpen);
                    binaryBlock.SetDisableLateToClose(areaNumber, area.DisableLateToClose);

                    //get normal hours. Need to generate a list of normalhours for each area.
                    if (area.NormalHours.GetType() == typeof(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.NormalHours))
                    {
                        // Each branch compares the exact runtime type, so an hours object of a
                        // type derived from one of these three matches no branch and adds no
                        // profiles. All areas share one dictionary, so equal day schedules across
                        // areas and weekdays share a single profile number.
                        getNormalSchedule((Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.NormalHours)area.NormalHours, profileList);
                    }
                    else if (area.NormalHours.GetType() == typeof(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.NormalNoDayModeHours))
                    {
                        getNormalNoDayModeSchedule((Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.NormalNoDayModeHours)area.NormalHours, profileList);
                    }
                    else if (area.NormalHours.GetType() == typeof(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.NormalVaultHours))
                    {
                        getNormalVaultDaySchedule((Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.NormalVaultHours)area.NormalHours, profileList);
                    }

                    //get temporary hours. Need to generate a list of temporaryhours for each area.
                    if (area.TemporaryHours.GetType() == typeof(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.TemporaryHours))
                    {
                        // Temporary hours feed the same dictionary as normal hours, so a temporary
                        // day with the same five times as a normal day reuses that day's profile
                        // number.
                        getTemporarySchedule((TemporaryHours)area.TemporaryHours, profileList);
                    }
                    else if (area.TemporaryHours.GetType() == typeof(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.TemporaryNoDayModeHours))
                    {
                        getTemporaryNoDayModeSchedule((TemporaryNoDayModeHours)area.TemporaryHours, profileList);
                    }
                    else if (area.TemporaryHours.GetType() == typeof(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.TemporaryVaultHours))
                    {
                        getTemporaryVaultDaySchedule((TemporaryVaultHours)area.TemporaryHours, profileList);
                    }
                }
            }

            // Profiles are written only after every area has been scanned, because their numbers
            // are assigned during the scan. Each key is decoded back into its five times and
            // stored under its number.
            foreach (KeyValuePair<string, int> d in profileList)
            {
                // Every key is built from five comma-joined tick counts, so the split yields
                // exactly five parts. Parts 0 to 4 are staff entry, day start, day end, staff exit
                // and latest staff exit.
                string[] values = d.Key.Split(new char[] { ',' });

                // Each part is parsed with the invariant culture, matching how it was written, and
                // new TimeSpan(ticks) restores the original value exactly; for example,
                // 288000000000 becomes 08:00.
                binaryBlock.SetStaffEntry(d.Value, new TimeSpan(Convert.ToInt64(values[0], System.Globalization.CultureInfo.InvariantCulture)));
                binaryBlock.SetDayStart(d.Value, new TimeSpan(Convert.ToInt64(values[1], System.Globalization.CultureInfo.InvariantCulture)));
                binaryBlock.SetDayEnd(d.Value, new TimeSpan(Convert.ToInt64(values[2], System.Globalization.CultureInfo.InvariantCulture)));
                binaryBlock.SetStaffExit(d.Value, new TimeSpan(Convert.ToInt64(values[3], System.Globalization.CultureInfo.InvariantCulture)));
                binaryBlock.SetLatestStaffExit(d.Value, new TimeSpan(Convert.ToInt64(values[4], System.Globalization.CultureInfo.InvariantCulture)));
            }
        }

        #region "Create a profile for each area (Normal)"

        /// <summary>
        /// Generate a normal schedule for an area
        /// </summary>
        /// <param name="normalHours">normalHours</param>
        private static void getNormalSchedule(NormalHours normalHours, Dictionary<string, int> list)
        {
            // Days are visited Sunday through Saturday, and earlier days take lower numbers. For
            // example, if Sunday is empty and Monday and Friday hold two different schedules,
            // Monday gets 1 and Friday gets 2, provided no earlier area added profiles.
            getNormalDaySchedule(normalHours.Sunday, list);
            getNormalDaySchedule(normalHours.Monday, list);
            getNormalDaySchedule(normalHours.Tuesday, list);
            getNormalDaySchedule(normalHours.Wednesday, list);
            getNormalDaySchedule(normalHours.Thursday, list);
            getNormalDaySchedule(normalHours.Friday, list);
            getNormalDaySchedule(normalHours.Saturday, list);
        }

        /// <summary>
        /// Create a normal profile string.
        /// If the string is the same, then reuse the value already in the dictionary.
        /// </summary>
        /// <param name="schedule">schedule of a day</param>
        private static void getNormalDaySchedule(NormalHourSchedule schedule, Dictionary<string, int> list)
        {
            // A day yields a profile only when its selection is Default and at least one of the
            // five times is nonzero. A Default day with all times zero, or a day with any other
            // selection, adds nothing.
            if (schedule.PermanentSelection == PermanentNormalSelection.Default &&
                (schedule.StaffEntry.Ticks != 0 || schedule.StaffExit.Ticks != 0 || schedule.LatestStaffExit.Ticks != 0 || schedule.DayStart.Ticks != 0 || schedule.DayEnd.Ticks != 0))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(schedule.StaffEntry.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.DayStart.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.DayEnd.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.StaffExit.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.LatestStaffExit.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));

                // A key that is already present keeps its first number, so a repeated schedule
                // never uses up a new number.
                string temp = sb.ToString();
                if (!list.ContainsKey(temp))
                    list.Add(temp, nextProfileNumber(list));
            }
        }

        /// <summary>
        /// Generate a normal schedule for an area (No Day Mode)
        /// </summary>
        /// <param name="normalHours">normalHours</param>
        private static void getNormalNoDayModeSchedule(NormalNoDayModeHours normalHours, Dictionary<string, int> list)
        {
            getNormalNoDayModeDaySchedule(normalHours.Sunday, list);
            getNormalNoDayModeDaySchedule(normalHours.Monday, list);
            getNormalNoDayModeDaySchedule(normalHours.Tuesday, list);
            getNormalNoDayModeDaySchedule(normalHours.Wednesday, list);
            getNormalNoDayModeDaySchedule(normalHours.Thursday, list);
            getNormalNoDayModeDaySchedule(normalHours.Friday, list);
            getNormalNoDayModeDaySchedule(normalHours.Saturday, list);
        }

        /// <summary>
        /// Create a normal profile string (No Day Mode).
        /// If the string is the same, then reuse the value already in the dictionary.
        /// </summary>
        /// <param name="schedule">schedule of a day</param>
        private static void getNormalNoDayModeDaySchedule(NormalHourNoDayModeSchedule schedule, Dictionary<string, int> list)
        {
            // Only RestrictedAndNightOnly days with a nonzero night or restricted time contribute
            // a profile.
            if (schedule.PermanentSelection == PermanentNormalNoDayModeSelection.RestrictedAndNightOnly &&
                (schedule.AreaNight.Ticks != 0 || schedule.AreaRestricted.Ticks != 0))
            {
                // This schedule has two times spread over the five key positions: AreaNight fills
                // staff entry and day start, and AreaRestricted fills day end, staff exit and
                // latest staff exit. For night 18:00 and restricted 07:00 the key reads
                // 648000000000,648000000000,252000000000,252000000000,252000000000.
                StringBuilder sb = new StringBuilder();
                sb.Append(schedule.AreaNight.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.AreaNight.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.AreaRestricted.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.AreaRestricted.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.AreaRestricted.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));

                string temp = sb.ToString();
                if (!list.ContainsKey(temp))
                    list.Add(temp, nextProfileNumber(list));
            }
        }

        /// <summary>
        /// Generate a normal schedule for an area
        /// </summary>
        /// <param name="normalHours">normalHours</param>
        private static void getNormalVaultDaySchedule(NormalVaultHours normalHours, Dictionary<string, int> list)
        {
            // Each call goes to the per-day overload of the same name, which overload resolution
            // picks from the NormalHourVaultSchedule argument type, so this method does not call
            // itself.
            getNormalVaultDaySchedule(normalHours.Sunday, list);
            getNormalVaultDaySchedule(normalHours.Monday, list);
            getNormalVaultDaySchedule(normalHours.Tuesday, list);
            getNormalVaultDaySchedule(normalHours.Wednesday, list);
            getNormalVaultDaySchedule(normalHours.Thursday, list);
            getNormalVaultDaySchedule(normalHours.Friday, list);
            getNormalVaultDaySchedule(normalHours.Saturday, list);
        }

        /// <summary>
        /// Create a normal profile string.
        /// If the string is the same, then reuse the value already in the dictionary.
        /// </summary>
        /// <param name="schedule">schedule of a day</param>
        private static void getNormalVaultDaySchedule(NormalHourVaultSchedule schedule, Dictionary<string, int> list)
        {
            // Vault days follow the same Default-and-nonzero rule as ordinary days, with VaultOpen
            // and VaultClose taking the place of day start and day end.
            if (schedule.PermanentSelection == PermanentNormalVaultSelection.Default &&
                (schedule.StaffEntry.Ticks != 0 || schedule.StaffExit.Ticks != 0 || schedule.LatestStaffExit.Ticks != 0 || schedule.VaultOpen.Ticks != 0 || schedule.VaultClose.Ticks != 0))
            {
                // VaultOpen and VaultClose sit in the day start and day end positions, so getArea
                // writes them through SetDayStart and SetDayEnd. A vault day with the same five
                // times as an ordinary day therefore shares its profile.
                StringBuilder sb = new StringBuilder();
                sb.Append(schedule.StaffEntry.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.VaultOpen.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.VaultClose.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.StaffExit.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.LatestStaffExit.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));

                string temp = sb.ToString();
                if (!list.ContainsKey(temp))
                    list.Add(temp, nextProfileNumber(list));
            }
        }

        /// <summary>
        /// Generate a temporary schedule for an area
        /// </summary>
        /// <param name="temporaryHours">temporaryHours</param>
        private static void getTemporarySchedule(TemporaryHours temporaryHours, Dictionary<string, int> list)
        {
            getTemporaryDaySchedule(temporaryHours.Sunday, list);
            getTemporaryDaySchedule(temporaryHours.Monday, list);
            getTemporaryDaySchedule(temporaryHours.Tuesday, list);
            getTemporaryDaySchedule(temporaryHours.Wednesday, list);
            getTemporaryDaySchedule(temporaryHours.Thursday, list);
            getTemporaryDaySchedule(temporaryHours.Friday, list);
            getTemporaryDaySchedule(temporaryHours.Saturday, list);
        }

        /// <summary>
        /// Create a temporary profile string.
        /// If the string is the same, then reuse the value already in the dictionary.
        /// </summary>
        /// <param name="schedule">schedule of a day</param>
        private static void getTemporaryDaySchedule(TemporaryHourSchedule schedule, Dictionary<string, int> list)
        {
            // Temporary days contribute only when their selection is Normal and at least one time
            // is nonzero. The key layout matches getNormalDaySchedule, which lets normal and
            // temporary days share profiles.
            if (schedule.PermanentSelection == PermanentTemporarySelection.Normal &&
                (schedule.StaffEntry.Ticks != 0 || schedule.StaffExit.Ticks != 0 || schedule.LatestStaffExit.Ticks != 0 || schedule.DayStart.Ticks != 0 || schedule.DayEnd.Ticks != 0))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(schedule.StaffEntry.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.DayStart.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.DayEnd.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.StaffExit.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.LatestStaffExit.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));

                string temp = sb.ToString();
                if (!list.ContainsKey(temp))
                    list.Add(temp, nextProfileNumber(list));
            }
        }

        /// <summary>
        /// Generate a temporary schedule for an area (No Day Mode)
        /// </summary>
        /// <param name="temporaryHours">temporaryHours</param>
        private static void getTemporaryNoDayModeSchedule(TemporaryNoDayModeHours temporaryHours, Dictionary<string, int> list)
        {
            getTemporaryNoDayModeDaySchedule(temporaryHours.Sunday, list);
            getTemporaryNoDayModeDaySchedule(temporaryHours.Monday, list);
            getTemporaryNoDayModeDaySchedule(temporaryHours.Tuesday, list);
            getTemporaryNoDayModeDaySchedule(temporaryHours.Wednesday, list);
            getTemporaryNoDayModeDaySchedule(temporaryHours.Thursday, list);
            getTemporaryNoDayModeDaySchedule(temporaryHours.Friday, list);
            getTemporaryNoDayModeDaySchedule(temporaryHours.Saturday, list);
        }

        /// <summary>
        /// Create a temporary profile string (No Day Mode).
        /// If the string is the same, then reuse the value already in the dictionary.
        /// </summary>
        /// <param name="schedule">schedule of a day</param>
        private static void getTemporaryNoDayModeDaySchedule(TemporaryHourNoDayModeSchedule schedule, Dictionary<string, int> list)
        {
            // Uses the same layout as getNormalNoDayModeDaySchedule, with night in the first two
            // positions and restricted in the last three; only Normal selections with a nonzero
            // time count.
            if (schedule.PermanentSelection == PermanentTemporaryNoDayModeSelection.Normal &&
                (schedule.AreaNight.Ticks != 0 || schedule.AreaRestricted.Ticks != 0))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(schedule.AreaNight.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.AreaNight.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.AreaRestricted.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.AreaRestricted.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.AreaRestricted.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));

                string temp = sb.ToString();
                if (!list.ContainsKey(temp))
                    list.Add(temp, nextProfileNumber(list));
            }
        }

        /// <summary>
        /// Generate a temporary vault schedule for an area
        /// </summary>
        /// <param name="normalHours">normalHours</param>
        private static void getTemporaryVaultDaySchedule(TemporaryVaultHours normalHours, Dictionary<string, int> list)
        {
            // As in the normal vault method, each call goes to the per-day overload chosen by the
            // TemporaryHourVaultSchedule argument.
            getTemporaryVaultDaySchedule(normalHours.Sunday, list);
            getTemporaryVaultDaySchedule(normalHours.Monday, list);
            getTemporaryVaultDaySchedule(normalHours.Tuesday, list);
            getTemporaryVaultDaySchedule(normalHours.Wednesday, list);
            getTemporaryVaultDaySchedule(normalHours.Thursday, list);
            getTemporaryVaultDaySchedule(normalHours.Friday, list);
            getTemporaryVaultDaySchedule(normalHours.Saturday, list);
        }

        /// <summary>
        /// Create a temporary vault profile string.
        /// If the string is the same, then reuse the value already in the dictionary.
        /// </summary>
        /// <param name="schedule">schedule of a day</param>
        private static void getTemporaryVaultDaySchedule(TemporaryHourVaultSchedule schedule, Dictionary<string, int> list)
        {
            // Requires selection Normal plus at least one nonzero time; VaultOpen and VaultClose
            // again occupy the day start and day end positions.
            if (schedule.PermanentSelection == PermanentTemporaryVaultSelection.Normal &&
                (schedule.StaffEntry.Ticks != 0 || schedule.StaffExit.Ticks != 0 || schedule.LatestStaffExit.Ticks != 0 || schedule.VaultOpen.Ticks != 0 || schedule.VaultClose.Ticks != 0))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(schedule.StaffEntry.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.VaultOpen.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.VaultClose.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.StaffExit.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(schedule.LatestStaffExit.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));

                string temp = sb.ToString();
                if (!list.ContainsKey(temp))
                    list.Add(temp, nextProfileNumber(list));
            }
        }

        /// <summary>
        /// Returns the lowest profile number not yet used in the dictionary.
        /// </summary>
        private static int nextProfileNumber(Dictionary<string, int> list)
        {
            // Numbers start at 1. When entries are added only through this method after a clear,
            // the numbers in use are 1 to Count, so this returns Count + 1; for example, values
            // {1, 2, 3} give 4.
            int number = 1;
            // ContainsValue scans every entry, so each candidate number costs one full pass over
            // the dictionary.
            while (list.ContainsValue(number))
                number++;
            return number;
        }
        #endregion

       

        #region "Assign the profile for each area"

        /// <summary>
        /// Translation
        /// </summary>
        /// <param name="area">Area</param>
        /// <param name="binaryBlock">binaryBlock</param>
        /// <param name="areaNumber">areaNumber</param>
        private static void translate(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Area area, NormalHoursProfiles binaryBlock, int areaNumber)
        {
            // Only these four area properties are copied back; the negation undoes the one applied
            // in getArea.
            area.AllowOutsideHours = !binaryBlock.GetDoNotAllowOutsideHours(areaNumber);
            area.RestrictedAccessDuration = binaryBlock.GetRestrictedAccessDuration(areaNumber);
            area.DisableLateToOpen = binaryBlock.GetDisableLateToOpen(areaNumber);
            area.DisableLateToClose = binaryBlock.GetDisableLateToClose(areaNumber);
        }

        #endregion
        #endregion

        /// <summary>
        /// Rebuilds profileList from the block: each non-empty slot is keyed by its five tick
        /// counts, and the key maps to the slot index.
        /// </summary>
        private void getSchedule(NormalHoursProfiles binaryBlock)
        {
            // Slots 1 to 32 are read regardless of enhancedMode.
            for (int i = 1; i <= 32; i++)
            {
                // A slot whose five times are all zero counts as empty and is left out.
                if (binaryBlock.GetStaffEntry(i).Ticks != 0 || binaryBlock.GetDayStart(i).Ticks != 0 || binaryBlock.GetDayEnd(i).Ticks != 0 || binaryBlock.GetStaffExit(i).Ticks != 0 || binaryBlock.GetLatestStaffExit(i).Ticks != 0)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(binaryBlock.GetStaffEntry(i).Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    sb.Append(",");
                    sb.Append(binaryBlock.GetDayStart(i).Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    sb.Append(",");
                    sb.Append(binaryBlock.GetDayEnd(i).Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    sb.Append(",");
                    sb.Append(binaryBlock.GetStaffExit(i).Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    sb.Append(",");
                    sb.Append(binaryBlock.GetLatestStaffExit(i).Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));

                    // When two slots hold identical times, the key keeps the lower slot number;
                    // for example, equal slots 3 and 7 give one entry that maps to 3.
                    string value = sb.ToString();
                    if (!profileList.ContainsKey(value))
                        profileList.Add(value, i);
                }
            }
        }
    }
}
