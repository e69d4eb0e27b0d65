/*
 * Moves one access-control reader's settings between a binary ReaderConfiguration block and a
 * LegacyReader object graph, which also holds a DoorController and a Door. ToOpenSolrovia reads
 * the block into objects taken from the supplied object cache, or into new objects it stores
 * there. It reuses a cached door controller whose hardware class and address match, and a cached
 * door whose logical id is the block id. ToPelnoZo goes the other way, turning database ids into
 * logical ids, list positions or device addresses through the configuration data reader. The site
 * number, reader list, time-schedule list and card-profile list are read on the first ToPelnoZo
 * call and then shared by every later call on the same instance. The private helpers mostly work
 * in opposite pairs: interface-type mapping, device address reading and writing, and mode-text
 * parsing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// Translates reader configuration in both directions: ToOpenSolrovia fills a LegacyReader, its
    /// DoorController and its Door from one ReaderConfiguration block, and ToPelnoZo builds one
    /// block from a LegacyReader. Times are milliseconds in the block but usually whole seconds in
    /// the object model. Time schedules, card profiles and referenced objects are stored as
    /// database ids in the object model and as logical ids or list positions in the block.
    /// </summary>
    public sealed class ReaderConfigurationTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Source of site, area, input, output, profile and device data for ToPelnoZo lookups and
        /// for the interlock reader table.
        /// </summary>
        readonly IConfigurationDataReader configurationReader;
        /// <summary>
        /// Database ids of the time schedules used by the site's readers, filled once by the first
        /// ToPelnoZo call and never refreshed. A schedule's position in this list plus one is what
        /// goes into the block, so the order of this list fixes every schedule number written.
        /// </summary>
        IList<long> timeSchedulesCached;
        /// <summary>
        /// Database ids of the card profiles used by the cached readers, filled on the first
        /// ToPelnoZo call and reused afterwards. Unlike schedules, the zero-based position in this
        /// list goes into the block.
        /// </summary>
        IList<long> cardProfilesCached;
        /// <summary>
        /// Holds the last area profile read, so consecutive readers that share one profile cost a
        /// single lookup. It is replaced whenever a reader names a different profile id.
        /// </summary>
        AreaProfile areaProfileCached;
        /// <summary>
        /// Readers of the current site, read once and then used to build both the time-schedule and
        /// the card-profile lists. All three lists therefore describe the same reader set for the
        /// life of this instance.
        /// </summary>
        IList<LegacyReader> listOfReadersCached;
        /// <summary>
        /// Zero means "not read yet". The first ToPelnoZo call sets it from that reader's site,
        /// and every later call on this instance reuses it.
        /// </summary>
        long currentSiteNumber;

        /// <summary>
        /// Only stores the data reader and reads nothing yet; ToPelnoZo does the first reads, and
        /// ToOpenSolrovia never uses the reader at all.
        /// </summary>
        public ReaderConfigurationTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        #region Public Methods
        /// <summary>
        /// Fills or updates the cached LegacyReader whose logical id is the block id, then its door
        /// controller and door, and stores any newly made object in the cache. Most fields are
        /// copied one to one; times, mode masks, people counting and lock mode are converted as
        /// noted below. Calling it twice with the same block updates the same reader object rather
        /// than making a second one.
        /// </summary>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            // The direct cast throws InvalidCastException for any other ObjectBase, so callers
            // must pass only reader blocks.
            var binaryBlock = (ReaderConfiguration)configuration;
            // An undefined interface, or a block whose binary data IsUsed rejects, produces no
            // objects at all and leaves the cache untouched.
            if (binaryBlock.Interface == InterfaceType.NotDefined || !CommonUtilities.IsUsed(binaryBlock.GetBinaryData())) return;
            var controller = objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, OpenAlveVikType.Controller) as Controller;
            // A reader already cached under the block id is updated in place. Otherwise a new one
            // is made and stored before any field is set, so later lookups by the same id find
            // this same object.
            var reader = objectCache.GetAlveVik(binaryBlock.Id, OpenAlveVikType.LegacyReader) as LegacyReader;
            if (reader == null)
            {
                reader = new LegacyReader { LogicalId = binaryBlock.Id};
                objectCache.StoreAlveVik(reader);
            }
            
            reader.IsTranslatedObject = true;
            // controller comes from an as cast, so the remote address's controller must already be
            // cached as a Controller; a missing or different entry throws NullReferenceException
            // here.
            reader.ParentId = (long)controller.LogicalId;
            reader.ObjectName = binaryBlock.ObjectName;
            reader.Model = binaryBlock.Model;
            reader.Category = binaryBlock.Category;
            reader.GreenLedValidCardOperation = binaryBlock.GreenLedValidCardOperation;
            // Block milliseconds become whole seconds, and any fraction is dropped: 2500 becomes
            // 2, and 2 goes back out as 2000 in ToPelnoZo. The same applies to every "/ 1000"
            // below.
            reader.GreenLedValidCardActivationTime = binaryBlock.GreenLedValidCardActivationTime / 1000;
            reader.GreenLedUnlockOperation = binaryBlock.GreenLedUnlockOperation;
            reader.GreenLedEmbarrassmentOperation = binaryBlock.GreenLedEmbarrassmentOperation;
            reader.GreenLedEnableHeartbeat = binaryBlock.GreenLedEnableHeartbeat;
            reader.RedLedInvalidCardOperation = binaryBlock.RedLedInvalidCardOperation;
            reader.RedLedInvalidCardActivationTime = binaryBlock.RedLedInvalidCardActivationTime / 1000;
            reader.RedLedLockOperation = binaryBlock.RedLedLockOperation;
            reader.RedLedEmbarrassmentOperation = binaryBlock.RedLedEmbarrassmentOperation;
            reader.RedLedReadErrorActivationTime = binaryBlock.RedLedReadErrorActivationTime / 1000;
            reader.RedLedReadErrorOperation = binaryBlock.RedLedReadErrorOperation;
            reader.BuzzerValidCardOperation = binaryBlock.BuzzerValidCardOperation;
            reader.BuzzerInvalidCardOperation = binaryBlock.BuzzerInvalidCardOperation;
            reader.BuzzerEmbarrassmentOperation = binaryBlock.BuzzerEmbarrassmentOperation;
            reader.BuzzerInterlockOperation = binaryBlock.BuzzerInterlockOperation;
            reader.BuzzerReadErrorOperation = binaryBlock.BuzzerReadErrorOperation;
            // Areas holds only the leaving area, as invariant-culture text. ToPelnoZo reads this
            // string back, not AreaLeaving.
            reader.Areas = binaryBlock.AreaLeaving.ToString(CultureInfo.InvariantCulture);
            reader.AreaLeaving = binaryBlock.AreaLeaving;
            reader.AreaEntering = binaryBlock.AreaEntering;
            reader.AreaProfile = binaryBlock.AreaProfile;
            reader.AntiPassbackClearPassbackOnOtherReaders = binaryBlock.AntiPassbackClearPassbackOnOtherReaders;
            reader.AntiPassbackEnableAntiPassbackInterlock = binaryBlock.AntiPassbackEnableAntiPassbackInterlock;
            reader.AntiPassbackEnableGlobal = binaryBlock.AntiPassbackEnableGlobal;
            reader.AntiPassbackEnableDailyPassback = binaryBlock.AntiPassbackEnableDailyPassback;
            reader.AntiPassbackCount = binaryBlock.AntiPassbackCount;
            // Only whole seconds survive the division: a block value of 90500 becomes a TimeSpan
            // of 1 minute 30 seconds, which ToPelnoZo writes back as 90000.
            reader.AntiPassbackTime = new TimeSpan(0, 0, binaryBlock.AntiPassbackTime / 1000);
            reader.TimeAndAttendanceEnable = binaryBlock.TimeAndAttendanceEnable;
            reader.TimeAndAttendanceDisableEntryReports = binaryBlock.TimeAndAttendanceDisableEntryReports;
            reader.TimeAndAttendanceDisableExitReports = binaryBlock.TimeAndAttendanceDisableExitReports;
            reader.TimeAndAttendanceReportsFollowInput = binaryBlock.TimeAndAttendanceReportsFollowInput;
            reader.AlarmNoAccessWhenAlarmSet = binaryBlock.AlarmNoAccessWhenAlarmSet;
            reader.CardProcessEnableMultipleBadging = binaryBlock.CardProcessEnableMultipleBadging;
            reader.CardProcessDegradedModeOperation = binaryBlock.CardProcessDegradedModeOperation;
            reader.CardProcessFacilityCodeOnlyTimeSchedule = binaryBlock.CardProcessFacilityCodeOnlyTimeSchedule;
            reader.CardProcessReportAccessRestoreMessages = binaryBlock.CardProcessReportAccessRestoreMessages;
            reader.CardProcessReportTransactionsLocallyOnly = binaryBlock.CardProcessReportTransactionsLocallyOnly;
            reader.CardProcessValidCardsDuringUnlock = binaryBlock.CardProcessValidCardsDuringUnlock;
            reader.FireInputEnable = binaryBlock.FireInputEnable;
            reader.FireInputId = binaryBlock.FireInputId;
            reader.KeypadAllowPinOutsidePinModes = binaryBlock.KeypadAllowPinOutsidePinModes;
            reader.KeypadEnableKeyClick = binaryBlock.KeypadEnableKeyClick;
            reader.KeypadEnableStarKey = binaryBlock.KeypadEnableStarKey;
            reader.KeypadEnableAlarmUserPinOperation = binaryBlock.KeypadEnableAlarmUserPinOperation;
            reader.KeypadInactivityTimeout = binaryBlock.KeypadInactivityTimeout;
            reader.KeypadInterfaceAddress = binaryBlock.KeypadInterfaceAddress;
            reader.KeypadNoOfPinDigits = binaryBlock.KeypadNoOfPinDigits;
            // The mode bit mask becomes the flag-name text that getAreaMode parses back in
            // ToPelnoZo.
            reader.KeypadPinModes = CommonUtilities.ConvertToStringFormat((int)binaryBlock.KeypadPinModes, typeof(ConfigurationAreaModes));
            reader.KeypadPinOperation = binaryBlock.KeypadPinOperation;
            reader.KeypadPinTimeSchedule = binaryBlock.KeypadPinTimeSchedule;
            reader.KeypadBeeper = binaryBlock.KeypadBeeper;
            reader.CardProfile1 = binaryBlock.CardProfile1;
            reader.CardProfile2 = binaryBlock.CardProfile2;
            reader.CardProfile3 = binaryBlock.CardProfile3;
            reader.CardProfile4 = binaryBlock.CardProfile4;
            reader.CardProfile5 = binaryBlock.CardProfile5;
            reader.ElevatorSetElevatorReader = binaryBlock.ElevatorSetElevatorReader;
            reader.Location = binaryBlock.ObjectLocation;
            
            // Set DoorController proterties
            if (reader.DoorController == null) reader.DoorController = new DoorController();
            // The interface type has to be on reader.DoorController before the lookup below,
            // because getExistingDoorController matches on it. For example, hardware of class
            // DeviceSolrovia1062 only matches when the type is 1062 or 8361. For two-port devices
            // this call also sets ReaderPort.
            getInterfaceType(reader, binaryBlock.Interface);
            var existingDoorController = getExistingDoorController(objectCache, binaryBlock, reader);
            // When a cached controller matches, it replaces the one just typed, so the reader
            // shares it with any other reader on the same device. The shared controller keeps its
            // own InterfaceType; the type set above stays on the object that was replaced.
            if (existingDoorController != null)
            {
                reader.DoorController = existingDoorController;
            }
            else 
            {
                if (reader.DoorController == null)
                {
                    reader.DoorController = new DoorController();
                    getInterfaceType(reader, binaryBlock.Interface);
                }
            }

            reader.DoorController.IsTranslatedObject = true;
            reader.DoorController.PhysicalId = binaryBlock.PhysicalAddress;
            // The address goes to whichever settings class DeviceHardware holds. For
            // TimeconSettings, an unlisted class or null hardware, setDeviceAddress changes
            // nothing, and Timecon addresses are set further down instead.
            setDeviceAddress(reader.DoorController.DeviceHardware,binaryBlock.PhysicalAddress);
            reader.DoorController.SpareInputUseAsTamper = binaryBlock.SpareInputUseAsTamper;

            // If not already in the cache add the door controller to the cache
            if (existingDoorController == null)
            {
                // Only a newly made controller takes the block id as its logical id and goes into
                // the cache; a shared controller keeps the logical id it already has.
                reader.DoorController.LogicalId = binaryBlock.Id;
                objectCache.StoreAlveVik(reader.DoorController);
            }

            // Set timecon specific proterties
            if (binaryBlock.Interface == InterfaceType.Timecon)
            {
                // This cast needs DeviceHardware to already hold TimeconSettings. Any other object
                // throws InvalidCastException, and null hardware throws NullReferenceException on
                // the next line.
                var timeconPro = (TimeconSettings)reader.DoorController.DeviceHardware;
                timeconPro.FirstLevelAddress = binaryBlock.FirstLevelAddress;
                timeconPro.SecondLevelAddress = binaryBlock.SecondLevelAddress;
                timeconPro.CombinedAccessAndAttendanceReader = binaryBlock.CombinedAccessAndAttendanceReader;
            }

            // Set Door Profile
            var existingDoor = getExistingDoor(objectCache, binaryBlock);
            if (existingDoor == null)
            {
                // A reader that already carries a door keeps that object; only a reader without
                // one gets a new Door. Either way the object stored in the cache is the one the
                // reader points to.
                if (reader.Door == null) reader.Door = new Door();
                objectCache.StoreAlveVik(reader.Door);
            }
            else
            {
                reader.Door = existingDoor;
            }
            
            // A zero logical id marks a door that has none yet. A door that already has a logical
            // id keeps it.
            if (reader.Door.LogicalId == 0) reader.Door.LogicalId = binaryBlock.Id;
            reader.Door.IsTranslatedObject = true;
            reader.Door.AlarmEnableAjarAlarms = binaryBlock.AlarmEnableAjarAlarms;
            reader.Door.AlarmEnableTroubleAlarms = binaryBlock.AlarmEnableTroubleAlarms;
            // Inhibit modes use the same mask-to-flag-text conversion as the keypad pin modes, and
            // getAreaMode parses the text back in ToPelnoZo.
            reader.Door.AlarmInhibitAlarmModes = CommonUtilities.ConvertToStringFormat((int)binaryBlock.AlarmInhibitAlarmModes, typeof(ConfigurationAreaModes));
            reader.Door.AlarmInhibitTimeSchedule = binaryBlock.AlarmInhibitTimeSchedule;
            reader.Door.AlarmLatchDoorAlarms = binaryBlock.AlarmLatchDoorAlarms;
            reader.Door.AlarmReportAjarAsDayLocal = binaryBlock.AlarmReportAjarAsDayLocal;
            reader.Door.AlarmReportAjarAsNightLocal = binaryBlock.AlarmReportAjarAsNightLocal;
            reader.Door.AlarmReportDoorAlarmsAsSupervisory = binaryBlock.AlarmReportDoorAlarmsAsSupervisory;
            reader.Door.AlarmReportExceptionsOnly = binaryBlock.AlarmReportExceptionsOnly;
            reader.Door.AlarmReportForcedAsDayLocal = binaryBlock.AlarmReportForcedAsDayLocal;
            reader.Door.AlarmReportForcedAsNightLocal = binaryBlock.AlarmReportForcedAsNightLocal;
            reader.Door.DoorInputInvertOperation = binaryBlock.DoorInputInvertOperation;
            // Debounce times use the five-argument TimeSpan constructor, so they stay in exact
            // milliseconds. For example, 35 stays 35 ms and goes back out as 35, unlike the timers
            // divided by 1000.
            reader.Door.DoorInputDebounceTime = new TimeSpan(0, 0, 0, 0, binaryBlock.DoorInputDebounceTime);
            reader.Door.EgressInputActivateShuntTimerOnly = binaryBlock.EgressInputActivateShuntTimerOnly;
            reader.Door.EgressInputEnableAutoEgressOnDoorActive = binaryBlock.EgressInputEnableAutoEgressOnDoorActive;
            reader.Door.EgressInputInvertOperation = binaryBlock.EgressInputInvertOperation;
            reader.Door.EgressInputKeepStrikePickedOnEgress = binaryBlock.EgressInputKeepStrikePickedOnEgress;
            reader.Door.EgressInputProcessInInterface = binaryBlock.EgressInputProcessInInterface;
            reader.Door.EgressInputReportEgressMessages = binaryBlock.EgressInputReportEgressMessages;
            reader.Door.EgressInputDebounceTime = new TimeSpan(0, 0, 0, 0, binaryBlock.EgressInputDebounceTime);
            reader.Door.EgressInputDisableLedBuzzer = binaryBlock.LedBuzzerDisableOnEgress;
            reader.Door.IOEnableDoorWarning = binaryBlock.IOEnableDoorWarning;
            reader.Door.IODoorWarningOutputId = binaryBlock.IODoorWarningOutputId;
            reader.Door.IORemoteInterfaceAddress = binaryBlock.IORemoteInterfaceAddress;
            reader.Door.IODoorStrikeOutputId = binaryBlock.IODoorStrikeOutputId;
            reader.Door.IOEnableExtendedTime = binaryBlock.IOEnableExtendedTime;
            reader.Door.IODoorWarningTime = new TimeSpan(0, 0, binaryBlock.IODoorWarningTime / 1000);
            reader.Door.IOExtendedTime = new TimeSpan(0, 0, binaryBlock.IOExtendedTime / 1000);
            reader.Door.InputAsDoorContact = binaryBlock.InputAsDoorContact;
            reader.Door.InputAsEgressInput = binaryBlock.InputAsEgressInput;
            // The two count flags become one PeopleCountMode value: both set gives Up | Down, and
            // neither gives None. getPeopleCountMode turns the text back into flags in ToPelnoZo.
            var count = PeopleCountMode.None;
            if (binaryBlock.IOEnableCountUp) count |= PeopleCountMode.Up;
            if (binaryBlock.IOEnableCountDown) count |= PeopleCountMode.Down;
            reader.Door.EgressInputCountOption = CommonUtilities.ConvertToStringFormat((int)count, typeof(PeopleCountMode));
            reader.Door.InterlockEnableOperation = binaryBlock.InterlockEnableOperation;
            // The interlock reader text is rewritten only when interlock is enabled. When it is
            // disabled, whatever text the door already had stays as it was.
            if (binaryBlock.InterlockEnableOperation) reader.Door.InterlockReaders = CommonUtilities.ConvertToStringFormat(binaryBlock.InterlockReaders, 64);
            reader.Door.LockDoorModes = CommonUtilities.ConvertToStringFormat((int)binaryBlock.LockDoorModes, typeof(ConfigurationAreaModes));
            reader.Door.LockDoorTimeSchedule = binaryBlock.LockDoorTimeSchedule;
            // 1067 devices carry the spare output activation, and the 1064 CRI gets neither
            // setting. All other types take the shunt output flag. ToPelnoZo uses the same split.
            if (reader.DoorController.InterfaceType == DoorControllerType.Solrovia1067 ||
                reader.DoorController.InterfaceType == DoorControllerType.Solrovia1067Cri)
            {
                reader.Door.SpareOutputActivation = binaryBlock.SpareOutputActivation;
            }
            else if (reader.DoorController.InterfaceType != DoorControllerType.Solrovia1064Cri)
            {
                reader.Door.ShuntOutput = binaryBlock.EnableShuntOutput; // The shunt output property is overridden for some of the door controllers
            }
            reader.Door.StrikeInputEnable = binaryBlock.StrikeInputEnable;
            reader.Door.StrikeInputInvertOperation = binaryBlock.StrikeInputInvertOperation;
            reader.Door.StrikeInputDebounceTime = new TimeSpan(0, 0, 0, 0, binaryBlock.StrikeInputDebounceTime);
            reader.Door.StrikeOutputDisableOnGuardTour = binaryBlock.StrikeOutputDisableOnGuardTour;
            reader.Door.StrikeOutputInvertOperation = binaryBlock.StrikeOutputInvertOperation;
            reader.Door.StrikeOutputNoActivationOnModeExit = binaryBlock.StrikeOutputNoActivationOnModeExit;
            reader.Door.StrikeOutputDualActivation = binaryBlock.StrikeOutputDualActivation;
            // Set lock mode based on the value of strike output flag and door bolts flag
            if (binaryBlock.StrikeOutputMagneticLockType)
                reader.Door.LockMode = DoorLockMode.StrikeAndMagneticLock;
            else if(binaryBlock.DoorBoltMode)
                reader.Door.LockMode = DoorLockMode.DoorBolts;
            else
                reader.Door.LockMode = DoorLockMode.ClassicStrike;
            
            reader.Door.StrikeOutputEmbarrassTime = new TimeSpan(0, 0, binaryBlock.StrikeOutputEmbarrassTime / 1000);
            reader.Door.StrikeOutputShuntTime = new TimeSpan(0, 0, binaryBlock.StrikeOutputShuntTime / 1000);
            reader.Door.StrikeOutputStrikeTime = new TimeSpan(0, 0, binaryBlock.StrikeOutputStrikeTime / 1000);
            reader.Door.UnlockDoorModes = CommonUtilities.ConvertToStringFormat((int)binaryBlock.UnlockDoorModes, typeof(ConfigurationAreaModes));
            reader.Door.UnlockDoorTimeSchedule = binaryBlock.UnlockDoorTimeSchedule;
        }

        /// <summary>
        /// Builds one ReaderConfiguration for a LegacyReader and returns it as a read-only
        /// single-item collection, or null when the object is not a LegacyReader. References held
        /// as database ids are read through configurationReader and written as logical ids,
        /// time-schedule positions, card-profile positions or device addresses. Block fields that
        /// no branch reaches keep whatever the ReaderConfiguration constructor gave them.
        /// </summary>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var reader = configuration as LegacyReader;
            if (reader == null) return null;
            // The block's id and logical id both come from the reader's logical id, which is the
            // value ToOpenSolrovia uses to find the reader again.
            var binaryBlock = new ReaderConfiguration(reader.LogicalId) { Id = reader.LogicalId, ObjectName = reader.ObjectName };

            // The site number comes from the first reader translated and is reused afterwards. A
            // later reader from another site would be resolved against the first site's lists. The
            // direct cast throws if the id does not resolve to a Site.
            if (currentSiteNumber == 0)
            {
                var site = (Site)configurationReader.ReadConfigurationData(reader.SiteId);
                currentSiteNumber = site.SiteNumber;
            }

            // Order matters here: the time-schedule list is built from the reader list, so the
            // reader list must be filled first.
            if (listOfReadersCached == null) listOfReadersCached = CommonUtilities.ListOfReaders(configurationReader, currentSiteNumber);
            if (timeSchedulesCached == null) timeSchedulesCached = CommonUtilities.TimeSchedulesUsedByReaders(currentSiteNumber, configurationReader, listOfReadersCached);
            
            binaryBlock.Model = reader.Model;
            binaryBlock.Category = reader.Category;
            binaryBlock.GreenLedValidCardOperation = reader.GreenLedValidCardOperation;
            // Seconds back to milliseconds: a stored 2 goes out as 2000.
            binaryBlock.GreenLedValidCardActivationTime = reader.GreenLedValidCardActivationTime * 1000;
            binaryBlock.GreenLedUnlockOperation = reader.GreenLedUnlockOperation;
            binaryBlock.GreenLedEmbarrassmentOperation = reader.GreenLedEmbarrassmentOperation;
            binaryBlock.GreenLedEnableHeartbeat = reader.GreenLedEnableHeartbeat;
            binaryBlock.RedLedInvalidCardOperation = reader.RedLedInvalidCardOperation;
            binaryBlock.RedLedInvalidCardActivationTime = reader.RedLedInvalidCardActivationTime * 1000;
            binaryBlock.RedLedLockOperation = reader.RedLedLockOperation;
            binaryBlock.RedLedEmbarrassmentOperation = reader.RedLedEmbarrassmentOperation;
            binaryBlock.RedLedReadErrorActivationTime = reader.RedLedReadErrorActivationTime * 1000;
            binaryBlock.RedLedReadErrorOperation = reader.RedLedReadErrorOperation;
            binaryBlock.BuzzerValidCardOperation = reader.BuzzerValidCardOperation;
            binaryBlock.BuzzerInvalidCardOperation = reader.BuzzerInvalidCardOperation;
            binaryBlock.BuzzerEmbarrassmentOperation = reader.BuzzerEmbarrassmentOperation;
            binaryBlock.BuzzerInterlockOperation = reader.BuzzerInterlockOperation;
            binaryBlock.BuzzerReadErrorOperation = reader.BuzzerReadErrorOperation;
            // Convert.ToInt32 returns 0 for a null string and throws FormatException for text that
            // is not a plain number. A value of 0 or less leaves AreaLeaving at the block default.
            var areaId = Convert.ToInt32(reader.Areas, CultureInfo.InvariantCulture);
            if (areaId > 0)
            {
                // Many-to-many relationship can be different in 1000 and 1050
                // In OpenSOLROVIA first one in collection is used, in 1000 first one is the one that was configured
                binaryBlock.AreaLeaving = areaId; 
            }
            // The entering area is written only for categories E and EEO. For these, AreaEntering
            // holds a database id that is resolved to the area's logical id; if the lookup is not
            // an Area, the block keeps its default.
            if (reader.Category == ReaderCategoryType.E || reader.Category == ReaderCategoryType.EEO)
            {
                var area = configurationReader.ReadConfigurationData(reader.AreaEntering) as Area;
                if (area != null) binaryBlock.AreaEntering = area.LogicalId;
            }
            if (reader.AreaProfile > 0)
            {
                // The profile is read again only when the id changes. For readers using profiles
                // 7, 7 and 9 in that order, this makes two reads.
                if (areaProfileCached == null || areaProfileCached.Id != reader.AreaProfile) areaProfileCached = configurationReader.ReadConfigurationData(reader.AreaProfile) as AreaProfile;
                if (areaProfileCached != null) binaryBlock.AreaProfile = areaProfileCached.LogicalId;
            }
            binaryBlock.AntiPassbackClearPassbackOnOtherReaders = reader.AntiPassbackClearPassbackOnOtherReaders;
            binaryBlock.AntiPassbackEnableAntiPassbackInterlock = reader.AntiPassbackEnableAntiPassbackInterlock;
            binaryBlock.AntiPassbackEnableGlobal = reader.AntiPassbackEnableGlobal;
            binaryBlock.AntiPassbackEnableDailyPassback = reader.AntiPassbackEnableDailyPassback;
            // The count and time go out only when daily passback is off; with it on, both keep the
            // block defaults. The time 90 s becomes 90000 ms.
            if (reader.AntiPassbackEnableDailyPassback == false)binaryBlock.AntiPassbackCount = reader.AntiPassbackCount;
            if (reader.AntiPassbackEnableDailyPassback == false)binaryBlock.AntiPassbackTime = (int)(reader.AntiPassbackTime.TotalSeconds * 1000);
            binaryBlock.TimeAndAttendanceEnable = reader.TimeAndAttendanceEnable;
            // The three sub-flags are written only when time and attendance is enabled; otherwise
            // they stay at the block defaults.
            if (reader.TimeAndAttendanceEnable)
            {
                binaryBlock.TimeAndAttendanceDisableEntryReports = reader.TimeAndAttendanceDisableEntryReports;
                binaryBlock.TimeAndAttendanceDisableExitReports = reader.TimeAndAttendanceDisableExitReports;
                binaryBlock.TimeAndAttendanceReportsFollowInput = reader.TimeAndAttendanceReportsFollowInput;
            }
            binaryBlock.AlarmNoAccessWhenAlarmSet = reader.AlarmNoAccessWhenAlarmSet;
            binaryBlock.CardProcessEnableMultipleBadging = reader.CardProcessEnableMultipleBadging;
            binaryBlock.CardProcessDegradedModeOperation = reader.CardProcessDegradedModeOperation;
            // A schedule id becomes its one-based position in timeSchedulesCached. With the list
            // [12, 30, 45], id 30 gives IndexOf 1 and is written as 2. Zero means no schedule and
            // is not written, and an id missing from the list gives IndexOf -1 and is written as
            // 0.
            if (reader.CardProcessFacilityCodeOnlyTimeSchedule != 0)
                binaryBlock.CardProcessFacilityCodeOnlyTimeSchedule = timeSchedulesCached.IndexOf(reader.CardProcessFacilityCodeOnlyTimeSchedule) + 1;
            binaryBlock.CardProcessReportAccessRestoreMessages = reader.CardProcessReportAccessRestoreMessages;
            binaryBlock.CardProcessReportTransactionsLocallyOnly = reader.CardProcessReportTransactionsLocallyOnly;
            binaryBlock.CardProcessValidCardsDuringUnlock = reader.CardProcessValidCardsDuringUnlock;
            binaryBlock.FireInputEnable = reader.FireInputEnable;
            // The fire input is stored by database id and resolved to the input's logical id only
            // when enabled. A lookup that is not an Input leaves the block default.
            if (reader.FireInputEnable)
            {
                var alveVik = configurationReader.ReadConfigurationData(reader.FireInputId) as Input;
                if (alveVik != null) binaryBlock.FireInputId = alveVik.LogicalId;
            }
            binaryBlock.KeypadAllowPinOutsidePinModes = reader.KeypadAllowPinOutsidePinModes;
            binaryBlock.KeypadEnableKeyClick = reader.KeypadEnableKeyClick;
            binaryBlock.KeypadEnableStarKey = reader.KeypadEnableStarKey;
            binaryBlock.KeypadEnableAlarmUserPinOperation = reader.KeypadEnableAlarmUserPinOperation;
            binaryBlock.KeypadInactivityTimeout = reader.KeypadInactivityTimeout;
            // CRI controllers get no keypad interface address.
            if (reader.DoorController.InterfaceType != DoorControllerType.CRI) binaryBlock.KeypadInterfaceAddress = reader.KeypadInterfaceAddress;
            binaryBlock.KeypadNoOfPinDigits = reader.KeypadNoOfPinDigits;
            // getAreaMode parses the comma-separated flag names back into the mask, so null or
            // empty text gives None.
            binaryBlock.KeypadPinModes = getAreaMode(reader.KeypadPinModes);
            binaryBlock.KeypadPinOperation = reader.KeypadPinOperation;
            if(reader.KeypadPinTimeSchedule!=0)binaryBlock.KeypadPinTimeSchedule = timeSchedulesCached.IndexOf(reader.KeypadPinTimeSchedule) + 1;
            // The beeper setting is exported only for the 1061, 1062 and 8361 controller types.
            if (reader.DoorController.InterfaceType == DoorControllerType.Solrovia1061 ||
                reader.DoorController.InterfaceType == DoorControllerType.Solrovia1062 ||
                reader.DoorController.InterfaceType == DoorControllerType.Solrovia8361)
                binaryBlock.KeypadBeeper = reader.KeypadBeeper;
            // Built from the cached reader list, so it is filled once, by the first reader
            // translated, and shared afterwards.
            if (cardProfilesCached == null) cardProfilesCached = CommonUtilities.CardProfilesUsedByReaders(configurationReader, listOfReadersCached);
            // Card profiles go out as zero-based positions, without the +1 used for schedules.
            // With the list [4, 8], profile 8 goes out as 1, and an id missing from the list goes
            // out as -1. setWiegandBits runs after each slot that is written.
            if (reader.CardProfile1 != 0) { binaryBlock.CardProfile1 = cardProfilesCached.IndexOf(reader.CardProfile1); setWiegandBits(binaryBlock, reader); }
            // Only barcode readers write slots 2 to 5; other models keep these slots at the block
            // defaults.
            if (reader.Model == ReaderModelType.BarcodeReader)
            {
                if (reader.CardProfile2 != 0) { binaryBlock.CardProfile2 = cardProfilesCached.IndexOf(reader.CardProfile2); setWiegandBits(binaryBlock, reader); }
                if (reader.CardProfile3 != 0) { binaryBlock.CardProfile3 = cardProfilesCached.IndexOf(reader.CardProfile3); setWiegandBits(binaryBlock, reader); }
                if (reader.CardProfile4 != 0) { binaryBlock.CardProfile4 = cardProfilesCached.IndexOf(reader.CardProfile4); setWiegandBits(binaryBlock, reader); }
                if (reader.CardProfile5 != 0) { binaryBlock.CardProfile5 = cardProfilesCached.IndexOf(reader.CardProfile5); setWiegandBits(binaryBlock, reader); }
            }
            binaryBlock.ElevatorSetElevatorReader = reader.ElevatorSetElevatorReader;
            binaryBlock.ObjectLocation = reader.Location;
            if (reader.DoorController != null)
            {
                // CRI devices get no physical address here. legacyInterfaceType maps them to
                // Timecon, and the first and second level addresses copied below place them
                // instead.
                if (reader.DoorController.InterfaceType != DoorControllerType.CRI)
                    binaryBlock.PhysicalAddress = getLegacyPhysicalAddress(reader.DoorController);
                binaryBlock.Interface = legacyInterfaceType(reader);
                binaryBlock.SpareInputUseAsTamper = reader.DoorController.SpareInputUseAsTamper;
            }
            // Interface is Timecon only when the controller type is CRI, and the reader's
            // DeviceHardware must then be TimeconSettings for the cast to succeed.
            if (binaryBlock.Interface == InterfaceType.Timecon)
            {
                var timeconPro = (TimeconSettings)reader.DoorController.DeviceHardware;
                binaryBlock.FirstLevelAddress = timeconPro.FirstLevelAddress;
                binaryBlock.SecondLevelAddress = timeconPro.SecondLevelAddress;
                binaryBlock.CombinedAccessAndAttendanceReader = timeconPro.CombinedAccessAndAttendanceReader;
            }
            // With no door, every door-related block field keeps its default.
            if (reader.Door != null)
            {
                binaryBlock.AlarmEnableAjarAlarms = reader.Door.AlarmEnableAjarAlarms;
                binaryBlock.AlarmEnableTroubleAlarms = reader.Door.AlarmEnableTroubleAlarms;
                binaryBlock.AlarmInhibitAlarmModes = getAreaMode(reader.Door.AlarmInhibitAlarmModes);
                if (reader.Door.AlarmInhibitTimeSchedule != 0) binaryBlock.AlarmInhibitTimeSchedule = timeSchedulesCached.IndexOf(reader.Door.AlarmInhibitTimeSchedule) + 1;
                binaryBlock.AlarmLatchDoorAlarms = reader.Door.AlarmLatchDoorAlarms;
                binaryBlock.AlarmReportAjarAsDayLocal = reader.Door.AlarmReportAjarAsDayLocal;
                binaryBlock.AlarmReportAjarAsNightLocal = reader.Door.AlarmReportAjarAsNightLocal;
                binaryBlock.AlarmReportDoorAlarmsAsSupervisory = reader.Door.AlarmReportDoorAlarmsAsSupervisory;
                binaryBlock.AlarmReportExceptionsOnly = reader.Door.AlarmReportExceptionsOnly;
                binaryBlock.AlarmReportForcedAsDayLocal = reader.Door.AlarmReportForcedAsDayLocal;
                binaryBlock.AlarmReportForcedAsNightLocal = reader.Door.AlarmReportForcedAsNightLocal;
                binaryBlock.DoorInputInvertOperation = reader.Door.DoorInputInvertOperation;
                binaryBlock.DoorInputDebounceTime = (int)reader.Door.DoorInputDebounceTime.TotalMilliseconds;
                binaryBlock.EgressInputActivateShuntTimerOnly = reader.Door.EgressInputActivateShuntTimerOnly;
                binaryBlock.EgressInputEnableAutoEgressOnDoorActive = reader.Door.EgressInputEnableAutoEgressOnDoorActive;
                binaryBlock.EgressInputInvertOperation = reader.Door.EgressInputInvertOperation;
                binaryBlock.EgressInputKeepStrikePickedOnEgress = reader.Door.EgressInputKeepStrikePickedOnEgress;
                binaryBlock.EgressInputProcessInInterface = reader.Door.EgressInputProcessInInterface;
                binaryBlock.EgressInputReportEgressMessages = reader.Door.EgressInputReportEgressMessages;
                binaryBlock.EgressInputDebounceTime = (int) reader.Door.EgressInputDebounceTime.TotalMilliseconds;
                binaryBlock.LedBuzzerDisableOnEgress = reader.Door.EgressInputDisableLedBuzzer;
                binaryBlock.IOEnableDoorWarning = reader.Door.IOEnableDoorWarning;
                if (reader.Door.IOEnableDoorWarning)
                {
                    // For EyeLock controllers, the door warning step exports the strike output
                    // instead of the warning output, and the other id stays at its block default.
                    // Either output is resolved from database id to logical id.
                    if (reader.DoorController.InterfaceType == DoorControllerType.EyeLock)
                    {
                        var alveVik = configurationReader.ReadConfigurationData(reader.Door.IODoorStrikeOutputId) as Output;
                        if (alveVik != null) binaryBlock.IODoorStrikeOutputId = alveVik.LogicalId;
                    }
                    else
                    {
                        var alveVik = configurationReader.ReadConfigurationData(reader.Door.IODoorWarningOutputId) as Output;
                        if (alveVik != null) binaryBlock.IODoorWarningOutputId = alveVik.LogicalId;
                    }
                }
                // The remote interface is held as a database id. The block gets that controller's
                // hardware address through getLegacyPhysicalAddress, which gives 1 when the
                // settings class does not match.
                if (reader.Door.IORemoteInterfaceAddress > 0)
                {
                    var device = configurationReader.ReadConfigurationData(reader.Door.IORemoteInterfaceAddress) as DoorController;
                    if (device != null) binaryBlock.IORemoteInterfaceAddress = getLegacyPhysicalAddress(device);
                }
                binaryBlock.IOEnableExtendedTime = reader.Door.IOEnableExtendedTime;
                // Seconds back to milliseconds, truncated to int: 2.5 s gives 2500.
                binaryBlock.IODoorWarningTime = (int)(reader.Door.IODoorWarningTime.TotalSeconds * 1000);
                binaryBlock.IOExtendedTime = (int)(reader.Door.IOExtendedTime.TotalSeconds * 1000);
                // Both inputs are held as database ids and written as the input's logical id.
                // Zero, or a lookup that is not an Input, leaves the block default.
                if (reader.Door.InputAsDoorContact > 0)
                {
                    var input = configurationReader.ReadConfigurationData(reader.Door.InputAsDoorContact) as Input;
                    if (input != null) binaryBlock.InputAsDoorContact = input.LogicalId;
                }

                if (reader.Door.InputAsEgressInput > 0)
                {
                    var input = configurationReader.ReadConfigurationData(reader.Door.InputAsEgressInput) as Input;
                    if (input != null) binaryBlock.InputAsEgressInput = input.LogicalId;
                }

                // Parses the door's count text into flags. Each flag present turns on its own
                // block switch; absent flags leave the switches at their defaults.
                var peopleCountMode = getPeopleCountMode(reader.Door.EgressInputCountOption);
                if ((peopleCountMode & PeopleCountMode.Up) != 0) binaryBlock.IOEnableCountUp = true;
                if ((peopleCountMode & PeopleCountMode.Down) != 0) binaryBlock.IOEnableCountDown = true;
                binaryBlock.InterlockEnableOperation = reader.Door.InterlockEnableOperation;
                // setInterlockReaders returns early on empty text, which leaves the block's
                // interlock flags as constructed even though interlock is enabled.
                if (reader.Door.InterlockEnableOperation) setInterlockReaders(reader.Door.InterlockReaders, binaryBlock);
                binaryBlock.LockDoorModes = getAreaMode(reader.Door.LockDoorModes);
                if (reader.Door.LockDoorTimeSchedule != 0) binaryBlock.LockDoorTimeSchedule = timeSchedulesCached.IndexOf(reader.Door.LockDoorTimeSchedule) + 1;
                if (reader.DoorController.InterfaceType == DoorControllerType.Solrovia1067 ||
                    reader.DoorController.InterfaceType == DoorControllerType.Solrovia1067Cri)
                {
                    binaryBlock.SpareOutputActivation = reader.Door.SpareOutputActivation;
                }
                else if (reader.DoorController.InterfaceType != DoorControllerType.Solrovia1064Cri)
                {
                    binaryBlock.EnableShuntOutput = reader.Door.ShuntOutput; // The shunt output property is overridden for some of the door controllers
                }
                binaryBlock.StrikeInputEnable = reader.Door.StrikeInputEnable;
                binaryBlock.StrikeInputInvertOperation = reader.Door.StrikeInputInvertOperation;
                binaryBlock.StrikeInputDebounceTime = (int)reader.Door.StrikeInputDebounceTime.TotalMilliseconds;
                binaryBlock.StrikeOutputDisableOnGuardTour = reader.Door.StrikeOutputDisableOnGuardTour;
                binaryBlock.StrikeOutputInvertOperation = reader.Door.StrikeOutputInvertOperation;
                binaryBlock.StrikeOutputNoActivationOnModeExit = reader.Door.StrikeOutputNoActivationOnModeExit;
                binaryBlock.StrikeOutputDualActivation = reader.Door.StrikeOutputDualActivation;
                // Set strike output flag and door bolts flag based on the value of lock mode
                switch (reader.Door.LockMode)
                {
                    case DoorLockMode.ClassicStrike:
                        binaryBlock.StrikeOutputMagneticLockType = false;
                        binaryBlock.DoorBoltMode = false;
                        break;
                    case DoorLockMode.DoorBolts:
                        binaryBlock.StrikeOutputMagneticLockType = false;
                        binaryBlock.DoorBoltMode = true;
                        break;
                    case DoorLockMode.StrikeAndMagneticLock:
                        binaryBlock.StrikeOutputMagneticLockType = true;
                        binaryBlock.DoorBoltMode = false;
                        break;
                }
                binaryBlock.StrikeOutputEmbarrassTime = (int)(reader.Door.StrikeOutputEmbarrassTime.TotalSeconds * 1000);
                binaryBlock.StrikeOutputShuntTime = (int)(reader.Door.StrikeOutputShuntTime.TotalSeconds * 1000);
                binaryBlock.StrikeOutputStrikeTime = (int)(reader.Door.StrikeOutputStrikeTime.TotalSeconds * 1000);
                binaryBlock.UnlockDoorModes = getAreaMode(reader.Door.UnlockDoorModes);
                if (reader.Door.UnlockDoorTimeSchedule != 0) binaryBlock.UnlockDoorTimeSchedule = timeSchedulesCached.IndexOf(reader.Door.UnlockDoorTimeSchedule) + 1;
            }
            
            // A fresh list wrapped in ReadOnlyCollection, so callers cannot add or remove blocks
            // through the returned collection.
            var result = new List<ObjectBase> { binaryBlock };
            return new ReadOnlyCollection<ObjectBase>(result);
        }
        #endregion
        #region Private methods (static)
        /// <summary>
        /// Maps the controller type back to the block's InterfaceType, doing the reverse of
        /// getInterfaceType. Devices with two reader ports (1067, 1067 CRI, DigitalAperio, 8601 CRI
        /// and 8501) pick the primary or secondary value from ReaderPort. Both 1067 types map to
        /// the same pair of values, so the block does not record which of the two it was. A null
        /// controller or a type not listed here gives NotDefined.
        /// </summary>
        private static InterfaceType legacyInterfaceType(LegacyReader reader)
        {
            var interfaceType = InterfaceType.NotDefined;
            if (reader.DoorController != null)
            {
                switch (reader.DoorController.InterfaceType)
                {
                    case DoorControllerType.NotDefined:
                        interfaceType = InterfaceType.NotDefined;
                        break;
                    case DoorControllerType.Solrovia1061:
                        interfaceType = InterfaceType.Solrovia1061;
                        break;
                    case DoorControllerType.Solrovia1062:
                        interfaceType = InterfaceType.Solrovia1062;
                        break;
                    case DoorControllerType.Solrovia8361:
                        interfaceType = InterfaceType.Solrovia8361;
                        break;
                    case DoorControllerType.Solrovia1064Cri:
                        interfaceType = InterfaceType.Solrovia1064Cri;
                        break;
                    case DoorControllerType.Solrovia1067:
                    case DoorControllerType.Solrovia1067Cri:
                        if (reader.ReaderPort == ReaderSide.Primary)
                        {
                            interfaceType = InterfaceType.Solrovia1067Reader;
                        }
                        else
                        {
                            interfaceType = InterfaceType.Solrovia1067ReaderSecondary;
                        }
                        break;
                    case DoorControllerType.CRI:
                        interfaceType = InterfaceType.Timecon;
                        break;
                    case DoorControllerType.Wyrelss:
                        interfaceType = InterfaceType.Wyrelss;
                        break;

                    case DoorControllerType.DigitalAperio:
                        if (reader.ReaderPort == ReaderSide.Primary)
                        {
                            interfaceType = InterfaceType.DigitalAperio;
                        }
                        else
                        {
                            interfaceType = InterfaceType.DigitalAperioSecondary;
                        }
                        break;
                    case DoorControllerType.SBV:
                        interfaceType = InterfaceType.SBV;
                        break;
                    case DoorControllerType.AlarmAreas:
                        interfaceType = InterfaceType.AlarmAreas;
                        break;
                    case DoorControllerType.EyeLock:
                        interfaceType = InterfaceType.EyeLock;
                        break;

                    case DoorControllerType.Solrovia8601Cri:
                        if (reader.ReaderPort == ReaderSide.Primary)
                        {
                            interfaceType = InterfaceType.Solrovia8601Reader;
                        }
                        else
                        {
                            interfaceType = InterfaceType.Solrovia8601ReaderSecondary;
                        }
                        break;
                    case DoorControllerType.SolroviaLikon:
                        interfaceType = InterfaceType.SOLROVIALikon;
                        break;

                    case DoorControllerType.Solrovia8501:
                        if (reader.ReaderPort == ReaderSide.Primary)
                        {
                            interfaceType = InterfaceType.Solrovia8501Reader;
                        }
                        else
                        {
                            interfaceType = InterfaceType.Solrovia8501ReaderSecondary;
                        }
                        break;
                }
            }

            return interfaceType;
        }
        /// <summary>
        /// Reads Address from the settings class that matches the controller type, with 1062 and
        /// 8361 sharing DeviceSolrovia1062. When DeviceHardware is null or of another class, or the
        /// type is not listed here (such as CRI or NotDefined), the result is 1.
        /// </summary>
        private static int getLegacyPhysicalAddress(DoorController doorController)
        {
            var address = 1;
            switch (doorController.InterfaceType)
            {
                case DoorControllerType.Solrovia1061:
                    var settingsSolrovia1061 = doorController.DeviceHardware as DeviceSolrovia1061;
                    if (settingsSolrovia1061 != null) address = settingsSolrovia1061.Address;
                    break;
                case DoorControllerType.Solrovia1062:
                case DoorControllerType.Solrovia8361:
                    var settingsSolrovia1062 = doorController.DeviceHardware as DeviceSolrovia1062;
                    if (settingsSolrovia1062 != null) address = settingsSolrovia1062.Address;
                    break;
                case DoorControllerType.Solrovia1064Cri:
                    var settingsSolrovia1064Cri = doorController.DeviceHardware as DeviceSolrovia1064Cri;
                    if (settingsSolrovia1064Cri != null) address = settingsSolrovia1064Cri.Address;
                    break;
                case DoorControllerType.Solrovia1067:
                    var settingsSolrovia1067 = doorController.DeviceHardware as DeviceSolrovia1067;
                    if (settingsSolrovia1067 != null) address = settingsSolrovia1067.Address;
                    break;
                case DoorControllerType.Solrovia1067Cri:
                    // 1067 CRI controllers keep their settings in the DeviceSolrovia1076Cri class.
                    var settingsSolrovia1076Cri = doorController.DeviceHardware as DeviceSolrovia1076Cri;
                    if (settingsSolrovia1076Cri != null) address = settingsSolrovia1076Cri.Address;
                    break;
                case DoorControllerType.Wyrelss:
                    var wirelessSettings = doorController.DeviceHardware as WyrelessSettings;
                    if (wirelessSettings != null) address = wirelessSettings.Address;
                    break;
                case DoorControllerType.DigitalAperio:
                    var settingsAperio = doorController.DeviceHardware as DeviceSolroviaAperio;
                    if (settingsAperio != null) address = settingsAperio.Address;
                    break;
                case DoorControllerType.SBV:
                    var virtualDoordevice = doorController.DeviceHardware as VirtualDoorSettings;
                    if (virtualDoordevice != null) address = virtualDoordevice.Address;
                    break;
                case DoorControllerType.AlarmAreas:
                    var alarmAreasDevice = doorController.DeviceHardware as AlarmAreasSettings;
                    if (alarmAreasDevice != null) address = alarmAreasDevice.Address;
                    break;
                case DoorControllerType.EyeLock:
                    var eyeLockDevice = doorController.DeviceHardware as EyelockAccessSettings;
                    if (eyeLockDevice != null) address = eyeLockDevice.Address;
                    break;
                case DoorControllerType.Solrovia8601Cri:
                    var settingsSolrovia8601Cri = doorController.DeviceHardware as DeviceSolrovia8601Cri;
                    if (settingsSolrovia8601Cri != null) address = settingsSolrovia8601Cri.Address;
                    break;
                case DoorControllerType.SolroviaLikon:
                    var settingsSolroviaLikon = doorController.DeviceHardware as DeviceSolroviaLikon;
                    if (settingsSolroviaLikon != null) address = settingsSolroviaLikon.Address;
                    break;
                case DoorControllerType.Solrovia8501:
                    var settingsSolrovia8501 = doorController.DeviceHardware as DeviceSolrovia8501;
                    if (settingsSolrovia8501 != null) address = settingsSolrovia8501.Address;
                    break;
            }
            return address;
        }
        /// <summary>
        /// Turns the door's comma-separated ids into the block's 64 interlock flags. Each id is a
        /// database id looked up in the site's DoorProfile table, and the row's LogicalId, counted
        /// from 1, selects flag LogicalId - 1. For example, text "15,22" whose rows have logical
        /// ids 1 and 3 sets flags 0 and 2. Ids with no row are skipped, and non-numeric text throws
        /// FormatException. It needs currentSiteNumber, which ToPelnoZo sets before calling it.
        /// </summary>
        private void setInterlockReaders(string interlockReaders, ReaderConfiguration configuration)
        {
            if (string.IsNullOrEmpty(interlockReaders)) return;
            // All 64 flags are cleared first, so only the entries named in the list end up set.
            for (var i = 0; i < 64; i++) configuration.SetInterlockReader(i, false);
            var interlockReadersArr = interlockReaders.Split(',');
            var readerTable = configurationReader.GetAlveVikCollectionNodeContentDetail(currentSiteNumber, OpenAlveVikType.DoorProfile);
            foreach (var readerId in interlockReadersArr)
            {
                var id = Convert.ToInt32(readerId, CultureInfo.InvariantCulture);
                // The id has already been through Convert.ToInt32, so the DataTable filter is
                // always a plain numeric comparison on the Id column.
                var readerRow = readerTable.Select("Id = " + id);
                if (readerRow.Length != 0)
                    configuration.SetInterlockReader((int)readerRow[0]["LogicalId"] - 1, true);
            }
        }
        /// <summary>
        /// Sets the door controller type from the block's interface value, and for two-port devices
        /// also sets ReaderPort. For the 1067 values, an existing 1067 or 1067 CRI type is kept and
        /// anything else becomes 1067 CRI, because the block value is the same for both. It needs
        /// reader.DoorController to be non-null, and an interface value not listed here leaves the
        /// type unchanged.
        /// </summary>
        private static void getInterfaceType(LegacyReader reader, InterfaceType legacyInterfaceType)
        {
            switch (legacyInterfaceType)
            {
                case InterfaceType.NotDefined:
                    reader.DoorController.InterfaceType = DoorControllerType.NotDefined;
                    break;
                case InterfaceType.Solrovia1061:
                    reader.DoorController.InterfaceType = DoorControllerType.Solrovia1061;
                    break;
                case InterfaceType.Solrovia1062:
                    reader.DoorController.InterfaceType = DoorControllerType.Solrovia1062;
                    break;
                case InterfaceType.Solrovia8361:
                    reader.DoorController.InterfaceType = DoorControllerType.Solrovia8361;
                    break;
                case InterfaceType.Solrovia1064Cri:
                    reader.DoorController.InterfaceType = DoorControllerType.Solrovia1064Cri;
                    break;
                case InterfaceType.Solrovia1067Reader:
                    reader.ReaderPort = ReaderSide.Primary;
                    if (reader.DoorController.InterfaceType != DoorControllerType.Solrovia1067 && reader.DoorController.InterfaceType != DoorControllerType.Solrovia1067Cri)
                        reader.DoorController.InterfaceType = DoorControllerType.Solrovia1067Cri;
                    break;
                case InterfaceType.Solrovia1067ReaderSecondary:
                    reader.ReaderPort = ReaderSide.Secondary;
                    if (reader.DoorController.InterfaceType != DoorControllerType.Solrovia1067 && reader.DoorController.InterfaceType != DoorControllerType.Solrovia1067Cri)
                        reader.DoorController.InterfaceType = DoorControllerType.Solrovia1067Cri;
                    break;
                case InterfaceType.Timecon:
                    reader.DoorController.InterfaceType = DoorControllerType.CRI;
                    break;
                case InterfaceType.Wyrelss:
                    reader.DoorController.InterfaceType = DoorControllerType.Wyrelss;
                    break;
                case InterfaceType.DigitalAperio:
                    reader.ReaderPort = ReaderSide.Primary;
                    reader.DoorController.InterfaceType = DoorControllerType.DigitalAperio;
                    break;
                case InterfaceType.DigitalAperioSecondary:
                    reader.ReaderPort = ReaderSide.Secondary;
                    reader.DoorController.InterfaceType = DoorControllerType.DigitalAperio;
                    break;
                case InterfaceType.SBV:
                    reader.DoorController.InterfaceType = DoorControllerType.SBV;
                    break;
                case InterfaceType.AlarmAreas:
                    reader.DoorController.InterfaceType = DoorControllerType.AlarmAreas;
                    break;
                case InterfaceType.EyeLock:
                    reader.DoorController.InterfaceType = DoorControllerType.EyeLock;
                    break;
                case InterfaceType.Solrovia8601Reader:
                    reader.ReaderPort = ReaderSide.Primary;
                    reader.DoorController.InterfaceType = DoorControllerType.Solrovia8601Cri;
                    break;
                case InterfaceType.Solrovia8601ReaderSecondary:
                    reader.ReaderPort = ReaderSide.Secondary;
                    reader.DoorController.InterfaceType = DoorControllerType.Solrovia8601Cri;
                    break;
                case InterfaceType.SOLROVIALikon:
                    reader.DoorController.InterfaceType = DoorControllerType.SolroviaLikon;
                    break;
                case InterfaceType.Solrovia8501Reader:
                    reader.ReaderPort = ReaderSide.Primary;
                    reader.DoorController.InterfaceType = DoorControllerType.Solrovia8501;
                    break;
                case InterfaceType.Solrovia8501ReaderSecondary:
                    reader.ReaderPort = ReaderSide.Secondary;
                    reader.DoorController.InterfaceType = DoorControllerType.Solrovia8501;
                    break;
            }
        }
        /// <summary>
        /// Writes the address into the settings object matched by exact runtime type, so a subclass
        /// of a listed class is not matched. Null hardware, TimeconSettings and any unlisted class
        /// are left unchanged.
        /// </summary>
        private static void setDeviceAddress(DeviceHardware device, int address)
        {
            if (device == null) return;
            var type = device.GetType();
            if (type == typeof(DeviceSolrovia1061)) ((DeviceSolrovia1061)device).Address = address;
            else if (type == typeof(DeviceSolrovia1062)) ((DeviceSolrovia1062)device).Address = address;
            else if (type == typeof(DeviceSolrovia1064Cri)) ((DeviceSolrovia1064Cri)device).Address = address;
            else if (type == typeof(DeviceSolrovia1067)) ((DeviceSolrovia1067)device).Address = address;
            else if (type == typeof(DeviceSolrovia1076Cri)) ((DeviceSolrovia1076Cri)device).Address = address;
            else if (type == typeof(WyrelessSettings)) ((WyrelessSettings)device).Address = address;
            else if (type == typeof(DeviceSolroviaAperio)) ((DeviceSolroviaAperio)device).Address = address;
            else if (type == typeof(VirtualDoorSettings)) ((VirtualDoorSettings)device).Address = address;
            else if (type == typeof(AlarmAreasSettings)) ((AlarmAreasSettings)device).Address = address;
            else if (type == typeof(EyelockAccessSettings)) ((EyelockAccessSettings)device).Address = address;
            else if (type == typeof(DeviceSolrovia8601Cri)) ((DeviceSolrovia8601Cri)device).Address = address;
            else if (type == typeof(DeviceSolroviaLikon)) ((DeviceSolroviaLikon)device).Address = address;
            else if (type == typeof(DeviceSolrovia8501)) ((DeviceSolrovia8501)device).Address = address;
        }
        /// <summary>
        /// Looks for a cached door controller whose hardware class agrees with the reader's
        /// InterfaceType and whose address equals the block's PhysicalAddress. For CRI,
        /// TimeconSettings must match both the first and second level addresses instead.
        /// Controllers without hardware are skipped. The first match in the lookup's enumeration
        /// order is returned, or null when nothing matches. It relies on reader.DoorController
        /// already carrying its type, as ToOpenSolrovia arranges just before the call.
        /// </summary>
        private static DoorController getExistingDoorController(IObjectCache cache, ReaderConfiguration binaryBlock, LegacyReader reader)
        {
            var doorControllerList = cache.GetAlveVikLookup(OpenAlveVikType.DoorController).Values.Cast<DoorController>().ToList();
            if (doorControllerList != null && doorControllerList.Count > 0)
            {
                foreach (var d in doorControllerList)
                {
                    var hardware = d.DeviceHardware;
                    if (hardware != null)
                    {
                        if (hardware is DeviceSolrovia1061 && reader.DoorController.InterfaceType == DoorControllerType.Solrovia1061 && ((DeviceSolrovia1061)hardware).Address == binaryBlock.PhysicalAddress ||
                            hardware is DeviceSolrovia1062 && (reader.DoorController.InterfaceType == DoorControllerType.Solrovia1062 || reader.DoorController.InterfaceType == DoorControllerType.Solrovia8361) && ((DeviceSolrovia1062)hardware).Address == binaryBlock.PhysicalAddress ||
                            hardware is DeviceSolrovia1064Cri && reader.DoorController.InterfaceType == DoorControllerType.Solrovia1064Cri && ((DeviceSolrovia1064Cri)hardware).Address == binaryBlock.PhysicalAddress ||
                            hardware is DeviceSolrovia1067 && reader.DoorController.InterfaceType == DoorControllerType.Solrovia1067 && ((DeviceSolrovia1067)hardware).Address == binaryBlock.PhysicalAddress ||
                            hardware is DeviceSolrovia1076Cri && reader.DoorController.InterfaceType == DoorControllerType.Solrovia1067Cri && ((DeviceSolrovia1076Cri)hardware).Address == binaryBlock.PhysicalAddress ||
                            hardware is WyrelessSettings && reader.DoorController.InterfaceType == DoorControllerType.Wyrelss && ((WyrelessSettings)hardware).Address == binaryBlock.PhysicalAddress ||
                            hardware is TimeconSettings && reader.DoorController.InterfaceType == DoorControllerType.CRI && ((TimeconSettings)hardware).FirstLevelAddress == binaryBlock.FirstLevelAddress && ((TimeconSettings)hardware).SecondLevelAddress == binaryBlock.SecondLevelAddress ||
                            hardware is DeviceSolroviaAperio && reader.DoorController.InterfaceType == DoorControllerType.DigitalAperio && ((DeviceSolroviaAperio)hardware).Address == binaryBlock.PhysicalAddress ||
                            hardware is VirtualDoorSettings && reader.DoorController.InterfaceType == DoorControllerType.SBV && ((VirtualDoorSettings)hardware).Address == binaryBlock.PhysicalAddress ||
                            hardware is AlarmAreasSettings && reader.DoorController.InterfaceType == DoorControllerType.AlarmAreas && ((AlarmAreasSettings)hardware).Address == binaryBlock.PhysicalAddress ||
                            hardware is EyelockAccessSettings && reader.DoorController.InterfaceType == DoorControllerType.EyeLock && ((EyelockAccessSettings)hardware).Address == binaryBlock.PhysicalAddress ||
                            hardware is DeviceSolrovia8601Cri && reader.DoorController.InterfaceType == DoorControllerType.Solrovia8601Cri && ((DeviceSolrovia8601Cri)hardware).Address == binaryBlock.PhysicalAddress ||
                            hardware is DeviceSolroviaLikon && reader.DoorController.InterfaceType == DoorControllerType.SolroviaLikon && ((DeviceSolroviaLikon)hardware).Address == binaryBlock.PhysicalAddress ||
                            hardware is DeviceSolrovia8501 && reader.DoorController.InterfaceType == DoorControllerType.Solrovia8501 && ((DeviceSolrovia8501)hardware).Address == binaryBlock.PhysicalAddress)
                        {
                            return d;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Finds the cached door profile whose logical id is the block id. SingleOrDefault throws
        /// InvalidOperationException if two entries share that id, and the as cast turns a match
        /// that is not a Door into null, which makes ToOpenSolrovia use a new or existing reader
        /// door instead.
        /// </summary>
        private static Door getExistingDoor(IObjectCache cache, ReaderConfiguration binaryBlock)
        {
            return cache.GetAlveVikLookup(OpenAlveVikType.DoorProfile).Values.Where(d => d.LogicalId == binaryBlock.Id).SingleOrDefault() as Door;
        }
        /// <summary>
        /// ORs together the flag names in a comma-separated string, trimming spaces around each
        /// name; null or empty text gives None. Enum.Parse throws ArgumentException for an unknown
        /// name and also accepts numeric text. It reads back the text that ToOpenSolrovia writes
        /// for the pin, inhibit, lock and unlock modes.
        /// </summary>
        private static ConfigurationAreaModes getAreaMode(string areaMode)
        {
            var am = ConfigurationAreaModes.None;
            if (!string.IsNullOrEmpty(areaMode))
            {
                var modes = areaMode.Split(',');
                foreach (var m in modes)
                {
                    am |= (ConfigurationAreaModes) Enum.Parse(typeof (ConfigurationAreaModes),m.Trim());
                }
            }
            return am;
        }
        /// <summary>
        /// Same parsing as getAreaMode, for the people count text that ToOpenSolrovia builds from
        /// the two count flags. An empty string gives None, so both count switches stay off.
        /// </summary>
        private static PeopleCountMode getPeopleCountMode(string peopleCountMode)
        {
            var pcm = PeopleCountMode.None;
            if (!string.IsNullOrEmpty(peopleCountMode))
            {
                var modes = peopleCountMode.Split(',');
                foreach (var m in modes)
                {
                    pcm |= (PeopleCountMode)Enum.Parse(typeof(PeopleCountMode), m.Trim());
                }
            }
            return pcm;
        }
        /// <summary>
        /// Copies the Wiegand bit count of the reader's first card profile into the block, but only
        /// for models where ReaderConfiguration.WiegandBitsStored is true. It reads CardProfile1
        /// whichever slot triggered the call, so repeated calls for slots 2 to 5 write the same
        /// value. The profile is read by database id, and a result that is not a CardProfile leaves
        /// the count unchanged.
        /// </summary>
        private void setWiegandBits(ReaderConfiguration binaryBlock, LegacyReader reader)
        {
            if (ReaderConfiguration.WiegandBitsStored(reader.Model))
            {
                var cp = configurationReader.ReadConfigurationData(reader.CardProfile1) as CardProfile;
                if (cp != null)
                    binaryBlock.NumberOfGenericWiegandBits = cp.NumOfWiegandBits;
            }
        }
        #endregion
    }
}
