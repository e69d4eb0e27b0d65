#region Description
/*****************************************************************************
DESCRIPTION:    This file is used configure translation.
*****************************************************************************/
#endregion Description

#region Using directives
#region SystemNameSpaces
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
#endregion SystemNameSpaces

#region 3rdPartyNameSpaces
#endregion 3rdPartyNameSpaces

#region SolroviaNameSpaces
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.ApplicationServer.AlveVik;
using Solrovia.Exceptions;
using Solrovia.Messaging;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Area = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Area;

#endregion SolroviaNameSpaces
#endregion Using directives

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// Temporary hours definition translator
    /// </summary>
    public sealed class TemporaryHoursDefinitionsTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Reader for the stored site configuration. Only ToPelnoZo uses it, and it checks for null
        /// there, so a translator built with a null reader still works for ToOpenSolrovia.
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;
        /// <summary>
        /// Sets how many area numbers are processed: 1 to 32 when true, 1 to 8 when false. Both
        /// directions apply this limit.
        /// </summary>
        private readonly bool enhancedMode;
        /// <summary>
        /// Maps a comma-joined list of tick counts (the key built by the static getTimes overloads)
        /// to a profile number. Both directions share it. ToPelnoZo looks up profile numbers by
        /// key. ToOpenSolrovia searches it by value to rebuild the times. It holds the caller's
        /// dictionary by reference, so later changes the caller makes are seen here.
        /// </summary>
        private Dictionary<string, int> profileList;

        /// <summary>
        /// Constructor required to receive configurationdatareader
        /// </summary>
        /// <param name="configurationReader">The configuration reader.</param>
        /// <param name="enhancedMode">For enahnced mode.</param>
        public TemporaryHoursDefinitionsTranslator(IConfigurationDataReader configurationReader, bool enhancedMode)
        {
            // Only the arguments are stored. Nothing is checked at construction time.
            this.configurationReader = configurationReader;
            this.enhancedMode = enhancedMode;
        }

        #region IConfigurationTranslator Members
        /// <summary>
        /// Converting to open solrovia.
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <param name="objectCache">Object cache.</param>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            // The block is read from, never created, in this direction. A configuration of any
            // other type makes the cast throw InvalidCastException.
            var binaryBlock = (NormalAndTemporaryHoursDefinitionsBase)configuration;
            // The upper bound follows enhancedMode. For example, with enhancedMode false only
            // areas 1 to 8 are visited, even if the block or cache holds more.
            for (int logicalId = 1; logicalId <= (this.enhancedMode ? 32 : 8); logicalId++)
            {
                // The as cast yields null both when the cache has no entry and when the entry is
                // not an Area. Both cases are skipped by the check below.
                var area = objectCache.GetAlveVik(logicalId, OpenAlveVikType.Area) as Area;
                if (area != null)
                    this.translate(area, binaryBlock, logicalId);
            }
        }

        /// <summary>
        /// Converting to PelnoZo.
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <returns>Collection.</returns>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            // Only a Site is accepted. Any other AlveVik, or null, is reported as
            // ArgumentNullException for "configuration".
            var site = configuration as Site;
            if (site == null)
                throw new ArgumentNullException("configuration");
            // Checked here rather than in the constructor, because only this direction reads
            // stored configuration.
            if (this.configurationReader == null)
                throw new SolroviaException("configurationReader is null");
            // Fetches the table of controller nodes for this site. Only the first row is used
            // below, so the site must have at least one controller row.
            var controllerNodes = this.configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Controller);

            // The Id column is cast straight to long, so the table must store it as a boxed long.
            var controller = (Controller)this.configurationReader.ReadConfigurationData((long)controllerNodes.Rows[0]["Id"]);
            NormalAndTemporaryHoursDefinitionsBase outputBase = null;

            // The block type follows the controller's operating mode as read from storage. The
            // area-number limit used in getArea follows the enhancedMode constructor flag instead,
            // so the two can differ if the caller passes a flag that does not match the
            // controller.
            if (controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.Enhanced)
            {
                outputBase = new NormalHoursDefinitionsEnhancedMode();
            }
            else
            {
                outputBase = new NormalHoursDefinitions();
            }
            // Fills the new block with each area's per-day temporary-hours operation and profile.
            // It must run before the block is wrapped and returned.
            this.getArea(site.SiteNumber, outputBase);
            // The result always holds exactly one object, the filled block, in a read-only
            // wrapper.
            var collection = new List<ObjectBase>();
            collection.Add(outputBase);
            return new ReadOnlyCollection<ObjectBase>(collection);
        }
        #endregion

        /// <summary>
        /// Must be called before ToPelnoZo or ToOpenSolrovia whenever a profile lookup can happen.
        /// setProfileToUse reads Count and the indexer, and the reverse getTimes overloads
        /// enumerate the list when a profile number above zero is found.
        /// </summary>
        public void SetProfileList(Dictionary<string, int> list)
        {
            this.profileList = list;
        }

        #region ToSolroviaConfiguration

        /// <summary>
        /// Get Area.
        /// </summary>
        /// <param name="siteNumber">Site number.</param>
        /// <param name="binaryBlock">Binary block.</param>
        private void getArea(long siteNumber, NormalAndTemporaryHoursDefinitionsBase binaryBlock)
        {
            // Returns every area stored for the site. A null or empty result leaves the block
            // untouched.
            var temporaryHoursCollection = this.configurationReader.GetAllAreas(siteNumber);
            if (temporaryHoursCollection != null && temporaryHoursCollection.Count > 0)
            {
                foreach (var element in temporaryHoursCollection)
                {
                    // The area's logical id is used directly as the area number in the block.
                    var logicalId = element.LogicalId;
                    // Only the upper bound is checked. Areas above 8, or above 32 in enhanced
                    // mode, are left out of the block.
                    if (logicalId > (this.enhancedMode ? 32 : 8))
                        continue;

                    // The match is on the exact runtime type, so a subclass of any of the three
                    // hours types matches no branch and that area writes nothing. TemporaryHours
                    // must be non-null for GetType to be called.
                    if (element.TemporaryHours.GetType() == typeof(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.TemporaryHours))
                    {
                        // Each branch casts to the matched type so the matching getSchedule
                        // overload is chosen at compile time.
                        this.getSchedule(logicalId, (TemporaryHours)element.TemporaryHours, binaryBlock);
                    }
                    else if (element.TemporaryHours.GetType() == typeof(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.TemporaryNoDayModeHours))
                    {
                        this.getSchedule(logicalId, (TemporaryNoDayModeHours)element.TemporaryHours, binaryBlock);
                    }
                    else if (element.TemporaryHours.GetType() == typeof(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.TemporaryVaultHours))
                    {
                        this.getSchedule(logicalId, (TemporaryVaultHours)element.TemporaryHours, binaryBlock);
                    }
                }
            }
        }

        /// <summary>
        /// Get schedule.
        /// </summary>
        /// <param name="areaNumber">Area Number.</param>
        /// <param name="temporaryHours">Temporary Hours.</param>
        /// <param name="binaryBlock">Binary block.</param>
        private void getSchedule(int areaNumber, TemporaryHours temporaryHours, NormalAndTemporaryHoursDefinitionsBase binaryBlock)
        {
            // One call per weekday writes that day's operation, and possibly profile, for this
            // area into the block.
            this.getDaySchedule(areaNumber, temporaryHours.Sunday, OperationDays.Sunday, binaryBlock);
            this.getDaySchedule(areaNumber, temporaryHours.Monday, OperationDays.Monday, binaryBlock);
            this.getDaySchedule(areaNumber, temporaryHours.Tuesday, OperationDays.Tuesday, binaryBlock);
            this.getDaySchedule(areaNumber, temporaryHours.Wednesday, OperationDays.Wednesday, binaryBlock);
            this.getDaySchedule(areaNumber, temporaryHours.Thursday, OperationDays.Thursday, binaryBlock);
            this.getDaySchedule(areaNumber, temporaryHours.Friday, OperationDays.Friday, binaryBlock);
            this.getDaySchedule(areaNumber, temporaryHours.Saturday, OperationDays.Saturday, binaryBlock);
        }

        /// <summary>
        /// Get schedule.
        /// </summary>
        /// <param name="areaNumber">Area Number.</param>
        /// <param name="normalHours">Normal Hours.</param>
        /// <param name="binaryBlock">Binary block.</param>
        private void getSchedule(int areaNumber, TemporaryNoDayModeHours normalHours, NormalAndTemporaryHoursDefinitionsBase binaryBlock)
        {
            // Same weekday walk for the no-day-mode variant. Each day's schedule goes through the
            // TemporaryHourNoDayModeSchedule overload of getDaySchedule.
            this.getDaySchedule(areaNumber, normalHours.Sunday, OperationDays.Sunday, binaryBlock);
            this.getDaySchedule(areaNumber, normalHours.Monday, OperationDays.Monday, binaryBlock);
            this.getDaySchedule(areaNumber, normalHours.Tuesday, OperationDays.Tuesday, binaryBlock);
            this.getDaySchedule(areaNumber, normalHours.Wednesday, OperationDays.Wednesday, binaryBlock);
            this.getDaySchedule(areaNumber, normalHours.Thursday, OperationDays.Thursday, binaryBlock);
            this.getDaySchedule(areaNumber, normalHours.Friday, OperationDays.Friday, binaryBlock);
            this.getDaySchedule(areaNumber, normalHours.Saturday, OperationDays.Saturday, binaryBlock);
        }

        /// <summary>
        /// Set schedule.
        /// </summary>
        /// <param name="areaNumber">Area Number.</param>
        /// <param name="normalHours">Normal Hours.</param>
        /// <param name="binaryBlock">Binary block.</param>
        private void getSchedule(int areaNumber, TemporaryVaultHours normalHours, NormalAndTemporaryHoursDefinitionsBase binaryBlock)
        {
            // Same weekday walk for the vault variant. Each day goes through the
            // TemporaryHourVaultSchedule overload.
            this.getDaySchedule(areaNumber, normalHours.Sunday, OperationDays.Sunday, binaryBlock);
            this.getDaySchedule(areaNumber, normalHours.Monday, OperationDays.Monday, binaryBlock);
            this.getDaySchedule(areaNumber, normalHours.Tuesday, OperationDays.Tuesday, binaryBlock);
            this.getDaySchedule(areaNumber, normalHours.Wednesday, OperationDays.Wednesday, binaryBlock);
            this.getDaySchedule(areaNumber, normalHours.Thursday, OperationDays.Thursday, binaryBlock);
            this.getDaySchedule(areaNumber, normalHours.Friday, OperationDays.Friday, binaryBlock);
            this.getDaySchedule(areaNumber, normalHours.Saturday, OperationDays.Saturday, binaryBlock);
        }

        /// <summary>
        /// Set day schedule.
        /// </summary>
        /// <param name="areaNumber">Area Number.</param>
        /// <param name="schedule">Schedule.</param>
        /// <param name="day">Day.</param>
        /// <param name="binaryBlock">Binary block.</param>
        private void getDaySchedule(int areaNumber, TemporaryHourSchedule schedule, OperationDays day, NormalAndTemporaryHoursDefinitionsBase binaryBlock)
        {
            // Maps the selection and force-exit pair to one block operation. Only the two
            // UseTemporaryTimes cases carry times, so only they go through setProfileToUse to find
            // a profile. The other six only set the operation. The mapping is not by name:
            // UsePermanentTimes without force exit becomes TimeLockOff, TimeLockOff becomes
            // TimeLockNow, and TimeLockNow becomes TimeLockOn. The reverse getTimes switch applies
            // the inverse, so a value written here reads back as the same selection.
            if (schedule.PermanentSelection == PermanentTemporarySelection.UseTemporaryTimes && schedule.ForceExit)
            {
                this.setProfileToUse(areaNumber, schedule, day, TemporaryAreaOperation.UseTemporaryTimesForceExit, binaryBlock);
            }
            else if (schedule.PermanentSelection == PermanentTemporarySelection.UseTemporaryTimes)
            {
                this.setProfileToUse(areaNumber, schedule, day, TemporaryAreaOperation.UseTemporaryTimes, binaryBlock);
            }
            else if (schedule.PermanentSelection == PermanentTemporarySelection.UsePermanentTimes && schedule.ForceExit)
            {
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.UsePermanentTimesForceExit);
            }
            else if (schedule.PermanentSelection == PermanentTemporarySelection.UsePermanentTimes)
            {
                // UsePermanentTimes without force exit is stored as TimeLockOff. The reverse
                // switch turns TimeLockOff back into UsePermanentTimes.
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.TimeLockOff);
            }
            else if (schedule.PermanentSelection == PermanentTemporarySelection.TimeLockOff && schedule.ForceExit)
            {
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.TimeLockOffForceExit);
            }
            else if (schedule.PermanentSelection == PermanentTemporarySelection.TimeLockOff)
            {
                // TimeLockOff without force exit is stored as TimeLockNow, and read back as
                // TimeLockOff.
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.TimeLockNow);
            }
            else if (schedule.PermanentSelection == PermanentTemporarySelection.TimeLockNow && schedule.ForceExit)
            {
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.TimeLockNowForceExit);
            }
            else if (schedule.PermanentSelection == PermanentTemporarySelection.TimeLockNow)
            {
                // TimeLockNow without force exit is stored as TimeLockOn, and read back as
                // TimeLockNow. A selection value outside these eight cases writes nothing for the
                // day.
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.TimeLockOn);
            }
        }

        /// <summary>
        /// Set day schedule.
        /// </summary>
        /// <param name="areaNumber">Area Number.</param>
        /// <param name="schedule">Schedule.</param>
        /// <param name="day">Day.</param>
        /// <param name="binaryBlock">Binary block.</param>
        private void getDaySchedule(int areaNumber, TemporaryHourNoDayModeSchedule schedule, OperationDays day, NormalAndTemporaryHoursDefinitionsBase binaryBlock)
        {
            // Same eight-way table as the TemporaryHourSchedule overload, using the no-day-mode
            // selection enum. The two UseTemporaryTimes cases look up a profile, and the rest set
            // only the operation.
            if (schedule.PermanentSelection == PermanentTemporaryNoDayModeSelection.UseTemporaryTimes && schedule.ForceExit)
            {
                this.setProfileToUse(areaNumber, schedule, day, TemporaryAreaOperation.UseTemporaryTimesForceExit, binaryBlock);
            }
            else if (schedule.PermanentSelection == PermanentTemporaryNoDayModeSelection.UseTemporaryTimes)
            {
                this.setProfileToUse(areaNumber, schedule, day, TemporaryAreaOperation.UseTemporaryTimes, binaryBlock);
            }
            else if (schedule.PermanentSelection == PermanentTemporaryNoDayModeSelection.UsePermanentTimes && schedule.ForceExit)
            {
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.UsePermanentTimesForceExit);
            }
            else if (schedule.PermanentSelection == PermanentTemporaryNoDayModeSelection.UsePermanentTimes)
            {
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.TimeLockOff);
            }
            else if (schedule.PermanentSelection == PermanentTemporaryNoDayModeSelection.TimeLockOff && schedule.ForceExit)
            {
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.TimeLockOffForceExit);
            }
            else if (schedule.PermanentSelection == PermanentTemporaryNoDayModeSelection.TimeLockOff)
            {
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.TimeLockNow);
            }
            else if (schedule.PermanentSelection == PermanentTemporaryNoDayModeSelection.TimeLockNow && schedule.ForceExit)
            {
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.TimeLockNowForceExit);
            }
            else if (schedule.PermanentSelection == PermanentTemporaryNoDayModeSelection.TimeLockNow)
            {
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.TimeLockOn);
            }
        }

        /// <summary>
        /// Set day schedule.
        /// </summary>
        /// <param name="areaNumber">Area Number.</param>
        /// <param name="schedule">Schedule.</param>
        /// <param name="day">Day.</param>
        /// <param name="binaryBlock">Binary block.</param>
        private void getDaySchedule(int areaNumber, TemporaryHourVaultSchedule schedule, OperationDays day, NormalAndTemporaryHoursDefinitionsBase binaryBlock)
        {
            // Same eight-way table for the vault selection enum. Only UseTemporaryTimes, with or
            // without force exit, goes through the profile lookup.
            if (schedule.PermanentSelection == PermanentTemporaryVaultSelection.UseTemporaryTimes && schedule.ForceExit)
            {
                this.setProfileToUse(areaNumber, schedule, day, TemporaryAreaOperation.UseTemporaryTimesForceExit, binaryBlock);
            }
            else if (schedule.PermanentSelection == PermanentTemporaryVaultSelection.UseTemporaryTimes)
            {
                this.setProfileToUse(areaNumber, schedule, day, TemporaryAreaOperation.UseTemporaryTimes, binaryBlock);
            }
            else if (schedule.PermanentSelection == PermanentTemporaryVaultSelection.UsePermanentTimes && schedule.ForceExit)
            {
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.UsePermanentTimesForceExit);
            }
            else if (schedule.PermanentSelection == PermanentTemporaryVaultSelection.UsePermanentTimes)
            {
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.TimeLockOff);
            }
            else if (schedule.PermanentSelection == PermanentTemporaryVaultSelection.TimeLockOff && schedule.ForceExit)
            {
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.TimeLockOffForceExit);
            }
            else if (schedule.PermanentSelection == PermanentTemporaryVaultSelection.TimeLockOff)
            {
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.TimeLockNow);
            }
            else if (schedule.PermanentSelection == PermanentTemporaryVaultSelection.TimeLockNow && schedule.ForceExit)
            {
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.TimeLockNowForceExit);
            }
            else if (schedule.PermanentSelection == PermanentTemporaryVaultSelection.TimeLockNow)
            {
                binaryBlock.SetDayOperation(areaNumber, day, TemporaryAreaOperation.TimeLockOn);
            }
        }

        /// <summary>
        /// Set profile to use.
        /// </summary>
        /// <param name="areaNumber">Area number.</param>
        /// <param name="schedule">Schedule.</param>
        /// <param name="day">Day.</param>
        /// <param name="operation">Profile to use.</param>
        /// <param name="binaryBlock">Binary block.</param>
        private void setProfileToUse(int areaNumber, BranchHour schedule, OperationDays day, TemporaryAreaOperation operation, NormalAndTemporaryHoursDefinitionsBase binaryBlock)
        {
            // The schedule arrives as its base type, BranchHour. The exact runtime type picks
            // which static getTimes builds the key. Any other type leaves the key empty.
            string times = string.Empty;
            if (schedule.GetType() == typeof(TemporaryHourSchedule))
            {
                times = getTimes((TemporaryHourSchedule)schedule);
            }
            else if (schedule.GetType() == typeof(TemporaryHourNoDayModeSchedule))
            {
                times = getTimes((TemporaryHourNoDayModeSchedule)schedule);
            }
            else if (schedule.GetType() == typeof(TemporaryHourVaultSchedule))
            {
                times = getTimes((TemporaryHourVaultSchedule)schedule);
            }
            // An empty key means no non-zero times were set for the day.
            if (string.IsNullOrEmpty(times))
            {
                // With an empty profile list the day is given profile 1. Otherwise the overload
                // without a profile argument is used.
                if (profileList.Count == 0)
                {
                    binaryBlock.SetDayOperation(areaNumber, day, operation, 1);
                }
                else
                {
                    binaryBlock.SetDayOperation(areaNumber, day, operation);
                }
            }
            else
            {
                // The key must already be in profileList, because the indexer has no fallback for
                // a missing key. For example, 08:00, 09:00, 17:00, 17:30 and 18:00 give the key
                // "288000000000,324000000000,612000000000,630000000000,648000000000", and the
                // profile number stored under that key is written.
                binaryBlock.SetDayOperation(areaNumber, day, operation, profileList[times]);
            }
        }

        /// <summary>
        /// Get times.
        /// </summary>
        /// <param name="schedule">Schedule.</param>
        /// <returns>Times.</returns>
        private static string getTimes(TemporaryHourSchedule schedule)
        {
            // The empty string is returned when the selection is not UseTemporaryTimes, or when
            // all five times are zero. The caller treats that result as "no times".
            string result = string.Empty;
            // Zero ticks is 00:00, so a day whose five times are all midnight counts as having no
            // times.
            if ((schedule.PermanentSelection == PermanentTemporarySelection.UseTemporaryTimes) &&
                (schedule.StaffEntry.Ticks != 0 || schedule.StaffExit.Ticks != 0 || schedule.LatestStaffExit.Ticks != 0 ||
                schedule.DayStart.Ticks != 0 || schedule.DayEnd.Ticks != 0))
            {
                // The field order in the key is StaffEntry, DayStart, DayEnd, StaffExit,
                // LatestStaffExit. This is not the order of the test above. The
                // TemporaryHourSchedule getTimes overload in the reverse direction splits the key
                // back by these same positions 0 to 4, so the order must not change on one side
                // only.
                var builder = new StringBuilder();
                // Invariant culture keeps the tick counts as plain digits with no group
                // separators. This lets the reverse Convert.ToInt64 parse them regardless of the
                // thread culture.
                builder.Append(schedule.StaffEntry.Ticks.ToString(CultureInfo.InvariantCulture));
                builder.Append(",");
                builder.Append(schedule.DayStart.Ticks.ToString(CultureInfo.InvariantCulture));
                builder.Append(",");
                builder.Append(schedule.DayEnd.Ticks.ToString(CultureInfo.InvariantCulture));
                builder.Append(",");
                builder.Append(schedule.StaffExit.Ticks.ToString(CultureInfo.InvariantCulture));
                builder.Append(",");
                builder.Append(schedule.LatestStaffExit.Ticks.ToString(CultureInfo.InvariantCulture));
                result = builder.ToString();
            }
            return result;
        }

        /// <summary>
        /// Get times.
        /// </summary>
        /// <param name="schedule">Schedule.</param>
        /// <returns>Times.</returns>
        private static string getTimes(TemporaryHourNoDayModeSchedule schedule)
        {
            // The no-day-mode schedule has only two times, but the key keeps the five-field shape.
            // AreaNight fills positions 0 and 1, and AreaRestricted fills positions 2 to 4. For
            // example, 22:00 and 06:00 give
            // "792000000000,792000000000,216000000000,216000000000,216000000000".
            string result = string.Empty;
            // The empty string is returned unless the selection is UseTemporaryTimes and at least
            // one of the two times is non-zero.
            if ((schedule.PermanentSelection == PermanentTemporaryNoDayModeSelection.UseTemporaryTimes) &&
                (schedule.AreaNight.Ticks != 0 || schedule.AreaRestricted.Ticks != 0))
            {
                var builder = new StringBuilder();
                builder.Append(schedule.AreaNight.Ticks.ToString(CultureInfo.InvariantCulture));
                builder.Append(",");
                builder.Append(schedule.AreaNight.Ticks.ToString(CultureInfo.InvariantCulture));
                builder.Append(",");
                builder.Append(schedule.AreaRestricted.Ticks.ToString(CultureInfo.InvariantCulture));
                builder.Append(",");
                builder.Append(schedule.AreaRestricted.Ticks.ToString(CultureInfo.InvariantCulture));
                builder.Append(",");
                builder.Append(schedule.AreaRestricted.Ticks.ToString(CultureInfo.InvariantCulture));
                result = builder.ToString();
            }
            return result;
        }

        /// <summary>
        /// Get times.
        /// </summary>
        /// <param name="schedule">Schedule.</param>
        /// <returns>Times.</returns>
        private static string getTimes(TemporaryHourVaultSchedule schedule)
        {
            // The empty string is returned unless the selection is UseTemporaryTimes and at least
            // one of the five times is non-zero.
            string result = string.Empty;
            if ((schedule.PermanentSelection == PermanentTemporaryVaultSelection.UseTemporaryTimes) &&
                (schedule.StaffEntry.Ticks != 0 || schedule.StaffExit.Ticks != 0 || schedule.LatestStaffExit.Ticks != 0 ||
                schedule.VaultOpen.Ticks != 0 || schedule.VaultClose.Ticks != 0))
            {
                // Vault key order is StaffEntry, VaultOpen, VaultClose, StaffExit,
                // LatestStaffExit. The vault getTimes overload in the reverse direction reads the
                // same positions.
                var builder = new StringBuilder();
                builder.Append(schedule.StaffEntry.Ticks.ToString(CultureInfo.InvariantCulture));
                builder.Append(",");
                builder.Append(schedule.VaultOpen.Ticks.ToString(CultureInfo.InvariantCulture));
                builder.Append(",");
                builder.Append(schedule.VaultClose.Ticks.ToString(CultureInfo.InvariantCulture));
                builder.Append(",");
                builder.Append(schedule.StaffExit.Ticks.ToString(CultureInfo.InvariantCulture));
                builder.Append(",");
                builder.Append(schedule.LatestStaffExit.Ticks.ToString(CultureInfo.InvariantCulture));
                result = builder.ToString();
            }
            return result;
        }
        #endregion ToSolroviaConfiguration

        #region ToOpenConfiguration

        /// <summary>
        /// Translate Area.
        /// </summary>
        /// <param name="area">Area.</param>
        /// <param name="binaryBlock">Binary block.</param>
        /// <param name="areaNumber">Area number.</param>
        private void translate(Area area, NormalAndTemporaryHoursDefinitionsBase binaryBlock, int areaNumber)
        {
            // Exact runtime-type dispatch, as in getArea. An hours object of any other type leaves
            // the area's schedules unchanged. TemporaryHours must be non-null for GetType to be
            // called.
            if (area.TemporaryHours.GetType() == typeof(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.TemporaryHours))
            {
                this.getSchedule((TemporaryHours)area.TemporaryHours, binaryBlock, areaNumber);
            }
            else if (area.TemporaryHours.GetType() == typeof(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.TemporaryNoDayModeHours))
            {
                this.getSchedule((TemporaryNoDayModeHours)area.TemporaryHours, binaryBlock, areaNumber);
            }
            else if (area.TemporaryHours.GetType() == typeof(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.TemporaryVaultHours))
            {
                this.getSchedule((TemporaryVaultHours)area.TemporaryHours, binaryBlock, areaNumber);
            }
        }

        /// <summary>
        /// Set schedule.
        /// </summary>
        /// <param name="temporaryHours">Temporary Hours.</param>
        /// <param name="binaryBlock">Binary block.</param>
        /// <param name="areaNumber">Area number.</param>
        private void getSchedule(TemporaryHours temporaryHours, NormalAndTemporaryHoursDefinitionsBase binaryBlock, int areaNumber)
        {
            // Each weekday's schedule object on the area is updated in place from the block's slot
            // for this area and day.
            this.getTimes(temporaryHours.Sunday, OperationDays.Sunday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Monday, OperationDays.Monday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Tuesday, OperationDays.Tuesday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Wednesday, OperationDays.Wednesday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Thursday, OperationDays.Thursday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Friday, OperationDays.Friday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Saturday, OperationDays.Saturday, binaryBlock, areaNumber);
        }

        /// <summary>
        /// Set schedule.
        /// </summary>
        /// <param name="temporaryHours">Temporary Hours.</param>
        /// <param name="binaryBlock">Binary block.</param>
        /// <param name="areaNumber">Area number.</param>
        private void getSchedule(TemporaryNoDayModeHours temporaryHours, NormalAndTemporaryHoursDefinitionsBase binaryBlock, int areaNumber)
        {
            // Same in-place weekday update for no-day-mode hours, through the
            // TemporaryHourNoDayModeSchedule getTimes overload.
            this.getTimes(temporaryHours.Sunday, OperationDays.Sunday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Monday, OperationDays.Monday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Tuesday, OperationDays.Tuesday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Wednesday, OperationDays.Wednesday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Thursday, OperationDays.Thursday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Friday, OperationDays.Friday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Saturday, OperationDays.Saturday, binaryBlock, areaNumber);
        }

        /// <summary>
        /// Set scheudle.
        /// </summary>
        /// <param name="temporaryHours">Temporary Hours.</param>
        /// <param name="binaryBlock">Binary block.</param>
        /// <param name="areaNumber">Area number.</param>
        private void getSchedule(TemporaryVaultHours temporaryHours, NormalAndTemporaryHoursDefinitionsBase binaryBlock, int areaNumber)
        {
            // Same in-place weekday update for vault hours, through the TemporaryHourVaultSchedule
            // getTimes overload.
            this.getTimes(temporaryHours.Sunday, OperationDays.Sunday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Monday, OperationDays.Monday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Tuesday, OperationDays.Tuesday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Wednesday, OperationDays.Wednesday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Thursday, OperationDays.Thursday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Friday, OperationDays.Friday, binaryBlock, areaNumber);
            this.getTimes(temporaryHours.Saturday, OperationDays.Saturday, binaryBlock, areaNumber);
        }

        /// <summary>
        /// Set times.
        /// </summary>
        /// <param name="schedule">Schedule.</param>
        /// <param name="day">Day.</param>
        /// <param name="binaryBlock">Binary block.</param>
        /// <param name="areaNumber">Area number.</param>
        private void getTimes(TemporaryHourSchedule schedule, OperationDays day, NormalAndTemporaryHoursDefinitionsBase binaryBlock, int areaNumber)
        {
            // Reads the operation stored for this area and day. It is the inverse of the
            // getDaySchedule table, so each of the eight operations returns the selection it was
            // written from.
            TemporaryAreaOperation operation = binaryBlock.GetTemporaryAreaDayOperation(areaNumber, day);
            // Cleared first so that only the four force-exit cases below turn it back on. An
            // operation matching no case still clears force exit, but keeps the previous
            // PermanentSelection.
            schedule.ForceExit = false;
            switch (operation)
            {
                case TemporaryAreaOperation.UseTemporaryTimesForceExit:
                    schedule.PermanentSelection = PermanentTemporarySelection.UseTemporaryTimes;
                    schedule.ForceExit = true;
                    break;
                case TemporaryAreaOperation.UseTemporaryTimes:
                    schedule.PermanentSelection = PermanentTemporarySelection.UseTemporaryTimes;
                    break;
                case TemporaryAreaOperation.UsePermanentTimesForceExit:
                    schedule.PermanentSelection = PermanentTemporarySelection.UsePermanentTimes;
                    schedule.ForceExit = true;
                    break;
                case TemporaryAreaOperation.TimeLockOff:
                    schedule.PermanentSelection = PermanentTemporarySelection.UsePermanentTimes;
                    break;
                case TemporaryAreaOperation.TimeLockOffForceExit:
                    schedule.PermanentSelection = PermanentTemporarySelection.TimeLockOff;
                    schedule.ForceExit = true;
                    break;
                case TemporaryAreaOperation.TimeLockNow:
                    schedule.PermanentSelection = PermanentTemporarySelection.TimeLockOff;
                    break;
                case TemporaryAreaOperation.TimeLockNowForceExit:
                    schedule.PermanentSelection = PermanentTemporarySelection.TimeLockNow;
                    schedule.ForceExit = true;
                    break;
                case TemporaryAreaOperation.TimeLockOn:
                    schedule.PermanentSelection = PermanentTemporarySelection.TimeLockNow;
                    break;
            }
            // Profile 0 or below leaves the five times as they were.
            int profile = binaryBlock.GetProfile(areaNumber, day, false);
            if (profile > 0)
            {
                // Linear search by value. If several keys share the same profile number, the first
                // one the dictionary enumerates wins. If none match, the times stay unchanged.
                foreach (var item in profileList)
                {
                    if (item.Value == profile)
                    {
                        // The key is split back into the five tick counts written by the static
                        // TemporaryHourSchedule getTimes. For example,
                        // "288000000000,324000000000,612000000000,630000000000,648000000000" gives
                        // StaffEntry 08:00, DayStart 09:00, DayEnd 17:00, StaffExit 17:30 and
                        // LatestStaffExit 18:00.
                        var profileSchedule = item.Key.Split(new char[] { ',' });
                        schedule.StaffEntry = new TimeSpan(Convert.ToInt64(profileSchedule[0], CultureInfo.InvariantCulture));
                        schedule.DayStart = new TimeSpan(Convert.ToInt64(profileSchedule[1], CultureInfo.InvariantCulture));
                        schedule.DayEnd = new TimeSpan(Convert.ToInt64(profileSchedule[2], CultureInfo.InvariantCulture));
                        schedule.StaffExit = new TimeSpan(Convert.ToInt64(profileSchedule[3], CultureInfo.InvariantCulture));
                        schedule.LatestStaffExit = new TimeSpan(Convert.ToInt64(profileSchedule[4], CultureInfo.InvariantCulture));
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Set times.
        /// </summary>
        /// <param name="schedule">Schedule.</param>
        /// <param name="day">Day.</param>
        /// <param name="binaryBlock">Binary block.</param>
        /// <param name="areaNumber">Area number.</param>
        private void getTimes(TemporaryHourNoDayModeSchedule schedule, OperationDays day, NormalAndTemporaryHoursDefinitionsBase binaryBlock, int areaNumber)
        {
            // Same operation-to-selection inverse as the TemporaryHourSchedule overload, using the
            // no-day-mode selection enum.
            TemporaryAreaOperation operation = binaryBlock.GetTemporaryAreaDayOperation(areaNumber, day);
            // Force exit is reset before the switch, so only the force-exit operations set it to
            // true.
            schedule.ForceExit = false;
            switch (operation)
            {
                case TemporaryAreaOperation.UseTemporaryTimesForceExit:
                    schedule.PermanentSelection = PermanentTemporaryNoDayModeSelection.UseTemporaryTimes;
                    schedule.ForceExit = true;
                    break;
                case TemporaryAreaOperation.UseTemporaryTimes:
                    schedule.PermanentSelection = PermanentTemporaryNoDayModeSelection.UseTemporaryTimes;
                    break;
                case TemporaryAreaOperation.UsePermanentTimesForceExit:
                    schedule.PermanentSelection = PermanentTemporaryNoDayModeSelection.UsePermanentTimes;
                    schedule.ForceExit = true;
                    break;
                case TemporaryAreaOperation.TimeLockOff:
                    schedule.PermanentSelection = PermanentTemporaryNoDayModeSelection.UsePermanentTimes;
                    break;
                case TemporaryAreaOperation.TimeLockOffForceExit:
                    schedule.PermanentSelection = PermanentTemporaryNoDayModeSelection.TimeLockOff;
                    schedule.ForceExit = true;
                    break;
                case TemporaryAreaOperation.TimeLockNow:
                    schedule.PermanentSelection = PermanentTemporaryNoDayModeSelection.TimeLockOff;
                    break;
                case TemporaryAreaOperation.TimeLockNowForceExit:
                    schedule.PermanentSelection = PermanentTemporaryNoDayModeSelection.TimeLockNow;
                    schedule.ForceExit = true;
                    break;
                case TemporaryAreaOperation.TimeLockOn:
                    schedule.PermanentSelection = PermanentTemporaryNoDayModeSelection.TimeLockNow;
                    break;
            }
            // Profile numbers of zero or below leave AreaNight and AreaRestricted as they were.
            int profile = binaryBlock.GetProfile(areaNumber, day, false);
            if (profile > 0)
            {
                foreach (var item in profileList)
                {
                    if (item.Value == profile)
                    {
                        // Only positions 0 and 2 are read. In the five-field no-day-mode key they
                        // hold AreaNight and AreaRestricted, while positions 1, 3 and 4 repeat
                        // those values.
                        var profileSchedule = item.Key.Split(new char[] { ',' });
                        schedule.AreaNight = new TimeSpan(Convert.ToInt64(profileSchedule[0], CultureInfo.InvariantCulture));
                        schedule.AreaRestricted = new TimeSpan(Convert.ToInt64(profileSchedule[2], CultureInfo.InvariantCulture));
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Set times.
        /// </summary>
        /// <param name="schedule">Schedule.</param>
        /// <param name="day">Day.</param>
        /// <param name="binaryBlock">Binary block.</param>
        /// <param name="areaNumber">Area number.</param>
        private void getTimes(TemporaryHourVaultSchedule schedule, OperationDays day, NormalAndTemporaryHoursDefinitionsBase binaryBlock, int areaNumber)
        {
            // Same operation-to-selection inverse for the vault selection enum.
            TemporaryAreaOperation operation = binaryBlock.GetTemporaryAreaDayOperation(areaNumber, day);
            // Force exit is reset first, so only the force-exit operations set it to true.
            schedule.ForceExit = false;
            switch (operation)
            {
                case TemporaryAreaOperation.UseTemporaryTimesForceExit:
                    schedule.PermanentSelection = PermanentTemporaryVaultSelection.UseTemporaryTimes;
                    schedule.ForceExit = true;
                    break;
                case TemporaryAreaOperation.UseTemporaryTimes:
                    schedule.PermanentSelection = PermanentTemporaryVaultSelection.UseTemporaryTimes;
                    break;
                case TemporaryAreaOperation.UsePermanentTimesForceExit:
                    schedule.PermanentSelection = PermanentTemporaryVaultSelection.UsePermanentTimes;
                    schedule.ForceExit = true;
                    break;
                case TemporaryAreaOperation.TimeLockOff:
                    schedule.PermanentSelection = PermanentTemporaryVaultSelection.UsePermanentTimes;
                    break;
                case TemporaryAreaOperation.TimeLockOffForceExit:
                    schedule.PermanentSelection = PermanentTemporaryVaultSelection.TimeLockOff;
                    schedule.ForceExit = true;
                    break;
                case TemporaryAreaOperation.TimeLockNow:
                    schedule.PermanentSelection = PermanentTemporaryVaultSelection.TimeLockOff;
                    break;
                case TemporaryAreaOperation.TimeLockNowForceExit:
                    schedule.PermanentSelection = PermanentTemporaryVaultSelection.TimeLockNow;
                    schedule.ForceExit = true;
                    break;
                case TemporaryAreaOperation.TimeLockOn:
                    schedule.PermanentSelection = PermanentTemporaryVaultSelection.TimeLockNow;
                    break;
            }
            // Profile numbers of zero or below leave the vault times unchanged.
            int profile = binaryBlock.GetProfile(areaNumber, day, false);
            if (profile > 0)
            {
                foreach (var item in profileList)
                {
                    if (item.Value == profile)
                    {
                        // Positions 0 to 4 follow the vault key order: StaffEntry, VaultOpen,
                        // VaultClose, StaffExit, LatestStaffExit.
                        var profileSchedule = item.Key.Split(new char[] { ',' });
                        schedule.StaffEntry = new TimeSpan(Convert.ToInt64(profileSchedule[0], CultureInfo.InvariantCulture));
                        schedule.VaultOpen = new TimeSpan(Convert.ToInt64(profileSchedule[1], CultureInfo.InvariantCulture));
                        schedule.VaultClose = new TimeSpan(Convert.ToInt64(profileSchedule[2], CultureInfo.InvariantCulture));
                        schedule.StaffExit = new TimeSpan(Convert.ToInt64(profileSchedule[3], CultureInfo.InvariantCulture));
                        schedule.LatestStaffExit = new TimeSpan(Convert.ToInt64(profileSchedule[4], CultureInfo.InvariantCulture));
                        break;
                    }
                }
            }
        }
        #endregion ToOpenConfiguration
    }
}
