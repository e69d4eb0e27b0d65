namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Globalization;
  using System.Text;
  using Solrovia.ApplicationServer.SiteManagerCommon;
  using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
  using Solrovia.Emcs.Translation.Encoding;
  using Solrovia.Emcs.Translation.Zendenex.Configuration;
  using Solrovia.Exceptions;

  /// <summary>
  /// Provides methods to translate between the Solrovia 1.0.4 or higher binary format
  /// and the OpenSolrovia XML format for a cleaner hours definitions object
  /// </summary>
  public sealed class CleanerHoursDefinitionsTranslator : IConfigurationTranslator<ObjectBase>
  {
    #region Private readonly fields
    /// <summary>
    /// A reader for configuration data
    /// </summary>
    private readonly IConfigurationDataReader configurationReader;

    /// <summary>
    /// The enhanced mode flag
    /// </summary>
    private readonly bool enhancedMode;
    #endregion // Private readonly fields

    #region Private fields
    /// <summary>
    /// The list of key value pairs for the binary profiles, profile pairs and the
    /// entry into the OpenSolrovia time profiles collection
    /// </summary>
    private Dictionary<string, int> profileList;
    #endregion // Private fields

    #region Construction
    /// <summary>
    /// Initializes a new instance of the <see cref="CleanerHoursDefinitionsTranslator"/> class
    /// </summary>
    /// <param name="configurationReader">A reader for configuration data</param>
    /// <param name="enhancedMode">The enhanced mode flag</param>
    public CleanerHoursDefinitionsTranslator(IConfigurationDataReader configurationReader, bool enhancedMode)
    {
      this.configurationReader = configurationReader;
      this.enhancedMode = enhancedMode;
    }
    #endregion // Construction

    #region IConfigurationDataTranslator Members
    #region IConfigurationDataTranslator Methods
    /// <summary>
    /// Translates an ObjectBase object to an OpenSolrovia object and adds it to the
    /// object cache
    /// </summary>
    /// <param name="configuration">An ObjectBase object</param>
    /// <param name="objectCache">The object cache</param>
    public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
    {
      AtmCleanerHoursDefinitionsBase binaryBlock = (AtmCleanerHoursDefinitionsBase)configuration;

      // Enhanced mode covers areas 1 to 32 and standard mode covers areas 1 to 8. Only areas that
      // are already in the cache are updated, so no area is created here.
      for (int areaId = 1; areaId <= (this.enhancedMode ? 32 : 8); ++areaId)
      {
        Area area = objectCache.GetAlveVik(areaId, Solrovia.Messaging.OpenAlveVikType.Area) as Area;
        if (area != null)
        {
          translate(area.CleanerHours, binaryBlock, areaId);
        }
      }
    }

    /// <summary>
    /// Translates an OpenSolrovia object to one or more ObjectBase objects in the
    /// 1.0.4 or higher binary format
    /// </summary>
    /// <param name="configuration">An OpenSolrovia object containing configuration
    /// information</param>
    /// <returns>A collection of ObjectBase objects in the Solrovia 1.0.4 or higher
    /// binary format</returns>
    public ICollection<ObjectBase> ToPelnoZo(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.AlveVik configuration)
    {
      Site site = configuration as Site;

      if (site == null)
        throw new ArgumentNullException("configuration");

      if (this.configurationReader == null)
        throw new SolroviaException("configurationReader is null");

      DataTable dt = this.configurationReader.GetAlveVikCollectionNodeContentDetail(
          site.SiteNumber,
          Solrovia.Messaging.OpenAlveVikType.Controller);

      // The first controller row of the site decides the block layout. An empty controller table
      // makes the row index throw.
      Controller controller = (Controller)this.configurationReader.ReadConfigurationData((long)dt.Rows[0]["Id"]);

      AtmCleanerHoursDefinitionsBase atmCleanerHoursDefinitions = null;
      // The block class must match the controller mode, because the two classes cover different
      // numbers of areas.
      if (controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.EnhancedMode)
      {
        atmCleanerHoursDefinitions = new AtmCleanerHoursDefinitionsEnhancedMode();
      }
      else
      {
        atmCleanerHoursDefinitions = new AtmCleanerHoursDefinitions();
      }

      // Create a binary block, translate to it
      // and return the translated block
      this.getArea(site.SiteNumber, atmCleanerHoursDefinitions);

      // Return the translated block
      List<ObjectBase> objects = new List<ObjectBase>();
      objects.Add(atmCleanerHoursDefinitions);

      return objects.AsReadOnly();
    }

    /// <summary>
    /// Sets the profile list
    /// </summary>
    /// <param name="list">The list of key value pairs for the binary profiles,
    /// profile pairs and the entry into the OpenSolrovia time profiles collection</param>
    public void SetProfileList(Dictionary<string, int> list)
    {
      this.profileList = list;
    }

    /// <summary>
    /// Reads an area's information from the configuration
    /// </summary>
    /// <param name="siteNumber">The site number</param>
    /// <param name="binaryBlock">The binary block to populate</param>
    private void getArea(long siteNumber, AtmCleanerHoursDefinitionsBase binaryBlock)
    {
      // A null or empty area collection leaves every profile in the block unset.
      ICollection<Area> areas = this.configurationReader.GetAllAreas(siteNumber);

      if (areas != null && areas.Count > 0)
      {
        foreach (Area area in areas)
        {
          this.getSchedule(area.LogicalId, area.CleanerHours, binaryBlock);
        }
      }
    }

    /// <summary>
    /// Reads a schedule from the configuration
    /// </summary>
    /// <param name="areaNumber">The area number</param>
    /// <param name="schedule">An access schedule</param>
    /// <param name="binaryBlock">The binary block to populate</param>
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

    /// <summary>
    /// Reads a day of the week schedule from the configuration
    /// </summary>
    /// <param name="areaNumber">The area number</param>
    /// <param name="schedule">An access hour</param>
    /// <param name="day">The day</param>
    /// <param name="binaryBlock">The binary block to populate</param>
    private void getDaySchedule(int areaNumber, AccessHour schedule, OperationDays day, AtmCleanerHoursDefinitionsBase binaryBlock)
    {
      // Inactive days, and active days with all-zero times, are not written, so the block keeps
      // its default profile for them.
      if (schedule.Activation)
      {
        string times = string.Empty;
        times = getTimes(schedule);

        //Check for blank profiles
        if (!string.IsNullOrEmpty(times))
        {
          // Each time key built by getTimes must already be in the list given to SetProfileList. A
          // key that is not there throws KeyNotFoundException.
          binaryBlock.SetProfile(areaNumber, day, this.profileList[times]);
        }
      }
    }

    /// <summary>
    /// Gets the timings that make up a profile
    /// </summary>
    /// <param name="schedule">An access hours object</param>
    /// <returns>A string containing a concatenated list of the time profiles
    /// start, end and duration times separated by commas</returns>
    private static string getTimes(AccessHour schedule)
    {
      string times = string.Empty;
      // When start, end and duration are all zero, this returns an empty string, and callers treat
      // that as no profile.
      if ((schedule.StartTime.Ticks != 0) || (schedule.EndTime.Ticks != 0) || (schedule.Duration.Ticks != 0))
      {
        StringBuilder builder = new StringBuilder();

        // The key is the three tick counts joined by commas in invariant culture, so it stays the
        // same on every machine. For example, a start of 08:00 with an end and duration of zero
        // gives "288000000000,0,0". The parsing in the other getTimes overload depends on this
        // exact order.
        builder.Append(schedule.StartTime.Ticks.ToString(CultureInfo.InvariantCulture));
        builder.Append(",");
        builder.Append(schedule.EndTime.Ticks.ToString(CultureInfo.InvariantCulture));
        builder.Append(",");
        builder.Append(schedule.Duration.Ticks.ToString(CultureInfo.InvariantCulture));

        times = builder.ToString();
      }

      return times;
    }

    /// <summary>
    /// Converts a binary cleaner hours definition to an OpenSolrovia schedule
    /// </summary>
    /// <param name="schedule">An access schedule</param>
    /// <param name="binaryBlock">A binary ATM agent cleaner shift configuration</param>
    /// <param name="areaNumber">The area number</param>
    private void translate(AccessSchedule schedule, AtmCleanerHoursDefinitionsBase binaryBlock, int areaNumber)
    {
      // The profile list must be set before this runs, because each day looks its profile number
      // up in it.
      this.getTimes(schedule.Sunday, binaryBlock.GetProfile(areaNumber, OperationDays.Sunday));
      this.getTimes(schedule.Monday, binaryBlock.GetProfile(areaNumber, OperationDays.Monday));
      this.getTimes(schedule.Tuesday, binaryBlock.GetProfile(areaNumber, OperationDays.Tuesday));
      this.getTimes(schedule.Wednesday, binaryBlock.GetProfile(areaNumber, OperationDays.Wednesday));
      this.getTimes(schedule.Thursday, binaryBlock.GetProfile(areaNumber, OperationDays.Thursday));
      this.getTimes(schedule.Friday, binaryBlock.GetProfile(areaNumber, OperationDays.Friday));
      this.getTimes(schedule.Saturday, binaryBlock.GetProfile(areaNumber, OperationDays.Saturday));
    }

    /// <summary>
    /// Converts a binary profile to an OpenSolrovia access hour
    /// </summary>
    /// <param name="schedule">An access hour</param>
    /// <param name="profile">The profile</param>
    private void getTimes(AccessHour schedule, int profile)
    {
      // A profile of zero or less marks the day inactive. A positive profile that has no matching
      // entry in the list leaves the day unchanged.
      if (profile > 0)
      {
        // The list is keyed by time string, so finding a profile number is a linear scan. The
        // first entry with a matching number is used.
        foreach (KeyValuePair<string, int> entry in this.profileList)
        {
          if (entry.Value == profile)
          {
            // Extract the times from the key
            string[] times = entry.Key.Split(new char[] { ',' });
            schedule.StartTime = new TimeSpan(Convert.ToInt64(times[0], CultureInfo.InvariantCulture));
            schedule.EndTime = new TimeSpan(Convert.ToInt64(times[1], CultureInfo.InvariantCulture));
            schedule.Duration = new TimeSpan(Convert.ToInt64(times[2], CultureInfo.InvariantCulture));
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
    #endregion
    #endregion // IConfigurationDataTranslator Members
  }
}
