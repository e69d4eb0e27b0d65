/*
 * Builds and reads a numbered table of hour profiles, where each profile is a distinct start, end
 * and duration triple held in one slot of an AtmCleanerHoursProfiles block. ToPelnoZo gathers the
 * weekday ATM and cleaner hours of every area of a site into profileList, numbering new triples
 * from 1 in the order they are first met, then writes each triple into its slot of a new block.
 * ToOpenSolrovia goes the other way and rebuilds the dictionary from the non-empty slots 1 to 32
 * of a given block. Both clear the dictionary first, and ProfileList hands out that same
 * dictionary afterwards.
 */
namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Text;

    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.Emcs.Translation.Zendenex.Configuration;
    using Solrovia.Exceptions;

    public sealed class AtmCleanerHoursProfilesTranslator : IConfigurationTranslator<ObjectBase>
    {
        private readonly IConfigurationDataReader configurationReader;
        /// <summary>
        /// The list is cleared at the start of each translation, so translating twice with one
        /// instance keeps no entries of the earlier one.
        /// </summary>
        private Dictionary<string, int> profileList = new Dictionary<string, int>();

        public AtmCleanerHoursProfilesTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            AtmCleanerHoursProfiles atmBlock = (AtmCleanerHoursProfiles)configuration;
            this.profileList.Clear();
            this.getSchedule(atmBlock);
        }

        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            Site siteObject = configuration as Site;

            // The "as" cast also yields null for a node that is not a Site, so any other node type
            // raises this ArgumentNullException too.
            if (siteObject == null)
            {
                throw new ArgumentNullException("configuration");
            }
           
            AtmCleanerHoursProfiles binaryBlock = new AtmCleanerHoursProfiles();
            // Clearing here makes numbering restart at 1 for each site; without it, keys from an
            // earlier call would keep their numbers and new keys would be numbered after them.
            this.profileList.Clear();
            this.getArea(siteObject.SiteNumber, binaryBlock);

            List<ObjectBase> blocks = new List<ObjectBase>();
            blocks.Add(binaryBlock);

            ReadOnlyCollection<ObjectBase> readOnlyBlocks = new ReadOnlyCollection<ObjectBase>(blocks);
            return readOnlyBlocks;
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so a later translation on this instance
        /// changes what callers hold. Its keys use the same format that
        /// AtmHoursDefinitionsTranslator.getTimes builds for its lookups.
        /// </summary>
        public Dictionary<string, int> ProfileList
        {
            get { return this.profileList; }
        }

        private void getArea(long siteNumber, AtmCleanerHoursProfiles binaryBlock)
        {
            if (this.configurationReader == null)
            {
                throw new SolroviaException("configurationReader is null");
            }

            ICollection<Area> areas = this.configurationReader.GetAllAreas(siteNumber);

            if (areas != null && areas.Count > 0)
            {
                foreach (Area area in areas)
                {
                    // ATM and cleaner hours feed one shared numbering, so an ATM day and a cleaner
                    // day with identical times get the same profile.
                    getSchedule(area.AtmHours, this.profileList);
                    getSchedule(area.CleanerHours, this.profileList);
                }
            }

            foreach (KeyValuePair<string, int> item in this.profileList)
            {
                // Each key is "start,end,duration" in ticks, and it is parsed back with the
                // invariant culture it was written with. The dictionary value selects the slot
                // that receives the three times.
                string[] values = item.Key.Split(',');
                binaryBlock.SetStartTime(item.Value, new TimeSpan(Convert.ToInt64(values[0], CultureInfo.InvariantCulture)));
                binaryBlock.SetEndTime(item.Value, new TimeSpan(Convert.ToInt64(values[1], CultureInfo.InvariantCulture)));
                binaryBlock.SetDuration(item.Value, new TimeSpan(Convert.ToInt64(values[2], CultureInfo.InvariantCulture)));
            }
        }

        private static void getSchedule(AccessSchedule schedule, Dictionary<string, int> list)
        {
            getDaySchedule(schedule.Sunday, list);
            getDaySchedule(schedule.Monday, list);
            getDaySchedule(schedule.Tuesday, list);
            getDaySchedule(schedule.Wednesday, list);
            getDaySchedule(schedule.Thursday, list);
            getDaySchedule(schedule.Friday, list);
            getDaySchedule(schedule.Saturday, list);
        }

        private static void getDaySchedule(AccessHour schedule, Dictionary<string, int> list)
        {
            // A day whose three times are all zero is not a profile and gets no number.
            if (schedule.StartTime.Ticks != 0 || schedule.EndTime.Ticks != 0 || schedule.Duration.Ticks != 0)
            {
                StringBuilder str = new StringBuilder();

                str.Append(schedule.StartTime.Ticks.ToString(CultureInfo.InvariantCulture));
                str.Append(",");
                str.Append(schedule.EndTime.Ticks.ToString(CultureInfo.InvariantCulture));
                str.Append(",");
                str.Append(schedule.Duration.Ticks.ToString(CultureInfo.InvariantCulture));

                string time = str.ToString();

                // A duplicate keeps its first number, and a new key gets Count + 1, so numbers run
                // 1, 2, 3 in first-seen order. Example: 08:00 to 17:00 with zero duration gives
                // the key "288000000000,612000000000,0".
                if (!list.ContainsKey(time))
                    list.Add(str.ToString(), list.Count + 1);
            }
        }

        private void getSchedule(AtmCleanerHoursProfiles binaryBlock)
        {
            // Slots run from 1 to 32, and a slot whose three times are all zero counts as empty.
            for (int n = 1; n <= 32; n++)
            {
                if (binaryBlock.GetStartTime(n).Ticks != 0 || binaryBlock.GetEndTime(n).Ticks != 0 || binaryBlock.GetDuration(n).Ticks != 0)
                {
                    StringBuilder str = new StringBuilder();

                    str.Append(binaryBlock.GetStartTime(n).Ticks.ToString(CultureInfo.InvariantCulture));
                    str.Append(",");
                    str.Append(binaryBlock.GetEndTime(n).Ticks.ToString(CultureInfo.InvariantCulture));
                    str.Append(",");
                    str.Append(binaryBlock.GetDuration(n).Ticks.ToString(CultureInfo.InvariantCulture));

                    string time = str.ToString();
                    // Here the key maps to the slot it was read from, not to Count + 1, so numbers
                    // match the block even when slots are sparse. If two slots hold the same
                    // triple, the lower slot keeps the key.
                    if (!this.profileList.ContainsKey(time))
                        this.profileList.Add(str.ToString(), n);
                }
            }
        }
    }
}
