/*
 * Extends the shared presence zone settings with anti-passback settings. These are the
 * anti-passback type, its time window shown in minutes, and a flag for time and attendance
 * reports. All three share the AntiPassback category and are placed 1 to 3 under presence
 * detection.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
   using System;
   using System.ComponentModel;
   using Solrovia.Core.Attributes;
   using Solrovia.Core.Contracts;
   using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

   public class PresenceZone8003Configuration : Solrovia.Core.Contracts.PresenceZoneConfigurationBase
   {
      #region Anti Passback Properties

      [Category("AntiPassback", Order=4, CategoryOrder=2)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PresenceDetection, 1)]
      public AntiPassbackType8003 AntiPassbackType { get; set; }

      /// <summary>
      /// No default is declared, so the time starts at TimeSpan.Zero.
      /// </summary>
      [Category("AntiPassback")]
      [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PresenceDetection, 2)]
      public TimeSpan AntiPassbackTime { get; set; }

      [Category("AntiPassback")]
      [DefaultValue(false)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PresenceDetection, 3)]
      public bool EnableTimeAndAttendanceReports { get; set; }

      #endregion
   }
}
