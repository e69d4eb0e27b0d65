/*
 * Translates per-area, per-weekday ATM hour assignments between site areas and an
 * AtmCleanerHoursDefinitions block, where each area and day holds a profile number rather than
 * times. The mapping from number to times comes from a dictionary passed in through
 * SetProfileList, keyed by the "start,end,duration" tick string that
 * AtmCleanerHoursProfilesTranslator builds. ToPelnoZo turns each active day of every area's
 * AtmHours into a profile number by looking its key up in that dictionary. ToOpenSolrovia reads
 * the numbers back from a block and restores each cached area's day times by searching the
 * dictionary for the number. SetProfileList must therefore be called before either direction needs
 * a lookup.
 */
namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Globalization;
    using System.Text;

    using Solrovia.ApplicationServer.SiteManagerCommon;
    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.Emcs.Translation.Zendenex.Configuration;
    using Solrovia.Exceptions;
    using Solrovia.Messaging;

    public sealed class AtmHoursDefinitionsTranslator : IConfigurationTranslator<ObjectBase>
    {
        private readonly IConfigurationDataReader configurationReader;
        private readonly bool enhancedMode;
        /// <summary>
        /// Stays null until SetProfileList is called. The dictionary is held by reference, so
        /// changes made to it elsewhere are seen here.
        /// </summary>
        private Dictionary<string, int> profileList;

        public AtmHoursDefinitionsTranslator(IConfigurationDataReader configurationReader, bool enhancedMode)
        {
            this.configurationReader = configurationReader;
            this.enhancedMode = enhancedMode;
        }

        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            AtmCleanerHoursDefinitionsBase atmBlock = (AtmCleanerHoursDefinitionsBase)configuration;
            int areaNumber;

            // Area numbers run from 1 to 32 in enhanced mode and from 1 to 8 otherwise. A number
            // with no Area in the cache is skipped, and nothing is written for it.
            for (areaNumber = 1; areaNumber <= (this.enhancedMode ? 32 : 8); areaNumber++)
            {
                Area area = objectCache.GetAlveVik(areaNumber, OpenAlveVikType.AreaNode) as Area;

                if (area != null)
                {
                    this.translate(area.AtmHours, atmBlock, areaNumber);
                }
            }
        }

        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            Site siteObject = configuration as Site;

            if (siteObject == null)
            {
                throw new ArgumentNullException("configuration");
            }

            if (this.configurationReader == null)
            {
                throw new SolroviaException("configurationReader is null");
            }

            DataTable nodeContent = this.configurationReader.GetAlveVikCollectionNodeContentDetail(siteObject.SiteNumber, OpenAlveVikType.ControllerNode);
            // Reads the first controller row of the site, so a site with no controller row fails
            // at Rows[0].
            Controller controllerObject = (Controller)this.configurationReader.ReadConfigurationData((long)nodeContent.Rows[0]["Id"]);

            AtmCleanerHoursDefinitionsBase binaryBlock = null;
            // The block class follows the alarm panel operating mode of the controller read here,
            // not the enhancedMode value given to the constructor.
            if (controllerObject.AlarmPanelOperatingMode == AlarmPanelOperatingMode.EnhancedAlarmPanel)
            {
                binaryBlock = new AtmCleanerHoursDefinitionsEnhancedMode();
            }
            else
            {
                binaryBlock = new AtmCleanerHoursDefinitions();
            }
            this.getArea(siteObject.SiteNumber, binaryBlock);

            List<ObjectBase> blocks = new List<ObjectBase>();
            blocks.Add(binaryBlock);

            ReadOnlyCollection<ObjectBase> readOnlyBlocks = new ReadOnlyCollection<ObjectBase>(blocks);
            return readOnlyBlocks;
        }

        public void SetProfileList(Dictionary<string, int> list)
        {
            this.profileList = list;
        }

        private void getArea(long siteNumber, AtmCleanerHoursDefinitionsBase binaryBlock)
        {
            ICollection<Area> areas = this.configurationReader.GetAllAreas(siteNumber);

            if (areas != null && areas.Count > 0)
            {
                foreach (Area area in areas)
                {
                    // The area's LogicalId serves as its row number in the block.
                    int areaNumber = area.LogicalId;
                    this.getSchedule(areaNumber, area.AtmHours, binaryBlock);
                }
            }
        }

        private void getSchedule(int areaNumber, AccessSchedule schedule, AtmCleanerHoursDefinitionsBase binaryBlock)
        {
            this.getDaySchedule(areaNumber, schedule.Sunday, OperationDays.Sunday, binaryBlock);
            this.getDaySchedule(areaNumber, schedule.Monday, OperationDays.Monday, binaryBlock);
            this.getDaySchedule(areaNumber, schedule.Tuesday, OperationDays.Tuesday, binaryBlock);
            this.getDaySchedule(areaNumber, schedule.Wednesday, OperationDays.Wednesday, binaryBlock);
            this.getDaySchedule(areaNumber, schedule.Thursday, OperationDays.Thursday, binaryBlock);
            this.getDaySchedule(areaNumber, schedule.Friday, OperationDays.Friday, binaryBlock);
            this.getDaySchedule(areaNumber, schedule.Saturday, OperationDays.Saturday, binaryBlock);
        }

        private void getDaySchedule(int areaNumber, AccessHour schedule, OperationDays day, AtmCleanerHoursDefinitionsBase binaryBlock)
        {
            // Inactive days are not written, so they keep whatever the new block holds for them.
            // An active day with all three times zero yields an empty key and is skipped as well.
            if (schedule.Activation)
            {
                string time = string.Empty;
                time = getTimes(schedule);

                if (!string.IsNullOrEmpty(time))
                {
                    // The indexer throws KeyNotFoundException when the key is missing. The
                    // dictionary must therefore contain the times of every active day, which holds
                    // when it was built from the same areas' AtmHours.
                    binaryBlock.SetProfile(areaNumber, day, this.profileList[time]);
                }
            }
        }

        private static string getTimes(AccessHour schedule)
        {
            string time = string.Empty;

            // Uses the same zero test and key format as the profiles translator so that lookups
            // match. For example, 08:00 to 17:00 with zero duration gives
            // "288000000000,612000000000,0".
            if (schedule.StartTime.Ticks != 0 || schedule.EndTime.Ticks != 0 || schedule.Duration.Ticks != 0)
            {
                StringBuilder str = new StringBuilder();

                str.Append(schedule.StartTime.Ticks.ToString(CultureInfo.InvariantCulture));
                str.Append(",");
                str.Append(schedule.EndTime.Ticks.ToString(CultureInfo.InvariantCulture));
                str.Append(",");
                str.Append(schedule.Duration.Ticks.ToString(CultureInfo.InvariantCulture));

                time = str.ToString();
            }

            return time;
        }

        private void translate(AccessSchedule schedule, AtmCleanerHoursDefinitionsBase binaryBlock, int areaNumber)
        {
            // The block's profile number for each day decides that day's times and activation in
            // the area's AtmHours.
            this.getTimes(schedule.Sunday, binaryBlock.GetProfile(areaNumber, OperationDays.Sunday));
            this.getTimes(schedule.Monday, binaryBlock.GetProfile(areaNumber, OperationDays.Monday));
            this.getTimes(schedule.Tuesday, binaryBlock.GetProfile(areaNumber, OperationDays.Tuesday));
            this.getTimes(schedule.Wednesday, binaryBlock.GetProfile(areaNumber, OperationDays.Wednesday));
            this.getTimes(schedule.Thursday, binaryBlock.GetProfile(areaNumber, OperationDays.Thursday));
            this.getTimes(schedule.Friday, binaryBlock.GetProfile(areaNumber, OperationDays.Friday));
            this.getTimes(schedule.Saturday, binaryBlock.GetProfile(areaNumber, OperationDays.Saturday));
        }

        private void getTimes(AccessHour schedule, int profile)
        {
            // A number of zero or less means no profile. The day is then deactivated, and its
            // times are left as they were.
            if (profile > 0)
            {
                // Searches linearly by value and stops at the first match. Example: profile 2
                // stored under "288000000000,612000000000,0" gives start 08:00, end 17:00, zero
                // duration and activation on. If no entry has the number, the day is left
                // unchanged.
                foreach (KeyValuePair<string, int> item in this.profileList)
                {
                    if (item.Value == profile)
                    {
                        string[] values = item.Key.Split(',');
                        schedule.StartTime = new TimeSpan(Convert.ToInt64(values[0], CultureInfo.InvariantCulture));
                        schedule.EndTime = new TimeSpan(Convert.ToInt64(values[1], CultureInfo.InvariantCulture));
                        schedule.Duration = new TimeSpan(Convert.ToInt64(values[2], CultureInfo.InvariantCulture));
                        schedule.Activation = true;

                        break;
                    }
                }
            }
            else
            {
                schedule.Activation = false;
            }
        }
    }
}
