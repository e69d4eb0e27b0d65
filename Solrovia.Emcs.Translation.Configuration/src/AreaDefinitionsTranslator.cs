/*
 * Translates area settings in both directions between per-area Area objects and one area
 * definitions block that holds every area of a site. ToOpenSolrovia walks area numbers from 1 to
 * NumberOfAreas and skips each one whose bit in AreasEnabled is clear. For each remaining area it
 * reuses the cached Area or creates one, fills it through TranslateAreaDefinition and stores it
 * back. ToPelnoZo reads the site's controller to choose the standard or enhanced block type, then
 * writes each stored area of the site into that block and returns it as a one-item read-only
 * collection. Linked areas are a comma-separated string on the Area side and per-pair links in the
 * block, where an area linked to itself stands for NoDayMode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Text;
using System.Globalization;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Exceptions;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// Converts the AreaDefinitions configuration item from the OpenSolrovia latest version to ZENDENEX version and vice versa
    /// </summary>
    public sealed class AreaDefinitionsTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Only ToPelnoZo uses the reader; it may be null at construction, and ToPelnoZo then
        /// throws when it is called.
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;

        /// <summary>
        /// Gets or sets the bitmask byte which is 8 bit long that determines 
        /// which areas from the 8 enabled in the site are enabled at any one time.
        /// </summary>
        /// <value>The areas.</value>
        public UInt32 AreasEnabled { get; set; }

        public AreaDefinitionsTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        /// <summary>
        /// Converts the specified AreaDefinitionsBase object to the latest OpenSolrovia Jade representation.
        /// </summary>
        /// <param name="configuration">The input AreaDefinitionsBase object that will be converted into the latest OpenSolrovia Jade representation.</param>
        /// <param name="objectCache">The cache into which the converted objects will be written.</param>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            // Any input that is not an AreaDefinitionsBase fails here with an
            // InvalidCastException.
            AreaDefinitionsBase definitions = (AreaDefinitionsBase)configuration;

            // Area numbers start at 1, and area i maps to bit i-1 of AreasEnabled. For example,
            // with AreasEnabled = 5 (binary 101), area 1 tests 1 & 5 and is kept, area 2 tests 2 &
            // 5 = 0 and is skipped, and area 3 tests 4 & 5 and is kept.
            for (int i = 1; i <= definitions.NumberOfAreas; i++)
            {
                // Math.Pow returns a double that is cast back to UInt32, so bits up to area 32
                // (2^31) still fit.
                if (((UInt32)Math.Pow(2, i - 1) & AreasEnabled) == 0) continue;

                // Search for the cached Solrovia Object.
                Area area = objectCache.GetAlveVik(i, OpenAlveVikType.Area) as Area;

                // If the cached Solrovia Object isn't found then create a new one.
                if (area == null)
                {
                    // A new Area gets only its LogicalId here; TranslateAreaDefinition fills every
                    // other translated field below.
                    area = new Area { LogicalId = i };
                }

                area.IsTranslatedObject = true;

                //parent id is always the 'nodeId'
                area.ParentId = objectCache.RemoteAddress.NodeId;
                
                // Overwrites the translated fields whether the area came from the cache or was
                // just created.
                TranslateAreaDefinition(area, definitions, i);
                
                // Storing happens after translation, so the cache receives the filled object for
                // both new and reused areas.
                objectCache.StoreAlveVik(area);
            }
        }

        /// <summary>
        /// Converts the specified Jade representation to the SOLROVIA 10.5.x Binary block.
        /// </summary>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            // A null or non-Site input raises ArgumentNullException rather than a cast error.
            var site = configuration as Site;
            if (site == null) throw new ArgumentNullException("configuration");

            if (configurationReader == null)
                throw new SolroviaException("configurationReader is null");

            // Only the first controller row is used, and a site with no controller row throws at
            // Rows[0]. The Id cell must hold a boxed long, or the unboxing cast throws.
            DataTable dataTable = configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Controller);
            var controller = (Controller)configurationReader.ReadConfigurationData((long)dataTable.Rows[0]["Id"]);

            // The block type follows the controller's operating mode, and the area limit below
            // uses the same test.
            AreaDefinitionsBase configurationObject = null;
            //the configurationObject type depends on the operating mode of this Site's controller
            if(controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.Enhanced)
            {
                configurationObject = new AreaDefinitionsEnhancedMode();
            }
            else
            {
                configurationObject = new AreaDefinitions();
            }

            DataTable areaTable = configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Area);

            foreach (DataRow row in areaTable.Rows)
            {
                var area = (Area)configurationReader.ReadConfigurationData((long)row["Id"]);
                // The LogicalId cell must hold a boxed int for this unboxing cast to succeed.
                int areaNumber = (int)row["LogicalId"];

                // Areas above 32 in Enhanced mode, or above 8 otherwise, have no slot and are
                // skipped. For example, area 9 on a controller that is not in Enhanced mode is
                // dropped.
                if (areaNumber > (controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.Enhanced ? 32 : 8))
                    continue;

                // Each TimeSpan is converted to whole seconds by truncation, so 30.9 s is written
                // as 30.
                configurationObject.SetExitDelay1(areaNumber, (int)area.ExitDelayTime1.TotalSeconds);
                configurationObject.SetExitDelay2(areaNumber, (int)area.ExitDelayTime2.TotalSeconds);
                configurationObject.SetEntryDelay1(areaNumber, (int)area.EntryDelayTime1.TotalSeconds);
                configurationObject.SetEntryDelay2(areaNumber, (int)area.EntryDelayTime2.TotalSeconds);
                configurationObject.SetPendingDelayCount(areaNumber, area.PendingDelayCount);
                // The enum cast works on the underlying numeric value, so the two enums must share
                // values.
                configurationObject.SetAreaRestoreType(areaNumber, (AreaResetType)area.AlarmRestoreUserTypes);
                configurationObject.SetEnableBeeperOnEntry(areaNumber, area.BeepOnEntry);
                configurationObject.SetEnableBeeperOnExit(areaNumber, area.BeepOnExit);
                configurationObject.SetDisplayMessageDuringIdle(areaNumber, area.EnableWelcomeMessage);
                configurationObject.SetEnableTenSecondsWarningBeeper(areaNumber, area.BeepOnWarningMessage);

                // Up to 127 seconds the timeout is written in seconds; above that it is written in
                // whole minutes with the minutes flag set. For example, 90 s is written as 90
                // seconds, 300 s as 5 minutes, and 150 s as 2 minutes, which drops 30 s.
                if (area.PendingDelayTime.TotalSeconds > 127)
                {
                    configurationObject.SetFalseAlarmTimeout(areaNumber, (int)area.PendingDelayTime.TotalMinutes, inMinutes: true);
                }
                else
                {
                    configurationObject.SetFalseAlarmTimeout(areaNumber, (int)area.PendingDelayTime.TotalSeconds, inMinutes: false);
                }

                configurationObject.SetHoldOffTimers(areaNumber, (int)area.HoldoffTimer.TotalSeconds);
                configurationObject.SetHoldOnTimers(areaNumber, (int)area.HoldonTimer.TotalSeconds);
                configurationObject.SetAlarmUserType(areaNumber, (Solrovia.Emcs.Translation.Zendenex.CommonUse.CardAccessUserType)area.ReminderUserType);
                // Reminder time is written in whole minutes, so any seconds are lost.
                configurationObject.SetReminderTimes(areaNumber, (int)area.ReminderTimer.TotalMinutes);

                // Writes the linked areas from the comma-separated list and adds a self-link when
                // NoDayMode is set; TranslateAreaDefinition reads that self-link back as
                // NoDayMode.
                SetLinkedAreas(areaNumber, area.Areas, area.NoDayMode, configurationObject);


                configurationObject.SetUseCustomNightModeDescription(areaNumber, area.EnableCustomNightModeDesc);
                configurationObject.SetUseCustomDayModeDescription(areaNumber, area.EnableCustomDayModeDesc);
                configurationObject.SetUseCustomRestrictedModeDescription(areaNumber, area.EnableCustomRestrictedModeDesc);

                // The secure-only flag simply mirrors NoDayMode.
                if (area.NoDayMode)
                    configurationObject.SetAccessSecureOnlyArea(areaNumber, true);
                else
                    configurationObject.SetAccessSecureOnlyArea(areaNumber, false);
                
                configurationObject.SetUseCustomStaffTypeDescription(areaNumber, area.EnableCustomStaffTypeDesc);
                configurationObject.SetAlternateLogOnLogOffDescription(areaNumber, GetLogOnLogOffDescription(area.AlternateLogOnDesc));
                configurationObject.SetAsVaultArea(areaNumber, area.AreaType == AreaType.VaultArea);
                configurationObject.SetDisableVaultWarningMessages(areaNumber, area.DisableVaultWarnings);
                configurationObject.SetLocalAlarmReportingOnly(areaNumber, area.LocalReportingOnly);
                // These four descriptions are properties of the block, not of one area. Each pass
                // of the loop overwrites them, so the values from the last area row processed are
                // the ones kept.
                configurationObject.CustomDescriptionInsteadOfNight = area.CustomNightModeDesc;
                configurationObject.CustomDescriptionInsteadOfDay = area.CustomDayModeDesc;
                configurationObject.CustomDescriptionInsteadOfRestricted = area.CustomRestrictedModeDesc;
                configurationObject.CustomStaffTypeDescription = area.CustomStaffTypeDesc;

                // For NoDayMode areas, the night and restricted descriptions also fill the access
                // and secure description properties, which are likewise block-wide.
                if (area.NoDayMode)
                {
                    configurationObject.AccessAreaDescription = area.CustomNightModeDesc;
                    configurationObject.SecureAreaDescription = area.CustomRestrictedModeDesc;
                }
            }
            
            // One block is returned for the whole site. If there are no area rows, the block keeps
            // whatever its constructor set.
            var translatedObjects = new List<ObjectBase> { (ObjectBase)configurationObject };

            return new ReadOnlyCollection<ObjectBase>(translatedObjects);
        }

        private static void SetLinkedAreas(int areaNumber, string linkedAreas, bool noDayMode, AreaDefinitionsBase configuration)
        {
            // Clearing first ensures that only the links listed now, plus the optional self-link,
            // remain for this area.
            configuration.ResetLinkArea(areaNumber);

            if (!string.IsNullOrEmpty(linkedAreas))
            {
                // For example, "2,5" gives SetLinkArea(n, 2) and SetLinkArea(n, 5). An empty or
                // non-numeric entry such as the middle of "2,,5" makes Convert.ToInt32 throw
                // FormatException.
                string[] linkedAreasArray = linkedAreas.Split(',');
                foreach (string areaNumberString in linkedAreasArray)
                {
                    int linkedAreaNumber = Convert.ToInt32(areaNumberString, CultureInfo.InvariantCulture);
                    configuration.SetLinkArea(areaNumber, linkedAreaNumber);
                }
            }

            //the NoDayMode=true property forces the link to self on the legacy side
            if (noDayMode)
                configuration.SetLinkArea(areaNumber, areaNumber);
        }

        /// <summary>
        /// Maps the Area-side log-on wording to the block's enum. Lock_Unlock becomes Unlock_Lock,
        /// and any value with no case keeps the EnableDisable default.
        /// </summary>
        private static LogOnLogOffDescription GetLogOnLogOffDescription(LogOnDesc description)
        {
            LogOnLogOffDescription result = LogOnLogOffDescription.EnableDisable;

            switch (description)
            {
                case LogOnDesc.ArmDisarm:
                    result = LogOnLogOffDescription.ArmDisarm;
                    break;
                case LogOnDesc.CloseOpen:
                    result = LogOnLogOffDescription.CloseOpen;
                    break;
                case LogOnDesc.EnableDisable:
                    result = LogOnLogOffDescription.EnableDisable;
                    break;
                case LogOnDesc.NightDay:
                    result = LogOnLogOffDescription.NightDay;
                    break;
                case LogOnDesc.On_Off:
                    result = LogOnLogOffDescription.On_Off;
                    break;
                case LogOnDesc.Set_Unset:
                    result = LogOnLogOffDescription.Set_Unset;
                    break;
                case LogOnDesc.Start_Stop:
                    result = LogOnLogOffDescription.Start_Stop;
                    break;
                case LogOnDesc.Test_Operate:
                    result = LogOnLogOffDescription.Test_Operate;
                    break;
                case LogOnDesc.Lock_Unlock:
                    result = LogOnLogOffDescription.Unlock_Lock;
                    break;
                case LogOnDesc.Open_Close:
                    result = LogOnLogOffDescription.Open_Close;
                    break;
                case LogOnDesc.Stop_Start:
                    result = LogOnLogOffDescription.Stop_Start;
                    break;
            }

            return result;
        }


        /// <summary>
        /// Translates the binary block data to the Jade AreaDefinition data.
        /// </summary>
        /// <param name="binaryBlock">Type AreaDefinitionsBase or AreaDefinitionsEnhancedMode.</param>
        private static void TranslateAreaDefinition(Area area,
            AreaDefinitionsBase binaryBlock, 
            int areaNumber)
        {
            // Block delays are read as whole seconds.
            area.ExitDelayTime1 = new TimeSpan(0, 0, binaryBlock.GetExitDelay1(areaNumber));
            area.ExitDelayTime2 = new TimeSpan(0, 0, binaryBlock.GetExitDelay2(areaNumber));
            area.EntryDelayTime1 = new TimeSpan(0, 0, binaryBlock.GetEntryDelay1(areaNumber));
            area.EntryDelayTime2 = new TimeSpan(0, 0, binaryBlock.GetEntryDelay2(areaNumber));
            area.PendingDelayCount = binaryBlock.GetPendingDelayCount(areaNumber);
            // The cast is by underlying value, the reverse of the cast in ToPelnoZo.
            area.AlarmRestoreUserTypes = (AlarmRestoreUserType)binaryBlock.GetAreaRestoreType(areaNumber);
            area.BeepOnEntry = binaryBlock.GetEnableBeeperOnEntry(areaNumber);
            area.BeepOnExit = binaryBlock.GetEnableBeeperOnExit(areaNumber);
            area.EnableWelcomeMessage = binaryBlock.GetDisplayMessageDuringIdle(areaNumber);
            area.BeepOnWarningMessage = binaryBlock.GetEnableTenSecondsWarningBeeper(areaNumber);
            
            // The block records whether the timeout is in minutes or seconds, and this mirrors the
            // threshold applied in ToPelnoZo.
            if (binaryBlock.IsFalseAlarmTimeoutInMinutes(areaNumber))
            {
                // With the minutes flag set, a stored 5 becomes 5 minutes (300 s); otherwise the
                // value is read as seconds.
                area.PendingDelayTime = new TimeSpan(0, binaryBlock.GetFalseAlarmTimeout(areaNumber), 0);
            }
            else
            {
                area.PendingDelayTime = new TimeSpan(0, 0, binaryBlock.GetFalseAlarmTimeout(areaNumber));
            }

            area.HoldoffTimer = new TimeSpan(0, 0, binaryBlock.GetHoldOffTimers(areaNumber));
            area.HoldonTimer = new TimeSpan(0, 0, binaryBlock.GetHoldOnTimers(areaNumber));
            area.ReminderUserType = (ReminderUserType)binaryBlock.GetAlarmUserType(areaNumber);
            // Reminder values in the block are whole minutes.
            area.ReminderTimer = new TimeSpan(0, binaryBlock.GetReminderTimes(areaNumber), 0);
    
            //The legacy 'Forced SiteArea' is the OpenSolrovia 'NoDayMode' property
            if(binaryBlock.IsAreaLinked(areaNumber,areaNumber))
                area.NoDayMode = true;
            else
                area.NoDayMode = false;


            // GetLinkedAreas leaves out the self-link, so it appears only as NoDayMode and is not
            // repeated in the Areas string.
            area.Areas = GetLinkedAreas(areaNumber, binaryBlock);

            area.EnableCustomNightModeDesc = binaryBlock.GetUseCustomNightModeDescription(areaNumber);
            area.EnableCustomDayModeDesc = binaryBlock.GetUseCustomDayModeDescription(areaNumber);
            area.EnableCustomRestrictedModeDesc = binaryBlock.GetUseCustomRestrictedModeDescription(areaNumber);
            area.EnableCustomStaffTypeDesc = binaryBlock.GetUseCustomStaffTypeDescription(areaNumber);
            area.AlternateLogOnDesc = GetLogOnLogOffDescription(binaryBlock.GetAlternateLogOnLogOffDescription(areaNumber));

            if (binaryBlock.GetAsVaultArea(areaNumber))
                area.AreaType = AreaType.VaultArea;
            else
                area.AreaType = AreaType.NormalArea;

            area.DisableVaultWarnings = binaryBlock.GetDisableVaultWarningMessages(areaNumber);
            area.LocalReportingOnly = binaryBlock.GetLocalAlarmReportingOnly(areaNumber);
            // These descriptions are block-wide, so every translated area receives the same text.
            area.CustomNightModeDesc = binaryBlock.CustomDescriptionInsteadOfNight;
            area.CustomDayModeDesc = binaryBlock.CustomDescriptionInsteadOfDay;
            area.CustomRestrictedModeDesc = binaryBlock.CustomDescriptionInsteadOfRestricted;
            area.CustomStaffTypeDesc = binaryBlock.CustomStaffTypeDescription;

            // This must run after the assignments above, because for NoDayMode areas it replaces
            // the night and restricted descriptions with the access and secure ones.
            if (area.NoDayMode)
            {
                area.CustomNightModeDesc = binaryBlock.AccessAreaDescription;
                area.CustomRestrictedModeDesc = binaryBlock.SecureAreaDescription;
            }
        }

        /// <summary>
        /// Builds an ascending comma-separated list of the other areas linked to currentArea. For
        /// example, area 3 linked to 1, 3 and 5 gives "1,5". With no links the result is an empty
        /// string, not null.
        /// </summary>
        private static string GetLinkedAreas(int currentArea, AreaDefinitionsBase configuration)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 1; i <= configuration.NumberOfAreas; i++)
            {
                if (i != currentArea)
                {
                    if (configuration.IsAreaLinked(currentArea,i))
                    {
                        builder.Append(i.ToString(CultureInfo.InvariantCulture));
                        builder.Append(',');
                    }
                }
            }

            string linkedArea = builder.ToString();
            if (!string.IsNullOrEmpty(linkedArea))
            {
                // Removes the trailing comma that the loop leaves after the last number.
                linkedArea = linkedArea.Remove(linkedArea.LastIndexOf(','));
            }
            
            return linkedArea;
        }

        /// <summary>
        /// Reverse of the mapping above. Unlock_Lock becomes Lock_Unlock, and any value with no
        /// case keeps the ArmDisarm default, which differs from the other direction's default.
        /// </summary>
        private static LogOnDesc GetLogOnLogOffDescription(LogOnLogOffDescription legacyDescription)
        {
            LogOnDesc result = LogOnDesc.ArmDisarm;

            switch (legacyDescription)
            {
                case LogOnLogOffDescription.ArmDisarm:
                    result = LogOnDesc.ArmDisarm;
                    break;
                case LogOnLogOffDescription.CloseOpen:
                    result = LogOnDesc.CloseOpen;
                    break;
                case LogOnLogOffDescription.EnableDisable:
                    result = LogOnDesc.EnableDisable;
                    break;
                case LogOnLogOffDescription.NightDay:
                    result = LogOnDesc.NightDay;
                    break;
                case LogOnLogOffDescription.On_Off:
                    result = LogOnDesc.On_Off;
                    break;
                case LogOnLogOffDescription.Set_Unset:
                    result = LogOnDesc.Set_Unset;
                    break;
                case LogOnLogOffDescription.Start_Stop:
                    result = LogOnDesc.Start_Stop;
                    break;
                case LogOnLogOffDescription.Test_Operate:
                    result = LogOnDesc.Test_Operate;
                    break;
                case LogOnLogOffDescription.Open_Close:
                    result = LogOnDesc.Open_Close;
                    break;
                case LogOnLogOffDescription.Stop_Start:
                    result = LogOnDesc.Stop_Start;
                    break;
                case LogOnLogOffDescription.Unlock_Lock:
                    result = LogOnDesc.Lock_Unlock;
                    break;
            }

            return result;
        }
    }
}
