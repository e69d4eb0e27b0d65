/*
 * Converts message-filter settings between a binary block (MessageFilters) and a Controller object
 * in the object model. ToOpenSolrovia copies the account, area, supervisory, transender and
 * protocol settings from the block onto the controller taken from the object cache, then packs
 * each true report flag into a comma-separated string of integer message type ids. ToPelnoZo goes
 * the other way: it loads the site's controller through the configuration reader, copies the
 * scalar settings back into a new block, and splits and parses the id string to switch the
 * matching flags on. The two private getMessageTypes overloads are mirror images over the same
 * list of flags, so a report flag must appear in both for it to survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Text;

using enums = Solrovia.Messaging.Enums;

using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Exceptions;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// Translator for one block type. ToOpenSolrovia writes into an object that already exists in
    /// the cache, while ToPelnoZo builds a fresh MessageFilters and returns it. Apart from the
    /// injected reader it keeps no state, and both list helpers are static, so one instance can be
    /// reused for several conversions. The link between the two directions is the MessageTypeIds
    /// string, which ToOpenSolrovia writes and ToPelnoZo reads.
    /// </summary>
    public sealed class MessageFiltersTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Read by ToPelnoZo to find and load the controller for a site. ToOpenSolrovia never
        /// touches it, because it gets its controller from the object cache passed in instead.
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;

        /// <summary>
        /// The reader is used only by ToPelnoZo. It is stored without a null check, and the check
        /// happens in that method instead.
        /// </summary>
        public MessageFiltersTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        /// <summary>
        /// Overwrites the cached controller's reporting settings with the block's values. The
        /// configuration must be a MessageFilters, or the direct cast throws InvalidCastException.
        /// The controller is looked up with the arguments 1 and OpenAlveVikType.Controller. The
        /// 'as' cast gives null when that entry is not a Controller, and the first assignment below
        /// then throws NullReferenceException. Every field set here is assigned on every call, so
        /// earlier values on the controller do not survive.
        /// </summary>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            var binaryBlock = (MessageFilters)configuration;
            // The controller is changed in place and nothing is returned. The caller therefore
            // sees the result only through the object cache that holds this instance.
            var controller = objectCache.GetAlveVik(1, OpenAlveVikType.Controller) as Controller;
            // The account is written with the invariant culture so ToPelnoZo can parse it back
            // with Convert.ToInt64 the same way.
            controller.ThirdPartyReportAccountNo = binaryBlock.Account.ToString(CultureInfo.InvariantCulture);
            // These three settings are copied across unchanged. ToPelnoZo copies the same three
            // the other way, so a change to one side's type needs the matching change in that
            // method.
            controller.ReportTrueAreaNo = binaryBlock.AreaNumberStartFrom1;
            controller.SupervisoryCommand = binaryBlock.ReportAsSupervisory;
            controller.EnablingEnhancedTransender = binaryBlock.EnableTranSenderOperation;

            // The boolean becomes a two-way choice. True gives SIA and false gives Contact_ID, so
            // a block can only ever produce one of these two protocols. ToPelnoZo maps them back,
            // which keeps this pair of values stable over a round trip.
            if (binaryBlock.SiaFormat)
            {
                controller.ThirdPartyReportingProtocol = ThirdPartyReportingProtocol.SIA;
            }
            else
            {
                controller.ThirdPartyReportingProtocol = ThirdPartyReportingProtocol.Contact_ID;
            }

            // The flags are stored as one string. For example, if only two flags are set and their
            // enum values are 3 and 7, append gives "3," and "7,", the builder holds "3,7,", and
            // the trailing comma is removed to give "3,7". With no flags set the string is empty,
            // and ToPelnoZo then skips parsing entirely.
            controller.MessageTypeIds = getMessageTypes(binaryBlock);
        }

        /// <summary>
        /// Builds one MessageFilters from the controller stored for the given site and returns it
        /// as the only item in a read-only collection. The site and the reader are checked in that
        /// order before any data is read. The result reflects the stored controller, not the object
        /// cache that ToOpenSolrovia writes to.
        /// </summary>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var site = configuration as Site;
            // A null argument and an AlveVik that is not a Site both fail the 'as' cast. Both
            // cases throw ArgumentNullException with the parameter name, so callers cannot tell
            // them apart by exception type.
            if (site == null) throw new ArgumentNullException("configuration");
            // The reader passed to the constructor is only checked here, when it is first needed,
            // so an instance built with null still works for ToOpenSolrovia.
            if (this.configurationReader == null) throw new SolroviaException("configurationReader is null");
            // Gets the controller nodes for the site number as a table, and only the first row is
            // used. An empty table makes Rows[0] throw before any block is built. Any rows after
            // the first are ignored.
            DataTable dt = this.configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Controller);
            // The Id cell is unboxed directly to long. That works only when the column holds Int64
            // values; a boxed int or decimal would throw InvalidCastException here. The loaded
            // object is then cast to Controller, which also throws if the stored data is of
            // another type.
            var controller = (Controller)this.configurationReader.ReadConfigurationData((long)dt.Rows[0]["Id"]);
            // Every flag in the new block keeps whatever value the MessageFilters constructor
            // gives it unless the id list below names it. This is because the parser only ever
            // sets flags to true and never clears them.
            var messageFilterConfig = new MessageFilters();

            // Convert.ToInt64 returns 0 for a null account string and throws FormatException for
            // text that is not a number. The invariant culture matches the culture ToOpenSolrovia
            // uses to write the value.
            messageFilterConfig.Account = Convert.ToInt64(controller.ThirdPartyReportAccountNo, CultureInfo.InvariantCulture);
            // This is the reverse of the three direct copies in ToOpenSolrovia, so these values
            // round-trip unchanged.
            messageFilterConfig.AreaNumberStartFrom1 = controller.ReportTrueAreaNo;
            messageFilterConfig.ReportAsSupervisory   = controller.SupervisoryCommand;
            messageFilterConfig.EnableTranSenderOperation  = controller.EnablingEnhancedTransender;

            // Only the two protocols that ToOpenSolrovia can write are mapped back. A controller
            // holding any other protocol value matches neither branch, so SiaFormat stays as the
            // new MessageFilters set it and no exception is raised.
            if (controller.ThirdPartyReportingProtocol == ThirdPartyReportingProtocol.SIA)
            {
                messageFilterConfig.SiaFormat = true;
            }
            else if (controller.ThirdPartyReportingProtocol == ThirdPartyReportingProtocol.Contact_ID)
            {
                messageFilterConfig.SiaFormat = false;
            }

            // A null or empty list skips the split. Without this guard, Split on an empty string
            // would yield one empty element, and Enum.Parse throws ArgumentException on that. A
            // controller with no ids therefore gives a block with no flags switched on by this
            // method.
            if (!string.IsNullOrEmpty(controller.MessageTypeIds))
            {
                // The split keeps empty entries. So a list such as "3,,7", or one with a trailing
                // comma, passes an empty string to Enum.Parse, which throws ArgumentException.
                // Lists written by ToOpenSolrovia never contain empty entries, because the last
                // comma is removed there.
                var messageTypes = controller.MessageTypeIds.Split(',');
                getMessageTypes(messageFilterConfig, messageTypes);
            }           

            // The single block is wrapped in a ReadOnlyCollection over the list. Callers get the
            // ICollection they expect, but Add and Remove throw NotSupportedException, so the
            // result cannot be changed through it.
            List<ObjectBase> cfgs = new List<ObjectBase>() { messageFilterConfig };
            ReadOnlyCollection<ObjectBase> ret = new ReadOnlyCollection<ObjectBase>(cfgs);
            return ret;
        }

        /// <summary>
        /// Sets one flag on the block for each id in the array. The order of ids does not matter,
        /// and a repeated id just sets the same flag twice. Because flags are only set to true, ids
        /// not present leave their flags untouched, and a block passed in with flags already set
        /// keeps them. This is the inverse of the string-building overload below: each case here
        /// matches one if statement there.
        /// </summary>
        private static void getMessageTypes(MessageFilters binaryBlock, string[] types)
        {
            foreach (var messageType in types)
            {
                // Enum.Parse takes either a member name, case-sensitively, or a numeric string.
                // ToOpenSolrovia always writes numeric strings through append. A number that is
                // not a defined member still parses without error, gives an enum value that
                // matches no case, and so sets nothing. Text that is neither a name nor a number
                // throws ArgumentException, and that stops the loop and aborts ToPelnoZo.
                var type = (enums.ReportingMessageType)Enum.Parse(typeof(enums.ReportingMessageType), messageType);
                // There is no default branch, so any parsed value without a case is skipped
                // silently. The cases follow the same order as the if statements in the writer
                // overload, which makes it easier to check the two lists against each other when
                // adding a flag.
                switch (type)
                {
                    case enums.ReportingMessageType.ReportExternalPointIsolates:
                        binaryBlock.ReportExternalPointIsolates = true;
                        break;
                    case enums.ReportingMessageType.ReportTampers:
                        binaryBlock.ReportTampers = true;
                        break;
                    case enums.ReportingMessageType.ReportTamperIsolates:
                        binaryBlock.ReportTamperIsolates = true;
                        break;
                    case enums.ReportingMessageType.ReportOffLines:
                        binaryBlock.ReportOffLines = true;
                        break;
                    case enums.ReportingMessageType.ReportOfflineIsolates:
                        binaryBlock.ReportOfflineIsolates = true;
                        break;
                    case enums.ReportingMessageType.ReportGeneralFailure:
                        binaryBlock.ReportGeneralFailure = true;
                        break;
                    case enums.ReportingMessageType.ReportACFailure:
                        binaryBlock.ReportACFailure = true;
                        break;
                    case enums.ReportingMessageType.ReportBatteryLows:
                        binaryBlock.ReportBatteryLows = true;
                        break;
                    case enums.ReportingMessageType.ReportCameraFilmAlarms:
                        binaryBlock.ReportCameraFilmAlarms = true;
                        break;
                    case enums.ReportingMessageType.ReportOutputAlarms:
                        binaryBlock.ReportOutputAlarms = true;
                        break;
                    case enums.ReportingMessageType.ReportOutputIsolates:
                        binaryBlock.ReportOutputIsolates = true;
                        break;
                    case enums.ReportingMessageType.ReportReminderAlarms:
                        binaryBlock.ReportReminderAlarms = true;
                        break;
                    case enums.ReportingMessageType.ReportControllerRestarts:
                        binaryBlock.ReportControllerRestarts = true;
                        break;
                    case enums.ReportingMessageType.ReportControllerAlarmBufferOverflow:
                        binaryBlock.ReportControllerAlarmBufferOverflow = true;
                        break;
                    // The dial-up, day and night test results each have separate passed and failed
                    // flags. A list that names only the passed id leaves the matching failed flag
                    // as the block was created, and the reverse is also true.
                    case enums.ReportingMessageType.ReportControllerDialupTestPassed:
                        binaryBlock.ReportControllerDialupTestPassed = true;
                        break;
                    case enums.ReportingMessageType.ReportControllerDialupTestFailed:
                        binaryBlock.ReportControllerDialupTestFailed = true;
                        break;
                    case enums.ReportingMessageType.ReportControllerDayTestPassed:
                        binaryBlock.ReportControllerDayTestPassed = true;
                        break;
                    case enums.ReportingMessageType.ReportControllerDayTestFailed:
                        binaryBlock.ReportControllerDayTestFailed = true;
                        break;
                    case enums.ReportingMessageType.ReportControllerNightTestPassed:
                        binaryBlock.ReportControllerNightTestPassed = true;
                        break;
                    case enums.ReportingMessageType.ReportControllerNightTestFailed:
                        binaryBlock.ReportControllerNightTestFailed = true;
                        break;
                    case enums.ReportingMessageType.ReportInvalidIdOrPin:
                        binaryBlock.ReportInvalidIdOrPin = true;
                        break;
                    case enums.ReportingMessageType.ReportAccessOutsideHours:
                        binaryBlock.ReportAccessOutsideHours = true;
                        break;
                    case enums.ReportingMessageType.ReportPirArmed:
                        binaryBlock.ReportPirArmed = true;
                        break;
                    case enums.ReportingMessageType.ReportPirIsolated:
                        binaryBlock.ReportPirIsolated = true;
                        break;
                    case enums.ReportingMessageType.ReportFinalSetToNightNotReceived:
                        binaryBlock.ReportFinalSetToNightNotReceived = true;
                        break;
                    case enums.ReportingMessageType.ReportFilmReplaced:
                        binaryBlock.ReportFilmReplaced = true;
                        break;
                    case enums.ReportingMessageType.ReportEepromError:
                        binaryBlock.ReportEepromError = true;
                        break;
                    case enums.ReportingMessageType.ReportGeneralStatusReport:
                        binaryBlock.ReportGeneralStatusReport = true;
                        break;
                    case enums.ReportingMessageType.ReportCannotChangeMode:
                        binaryBlock.ReportCannotChangeMode = true;
                        break;
                    case enums.ReportingMessageType.ReportInvalidDateTime:
                        binaryBlock.ReportInvalidDateTime = true;
                        break;
                    case enums.ReportingMessageType.ReportSecondAlert:
                        binaryBlock.ReportSecondAlert = true;
                        break;
                    case enums.ReportingMessageType.ReportPerimeterBAutoSetTime:
                        binaryBlock.ReportPerimeterBAutoSetTime = true;
                        break;
                    case enums.ReportingMessageType.ReportPerimeterBAutoUnsetTime:
                        binaryBlock.ReportPerimeterBAutoUnsetTime = true;
                        break;
                    case enums.ReportingMessageType.ReportDetectorsInTest:
                        binaryBlock.ReportDetectorsInTest = true;
                        break;
                    case enums.ReportingMessageType.ReportVaultVibrationInTest:
                        binaryBlock.ReportVaultVibrationInTest = true;
                        break;
                    case enums.ReportingMessageType.ReportServiceVibrationInTest:
                        binaryBlock.ReportServiceVibrationInTest = true;
                        break;
                    case enums.ReportingMessageType.ReportExitBypassAlarm:
                        binaryBlock.ReportExitBypassAlarm = true;
                        break;
                    case enums.ReportingMessageType.ReportPersonalAttackAlarmDuringFailure:
                        binaryBlock.ReportPersonalAttackAlarmDuringFailure = true;
                        break;
                    case enums.ReportingMessageType.ReportOtherAlarmDuringFailure:
                        binaryBlock.ReportOtherAlarmDuringFailure = true;
                        break;
                    case enums.ReportingMessageType.ReportSystemNotReset:
                        binaryBlock.ReportSystemNotReset = true;
                        break;
                    case enums.ReportingMessageType.ReportAlarmPanelRestart:
                        binaryBlock.ReportAlarmPanelRestart = true;
                        break;
                    case enums.ReportingMessageType.ReportOpenByUser:
                        binaryBlock.ReportOpenByUser = true;
                        break;
                    case enums.ReportingMessageType.ReportCloseByUser:
                        binaryBlock.ReportCloseByUser = true;
                        break;
                    case enums.ReportingMessageType.ReportDuressOpenByUser:
                        binaryBlock.ReportDuressOpenByUser = true;
                        break;
                    case enums.ReportingMessageType.ReportDuressCloseByUser:
                        binaryBlock.ReportDuressCloseByUser = true;
                        break;
                    // The area open and close cases have their own ids, separate from the plain
                    // open, close and duress cases above. Each one sets only its own flag; none of
                    // them implies another.
                    case enums.ReportingMessageType.ReportAreaOpenByUser:
                        binaryBlock.ReportAreaOpenByUser = true;
                        break;
                    case enums.ReportingMessageType.ReportAreaCloseByUser:
                        binaryBlock.ReportAreaCloseByUser = true;
                        break;
                    case enums.ReportingMessageType.ReportLateWorkingOnPremises:
                        binaryBlock.ReportLateWorkingOnPremises = true;
                        break;
                    case enums.ReportingMessageType.ReportLateWorkingInVault:
                        binaryBlock.ReportLateWorkingInVault = true;
                        break;
                    case enums.ReportingMessageType.ReportLateToOpen:
                        binaryBlock.ReportLateToOpen = true;
                        break;
                    case enums.ReportingMessageType.ReportLateToClose:
                        binaryBlock.ReportLateToClose = true;
                        break;
                    case enums.ReportingMessageType.ReportGeneralLogOn:
                        binaryBlock.ReportGeneralLogOn = true;
                        break;
                    case enums.ReportingMessageType.ReportTestMode:
                        binaryBlock.ReportTestMode = true;
                        break;
                    case enums.ReportingMessageType.ReportProgramIdMode:
                        binaryBlock.ReportProgramIdMode = true;
                        break;
                    case enums.ReportingMessageType.ReportProgramClosingTimeMode:
                        binaryBlock.ReportProgramClosingTimeMode = true;
                        break;
                    case enums.ReportingMessageType.ReportSystemResetAlarmCancel:
                        binaryBlock.ReportSystemResetAlarmCancel = true;
                        break;
                    // The mode cases that follow each map one id to one flag. Related modes, such
                    // as the cleaner, internal cleaner and external cleaner modes, have separate
                    // ids, so one does not turn on another.
                    case enums.ReportingMessageType.ReportEngineeringMode:
                        binaryBlock.ReportEngineeringMode = true;
                        break;
                    case enums.ReportingMessageType.ReportRestrictedAccessMode:
                        binaryBlock.ReportRestrictedAccessMode = true;
                        break;
                    case enums.ReportingMessageType.ReportMaintenanceMode:
                        binaryBlock.ReportMaintenanceMode = true;
                        break;
                    case enums.ReportingMessageType.ReportCleanerMode:
                        binaryBlock.ReportCleanerMode = true;
                        break;
                    case enums.ReportingMessageType.ReportInternalCleanerMode:
                        binaryBlock.ReportInternalCleanerMode = true;
                        break;
                    case enums.ReportingMessageType.ReportExternalCleanerMode:
                        binaryBlock.ReportExternalCleanerMode = true;
                        break;
                    case enums.ReportingMessageType.ReportAtmMode:
                        binaryBlock.ReportAtmMode = true;
                        break;
                    case enums.ReportingMessageType.ReportInternalAtmMode:
                        binaryBlock.ReportInternalAtmMode = true;
                        break;
                    case enums.ReportingMessageType.ReportExternalAtmMode:
                        binaryBlock.ReportExternalAtmMode = true;
                        break;
                    case enums.ReportingMessageType.ReportSonalertMute:
                        binaryBlock.ReportSonalertMute = true;
                        break;
                    case enums.ReportingMessageType.ReportResetFilmFrames:
                        binaryBlock.ReportResetFilmFrames = true;
                        break;
                    case enums.ReportingMessageType.ReportPartialSystemReset:
                        binaryBlock.ReportPartialSystemReset = true;
                        break;
                    case enums.ReportingMessageType.ReportDuressMode:
                        binaryBlock.ReportDuressMode = true;
                        break;
                    case enums.ReportingMessageType.ReportManagementMode:
                        binaryBlock.ReportManagementMode = true;
                        break;
                    case enums.ReportingMessageType.ReportReturnedToDayMode:
                        binaryBlock.ReportReturnedToDayMode = true;
                        break;
                    case enums.ReportingMessageType.ReportAuxiliaryAtmMode:
                        binaryBlock.ReportAuxiliaryAtmMode = true;
                        break;
                    case enums.ReportingMessageType.ReportForcedZoneWindowMode:
                        binaryBlock.ReportForcedZoneWindowMode = true;
                        break;
                    case enums.ReportingMessageType.ReportArmingStationMenuMode:
                        binaryBlock.ReportArmingStationMenuMode = true;
                        break;
                    case enums.ReportingMessageType.ReportCourierMode:
                        binaryBlock.ReportCourierMode = true;
                        break;
                    case enums.ReportingMessageType.ReportConfigChanged:
                        binaryBlock.ReportConfigChanged = true;
                        break;
                    case enums.ReportingMessageType.ReportFinalSetAtNight:
                        binaryBlock.ReportFinalSetAtNight = true;
                        break;
                    case enums.ReportingMessageType.ReportOpeningProcedureAmbush:
                        binaryBlock.ReportOpeningProcedureAmbush = true;
                        break;
                    case enums.ReportingMessageType.ReportEepromUpdated:
                        binaryBlock.ReportEepromUpdated = true;
                        break;
                    case enums.ReportingMessageType.ReportInternalAlarmIsolatedAtModeChange:
                        binaryBlock.ReportInternalAlarmIsolatedAtModeChange = true;
                        break;
                    case enums.ReportingMessageType.ReportTestModeTimeoutWarning:
                        binaryBlock.ReportTestModeTimeoutWarning = true;
                        break;
                    case enums.ReportingMessageType.ReportExtendedLateWork:
                        binaryBlock.ReportExtendedLateWork = true;
                        break;
                    case enums.ReportingMessageType.ReportOutOfHoursAccess:
                        binaryBlock.ReportOutOfHoursAccess = true;
                        break;
                    case enums.ReportingMessageType.ReportGuardMode:
                        binaryBlock.ReportGuardMode = true;
                        break;
                    case enums.ReportingMessageType.ReportAuxiliaryAccessMode1:
                        binaryBlock.ReportAuxiliaryAccessMode1 = true;
                        break;
                    case enums.ReportingMessageType.ReportAuxiliaryAccessMode2:
                        binaryBlock.ReportAuxiliaryAccessMode2 = true;
                        break;
                    case enums.ReportingMessageType.ReportEngineeringLockoutMode:
                        binaryBlock.ReportEngineeringLockoutMode = true;
                        break;
                    case enums.ReportingMessageType.ReportViewLogMode:
                        binaryBlock.ReportViewLogMode = true;
                        break;
                    case enums.ReportingMessageType.ReportFireTestMode:
                        binaryBlock.ReportFireTestMode = true;
                        break;
                    case enums.ReportingMessageType.ReportDoorAjarAlarms:
                        binaryBlock.ReportDoorAjarAlarms = true;
                        break;
                    case enums.ReportingMessageType.ReportDoorForcedAlarms:
                        binaryBlock.ReportDoorForcedAlarms = true;
                        break;
                    case enums.ReportingMessageType.ReportDoorTroubleAlarms:
                        binaryBlock.ReportDoorTroubleAlarms = true;
                        break;
                    case enums.ReportingMessageType.ReportDoorStrikeAlarms:
                        binaryBlock.ReportDoorStrikeAlarms = true;
                        break;
                    case enums.ReportingMessageType.ReportDoorActivateAlarms:
                        binaryBlock.ReportDoorActivateAlarms = true;
                        break;
                    // The card-result cases run from valid to passback, and then a catch-all for
                    // other card messages. Like the other cases, each sets exactly one flag.
                    case enums.ReportingMessageType.ReportCardValid:
                        binaryBlock.ReportCardValid = true;
                        break;
                    case enums.ReportingMessageType.ReportCardExpired:
                        binaryBlock.ReportCardExpired = true;
                        break;
                    case enums.ReportingMessageType.ReportCardBlocked:
                        binaryBlock.ReportCardBlocked = true;
                        break;
                    case enums.ReportingMessageType.ReportCardNotProgrammed:
                        binaryBlock.ReportCardNotProgrammed = true;
                        break;
                    case enums.ReportingMessageType.ReportCardInvalidDateTime:
                        binaryBlock.ReportCardInvalidDateTime = true;
                        break;
                    case enums.ReportingMessageType.ReportCardPassback:
                        binaryBlock.ReportCardPassback = true;
                        break;
                    case enums.ReportingMessageType.ReportOtherCardMessages:
                        binaryBlock.ReportOtherCardMessages = true;
                        break;
                    // These are the last two cases, and they match the last two checks in the
                    // writer overload. A new flag should be added to the end of both lists, or at
                    // the same position in each, to keep them aligned.
                    case enums.ReportingMessageType.ReportFilterAlarms:
                        binaryBlock.ReportFilterAlarms = true;
                        break;
                    case enums.ReportingMessageType.ReportFilterResets:
                        binaryBlock.ReportFilterResets = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the id list from the block. Each true flag adds its integer enum value followed
        /// by a comma. The flags are checked in a fixed order, so the same block always produces
        /// the same string, and ids appear in this order no matter how they were set. If a flag is
        /// missing here, it is dropped when converting to the controller, even if the reader
        /// overload can parse it.
        /// </summary>
        private static string getMessageTypes(MessageFilters binaryBlock)
        {
            // The builder collects the appended "value," pieces in order. It ends with a trailing
            // comma whenever at least one flag is true.
            StringBuilder builder = new StringBuilder();
            // Each check below reads one flag and appends its id only when the flag is true. False
            // flags add nothing, so the string lists only the enabled message types.
            if (binaryBlock.ReportExternalPointIsolates)
                builder.Append(append(enums.ReportingMessageType.ReportExternalPointIsolates));
            if (binaryBlock.ReportTampers)
                builder.Append(append(enums.ReportingMessageType.ReportTampers));
            if (binaryBlock.ReportTamperIsolates)
                builder.Append(append(enums.ReportingMessageType.ReportTamperIsolates));
            if (binaryBlock.ReportOffLines)
                builder.Append(append(enums.ReportingMessageType.ReportOffLines));
            if (binaryBlock.ReportOfflineIsolates)
                builder.Append(append(enums.ReportingMessageType.ReportOfflineIsolates));
            if (binaryBlock.ReportGeneralFailure)
                builder.Append(append(enums.ReportingMessageType.ReportGeneralFailure));
            if (binaryBlock.ReportACFailure)
                builder.Append(append(enums.ReportingMessageType.ReportACFailure));
            if (binaryBlock.ReportBatteryLows)
                builder.Append(append(enums.ReportingMessageType.ReportBatteryLows));
            if (binaryBlock.ReportCameraFilmAlarms)
                builder.Append(append(enums.ReportingMessageType.ReportCameraFilmAlarms));
            if (binaryBlock.ReportOutputAlarms)
                builder.Append(append(enums.ReportingMessageType.ReportOutputAlarms));
            if (binaryBlock.ReportOutputIsolates)
                builder.Append(append(enums.ReportingMessageType.ReportOutputIsolates));
            if (binaryBlock.ReportReminderAlarms)
                builder.Append(append(enums.ReportingMessageType.ReportReminderAlarms));
            if (binaryBlock.ReportControllerRestarts)
                builder.Append(append(enums.ReportingMessageType.ReportControllerRestarts));
            if (binaryBlock.ReportControllerAlarmBufferOverflow)
                builder.Append(append(enums.ReportingMessageType.ReportControllerAlarmBufferOverflow));
            if (binaryBlock.ReportControllerDialupTestPassed)
                builder.Append(append(enums.ReportingMessageType.ReportControllerDialupTestPassed));
            if (binaryBlock.ReportControllerDialupTestFailed)
                builder.Append(append(enums.ReportingMessageType.ReportControllerDialupTestFailed));
            if (binaryBlock.ReportControllerDayTestPassed)
                builder.Append(append(enums.ReportingMessageType.ReportControllerDayTestPassed));
            if (binaryBlock.ReportControllerDayTestFailed)
                builder.Append(append(enums.ReportingMessageType.ReportControllerDayTestFailed));
            if (binaryBlock.ReportControllerNightTestPassed)
                builder.Append(append(enums.ReportingMessageType.ReportControllerNightTestPassed));
            if (binaryBlock.ReportControllerNightTestFailed)
                builder.Append(append(enums.ReportingMessageType.ReportControllerNightTestFailed));
            if (binaryBlock.ReportInvalidIdOrPin)
                builder.Append(append(enums.ReportingMessageType.ReportInvalidIdOrPin));
            if (binaryBlock.ReportAccessOutsideHours)
                builder.Append(append(enums.ReportingMessageType.ReportAccessOutsideHours));
            if (binaryBlock.ReportPirArmed)
                builder.Append(append(enums.ReportingMessageType.ReportPirArmed));
            if (binaryBlock.ReportPirIsolated)
                builder.Append(append(enums.ReportingMessageType.ReportPirIsolated));
            if (binaryBlock.ReportFinalSetToNightNotReceived)
                builder.Append(append(enums.ReportingMessageType.ReportFinalSetToNightNotReceived));
            if (binaryBlock.ReportFilmReplaced)
                builder.Append(append(enums.ReportingMessageType.ReportFilmReplaced));
            if (binaryBlock.ReportEepromError)
                builder.Append(append(enums.ReportingMessageType.ReportEepromError));
            if (binaryBlock.ReportGeneralStatusReport)
                builder.Append(append(enums.ReportingMessageType.ReportGeneralStatusReport));
            if (binaryBlock.ReportCannotChangeMode)
                builder.Append(append(enums.ReportingMessageType.ReportCannotChangeMode));
            if (binaryBlock.ReportInvalidDateTime)
                builder.Append(append(enums.ReportingMessageType.ReportInvalidDateTime));
            if (binaryBlock.ReportSecondAlert)
                builder.Append(append(enums.ReportingMessageType.ReportSecondAlert));
            if (binaryBlock.ReportPerimeterBAutoSetTime)
                builder.Append(append(enums.ReportingMessageType.ReportPerimeterBAutoSetTime));
            if (binaryBlock.ReportPerimeterBAutoUnsetTime)
                builder.Append(append(enums.ReportingMessageType.ReportPerimeterBAutoUnsetTime));
            if (binaryBlock.ReportDetectorsInTest)
                builder.Append(append(enums.ReportingMessageType.ReportDetectorsInTest));
            if (binaryBlock.ReportVaultVibrationInTest)
                builder.Append(append(enums.ReportingMessageType.ReportVaultVibrationInTest));
            if (binaryBlock.ReportServiceVibrationInTest)
                builder.Append(append(enums.ReportingMessageType.ReportServiceVibrationInTest));
            if (binaryBlock.ReportExitBypassAlarm)
                builder.Append(append(enums.ReportingMessageType.ReportExitBypassAlarm));
            if (binaryBlock.ReportPersonalAttackAlarmDuringFailure)
                builder.Append(append(enums.ReportingMessageType.ReportPersonalAttackAlarmDuringFailure));
            if (binaryBlock.ReportOtherAlarmDuringFailure)
                builder.Append(append(enums.ReportingMessageType.ReportOtherAlarmDuringFailure));
            if (binaryBlock.ReportSystemNotReset)
                builder.Append(append(enums.ReportingMessageType.ReportSystemNotReset));
            if (binaryBlock.ReportAlarmPanelRestart)
                builder.Append(append(enums.ReportingMessageType.ReportAlarmPanelRestart));
            if (binaryBlock.ReportOpenByUser)
                builder.Append(append(enums.ReportingMessageType.ReportOpenByUser));
            if (binaryBlock.ReportCloseByUser)
                builder.Append(append(enums.ReportingMessageType.ReportCloseByUser));
            if (binaryBlock.ReportDuressOpenByUser)
                builder.Append(append(enums.ReportingMessageType.ReportDuressOpenByUser));
            if (binaryBlock.ReportDuressCloseByUser)
                builder.Append(append(enums.ReportingMessageType.ReportDuressCloseByUser));
            if (binaryBlock.ReportAreaOpenByUser)
                builder.Append(append(enums.ReportingMessageType.ReportAreaOpenByUser));
            if (binaryBlock.ReportAreaCloseByUser)
                builder.Append(append(enums.ReportingMessageType.ReportAreaCloseByUser));
            if (binaryBlock.ReportLateWorkingOnPremises)
                builder.Append(append(enums.ReportingMessageType.ReportLateWorkingOnPremises));
            if (binaryBlock.ReportLateWorkingInVault)
                builder.Append(append(enums.ReportingMessageType.ReportLateWorkingInVault));
            if (binaryBlock.ReportLateToOpen)
                builder.Append(append(enums.ReportingMessageType.ReportLateToOpen));
            if (binaryBlock.ReportLateToClose)
                builder.Append(append(enums.ReportingMessageType.ReportLateToClose));
            if (binaryBlock.ReportGeneralLogOn)
                builder.Append(append(enums.ReportingMessageType.ReportGeneralLogOn));
            // From here to the door checks, the flags are the mode reports. Each one adds its own
            // id on its own, matching the mode cases in the reader's switch.
            if (binaryBlock.ReportTestMode)
                builder.Append(append(enums.ReportingMessageType.ReportTestMode));
            if (binaryBlock.ReportProgramIdMode)
                builder.Append(append(enums.ReportingMessageType.ReportProgramIdMode));
            if (binaryBlock.ReportProgramClosingTimeMode)
                builder.Append(append(enums.ReportingMessageType.ReportProgramClosingTimeMode));
            if (binaryBlock.ReportSystemResetAlarmCancel)
                builder.Append(append(enums.ReportingMessageType.ReportSystemResetAlarmCancel));
            if (binaryBlock.ReportEngineeringMode)
                builder.Append(append(enums.ReportingMessageType.ReportEngineeringMode));
            if (binaryBlock.ReportRestrictedAccessMode)
                builder.Append(append(enums.ReportingMessageType.ReportRestrictedAccessMode));
            if (binaryBlock.ReportMaintenanceMode)
                builder.Append(append(enums.ReportingMessageType.ReportMaintenanceMode));
            if (binaryBlock.ReportCleanerMode)
                builder.Append(append(enums.ReportingMessageType.ReportCleanerMode));
            if (binaryBlock.ReportInternalCleanerMode)
                builder.Append(append(enums.ReportingMessageType.ReportInternalCleanerMode));
            if (binaryBlock.ReportExternalCleanerMode)
                builder.Append(append(enums.ReportingMessageType.ReportExternalCleanerMode));
            if (binaryBlock.ReportAtmMode)
                builder.Append(append(enums.ReportingMessageType.ReportAtmMode));
            if (binaryBlock.ReportInternalAtmMode)
                builder.Append(append(enums.ReportingMessageType.ReportInternalAtmMode));
            if (binaryBlock.ReportExternalAtmMode)
                builder.Append(append(enums.ReportingMessageType.ReportExternalAtmMode));
            if (binaryBlock.ReportSonalertMute)
                builder.Append(append(enums.ReportingMessageType.ReportSonalertMute));
            if (binaryBlock.ReportResetFilmFrames)
                builder.Append(append(enums.ReportingMessageType.ReportResetFilmFrames));
            if (binaryBlock.ReportPartialSystemReset)
                builder.Append(append(enums.ReportingMessageType.ReportPartialSystemReset));
            if (binaryBlock.ReportDuressMode)
                builder.Append(append(enums.ReportingMessageType.ReportDuressMode));
            if (binaryBlock.ReportManagementMode)
                builder.Append(append(enums.ReportingMessageType.ReportManagementMode));
            if (binaryBlock.ReportReturnedToDayMode)
                builder.Append(append(enums.ReportingMessageType.ReportReturnedToDayMode));
            if (binaryBlock.ReportAuxiliaryAtmMode)
                builder.Append(append(enums.ReportingMessageType.ReportAuxiliaryAtmMode));
            if (binaryBlock.ReportForcedZoneWindowMode)
                builder.Append(append(enums.ReportingMessageType.ReportForcedZoneWindowMode));
            if (binaryBlock.ReportArmingStationMenuMode)
                builder.Append(append(enums.ReportingMessageType.ReportArmingStationMenuMode));
            if (binaryBlock.ReportCourierMode)
                builder.Append(append(enums.ReportingMessageType.ReportCourierMode));
            if (binaryBlock.ReportConfigChanged)
                builder.Append(append(enums.ReportingMessageType.ReportConfigChanged));
            if (binaryBlock.ReportFinalSetAtNight)
                builder.Append(append(enums.ReportingMessageType.ReportFinalSetAtNight));
            if (binaryBlock.ReportOpeningProcedureAmbush)
                builder.Append(append(enums.ReportingMessageType.ReportOpeningProcedureAmbush));
            if (binaryBlock.ReportEepromUpdated)
                builder.Append(append(enums.ReportingMessageType.ReportEepromUpdated));
            if (binaryBlock.ReportInternalAlarmIsolatedAtModeChange)
                builder.Append(append(enums.ReportingMessageType.ReportInternalAlarmIsolatedAtModeChange));
            if (binaryBlock.ReportTestModeTimeoutWarning)
                builder.Append(append(enums.ReportingMessageType.ReportTestModeTimeoutWarning));
            if (binaryBlock.ReportExtendedLateWork)
                builder.Append(append(enums.ReportingMessageType.ReportExtendedLateWork));
            if (binaryBlock.ReportOutOfHoursAccess)
                builder.Append(append(enums.ReportingMessageType.ReportOutOfHoursAccess));
            if (binaryBlock.ReportGuardMode)
                builder.Append(append(enums.ReportingMessageType.ReportGuardMode));
            if (binaryBlock.ReportAuxiliaryAccessMode1)
                builder.Append(append(enums.ReportingMessageType.ReportAuxiliaryAccessMode1));
            if (binaryBlock.ReportAuxiliaryAccessMode2)
                builder.Append(append(enums.ReportingMessageType.ReportAuxiliaryAccessMode2));
            if (binaryBlock.ReportEngineeringLockoutMode)
                builder.Append(append(enums.ReportingMessageType.ReportEngineeringLockoutMode));
            if (binaryBlock.ReportViewLogMode)
                builder.Append(append(enums.ReportingMessageType.ReportViewLogMode));
            if (binaryBlock.ReportFireTestMode)
                builder.Append(append(enums.ReportingMessageType.ReportFireTestMode));
            // The door and card checks come last, and the two filter flags close the list. This
            // matches the order of the final cases in the reader overload.
            if (binaryBlock.ReportDoorAjarAlarms)
                builder.Append(append(enums.ReportingMessageType.ReportDoorAjarAlarms));
            if (binaryBlock.ReportDoorForcedAlarms)
                builder.Append(append(enums.ReportingMessageType.ReportDoorForcedAlarms));
            if (binaryBlock.ReportDoorTroubleAlarms)
                builder.Append(append(enums.ReportingMessageType.ReportDoorTroubleAlarms));
            if (binaryBlock.ReportDoorStrikeAlarms)
                builder.Append(append(enums.ReportingMessageType.ReportDoorStrikeAlarms));
            if (binaryBlock.ReportDoorActivateAlarms)
                builder.Append(append(enums.ReportingMessageType.ReportDoorActivateAlarms));
            if (binaryBlock.ReportCardValid)
                builder.Append(append(enums.ReportingMessageType.ReportCardValid));
            if (binaryBlock.ReportCardExpired)
                builder.Append(append(enums.ReportingMessageType.ReportCardExpired));
            if (binaryBlock.ReportCardBlocked)
                builder.Append(append(enums.ReportingMessageType.ReportCardBlocked));
            if (binaryBlock.ReportCardNotProgrammed)
                builder.Append(append(enums.ReportingMessageType.ReportCardNotProgrammed));
            if (binaryBlock.ReportCardInvalidDateTime)
                builder.Append(append(enums.ReportingMessageType.ReportCardInvalidDateTime));
            if (binaryBlock.ReportCardPassback)
                builder.Append(append(enums.ReportingMessageType.ReportCardPassback));
            if (binaryBlock.ReportOtherCardMessages)
                builder.Append(append(enums.ReportingMessageType.ReportOtherCardMessages));
            if (binaryBlock.ReportFilterAlarms)
                builder.Append(append(enums.ReportingMessageType.ReportFilterAlarms));
            if (binaryBlock.ReportFilterResets)
                builder.Append(append(enums.ReportingMessageType.ReportFilterResets));

            // A non-empty result always ends with the comma from the last append call. The string
            // is empty only when no flag was true.
            string ret = builder.ToString();
            // The guard is needed because an empty string has no comma. LastIndexOf would return
            // -1 there, and Remove(-1) would throw ArgumentOutOfRangeException, so a block with no
            // flags returns an empty string instead.
            if (!string.IsNullOrEmpty(ret))
            {
                // Remove(index) cuts from the last comma to the end. Since that comma is always
                // the final character, only it is removed. For example, "3,7," has its last comma
                // at index 3, and Remove(3) gives "3,7".
                ret = ret.Remove(ret.LastIndexOf(','));
            }
            return ret;
        }

        /// <summary>
        /// Formats one enum member as its integer value followed by a comma. Because the number is
        /// written rather than the member name, the stored list depends on the enum's numeric
        /// values. Renumbering members would change how saved lists are read back by Enum.Parse.
        /// </summary>
        private static string append(enums.ReportingMessageType type)
        {
            StringBuilder builder = new StringBuilder();
            // The cast to int writes the numeric value. That is the form ToPelnoZo parses back
            // through Enum.Parse's numeric-string handling.
            builder.Append((int)type);
            // Every piece ends with this comma, including the last one. The calling overload
            // relies on that and strips the final comma once all flags have been added.
            builder.Append(',');
            return builder.ToString();
        }
    }
}
