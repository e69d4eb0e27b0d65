/*
 * Converts system-wide general parameters in both directions between one binary parameter block
 * (SystemGeneralParametersBase) and the per-object configuration of a site: its controller, areas,
 * keypads, inputs, outputs and devices. ToOpenSolrovia takes a block and writes its values onto
 * every object of each kind held in the object cache, so all objects of a kind receive the same
 * settings. ToPelnoZo works the other way: it reads the site's controller to pick the standard or
 * enhanced block, then lets the get* helpers fill that block from area records and from each
 * kind's common properties. Times are whole minutes or seconds in the block and TimeSpan values on
 * objects, and the numbers 0 and 255 stand for special access or briefcase modes.
 */
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Exceptions;
using Solrovia.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
   /// <summary>
   /// Convert the System Configuration with Limit between OpenSOLROVIA V4.x and 1.0.5x
   /// </summary>
   public sealed class SystemGeneralParametersTranslator : IConfigurationTranslator<ObjectBase>
   {
      /// <summary>
      /// Only ToPelnoZo and the get* helpers it calls read through this reader. ToOpenSolrovia and
      /// the static set* helpers work from the object cache alone, which is why a null reader still
      /// allows that direction and is rejected only when ToPelnoZo starts.
      /// </summary>
      readonly IConfigurationDataReader configurationReader;

      #region Public Constructor

      /// <summary>
      /// Create a new instanceof SystemGeneralParameters Limit Configuration Translator
      /// </summary>
      /// <param name="configurationReader">ConfigurationDataReader - For Reading OpenSOLROVIA V4.x Configuration. Null is accepted, but only for conversion from OpenSOLROVIA 1.0.5.x</param>
      public SystemGeneralParametersTranslator(IConfigurationDataReader configurationReader)

      { this.configurationReader = configurationReader; }
      #endregion

      /// <summary>
      /// Convert the given OpenSOLROVIA 1.0.5.x Record into a equivalent OpenSOLROVIA V4.1 Object in the Configuration Library.
      /// </summary>
      /// <param name="configuration">The OpenSOLROVIA 1.0.5.x Configuration object</param>
      /// <param name="objectCache">OpenSOLROVIA V4.1 Object Lookup Tables</param>
      public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
      { var binaryBlock = (SystemGeneralParametersBase)configuration;
         // The controller is found by the remote address's object id and cast with as, so an
         // object of another type yields null here. Its operating mode is read again at the end of
         // the method to size the area range.
         var controller = objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, OpenAlveVikType.Controller) as Controller;

         // The controller is attached to the remote address's node id before its PIN and duress
         // flags are copied in by setControllerProperties.
         controller.ParentId = objectCache.RemoteAddress.NodeId;
            setControllerProperties(controller, binaryBlock);

         // Each lookup's Values collection is handed whole to a set* helper. One local variable is
         // reused for each object kind in turn, and the helpers return early when the collection
         // is null.
         var ObjectData = objectCache.GetAlveVikLookup(OpenAlveVikType.Device).Values;
            setDeviceProperties(ObjectData, binaryBlock);

         ObjectData = objectCache.GetAlveVikLookup(OpenAlveVikType.Input).Values;
            setInputProperties(ObjectData, binaryBlock);

         ObjectData = objectCache.GetAlveVikLookup(OpenAlveVikType.Output).Values;
            setOutputProperties(ObjectData, binaryBlock);

         ObjectData = objectCache.GetAlveVikLookup(OpenAlveVikType.Keypad).Values;
            setKeypadProperties(ObjectData, binaryBlock);

         ObjectData = objectCache.GetAlveVikLookup(OpenAlveVikType.Area).Values;
            // Areas are handled last because setAreaProperties needs the controller's operating
            // mode, which decides whether areas up to 8 or up to 32 receive values.
            setAreaProperties(ObjectData, binaryBlock, controller.AlarmPanelOperatingMode);
      }

      /// <summary>
      /// Convert the given OpenSOLROVIA V4.1 object into Equivalent OpenSOLROVIA 1.0.5.x object.
      /// </summary>
      /// <param name="configuration">Object to be converted to OpenSOLROVIA 1.0.5.x object.</param>
      /// <returns>The corresponding OpenSOLROVIA 1.0.5.x object for the given OpenSOLROVIA V4.1 object.</returns>
      public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
      { if (!(configuration is Site site)) throw new ArgumentNullException("configuration");
         // Runs after the Site check and before any reading, so a translator built with a null
         // reader fails here with a SolroviaException instead of somewhere inside a helper.
         if (configurationReader == null) throw new SolroviaException("configurationReader is null");

         // Only the first controller row of the site is used. Its Id column is read as a long and
         // loaded as a full Controller object.
         var controllerList = configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Controller);
         var controller = (Controller)configurationReader.ReadConfigurationData((long)controllerList.Rows[0]["Id"]);

         SystemGeneralParametersBase binaryBlock = null;
         // The operating mode decides the concrete block type: EnhancedMode gives
         // SystemGeneralParametersEnhancedMode and any other mode gives SystemGeneralParameters.
         // getArea then receives the same mode, so it saves briefcase states for areas up to 32 or
         // up to 8 to match the block.
         if (controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.EnhancedMode)
            { binaryBlock = new SystemGeneralParametersEnhancedMode();
            }
         else
            { binaryBlock = new SystemGeneralParameters();
            }
         // Each helper fills its own group of fields on the same block. A helper whose source is
         // null or empty leaves its fields at whatever values the new block starts with.
         getArea(site.SiteNumber, binaryBlock, controller.AlarmPanelOperatingMode);
         getKeypad(site.SiteNumber, binaryBlock);
         getDevice(site.SiteNumber, binaryBlock);
         getInput(site.SiteNumber, binaryBlock);
         getOutput(site.SiteNumber, binaryBlock);
         // The controller already loaded above is passed in, so getController does not read it a
         // second time.
         getController(site.SiteNumber, binaryBlock, controller);

         var configurationCollection = new List<ObjectBase>();
            configurationCollection.Add(binaryBlock);

         // The result always holds exactly one block, wrapped read-only so callers cannot add to
         // or remove from the list.
         return new ReadOnlyCollection<ObjectBase>(configurationCollection);
      }

                                          // Configuration V4.1 to configuration 1.0.5x
      void getArea(long siteNumber, SystemGeneralParametersBase binaryBlock, AlarmPanelOperatingMode mode)
      {  var areaCollection = configurationReader.GetAllAreas(siteNumber);
         // With no areas, every area-derived field and every briefcase state keeps the value the
         // new block starts with.
         if (areaCollection == null || areaCollection.Count <= 0) return;

         // Area settings are shared across the whole site in the block, so only the first record
         // supplies them. This flag makes that copy happen once, while the loop goes on to collect
         // the per-area briefcase states.
         var retrievedData = false;
         foreach (var record in areaCollection)
         {  //1) Read from first actual area and save it
            // The first record supplies the shared values even if its LogicalId is above the range
            // checked further down, because that check comes after this block.
            if (!retrievedData)
            { binaryBlock.DurationForTestMode                   = (int)record.TestModeDuration.TotalMinutes;
               // The access type is encoded in a single number: 0 means Denied, 255 means
               // UnLimited, and any other value is a duration in minutes. setAreaProperties
               // decodes it the same way. A Duration of 0 minutes is therefore written as 0 and
               // read back as Denied, and a Duration of 255 minutes is read back as UnLimited.
               switch (record.OutsideHourDurationType)
               {  case AccessType.Duration: binaryBlock.DurationForEntryOutsideHours = (int)record.OutsideHourDuration.TotalMinutes; break;
                  case AccessType.Denied:   binaryBlock.DurationForEntryOutsideHours = 0;                                            break;
                  case AccessType.UnLimited:binaryBlock.DurationForEntryOutsideHours = 255;                                          break;
               }
               binaryBlock.DurationForRemoteAtmMode                = (int)record.RemoteAtmDuration.TotalMinutes;
               binaryBlock.DurationForRemoteRestrictedAccessMode   = (int)record.RemoteModeDuration.TotalMinutes;
               // 255 means a permanent briefcase window and any other value is a time in minutes.
               // A type that is neither Time nor Permanent leaves AreaBriefcaseWindow unchanged.
               switch (record.BriefcaseWindowType)
               {  case BriefcaseType.Time: binaryBlock.AreaBriefcaseWindow = (int)record.BriefcaseWindowDuration.TotalMinutes;   break;
                  case BriefcaseType.Permanent: binaryBlock.AreaBriefcaseWindow = 255;                                           break;
               }
               binaryBlock.TimeDisplayExitMessage   = (int)record.ExitMessageBeforeExitTime.TotalMinutes;
               binaryBlock.LateOpeningWarningTime   = (int)record.LateOpenWarningTime.TotalMinutes;
               binaryBlock.EnableAutoLockoutAfterWarning = record.EnableAutoLockout;
               binaryBlock.ReportRaidAlarmsInEngineeringMode = record.ReportRaidInEngineeringMode;
               binaryBlock.EnableAutoForceExitForLinkedAreas = record.AutoForceExit;
               binaryBlock.EnableExitDelayForSubModes = record.SubModeExitDelay;
               binaryBlock.ReportPendingAlarms = record.EnablePendingAlarms;
               binaryBlock.DisableAreaSoftKeyOption = record.DisableSoftkeys;
               binaryBlock.EntryExitDelayToBeepTimer = record.EntryExit2BeepFrequency;
               binaryBlock.EnableExtendedLateWork = record.EnableExtendedLateWork;
               binaryBlock.EnableSubAreas = record.EnableSubareas;
               binaryBlock.SoftKeysFollowsDayNightKeys = record.SoftkeysFollowsDayNightKeys;
               binaryBlock.EnableMasterArea = record.EnableMasterArea;
               binaryBlock.DisableTestOnLinkedAreas = record.DisableTestForLinkedAreas;
               binaryBlock.ResetLatchByUser = record.ResetLatchByUser;
               // The three debounce and anti-false timers are stored in whole seconds, not
               // minutes. setAreaProperties rebuilds them with the seconds argument of TimeSpan.
               binaryBlock.LockSetDebounceTime      = (int)record.LockDebounceTime.TotalSeconds;
               binaryBlock.FinalSetDebounceTime     = (int)record.FinalLockDebounceTime.TotalSeconds;
               binaryBlock.AntiFalseTimer           = (int)record.AntiFalseTimer.TotalSeconds;
               binaryBlock.NumberOfAtmAccessed      = record.AtmAccessed;
               binaryBlock.EnableNightDelay         = record.EnableNightDelay;
               binaryBlock.ShowWarningAreas         = record.ShowWarningAreas;
               binaryBlock.AmbushTime               = (int)record.AmbushTime.TotalMinutes;
               binaryBlock.EnableIgnoreSoftKeyForUnsealedInputs = record.IgnoreSoftkeyForUnsealedInputs;
               binaryBlock.EnableLateWorkForLinkedAreas = record.EnableLateWorkForLinkedAreas;
               binaryBlock.EnablePendingAlarmsDuringModeExit = record.EnablePartialDuringExit;

               retrievedData = true;
            }
            // 2) save the briefcase Window States
                                          // SCR 55263 - Briefcase Window was set to Inactive if more than 32 areas (Set Limit at 32 to be safe)
            if (record.LogicalId > (mode == AlarmPanelOperatingMode.EnhancedMode ? 32 : 8)) continue;
            else if (record.BriefcaseWindowActive)
                  binaryBlock.SetBriefcaseArea(record.LogicalId, true);
            else  binaryBlock.SetBriefcaseArea(record.LogicalId, false);
         }
      }
                               // Configuration V4.1 to configuration 1.0.5x
      void getDevice(long siteNumber, SystemGeneralParametersBase binaryBlock)
      {  var commonInput = configurationReader.GetCommonProperties<Device>(siteNumber);
         // GetCommonProperties returns the site-wide shared values for one object kind. When it
         // returns null, the block's field for this kind is left as it was.
         if (commonInput != null)
         {  binaryBlock.EnableP1065CctvOutputOperation    = commonInput.Enable1065CctvOperation;
         }
      }
                                          // Configuration V4.1 to configuration 1.0.5x
      void getInput(long siteNumber, SystemGeneralParametersBase binaryBlock)
      {  var commonInput = configurationReader.GetCommonProperties<Input>(siteNumber);
         // Input self-test on and off times are written in whole seconds. The day-delay alarm time
         // below uses either seconds or minutes.
         if (commonInput != null)
         {  binaryBlock.DeviceTestCycle                 = commonInput.InputTestCycle;
            binaryBlock.ReportOpenShortCircuitAlarms    = commonInput.ReportOpenShortCircuit;
            binaryBlock.SelfTestOnEntryToDayMode        = commonInput.SelfTestOnDayModeEntry;
            binaryBlock.SelfTestOnEntryToNightMode      = commonInput.SelfTestOnNightModeEntry;
            binaryBlock.SelfTestOnEntryToTestMode       = commonInput.SelfTestOnTestModeEntry;
            binaryBlock.TestFilmCamerasOnEntry          = commonInput.CameraTestOnDayModeEntry;
            binaryBlock.SelfTestOutputOnTime            = (int)commonInput.SelfTestOutputOnTime.TotalSeconds;
            binaryBlock.SelfTestOutputOffTime           = (int)commonInput.SelfTestOutputOffTime.TotalSeconds;
            binaryBlock.DayDelayAlarmCount              = commonInput.DayDelayAlarmCount;
            binaryBlock.SuspectDeviceActivationCounter  = commonInput.SuspectActivationCounter;

            // The day-delay time is stored as a number plus a unit flag. Durations up to 191
            // seconds are kept as seconds with the flag false, and longer ones as whole minutes
            // with the flag true. For example, 120 s gives (120, false) and 300 s gives (5, true).
            // Because minutes are truncated, 250 s gives (4, true) and is read back as 240 s.
            if (commonInput.DayDelayAlarmTime.TotalSeconds > 191)
                  binaryBlock.SetDayDelayAlarmTime((int)commonInput.DayDelayAlarmTime.TotalMinutes, true);
            else  binaryBlock.SetDayDelayAlarmTime((int)commonInput.DayDelayAlarmTime.TotalSeconds, false);

            binaryBlock.DisableVoltageSwitchingForInputs = commonInput.DisableVoltageSwitchingForInputs;
            binaryBlock.EnableSevenVoltageReference      = commonInput.Enable7VoltReference;
         }
      }
      // Configuration V4.1 to configuration 1.0.5x
      void getOutput(long siteNumber, SystemGeneralParametersBase binaryBlock)
      {  var commonOutput     = configurationReader.GetCommonProperties<Output>(siteNumber);
         if (commonOutput != null)
         {  binaryBlock.DisableOutputActivationsOnTroubleAlarms   = commonOutput.DisableOutputsOnTroubleAlarms;
            // The block stores the inverse of the object's flag. setOutputProperties negates it
            // again, so a value survives a full round trip.
            binaryBlock.DoNotReportOutputsWithNullVocabulary      = !commonOutput.DisplayReportWithNullVocab;
            binaryBlock.Outputs57To64FollowsControllerStatus      = commonOutput.FollowGraphicStatus;
            binaryBlock.Output56ActivatesOnBatteryOk              = commonOutput.FollowBatteryOk;
         }
      }
      /// <summary>
      /// Keypad timeouts use different units. The normal and walk-test timeouts and the PIN attempt
      /// count are copied as they are. The multiple-PIN timeout, scroll speed and idle time are
      /// whole seconds, and the extended inactivity timeout is whole minutes. setKeypadProperties
      /// uses the same units when rebuilding TimeSpans.
      /// </summary>
      void getKeypad(long siteNumber, SystemGeneralParametersBase binaryBlock)
      {  var commonKeypad     = configurationReader.GetCommonProperties<Keypad>(siteNumber);
         if (commonKeypad != null)
         {  binaryBlock.KeypadNormalInactivityTimeout        = commonKeypad.NormalInactivityTimeout;
            binaryBlock.KeypadWalkTestInactivityTimeout      = commonKeypad.WalktestInactivityTimeout;
            binaryBlock.KeypadMultiplePinAttemptTimeout      = (int)commonKeypad.MultiplePinAttemptTimeout.TotalSeconds;
            binaryBlock.KeypadExtendedInactivityTimeout      = (int)commonKeypad.ExtendedInactivityTimeout.TotalMinutes;
            binaryBlock.KeypadMessageScrollSpeed             = (int)commonKeypad.MessageScrollSpeed.TotalSeconds;
            binaryBlock.KeypadPinAttempts                    = commonKeypad.PinAttemptsBeforeFail;
            binaryBlock.EnableDeisolationFromKeypad          = commonKeypad.EnableDeisolationFromKeypad;
            binaryBlock.ShowNightAlarmsOnEntry               = commonKeypad.DisplayAlarmsOnEntry;
            // The exit flags on the keypad object are written into the block fields named for
            // entry, and setKeypadProperties maps them back the same way.
            binaryBlock.EnableIsolationFromKeypad            = commonKeypad.EnableIsolationFromKeypad;       // SWR 209617 - Enable Isolate from Keypad
            binaryBlock.EnableKeypadSonalertForTamperAlarms  = commonKeypad.EnableSonalertForTampers;
            binaryBlock.EnableBatteryLowDisplayOnEntry       = commonKeypad.EnablePowerAlarmOnExit;

            binaryBlock.EnableCommunicationsStatusDisplayOnEntry = commonKeypad.EnableCommsStatusOnExit;
            binaryBlock.EnableCombinedUserIdAndPinEntry          = commonKeypad.CombineIdAndPin;
            binaryBlock.KeypadIdleTime                           = (int)commonKeypad.KeypadIdleTime.TotalSeconds;
            binaryBlock.EnableSonalertDuringMessageScroll        = commonKeypad.EnableSonalertDuringMessageScroll;
            binaryBlock.DisplayInputNumbers                      = commonKeypad.DisplayInputNumbers;
            binaryBlock.KeypadWelcomeMessage                     = commonKeypad.KeypadWelcomeMessage;
            binaryBlock.StaffHelpPhoneNumberOnExit               = commonKeypad.HelpPhoneNumber;
            binaryBlock.EnableSonalertForEnvironmentInputs       = commonKeypad.SonalertOnEnvironmentInputs;
            binaryBlock.EnableSonalertForDayDelayPoints          = commonKeypad.EnableSonalertForDayDelayInputs;
            binaryBlock.EnableSonalertImmediately                = commonKeypad.EnableSonalertImmediately;
            binaryBlock.EnableSonalertDuringTestMode             = commonKeypad.EnableSonalertDuringTestMode;
         }
      }
                                          // Configuration V4.1 to configuration 1.0.5x
      void getController(long siteNumber, SystemGeneralParametersBase binaryBlock, Controller solroviaController)
      {  var controller = solroviaController;         // (if we already have it use it)
         // With no controller passed in, the first controller row of the site is loaded. When that
         // collection has no rows, the local stays null.
         if (controller == null)                   // else lookup and add it
         {  var controllerList = configurationReader.GetAlveVikCollectionNodeContentDetail(siteNumber, OpenAlveVikType.Controller);
            if (controllerList.Rows.Count > 0)
                controller = (Controller)configurationReader.ReadConfigurationData((long)controllerList.Rows[0]["Id"]);
         }
         // The PIN and duress flags are copied one-for-one from the controller to matching block
         // fields.
         binaryBlock.EnablePinOnlyForAlarmUsers       = controller.EnablePinOnly;
         binaryBlock.EnableRandomRejectionOfPins      = controller.EnableRandomRejectionOfPins;
         binaryBlock.ConfirmDuressAlarms              = controller.ConfirmDuress;
         binaryBlock.RequireUserIdPintoEnterNightMode = controller.RequiredUserIdPinOnExit;
         binaryBlock.DuressOn3AscendingPinDigits      = controller.DuressOn3AscendingPinDigits;
         binaryBlock.DuressOn3DescendingPinDigits     = controller.DuressOn3DescendingPinDigits;
         binaryBlock.DuressOn3SamePinDigits           = controller.DuressOn3SamePinDigits;
         binaryBlock.DuressOnPinIncrementedBy1        = controller.DuressOnPinPlus1;
         binaryBlock.DuressOnPinIncrementedBy2        = controller.DuressOnPinPlus2;

         // The last-digit duress setting is written only when duress on PIN plus 2 is off and a
         // specific last digit is chosen. Otherwise the block keeps its initial
         // DuressOnLastPinDigit. setControllerProperties treats any value of 0 or more as a chosen
         // digit.
         if (!controller.DuressOnPinPlus2 && controller.DuressOnSpecifiedLastPinDigit) binaryBlock.DuressOnLastPinDigit = controller.LastPinDigitForDuress;
      }

      // --------------------------------------------------------------------------------
      // Translation 1.0.5x to configuration V4.1 Go.
      // --------------------------------------------------------------------------------
      static void setAreaProperties(ICollection<AlveVik> areas, SystemGeneralParametersBase binaryBlock, AlarmPanelOperatingMode mode)
      {  if (areas == null) return;
         // The foreach casts every entry to Area, so the collection must hold only Area objects.
         // Areas above the mode's limit are skipped and keep their current values.
         foreach (Area area in areas)
         {  if (area.LogicalId > (mode == AlarmPanelOperatingMode.EnhancedMode ? 32 : 8)) continue;
            // Only the briefcase active state differs from area to area. Every other value below
            // comes from the shared fields of the block, so all in-range areas end up with the
            // same settings.
            area.BriefcaseWindowActive    = binaryBlock.GetBriefcaseArea(area.LogicalId);
            area.TestModeDuration         = new TimeSpan(0, binaryBlock.DurationForTestMode, 0);
          
            // Decodes the value written by getArea. For example, 0 gives Denied, 255 gives
            // UnLimited, and 45 gives Duration with a TimeSpan of 45 minutes. For Denied and
            // UnLimited, OutsideHourDuration is left untouched.
            switch (binaryBlock.DurationForEntryOutsideHours)
            { case 0:     area.OutsideHourDurationType = AccessType.Denied;      break;
              case 255:   area.OutsideHourDurationType = AccessType.UnLimited;   break;
              default:    area.OutsideHourDurationType = AccessType.Duration;    
                          area.OutsideHourDuration = new TimeSpan(0, binaryBlock.DurationForEntryOutsideHours, 0);
                          break;
            }
            area.RemoteAtmDuration        = new TimeSpan(0, binaryBlock.DurationForRemoteAtmMode, 0);
            area.RemoteModeDuration       = new TimeSpan(0, binaryBlock.DurationForRemoteRestrictedAccessMode, 0);
            // 255 gives a Permanent window. Any other value, including 0, becomes a Time window of
            // that many minutes.
            switch (binaryBlock.AreaBriefcaseWindow)
            {  case 255: area.BriefcaseWindowType = BriefcaseType.Permanent;   break;
               default: area.BriefcaseWindowType = BriefcaseType.Time;         area.BriefcaseWindowDuration = new TimeSpan(0, binaryBlock.AreaBriefcaseWindow, 0); break;
            }

            area.ExitMessageBeforeExitTime                  = new TimeSpan(0, binaryBlock.TimeDisplayExitMessage, 0);
            area.LateOpenWarningTime                        = new TimeSpan(0, binaryBlock.LateOpeningWarningTime, 0);
            area.EnableAutoLockout                          = binaryBlock.EnableAutoLockoutAfterWarning;
            area.ReportRaidInEngineeringMode                = binaryBlock.ReportRaidAlarmsInEngineeringMode;
            area.AutoForceExit                              = binaryBlock.EnableAutoForceExitForLinkedAreas;
            area.SubModeExitDelay                           = binaryBlock.EnableExitDelayForSubModes;
            area.EnablePendingAlarms                        = binaryBlock.ReportPendingAlarms;
            area.DisableSoftkeys                            = binaryBlock.DisableAreaSoftKeyOption;
            area.EntryExit2BeepFrequency                    = binaryBlock.EntryExitDelayToBeepTimer;
            area.EnableExtendedLateWork                     = binaryBlock.EnableExtendedLateWork;
            area.EnableSubareas                             = binaryBlock.EnableSubAreas;
            area.SoftkeysFollowsDayNightKeys                = binaryBlock.SoftKeysFollowsDayNightKeys;
            area.EnableMasterArea                           = binaryBlock.EnableMasterArea;
            area.DisableTestForLinkedAreas                  = binaryBlock.DisableTestOnLinkedAreas;
            area.ResetLatchByUser                           = binaryBlock.ResetLatchByUser;
            // These three timers are rebuilt from seconds, matching how getArea wrote them with
            // TotalSeconds.
            area.LockDebounceTime                           = new TimeSpan(0, 0, binaryBlock.LockSetDebounceTime);
            area.FinalLockDebounceTime                      = new TimeSpan(0, 0, binaryBlock.FinalSetDebounceTime);
            area.AntiFalseTimer                             = new TimeSpan(0, 0, binaryBlock.AntiFalseTimer);
            area.AtmAccessed                                = binaryBlock.NumberOfAtmAccessed;
            area.EnableNightDelay                           = binaryBlock.EnableNightDelay;
            area.ShowWarningAreas                           = binaryBlock.ShowWarningAreas;
            area.AmbushTime                                 = new TimeSpan(0, binaryBlock.AmbushTime,0);
            area.IgnoreSoftkeyForUnsealedInputs             = binaryBlock.EnableIgnoreSoftKeyForUnsealedInputs;
            area.EnableLateWorkForLinkedAreas               = binaryBlock.EnableLateWorkForLinkedAreas;
            area.EnablePartialDuringExit                    = binaryBlock.EnablePendingAlarmsDuringModeExit;
         }
      }
      static void setKeypadProperties(ICollection<AlveVik> keypads, SystemGeneralParametersBase binaryBlock)
      {  if (keypads == null) return;
         // The same keypad values are written to every keypad in the cache. The cast requires each
         // entry to be a Keypad.
         foreach (Keypad keypad in keypads)
         {  keypad.NormalInactivityTimeout         = binaryBlock.KeypadNormalInactivityTimeout;
            keypad.WalktestInactivityTimeout       = binaryBlock.KeypadWalkTestInactivityTimeout;
            keypad.MultiplePinAttemptTimeout       = new TimeSpan(0, 0, binaryBlock.KeypadMultiplePinAttemptTimeout);
            keypad.ExtendedInactivityTimeout       = new TimeSpan(0, binaryBlock.KeypadExtendedInactivityTimeout, 0);
            keypad.MessageScrollSpeed              = new TimeSpan(0, 0, binaryBlock.KeypadMessageScrollSpeed);
            keypad.PinAttemptsBeforeFail           = binaryBlock.KeypadPinAttempts;
            keypad.EnableDeisolationFromKeypad     = binaryBlock.EnableDeisolationFromKeypad;
            keypad.DisplayAlarmsOnEntry            = binaryBlock.ShowNightAlarmsOnEntry;
            keypad.EnableIsolationFromKeypad       = binaryBlock.EnableIsolationFromKeypad;       // SWR 209617 - Enable Isolate from Keypad
            keypad.EnableSonalertForTampers        = binaryBlock.EnableKeypadSonalertForTamperAlarms;
            keypad.EnablePowerAlarmOnExit          = binaryBlock.EnableBatteryLowDisplayOnEntry;

            keypad.EnableCommsStatusOnExit         = binaryBlock.EnableCommunicationsStatusDisplayOnEntry;
            keypad.CombineIdAndPin                 = binaryBlock.EnableCombinedUserIdAndPinEntry;
            keypad.KeypadIdleTime                  = new TimeSpan(0, 0, binaryBlock.KeypadIdleTime);
            keypad.EnableSonalertDuringMessageScroll = binaryBlock.EnableSonalertDuringMessageScroll;
            keypad.DisplayInputNumbers             = binaryBlock.DisplayInputNumbers;
            keypad.KeypadWelcomeMessage            = binaryBlock.KeypadWelcomeMessage;
            keypad.HelpPhoneNumber                 = binaryBlock.StaffHelpPhoneNumberOnExit;
            keypad.SonalertOnEnvironmentInputs     = binaryBlock.EnableSonalertForEnvironmentInputs;
            keypad.EnableSonalertForDayDelayInputs = binaryBlock.EnableSonalertForDayDelayPoints;
            keypad.EnableSonalertImmediately       = binaryBlock.EnableSonalertImmediately;
            keypad.EnableSonalertDuringTestMode    = binaryBlock.EnableSonalertDuringTestMode;
         }
      }
      /// <summary>
      /// Unlike the other set* helpers, this one tests each entry's type and silently skips
      /// anything that is not a Device.
      /// </summary>
      static void setDeviceProperties(ICollection<AlveVik> devices, SystemGeneralParametersBase binaryBlock)
      {  if (devices == null) return;
         foreach (AlveVik device in devices)
         {  if (device is Device commonOutput)
            {  commonOutput.Enable1065CctvOperation = binaryBlock.EnableP1065CctvOutputOperation;
            }
         }
      }
      /// <summary>
      /// Every input receives the same common values, and each entry must be an Input.
      /// </summary>
      static void setInputProperties(ICollection<AlveVik> inputs, SystemGeneralParametersBase binaryBlock)
      {  if (inputs == null) return;
         foreach (Input input in inputs)
         {  input.InputTestCycle                 = binaryBlock.DeviceTestCycle;
            input.ReportOpenShortCircuit         = binaryBlock.ReportOpenShortCircuitAlarms;
            input.SelfTestOnDayModeEntry         = binaryBlock.SelfTestOnEntryToDayMode;
            input.SelfTestOnNightModeEntry       = binaryBlock.SelfTestOnEntryToNightMode;
            input.SelfTestOnTestModeEntry        = binaryBlock.SelfTestOnEntryToTestMode;
            input.CameraTestOnDayModeEntry       = binaryBlock.TestFilmCamerasOnEntry;
            input.SelfTestOutputOnTime           = new TimeSpan(0, 0, binaryBlock.SelfTestOutputOnTime);
            input.SelfTestOutputOffTime          = new TimeSpan(0, 0, binaryBlock.SelfTestOutputOffTime);
            input.DayDelayAlarmCount             = binaryBlock.DayDelayAlarmCount;
            input.SuspectActivationCounter       = binaryBlock.SuspectDeviceActivationCounter;
            // The block's unit flag decides how DayDelayAlarmTime is read. With the flag set, (5,
            // true) becomes 5 minutes. Without it, (120, false) becomes 120 seconds.
            if (binaryBlock.DayDelayAlarmTimeInMinutes)
                      input.DayDelayAlarmTime = new TimeSpan(0, binaryBlock.DayDelayAlarmTime, 0);
            else      input.DayDelayAlarmTime = new TimeSpan(0, 0, binaryBlock.DayDelayAlarmTime);
            
            input.DisableVoltageSwitchingForInputs = binaryBlock.DisableVoltageSwitchingForInputs;
            input.Enable7VoltReference = binaryBlock.EnableSevenVoltageReference;
         }
      }
      /// <summary>
      /// Every output gets the same four flags. DisplayReportWithNullVocab is negated back from the
      /// block's "do not report" field.
      /// </summary>
      static void setOutputProperties(ICollection<AlveVik> outputs, SystemGeneralParametersBase binaryBlock)
      {  if (outputs == null) return;
         foreach (Output output in outputs)
         {  output.DisableOutputsOnTroubleAlarms = binaryBlock.DisableOutputActivationsOnTroubleAlarms;
            output.DisplayReportWithNullVocab    = !binaryBlock.DoNotReportOutputsWithNullVocabulary;
            output.FollowGraphicStatus           = binaryBlock.Outputs57To64FollowsControllerStatus;
            output.FollowBatteryOk               = binaryBlock.Output56ActivatesOnBatteryOk;
         }
      }
      /// <summary>
      /// Applied only on the ToOpenSolrovia path. The last-digit duress fields change only when
      /// duress on PIN plus 2 is off, which matches the condition getController checks when writing
      /// the other way.
      /// </summary>
      static void setControllerProperties(Controller controller, SystemGeneralParametersBase binaryBlock)
      {  controller.EnablePinOnly              = binaryBlock.EnablePinOnlyForAlarmUsers;
         controller.EnableRandomRejectionOfPins= binaryBlock.EnableRandomRejectionOfPins;
         controller.ConfirmDuress              = binaryBlock.ConfirmDuressAlarms;
         controller.RequiredUserIdPinOnExit    = binaryBlock.RequireUserIdPintoEnterNightMode;
         controller.DuressOn3AscendingPinDigits= binaryBlock.DuressOn3AscendingPinDigits;
         controller.DuressOn3DescendingPinDigits=binaryBlock.DuressOn3DescendingPinDigits;
         controller.DuressOn3SamePinDigits     = binaryBlock.DuressOn3SamePinDigits;
         controller.DuressOnPinPlus1           = binaryBlock.DuressOnPinIncrementedBy1;
         controller.DuressOnPinPlus2           = binaryBlock.DuressOnPinIncrementedBy2;
         // With duress on PIN plus 2 on, DuressOnSpecifiedLastPinDigit and LastPinDigitForDuress
         // keep whatever values the controller already had.
         if (!controller.DuressOnPinPlus2)
         { if (binaryBlock.DuressOnLastPinDigit >= 0)
            { controller.DuressOnSpecifiedLastPinDigit = true;
              // A digit of 0 or more turns the last-digit option on and stores that digit. A
              // negative value turns the option off and leaves LastPinDigitForDuress unchanged.
              controller.LastPinDigitForDuress         = (int)binaryBlock.DuressOnLastPinDigit;
            }
            else
               controller.DuressOnSpecifiedLastPinDigit = false;
         }
      }
   }
}
