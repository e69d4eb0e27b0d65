/*
 * Translates area normal-hours schedules in both directions between the Area objects' per-day
 * settings and a binary definitions block. ToPelnoZo reads the site's controller to pick the block
 * type, then walks every area and writes one day operation, and for secured days a time profile
 * number, per weekday. ToOpenSolrovia does the reverse, reading each day's operation and profile
 * number back into the areas held in an object cache. Both directions rely on profileList, which
 * maps comma-separated tick strings to profile numbers, so SetProfileList must be called before
 * either translation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;
using Solrovia.ApplicationServer;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Configuration.PelnoZo;
using Solrovia.Exceptions;
using Solrovia.Messaging;
using Area = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Area;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
  /// <summary>
  /// Class containing functions to do the dual translation between the Open Solrovia normal definitions and the Zendenex normal definitions
  /// </summary>
  public sealed class NormalHoursDefinitionsTranslator : IConfigurationTranslator<ObjectBase>
  {
    /// <summary>
    /// Used only by ToPelnoZo, which checks it for null and uses it to read the site's hours node,
    /// the controller and the areas; ToOpenSolrovia works from the object cache alone.
    /// </summary>
    private readonly IConfigurationDataReader configurationReader;
    /// <summary>
    /// Set only by the constructor. It caps the area numbers handled in both directions: 32 when
    /// true, 8 otherwise. It does not decide which binary block type ToPelnoZo builds.
    /// </summary>
    private readonly bool enhancedMode = false;

    //Profile within the objectcache
    private Dictionary<string, int> profileList;

    /// <summary>
    /// Class initializer
    /// </summary>
    /// <param name="configurationReader">The <see cref="IConfigurationDataReader"/> object</param>
    /// <param name="enhancedMode"><C>true</C> then the normal hour definitions will be generated for enhanced mode</param>
    public NormalHoursDefinitionsTranslator(IConfigurationDataReader configurationReader, bool enhancedMode)
    {
      // Neither argument is checked here; a null reader is only reported when ToPelnoZo runs.
      this.configurationReader = configurationReader;
      this.enhancedMode = enhancedMode;
    }

    #region Public members
    /// <summary>
    /// Converts from the Zendenex normal definitions to Open Solrovia configuration
    /// </summary>
    /// <param name="configuration">The data object holding the definitions</param>
    /// <param name="objectCache">A complete set of Open Solrovia objects to allow the new normal definitions to be set</param>
    public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
    {
      // Throws InvalidCastException if the object is not a NormalAndTemporaryHoursDefinitionsBase;
      // both block types built by ToPelnoZo derive from it.
      NormalAndTemporaryHoursDefinitionsBase normalHours = (NormalAndTemporaryHoursDefinitionsBase)configuration;
      // Area numbers are 1-based and the bound is inclusive: 1 to 8 normally, 1 to 32 in enhanced
      // mode, matching the cap that getArea applies in the other direction.
      for (var count = 1; count <= (enhancedMode ? 32 : 8); count++)
      {
        // The 'as' cast turns a missing entry or an object of another type into null, so
        // unconfigured area numbers are skipped rather than failing.
        Area area = (objectCache.GetAlveVik(count, OpenAlveVikType.OPCAT_AREA) as Area);
        if (area != null)
        {
          // translate changes the cached Area's day schedules in place; nothing is returned, so
          // the caller sees the result through the cache.
          translate(area, normalHours, count);
        }
      }
    }
    #endregion

    #region Public members
    /// <summary>
    /// Converts from Solrovia100X/Open Solrovia configuration to normal hour schedule definitions
    /// </summary>
    /// <param name="configuration">The Open Solrovia configuration to convert</param>
    /// <returns>The <see cref="NormalHoursDefinitions"/> class with the settings filled in</returns>
    public ICollection<ObjectBase> ToPelnoZo(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.AlveVik configuration)
    {
      // Any input that is not a Site, including a non-null object of another type, is reported as
      // ArgumentNullException.
      Site site = configuration as Site;
      if (site == null)
        throw new ArgumentNullException("configuration");

      if (this.configurationReader == null)
        throw new SolroviaException("configurationReader is null");

      // Fetches the site-hours node for this site; the code expects at least one row, because the
      // first row's Id is read unchecked on the next line.
      System.Data.DataTable siteTable = this.configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber,
                                                                                                            OpenAlveVikType.OPCAT_SITEHOURS);

      // The stored data for that Id is cast straight to Controller; only its
      // AlarmPanelOperatingMode is used.
      Controller controller = (Controller)this.configurationReader.ReadConfigurationData((long)siteTable.Rows[0]["Id"]);

      //Normal hour settings were in enhanced mode
      NormalAndTemporaryHoursDefinitionsBase result = null;
      // The block type follows the controller's operating mode, not the enhancedMode flag; with
      // enhancedMode false and an enhanced-mode controller, an enhanced block is built but only
      // areas 1 to 8 are written into it.
      if (controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.EnhancedMode)
      {
        result = new NormalHoursDefinitionsEnhancedMode();
      }
      else
      {
        result = new NormalHoursDefinitions();
      }

      // Fills the block area by area; if the site has no areas the block is returned with whatever
      // defaults its constructor set.
      getArea(site.SiteNumber, result);
      List<ObjectBase> list = new List<ObjectBase>();
      list.Add(result);

      // The result is always a read-only collection holding exactly one block.
      return new ReadOnlyCollection<ObjectBase>(list);

    }

    /// <summary>
    /// Set the profile list before initiating the translation
    /// </summary>
    /// <param name="list"></param>
    public void SetProfileList(Dictionary<string, int> list)
    {
      // The dictionary is kept by reference, not copied. Keys are the five-field tick strings
      // built by getTimes and values are profile numbers. setProfileToUse indexes it directly, so
      // it must already hold every non-empty key produced from the areas, or a
      // KeyNotFoundException is thrown.
      this.profileList = list;
    }
    #endregion

    #region Non public members

    #region To Solrovia 1000
    /// <summary>
    /// Reads all areas of the site and hands each area's normal hours to the getSchedule overload
    /// that matches its concrete type, writing into the shared block.
    /// </summary>
    private void getArea(long siteNumber, NormalAndTemporaryHoursDefinitionsBase binaryBlock)
    {
      ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Area> areas = this.configurationReader.GetAllAreas(siteNumber);
      // A null or empty area collection leaves the block untouched.
      if ((areas != null) && (areas.Count > 0))
      {
        foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Area area in areas)
        {
          int areaNumber = area.LogicalId;
          // LogicalId is the area number written into the block; an area with a number above 8, or
          // above 32 in enhanced mode, is dropped silently.
          if (areaNumber > (this.enhancedMode?32:8))
          {
            // Solrovia 1000 does not support more than these number of areas
            continue;
          }

          // Exact runtime type comparison: a subclass of one of these types, or any other
          // NormalHours type, matches no branch and the area is skipped.
          if (area.NormalHours.GetType() == typeof(NormalHours))
            getSchedule(areaNumber, (NormalHours)area.NormalHours, binaryBlock);
          else if (area.NormalHours.GetType() == typeof(NormalNoDayModeHours))
            getSchedule(areaNumber, (NormalNoDayModeHours)area.NormalHours, binaryBlock);
          else if (area.NormalHours.GetType() == typeof(NormalVaultHours))
            getSchedule(areaNumber, (NormalVaultHours)area.NormalHours, binaryBlock);
        }
      }
    }

    /// <summary>
    /// Writes all seven weekdays for one area; the getDaySchedule overload used for each day
    /// follows the declared type of that day property.
    /// </summary>
    private void getSchedule(int areaNumber, NormalHours normalHours, NormalAndTemporaryHoursDefinitionsBase binaryBlock)
    {
      getDaySchedule(areaNumber, normalHours.Sunday, OperationDays.Sunday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Monday, OperationDays.Monday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Tuesday, OperationDays.Tuesday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Wednesday, OperationDays.Wednesday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Thursday, OperationDays.Thursday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Friday, OperationDays.Friday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Saturday, OperationDays.Saturday, binaryBlock);
    }

    private void getSchedule(int areaNumber, NormalNoDayModeHours normalHours, NormalAndTemporaryHoursDefinitionsBase binaryBlock)
    {
      getDaySchedule(areaNumber, normalHours.Sunday, OperationDays.Sunday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Monday, OperationDays.Monday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Tuesday, OperationDays.Tuesday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Wednesday, OperationDays.Wednesday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Thursday, OperationDays.Thursday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Friday, OperationDays.Friday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Saturday, OperationDays.Saturday, binaryBlock);
    }

    private void getSchedule(int areaNumber, NormalVaultHours normalHours, NormalAndTemporaryHoursDefinitionsBase binaryBlock)
    {
      getDaySchedule(areaNumber, normalHours.Sunday, OperationDays.Sunday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Monday, OperationDays.Monday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Tuesday, OperationDays.Tuesday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Wednesday, OperationDays.Wednesday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Thursday, OperationDays.Thursday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Friday, OperationDays.Friday, binaryBlock);
      getDaySchedule(areaNumber, normalHours.Saturday, OperationDays.Saturday, binaryBlock);
    }

    /// <summary>
    /// Maps a day's PermanentSelection and force flags onto one NormalAreaOperation. Secured
    /// outcomes go through setProfileToUse so a time profile is attached; unsecured outcomes set
    /// the operation with no profile.
    /// </summary>
    private void getDaySchedule(int areaNumber, NormalHourSchedule schedule, OperationDays day, NormalAndTemporaryHoursDefinitionsBase binaryBlock)
    {
      // The combined check must come first: with both flags set, the ForceEntry-only branch below
      // would otherwise match and ForceExit would be lost. For example, Normally_Secured with
      // ForceEntry false and ForceExit true reaches the third branch and gives
      // Stay_Secured_IllegalEntry.
      if ((schedule.PermanentSelection == PermanentNormalSelection.Normally_Secured) &&
          (schedule.ForceEntry == true) &&
          (schedule.ForceExit == true))
      {
        setProfileToUse(areaNumber, schedule, day, NormalAreaOperation.Stay_Secured_IllegalStaffEntryExit, binaryBlock);
      }
      else if ((schedule.PermanentSelection == PermanentNormalSelection.Normally_Secured) &&
               (schedule.ForceEntry == true))
      {
        setProfileToUse(areaNumber, schedule, day, NormalAreaOperation.Stay_Secured_IllegalAreaEntry, binaryBlock);
      }
      else if ((schedule.PermanentSelection == PermanentNormalSelection.Normally_Secured) &&
               (schedule.ForceExit == true))
      {
        setProfileToUse(areaNumber, schedule, day, NormalAreaOperation.Stay_Secured_IllegalEntry, binaryBlock);
      }
      else if (schedule.PermanentSelection == PermanentNormalSelection.Normally_Secured)
      {
        // Normally_Secured with neither flag set; this is the only secured case that ignores both
        // flags.
        setProfileToUse(areaNumber, schedule, day, NormalAreaOperation.Stay_Secured, binaryBlock);
      }
      else if ((schedule.PermanentSelection == PermanentNormalSelection.Normally_UnSecured) &&
               (schedule.ForceEntry == true))
      {
        // For Normally_UnSecured only ForceEntry is checked; a ForceExit flag has no effect. A
        // PermanentSelection value matched by none of the branches writes nothing, so the block
        // keeps its previous value for that day.
        binaryBlock.SetDayOperation(areaNumber, day, NormalAreaOperation.Stay_Unsecured_IllegalAreaEntry);
      }
      else if (schedule.PermanentSelection == PermanentNormalSelection.Normally_UnSecured)
      {
        binaryBlock.SetDayOperation(areaNumber, day, NormalAreaOperation.Stay_Unsecured);
      }
      else if ((schedule.PermanentSelection == PermanentNormalSelection.Permanently_UnSecured) &&
               (schedule.ForceExit == true))
      {
        // For Permanently_UnSecured only ForceExit is checked, the opposite of the
        // Normally_UnSecured case.
        binaryBlock.SetDayOperation(areaNumber, day, NormalAreaOperation.Stay_Unsecured_IllegalEntry);
      }
      else if (schedule.PermanentSelection == PermanentNormalSelection.Permanently_UnSecured)
      {
        binaryBlock.SetDayOperation(areaNumber, day, NormalAreaOperation.Stay_Unsecured_Permanently);
      }

    }

    /// <summary>
    /// Same decision table and branch order as the NormalHourSchedule overload, using the
    /// no-day-mode selection enum.
    /// </summary>
    private void getDaySchedule(int areaNumber, NormalHourNoDayModeSchedule schedule, OperationDays day, NormalAndTemporaryHoursDefinitionsBase binaryBlock)
    {
      if ((schedule.PermanentSelection == PermanentNormalNoDayModeSelection.Normally_Secured) &&
          (schedule.ForceEntry == true) &&
          (schedule.ForceExit == true))
      {
        setProfileToUse(areaNumber, schedule, day, NormalAreaOperation.Stay_Secured_IllegalStaffEntryExit, binaryBlock);
      }
      else if ((schedule.PermanentSelection == PermanentNormalNoDayModeSelection.Normally_Secured) &&
               (schedule.ForceEntry == true))
      {
        setProfileToUse(areaNumber, schedule, day, NormalAreaOperation.Stay_Secured_IllegalAreaEntry, binaryBlock);
      }
      else if ((schedule.PermanentSelection == PermanentNormalNoDayModeSelection.Normally_Secured) &&
               (schedule.ForceExit == true))
      {
        setProfileToUse(areaNumber, schedule, day, NormalAreaOperation.Stay_Secured_IllegalEntry, binaryBlock);
      }
      else if (schedule.PermanentSelection == PermanentNormalNoDayModeSelection.Normally_Secured)
      {
        setProfileToUse(areaNumber, schedule, day, NormalAreaOperation.Stay_Secured, binaryBlock);
      }
      else if ((schedule.PermanentSelection == PermanentNormalNoDayModeSelection.Normally_UnSecured) &&
               (schedule.ForceEntry == true))
      {
        binaryBlock.SetDayOperation(areaNumber, day, NormalAreaOperation.Stay_Unsecured_IllegalAreaEntry);
      }
      else if (schedule.PermanentSelection == PermanentNormalNoDayModeSelection.Normally_UnSecured)
      {
        binaryBlock.SetDayOperation(areaNumber, day, NormalAreaOperation.Stay_Unsecured);
      }
      else if ((schedule.PermanentSelection == PermanentNormalNoDayModeSelection.Permanently_UnSecured) &&
               (schedule.ForceExit == true))
      {
        binaryBlock.SetDayOperation(areaNumber, day, NormalAreaOperation.Stay_Unsecured_IllegalEntry);
      }
      else if (schedule.PermanentSelection == PermanentNormalNoDayModeSelection.Permanently_UnSecured)
      {
        binaryBlock.SetDayOperation(areaNumber, day, NormalAreaOperation.Stay_Unsecured_Permanently);
      }
    }

    /// <summary>
    /// Same decision table again for vault schedules; only the enum type differs.
    /// </summary>
    private void getDaySchedule(int areaNumber, NormalHourVaultSchedule schedule, OperationDays day, NormalAndTemporaryHoursDefinitionsBase binaryBlock)
    {
      if ((schedule.PermanentSelection == PermanentNormalVaultSelection.Normally_Secured) &&
          (schedule.ForceEntry == true) &&
          (schedule.ForceExit == true))
      {
        setProfileToUse(areaNumber, schedule, day, NormalAreaOperation.Stay_Secured_IllegalStaffEntryExit, binaryBlock);
      }
      else if ((schedule.PermanentSelection == PermanentNormalVaultSelection.Normally_Secured) &&
               (schedule.ForceEntry == true))
      {
        setProfileToUse(areaNumber, schedule, day, NormalAreaOperation.Stay_Secured_IllegalAreaEntry, binaryBlock);
      }
      else if ((schedule.PermanentSelection == PermanentNormalVaultSelection.Normally_Secured) &&
               (schedule.ForceExit == true))
      {
        setProfileToUse(areaNumber, schedule, day, NormalAreaOperation.Stay_Secured_IllegalEntry, binaryBlock);
      }
      else if (schedule.PermanentSelection == PermanentNormalVaultSelection.Normally_Secured)
      {
        setProfileToUse(areaNumber, schedule, day, NormalAreaOperation.Stay_Secured, binaryBlock);
      }
      else if ((schedule.PermanentSelection == PermanentNormalVaultSelection.Normally_UnSecured) &&
               (schedule.ForceEntry == true))
      {
        binaryBlock.SetDayOperation(areaNumber, day, NormalAreaOperation.Stay_Unsecured_IllegalAreaEntry);
      }
      else if (schedule.PermanentSelection == PermanentNormalVaultSelection.Normally_UnSecured)
      {
        binaryBlock.SetDayOperation(areaNumber, day, NormalAreaOperation.Stay_Unsecured);
      }
      else if ((schedule.PermanentSelection == PermanentNormalVaultSelection.Permanently_UnSecured) &&
               (schedule.ForceExit == true))
      {
        binaryBlock.SetDayOperation(areaNumber, day, NormalAreaOperation.Stay_Unsecured_IllegalEntry);
      }
      else if (schedule.PermanentSelection == PermanentNormalVaultSelection.Permanently_UnSecured)
      {
        binaryBlock.SetDayOperation(areaNumber, day, NormalAreaOperation.Stay_Unsecured_Permanently);
      }
    }

    /// <summary>
    /// Builds the time key for the schedule's concrete type and records the day operation, with the
    /// profile number found for that key when the schedule has times.
    /// </summary>
    private void setProfileToUse(int areaNumber, BranchHour schedule, OperationDays day, NormalAreaOperation operation,
      NormalAndTemporaryHoursDefinitionsBase binaryBlock)
    {
      //profile does not exist so it must be created
      string profileString = string.Empty;

      //get key
      if (schedule.GetType() == typeof(NormalHourSchedule))
      {
        profileString = getTimes((NormalHourSchedule)schedule);
      }
      else if (schedule.GetType() == typeof(NormalHourNoDayModeSchedule))
      {
        profileString = getTimes((NormalHourNoDayModeSchedule)schedule);
      }
      else if (schedule.GetType() == typeof(NormalHourVaultSchedule))
      {
        profileString = getTimes((NormalHourVaultSchedule)schedule);
      }

      // An empty key means every time on the schedule is zero, or the schedule is none of the
      // three known types; a non-empty key is looked up in profileList and its number is written
      // with the operation.
      if (string.IsNullOrEmpty(profileString))
      {
        //there is no profile yet
        if (this.profileList.Count == 0)
        {
          // With an empty profile list and no times, profile 1 is written explicitly; with a
          // non-empty list the overload without a profile number is used, leaving that choice to
          // the block. profileList must be non-null here.
          binaryBlock.SetDayOperation(areaNumber, day, operation, 1);
        }
        else
        {
          binaryBlock.SetDayOperation(areaNumber, day, operation);
        }
      }
      else
      {
        //there is an entry in the profile list so override the profile with it.
        binaryBlock.SetDayOperation(areaNumber, day, operation, this.profileList[profileString]);
      }
    }

    /// <summary>
    /// Builds the lookup key from the five times as TimeSpan ticks in invariant culture. For
    /// example, 07:00, 08:00, 17:00, 17:30 and 18:00 give
    /// "252000000000,288000000000,612000000000,630000000000,648000000000". The field order must
    /// match the parse order in the reverse getTimes.
    /// </summary>
    private static string getTimes(NormalHourSchedule schedule)
    {
      string profileString = string.Empty;
      // Returns an empty string only when all five times are zero; if any one is set, all five are
      // written, zeros included.
      if ((schedule.StaffEntry.Ticks != 0) ||
          (schedule.StaffExit.Ticks != 0) ||
          (schedule.LatestStaffExit.Ticks != 0) ||
          (schedule.DayStart.Ticks != 0) ||
          (schedule.DayEnd.Ticks != 0))
      {
        StringBuilder timeList = new StringBuilder();
        //Staff entry time, start time, end time, staff exit time, latest staff exit
        timeList.Append(schedule.StaffEntry.Ticks.ToString(CultureInfo.InvariantCulture));
        timeList.Append(",");
        timeList.Append(schedule.DayStart.Ticks.ToString(CultureInfo.InvariantCulture));
        timeList.Append(",");
        timeList.Append(schedule.DayEnd.Ticks.ToString(CultureInfo.InvariantCulture));
        timeList.Append(",");
        timeList.Append(schedule.StaffExit.Ticks.ToString(CultureInfo.InvariantCulture));
        timeList.Append(",");
        timeList.Append(schedule.LatestStaffExit.Ticks.ToString(CultureInfo.InvariantCulture));
        profileString = timeList.ToString();
      }
      return profileString;
    }

    /// <summary>
    /// No-day-mode schedules have two times, but the key keeps the same five-field layout:
    /// AreaNight twice, then AreaRestricted three times. For example, 22:00 and 06:00 give
    /// "792000000000,792000000000,216000000000,216000000000,216000000000".
    /// </summary>
    private static string getTimes(NormalHourNoDayModeSchedule schedule)
    {
      string profileString = string.Empty;
      if ((schedule.AreaNight.Ticks != 0) ||
          (schedule.AreaRestricted.Ticks != 0) )
      {
        StringBuilder timeList = new StringBuilder();
        // The reverse getTimes reads this layout back from field 0 for AreaNight and field 2 for
        // AreaRestricted, so the positions must stay in step.
        timeList.Append(schedule.AreaNight.Ticks.ToString(CultureInfo.InvariantCulture));
        timeList.Append(",");
        timeList.Append(schedule.AreaNight.Ticks.ToString(CultureInfo.InvariantCulture));
        timeList.Append(",");
        timeList.Append(schedule.AreaRestricted.Ticks.ToString(CultureInfo.InvariantCulture));
        timeList.Append(",");
        timeList.Append(schedule.AreaRestricted.Ticks.ToString(CultureInfo.InvariantCulture));
        timeList.Append(",");
        timeList.Append(schedule.AreaRestricted.Ticks.ToString(CultureInfo.InvariantCulture));
        profileString = timeList.ToString();
      }
      return profileString;
    }

    /// <summary>
    /// Vault key order is StaffEntry, VaultOpen, VaultClose, StaffExit, LatestStaffExit, again
    /// empty only when all five are zero; the reverse vault getTimes parses fields in this same
    /// order.
    /// </summary>
    private static string getTimes(NormalHourVaultSchedule schedule)
    {
      string profileString = string.Empty;
      if ((schedule.StaffEntry.Ticks != 0) ||
          (schedule.StaffExit.Ticks != 0) ||
          (schedule.LatestStaffExit.Ticks != 0) ||
          (schedule.VaultOpen.Ticks != 0) ||
          (schedule.VaultClose.Ticks != 0))
      {
        StringBuilder timeList = new StringBuilder();
        //Staff entry time, vault open, vault stay open, staff exit time, latest staff exit
        timeList.Append(schedule.StaffEntry.Ticks.ToString(CultureInfo.InvariantCulture));
        timeList.Append(",");
        timeList.Append(schedule.VaultOpen.Ticks.ToString(CultureInfo.InvariantCulture));
        timeList.Append(",");
        timeList.Append(schedule.VaultClose.Ticks.ToString(CultureInfo.InvariantCulture));
        timeList.Append(",");
        timeList.Append(schedule.StaffExit.Ticks.ToString(CultureInfo.InvariantCulture));
        timeList.Append(",");
        timeList.Append(schedule.LatestStaffExit.Ticks.ToString(CultureInfo.InvariantCulture));
        profileString = timeList.ToString();
      }
      return profileString;
    }
    #endregion

    #region To Open Solrovia
    /// <summary>
    /// Dispatches on the exact runtime type of the area's normal hours; any other type leaves the
    /// area unchanged.
    /// </summary>
    private void translate(Area area, NormalAndTemporaryHoursDefinitionsBase binaryBlock, int areaNumber)
    {
      
      if (area.NormalHours.GetType() == typeof(NormalHours))
      {
        getSchedule((NormalHours)area.NormalHours, binaryBlock, areaNumber);
      }
      else if (area.NormalHours.GetType() == typeof(NormalNoDayModeHours))
      {
        getSchedule((NormalNoDayModeHours)area.NormalHours, binaryBlock, areaNumber);
      }
      else if (area.NormalHours.GetType() == typeof(NormalVaultHours))
      {
        getSchedule((NormalVaultHours)area.NormalHours, binaryBlock, areaNumber);
      }


    }

    /// <summary>
    /// The per-day schedule objects are the ones held by the area, so the overwrites below change
    /// the area directly.
    /// </summary>
    private void getSchedule(NormalHours normalHours, NormalAndTemporaryHoursDefinitionsBase binaryBlock, int areaNumber)
    {
      //for each day override the times
      getTimes(normalHours.Sunday, OperationDays.Sunday, binaryBlock, areaNumber);
      getTimes(normalHours.Monday, OperationDays.Monday, binaryBlock, areaNumber);
      getTimes(normalHours.Tuesday, OperationDays.Tuesday, binaryBlock, areaNumber);
      getTimes(normalHours.Wednesday, OperationDays.Wednesday, binaryBlock, areaNumber);
      getTimes(normalHours.Thursday, OperationDays.Thursday, binaryBlock, areaNumber);
      getTimes(normalHours.Friday, OperationDays.Friday, binaryBlock, areaNumber);
      getTimes(normalHours.Saturday, OperationDays.Saturday, binaryBlock, areaNumber);

    }

    private void getSchedule(NormalNoDayModeHours normalHours, NormalAndTemporaryHoursDefinitionsBase binaryBlock, int areaNumber)
    {
      //for each day override the times
      getTimes(normalHours.Sunday, OperationDays.Sunday, binaryBlock, areaNumber);
      getTimes(normalHours.Monday, OperationDays.Monday, binaryBlock, areaNumber);
      getTimes(normalHours.Tuesday, OperationDays.Tuesday, binaryBlock, areaNumber);
      getTimes(normalHours.Wednesday, OperationDays.Wednesday, binaryBlock, areaNumber);
      getTimes(normalHours.Thursday, OperationDays.Thursday, binaryBlock, areaNumber);
      getTimes(normalHours.Friday, OperationDays.Friday, binaryBlock, areaNumber);
      getTimes(normalHours.Saturday, OperationDays.Saturday, binaryBlock, areaNumber);
    }

    private void getSchedule(NormalVaultHours normalHours, NormalAndTemporaryHoursDefinitionsBase binaryBlock, int areaNumber)
    {
      //for each day override the times
      getTimes(normalHours.Sunday, OperationDays.Sunday, binaryBlock, areaNumber);
      getTimes(normalHours.Monday, OperationDays.Monday, binaryBlock, areaNumber);
      getTimes(normalHours.Tuesday, OperationDays.Tuesday, binaryBlock, areaNumber);
      getTimes(normalHours.Wednesday, OperationDays.Wednesday, binaryBlock, areaNumber);
      getTimes(normalHours.Thursday, OperationDays.Thursday, binaryBlock, areaNumber);
      getTimes(normalHours.Friday, OperationDays.Friday, binaryBlock, areaNumber);
      getTimes(normalHours.Saturday, OperationDays.Saturday, binaryBlock, areaNumber);
    }

    /// <summary>
    /// Rebuilds one day's schedule from the block: first the operation and flags, then the times of
    /// the matching profile.
    /// </summary>
    private void getTimes(NormalHourSchedule schedule, OperationDays day, NormalAndTemporaryHoursDefinitionsBase binaryBlock, int areaNumber)
    {
      NormalAreaOperation operation = binaryBlock.GetNormalAreaDayOperation(areaNumber, day);

      //set default values.
      schedule.ForceEntry = false;
      // Both flags are cleared before the switch so that flags left on the schedule from earlier
      // data do not survive; an operation not listed below leaves them false and keeps the old
      // PermanentSelection.
      schedule.ForceExit = false;

      //set normal operation mode
      switch (operation)
      {
        // Each case is the inverse of a branch in the forward getDaySchedule, so a
        // forward-then-back pass restores the same selection and flags.
        case NormalAreaOperation.Stay_Secured:
          schedule.PermanentSelection = PermanentNormalSelection.Normally_Secured;
          break;

        case NormalAreaOperation.Stay_Secured_IllegalStaffEntryExit:
          schedule.PermanentSelection = PermanentNormalSelection.Normally_Secured;
          schedule.ForceEntry = true;
          schedule.ForceExit = true;
          break;

        case NormalAreaOperation.Stay_Secured_IllegalAreaEntry:
          schedule.PermanentSelection = PermanentNormalSelection.Normally_Secured;
          schedule.ForceEntry = true;
          break;

        case NormalAreaOperation.Stay_Secured_IllegalEntry:
          schedule.PermanentSelection = PermanentNormalSelection.Normally_Secured;
          schedule.ForceExit = true;
          break;


        case NormalAreaOperation.Stay_Unsecured:
          schedule.PermanentSelection = PermanentNormalSelection.Normally_UnSecured;
          break;

        case NormalAreaOperation.Stay_Unsecured_IllegalAreaEntry:
          schedule.PermanentSelection = PermanentNormalSelection.Normally_UnSecured;
          schedule.ForceEntry = true;
          break;

        case NormalAreaOperation.Stay_Unsecured_Permanently:
          schedule.PermanentSelection = PermanentNormalSelection.Permanently_UnSecured;
          break;

        case NormalAreaOperation.Stay_Unsecured_IllegalEntry:
          schedule.PermanentSelection = PermanentNormalSelection.Permanently_UnSecured;
          schedule.ForceExit = true;
          break;
      }

      //Find profile to match against
      int profile = binaryBlock.GetProfile(areaNumber, day, true);
      // Profile 0 or below leaves the day's times as they were. Otherwise profileList is searched
      // linearly by value, the first matching entry wins, and no match also leaves the times
      // unchanged; profileList must be non-null here. The profile is read for unsecured operations
      // too, even though the forward direction never writes one for them.
      if (profile > 0)
      {
        foreach (KeyValuePair<string, int> keyValue in this.profileList)
        {
          if (keyValue.Value == profile)
          {
            // Splits the key back into five tick values; Convert.ToInt64 throws FormatException on
            // a non-numeric field, and a key with fewer than five fields throws
            // IndexOutOfRangeException.
            string[] profileTime = keyValue.Key.Split(new char[] { ',' });
            //override the schedule to use this profile
            schedule.StaffEntry = new TimeSpan(Convert.ToInt64(profileTime[0], CultureInfo.InvariantCulture));
            schedule.DayStart = new TimeSpan(Convert.ToInt64(profileTime[1], CultureInfo.InvariantCulture));
            schedule.DayEnd = new TimeSpan(Convert.ToInt64(profileTime[2], CultureInfo.InvariantCulture));
            schedule.StaffExit = new TimeSpan(Convert.ToInt64(profileTime[3], CultureInfo.InvariantCulture));
            schedule.LatestStaffExit = new TimeSpan(Convert.ToInt64(profileTime[4], CultureInfo.InvariantCulture));
            break;
          }
        }
      }
    }

    /// <summary>
    /// Same flow as the NormalHourSchedule overload, using the no-day-mode enum and only two times.
    /// </summary>
    private void getTimes(NormalHourNoDayModeSchedule schedule, OperationDays day, NormalAndTemporaryHoursDefinitionsBase binaryBlock, int areaNumber)
    {
      NormalAreaOperation operation = binaryBlock.GetNormalAreaDayOperation(areaNumber, day);

      //set default values.
      schedule.ForceEntry = false;
      schedule.ForceExit = false;

      //set normal operation mode
      switch (operation)
      {
        case NormalAreaOperation.Stay_Secured:
          schedule.PermanentSelection = PermanentNormalNoDayModeSelection.Normally_Secured;
          break;

        case NormalAreaOperation.Stay_Secured_IllegalStaffEntryExit:
          schedule.PermanentSelection = PermanentNormalNoDayModeSelection.Normally_Secured;
          schedule.ForceEntry = true;
          schedule.ForceExit = true;
          break;

        case NormalAreaOperation.Stay_Secured_IllegalAreaEntry:
          schedule.PermanentSelection = PermanentNormalNoDayModeSelection.Normally_Secured;
          schedule.ForceEntry = true;
          break;

        case NormalAreaOperation.Stay_Secured_IllegalEntry:
          schedule.PermanentSelection = PermanentNormalNoDayModeSelection.Normally_Secured;
          schedule.ForceExit = true;
          break;


        case NormalAreaOperation.Stay_Unsecured:
          schedule.PermanentSelection = PermanentNormalNoDayModeSelection.Normally_UnSecured;
          break;

        case NormalAreaOperation.Stay_Unsecured_IllegalAreaEntry:
          schedule.PermanentSelection = PermanentNormalNoDayModeSelection.Normally_UnSecured;
          schedule.ForceEntry = true;
          break;

        case NormalAreaOperation.Stay_Unsecured_Permanently:
          schedule.PermanentSelection = PermanentNormalNoDayModeSelection.Permanently_UnSecured;
          break;

        case NormalAreaOperation.Stay_Unsecured_IllegalEntry:
          schedule.PermanentSelection = PermanentNormalNoDayModeSelection.Permanently_UnSecured;
          schedule.ForceExit = true;
          break;
      }

      //Find profile to match against
      int profile = binaryBlock.GetProfile(areaNumber, day, true);
      if (profile > 0)
      {
        foreach (KeyValuePair<string, int> keyValue in this.profileList)
        {
          if (keyValue.Value == profile)
          {
            string[] profileTime = keyValue.Key.Split(new char[] { ',' });
            //override the schedule to use this profile
            schedule.AreaNight = new TimeSpan(Convert.ToInt64(profileTime[0], CultureInfo.InvariantCulture));
            // Field 2 is the first AreaRestricted copy in the five-field key; fields 1, 3 and 4
            // are ignored.
            schedule.AreaRestricted = new TimeSpan(Convert.ToInt64(profileTime[2], CultureInfo.InvariantCulture));
            break;
          }
        }
      }
    }

    /// <summary>
    /// Same flow for vault schedules, with VaultOpen and VaultClose in fields 1 and 2.
    /// </summary>
    private void getTimes(NormalHourVaultSchedule schedule, OperationDays day, NormalAndTemporaryHoursDefinitionsBase binaryBlock, int areaNumber)
    {
      NormalAreaOperation operation = binaryBlock.GetNormalAreaDayOperation(areaNumber, day);

      //set default values.
      schedule.ForceEntry = false;
      schedule.ForceExit = false;

      //set normal operation mode
      switch (operation)
      {
        case NormalAreaOperation.Stay_Secured:
          schedule.PermanentSelection = PermanentNormalVaultSelection.Normally_Secured;
          break;

        case NormalAreaOperation.Stay_Secured_IllegalStaffEntryExit:
          schedule.PermanentSelection = PermanentNormalVaultSelection.Normally_Secured;
          schedule.ForceEntry = true;
          schedule.ForceExit = true;
          break;

        case NormalAreaOperation.Stay_Secured_IllegalAreaEntry:
          schedule.PermanentSelection = PermanentNormalVaultSelection.Normally_Secured;
          schedule.ForceEntry = true;
          break;

        case NormalAreaOperation.Stay_Secured_IllegalEntry:
          schedule.PermanentSelection = PermanentNormalVaultSelection.Normally_Secured;
          schedule.ForceExit = true;
          break;


        case NormalAreaOperation.Stay_Unsecured:
          schedule.PermanentSelection = PermanentNormalVaultSelection.Normally_UnSecured;
          break;

        case NormalAreaOperation.Stay_Unsecured_IllegalAreaEntry:
          schedule.PermanentSelection = PermanentNormalVaultSelection.Normally_UnSecured;
          schedule.ForceEntry = true;
          break;

        case NormalAreaOperation.Stay_Unsecured_Permanently:
          schedule.PermanentSelection = PermanentNormalVaultSelection.Permanently_UnSecured;
          break;

        case NormalAreaOperation.Stay_Unsecured_IllegalEntry:
          schedule.PermanentSelection = PermanentNormalVaultSelection.Permanently_UnSecured;
          schedule.ForceExit = true;
          break;
      }

      //Find profile to match against
      int profile = binaryBlock.GetProfile(areaNumber, day, true);
      if (profile > 0)
      {
        foreach (KeyValuePair<string, int> keyValue in this.profileList)
        {
          if (keyValue.Value == profile)
          {
            // Field order is StaffEntry, VaultOpen, VaultClose, StaffExit, LatestStaffExit, the
            // same order the forward vault getTimes writes.
            string[] profileTime = keyValue.Key.Split(new char[] { ',' });
            //override the schedule to use this profile
            schedule.StaffEntry = new TimeSpan(Convert.ToInt64(profileTime[0], CultureInfo.InvariantCulture));
            schedule.VaultOpen = new TimeSpan(Convert.ToInt64(profileTime[1], CultureInfo.InvariantCulture));
            schedule.VaultClose = new TimeSpan(Convert.ToInt64(profileTime[2], CultureInfo.InvariantCulture));
            schedule.StaffExit = new TimeSpan(Convert.ToInt64(profileTime[3], CultureInfo.InvariantCulture));
            schedule.LatestStaffExit = new TimeSpan(Convert.ToInt64(profileTime[4], CultureInfo.InvariantCulture));
            break;
          }
        }
      }
    }
    #endregion
    #endregion
  }
}
