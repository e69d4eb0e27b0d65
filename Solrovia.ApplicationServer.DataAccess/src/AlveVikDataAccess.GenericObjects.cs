/*
 * Works out which controller configuration blocks must be queued as pending configuration when
 * shared objects change, and saves or reconciles a site's collection of generic objects. The two
 * insert methods group the rows they are given by site, look up each site's site and controller
 * rows, and queue block names only when the site has saving of pending blocks turned on. The
 * choice between the plain queue and the queue with approval comes from the site row. The save,
 * delete and device-check methods work on the same list of AlveVikGeneric items: stored objects
 * are deleted or replaced, new ones get parent and site ids, and each valid item is saved.
 * Validation errors and warnings go into one errors table, which is published at the end of the
 * save.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Diagnostics;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Messaging;
using Solrovia.Server;
using System.Data;
using Solrovia.ResourceManagement;
using Emcs_Configuration = Solrovia.Configuration.ConfigurationCommon;
using ZendenexConfiguration = Solrovia.Emcs.Translation.Zendenex.Configuration;
using System.Configuration;
using System.Globalization;
using HardwareType = Solrovia.Core.Contracts.HardwareType;

namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>
    /// Data Access class for all Solrovia Generic Object Type types
    /// </summary>
    public partial class AlveVikDataAccess : DataAccessBaseMain, IAlveVikDataAccess
    {
        /// <summary>
        /// Inserts the system object to pending configuration.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="objectsToInsert">The table with all objects to be inserted.</param>
        /// <param name="modifiedSites">The modified sites.</param>
        /// <param name="removedSites">The removed sites.</param>
        /// <param name="alteredSitesOnly">When False all the sites are getting the back macros.</param>
        public void InsertSystemObjectToPendingConfig(OpenAlveVikType objectType,
                                                      Int64 objectId,
                                                      DataTable objectsToInsert,
                                                      List<Int64> modifiedSites = null,
                                                      List<Int64> removedSites = null,
                                                      bool alteredSitesOnly = false)
        {
            // Macros and users are not turned into block names here; each goes to its own download
            // routine and returns, so the site and controller tables are never read for them.
            if (objectType == OpenAlveVikType.Macro)
            {
                downloadMacro(objectId, false, modifiedSites, removedSites, alteredSitesOnly);
                return;
            }

            if (objectType == OpenAlveVikType.User)
            {
                downloadUser(objectId, false, modifiedSites);
                return;
            }

            DataTable allSites = GetAllSites();
            DataTable allControllers = GetAllControllers();

            // When a Transaction is active, the configuration data access is built on it so that
            // the queued blocks commit or roll back with the rest of the work.
            var configurationDataAccess = Transaction != null ? new ConfigurationDataAccess(Transaction) : new ConfigurationDataAccess();

            // One pass per distinct site, so a site with several rows still gets a single call
            // that queues its blocks. The Int32 DisplaySiteNumber is widened to compare with the
            // Int64 SiteNumber columns.
            foreach (var siteId in (from f in objectsToInsert.AsEnumerable() select f.Field<Int32>("DisplaySiteNumber")).Distinct())
            {
                ICollection<string> items = new List<string>();
                // Every site number must have a row in both the site table and the controller
                // table, because FirstOrDefault yields null and the fields are then read from that
                // row.
                var siteRow = (from f in allSites.AsEnumerable() where f.Field<Int64>("SiteNumber") == siteId select f).FirstOrDefault();
                var controllerRow = (from f in allControllers.AsEnumerable() where f.Field<Int64>("SiteNumber") == siteId select f).FirstOrDefault();
                var logicalId = controllerRow.Field<Int32>("LogicalId");
                // Boolean.Parse accepts only "True" or "False" in any letter case; any other text
                // throws a FormatException.
                var saveBlock = Boolean.Parse(siteRow.Field<string>("EnableSavePendingConfigBlock"));
                var caBlock = Boolean.Parse(siteRow.Field<string>("EnableAutomaticDownloadApproval"));
                // The HardwareType column holds the enum member name, which Enum.Parse maps back
                // to the value.
                var hardwareType = (HardwareType)Enum.Parse(typeof(HardwareType),controllerRow.Field<string>("HardwareType") );
                // When saving of pending blocks is off for a site, nothing is queued for it at
                // all, not even an empty list.
                if (saveBlock)
                {
                    // Solrovia8003 controller blocks are addressed by path, for example "/Schedules/5" for
                    // a schedule whose LogicalId is 5; all other hardware uses numbered .DAT block
                    // names.
                    if (hardwareType == HardwareType.Solrovia8003)
                    {
                        // Port groups give one path per row of this site, built from the row's
                        // DisplayAlveVik and LogicalId. For example, DisplayAlveVik 3 and
                        // LogicalId 12 give "/Nodes/3/12". A repeated path is added only once.
                        if (objectType == OpenAlveVikType.PortGroup)
                        {
                            var allCardHolders = from f in objectsToInsert.AsEnumerable() where f.Field<Int32>("DisplaySiteNumber") == siteId select f;
                            foreach (var c in allCardHolders)
                            {
                                var value = string.Format("/Nodes/{0}/{1}", c["DisplayAlveVik"], c["LogicalId"]);
                                if (!items.Contains(value)) items.Add(value);
                            }
                        }
                        else
                        {
                            // The changed object is loaded again for each site; only its LogicalId
                            // is used. An object type not matched below leaves the list empty, and
                            // that empty list is still passed on.
                            var alveVik = (AlveVik)CreateAlveVik(objectId);

                            if (objectType == OpenAlveVikType.CardProfile)
                            {
                                // Card profile changes queue the whole card profile collection
                                // rather than one entry.
                                items.Add("/CardProfiles/");
                            }
                            else if (objectType == OpenAlveVikType.Schedule)
                            {
                                items.Add(string.Format("/Schedules/{0}", alveVik.LogicalId));
                            } 
                            else if (objectType == OpenAlveVikType.Calendar)
                            {
                                items.Add(string.Format("/Calendars/{0}", alveVik.LogicalId));
                            }
                        }
                    }
                    else
                    {
                        // The alarm panel mode decides between two block names for schedules and
                        // calendars, and the mode is parsed only for hardware other than the
                        // Solrovia8003.
                        var alarmPanelOperatingMode =
                            (AlarmPanelOperatingMode)
                            Enum.Parse(typeof(AlarmPanelOperatingMode),controllerRow.Field<string>("AlarmPanelOperatingMode"));

                        // A card profile always queues the same two blocks, whatever the
                        // controller mode.
                        if (objectType == OpenAlveVikType.CardProfile)
                        {
                            items.Add("RC3.DAT");
                            items.Add("RC9.DAT");
                        }
                        else if (objectType == OpenAlveVikType.Schedule)
                        {
                            // A schedule queues one block that depends on the mode, plus one block
                            // that does not.
                            if (alarmPanelOperatingMode == AlarmPanelOperatingMode.StandardMode)
                                items.Add("RA114.DAT");
                            else
                                items.Add("RA14.DAT");
                            items.Add("RC12.DAT");
                        }
                        else if (objectType == OpenAlveVikType.Calendar)
                        {
                            // A calendar queues one block that depends on the mode, plus two
                            // blocks that do not.
                            if (alarmPanelOperatingMode == AlarmPanelOperatingMode.StandardMode)
                                items.Add("RA109.DAT");
                            else
                                items.Add("RA9.DAT");
                            items.Add("RC4.DAT");
                            items.Add("RC11.DAT");
                        }
                        else if (objectType == OpenAlveVikType.PortGroup)
                        {
                            // These two blocks are queued for any port group change, before the
                            // blocks for each port.
                            items.Add("RN16.DAT");
                            items.Add("RN17.DAT");

                            var allObjects = from f in objectsToInsert.AsEnumerable() where f.Field<Int32>("DisplaySiteNumber") == siteId select f;
                            foreach (var o in allObjects)
                            {
                                // The Id is read through its string form, so it must be numeric
                                // and fit in an Int32.
                                var objId = int.Parse(o["Id"].ToString());
                                var portGroup = (SolroviaPort)CreateAlveVik(objId);
                                // The block name comes from the port's PhysicalId. For example,
                                // PhysicalId 7 gives "RN7.DAT", and two ports with the same
                                // PhysicalId queue it only once.
                                var rnId = string.Format(CultureInfo.InvariantCulture, "RN{0}", portGroup.PhysicalId);
                                if (!items.Contains(string.Format(CultureInfo.InvariantCulture, "{0}.DAT", rnId))) items.Add(string.Format(CultureInfo.InvariantCulture, "{0}.DAT", rnId));

                                // A port with a priority also needs that priority's block queued;
                                // a priority outside the listed cases adds nothing. The records are
                                // those RtuConfigurationBlockHelper (040) gives each priority.
                                if (portGroup.PortPriority != ZendenexConfiguration.PortPriority.None)
                                {
                                    // The switch below leaves priorityRnPort empty for any
                                    // priority it does not list, and an empty name is not added.
                                    // For example, High gives "RN18.DAT".
                                    var priorityRnPort = string.Empty;
                                    switch (portGroup.PortPriority)
                                    {
                                        case ZendenexConfiguration.PortPriority.High:
                                            priorityRnPort = "RN18";
                                            break;
                                        case ZendenexConfiguration.PortPriority.Medium:
                                            priorityRnPort = "RN19";
                                            break;
                                        case ZendenexConfiguration.PortPriority.Normal:
                                            priorityRnPort = "RN20";
                                            break;
                                        case ZendenexConfiguration.PortPriority.Low:
                                            priorityRnPort = "RN23";
                                            break;
                                    }

                                    if (!string.IsNullOrEmpty(priorityRnPort) && !items.Contains(string.Format(CultureInfo.InvariantCulture, "{0}.DAT", priorityRnPort)))
                                        items.Add(string.Format(CultureInfo.InvariantCulture, "{0}.DAT", priorityRnPort));
                                }
                            }
                        }
                    }
                   

                    // Sites with automatic download approval enabled go through the approval
                    // variant; all other sites queue the blocks directly.
                    if (caBlock)
                        configurationDataAccess.InsertPendingConfigBlocksWithApproval(siteId, logicalId, items);
                    else
                        configurationDataAccess.InsertPendingConfigBlocks(siteId, logicalId, items);

                }
            }
        }

             

        /// <summary>
        /// Inserts the digital receiver template to pending configuration.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="objectsToInsert">The objects to insert.</param>
        public void InsertDigitalReceiverTemplateToPendingConfig(OpenAlveVikType objectType,
                                                                 DataTable objectsToInsert)
        {
            // Follows the same per-site lookup and queueing steps as
            // InsertSystemObjectToPendingConfig, but with a single fixed template block.
            DataTable allSites = GetAllSites();
            DataTable allControllers = GetAllControllers();

            var configurationDataAccess = Transaction != null ? new ConfigurationDataAccess(Transaction) : new ConfigurationDataAccess();

            foreach (var siteId in (from f in objectsToInsert.AsEnumerable() select f.Field<Int32>("DisplaySiteNumber")).Distinct())
            {
                ICollection<string> items = new List<string>();
                var siteRow = (from f in allSites.AsEnumerable() where f.Field<Int64>("SiteNumber") == siteId select f).FirstOrDefault();
                var controllerRow = (from f in allControllers.AsEnumerable() where f.Field<Int64>("SiteNumber") == siteId select f).FirstOrDefault();
                var logicalId = controllerRow.Field<Int32>("LogicalId");
                var saveBlock = Boolean.Parse(siteRow.Field<string>("EnableSavePendingConfigBlock"));
                var caBlock = Boolean.Parse(siteRow.Field<string>("EnableAutomaticDownloadApproval"));
                var hardwareType = (HardwareType)Enum.Parse(typeof(HardwareType), controllerRow.Field<string>("HardwareType"));
                if (saveBlock)
                {
                    if (hardwareType == HardwareType.Solrovia8003)
                    {
                        // Only Solrovia8003 controller sites get a template block; for other hardware an
                        // empty list is still passed on.
                        if (objectType == OpenAlveVikType.OpenSolroviaToDigitalReceiverTemplate)
                        {
                            // Only OpenSolroviaToDigitalReceiverTemplate adds the block; any other
                            // objectType queues an empty list.
                            items.Add("/OpenSolroviaToDigitalReceiverTemplate/1");
                        }  
                    }
                  
                    // The site's approval setting picks the queue method, in the same way as for
                    // system objects.
                    if (caBlock)
                        configurationDataAccess.InsertPendingConfigBlocksWithApproval(siteId, logicalId, items);
                    else
                        configurationDataAccess.InsertPendingConfigBlocks(siteId, logicalId, items);
                }
            }
        }

        /// <summary>
        /// Adds the solrovia objects to cache.
        /// </summary>
        /// <param name="poObject">The po object.</param>
        public void AddAlveViksToCache(AlveVik poObject)
        {
            // Either branch leaves poObject stored under its Id, and an entry already in the cache
            // for that Id is replaced.
            if (!alveViksCache.ContainsKey(poObject.Id))
                alveViksCache.Add(poObject.Id, poObject);
            else
                alveViksCache[poObject.Id] = poObject;
        }

        /// <summary>
        /// Deletes all the AlveVikGeneric of an specific type from a Site .
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="siteId">The site id.</param>
        public void DeleteAlveVikGenericsByController(IList<AlveVikGeneric> list, Int64 siteId, OpenAlveVikType type)
        {
            // Ids of the objects of this type that are stored for the site. The query is deferred,
            // so it runs when the foreach below enumerates it.
            var input = (from f in
                             GetAlveVikGenericsOfOneSite(siteId, type.ToString(), false).AsEnumerable()
                         select f.Field<Int64>("Id"));
            // Set difference: stored ids that the incoming list lacks. For example, stored ids {1,
            // 2, 3} and list ids {2, 3, 0} delete only 1. New items with Id 0 never match a stored
            // id.
            IEnumerable<long> diff = input.Except(list.Select(p => p.Id));
            foreach (var i in diff)
            {
                DeleteAlveVik(i);
            }
        }

        /// <summary>
        /// Checks for different device.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="siteId">The site id.</param>
        public void CheckForDifferentDevice(IList<AlveVikGeneric> list, Int64 siteId)
        {
            // The array is a snapshot, so the list can be changed inside the loop without
            // affecting which devices are visited.
            var newDevices = list.Where(f => f.AlveVikType == OpenAlveVikType.Device).ToArray();
            var currentDevices = GetDevicesOfOneAlveVikGenericSite(siteId, false);
            for (var i = 0; i < newDevices.Count(); i++)
            {
                var device = newDevices[i];
                // A device counts as changed when a stored device with the same LogicalId was
                // saved under a different class name than the incoming data object's type. Devices
                // without a HardwareType are never replaced this way.
                if (device.HardwareType.HasValue &&
                    currentDevices.AsEnumerable().Any(
                        f =>
                        f.Field<Int32>("LogicalId") == device.LogicalId &&
                        f.Field<String>("__ClassName") != device.DataObject.GetType().FullName))
                {
                    // The stored object is removed, so the replacement added below is saved as a
                    // new object.
                    DeleteAlveVik(device.Id);

                    // Nodes whose ParentDeviceId equals this device's LogicalId get Id 0, so they
                    // are saved again under the replacement device and not kept with the deleted
                    // one.
                    list.Where(
                        f =>
                        f.DataObject is NodeConfiguration &&
                        ((NodeConfiguration)f.GetUpdatedDataObject()).ParentDeviceId == device.LogicalId).ToList().ForEach(
                            f => f.Id = 0);

                    list.Remove(device);

                    // The replacement is built from the updated data object, type and LogicalId
                    // and marked as translated so that the save loop processes it.
                    device = new AlveVikGeneric(device.GetUpdatedDataObject(), device.AlveVikType,
                                                    device.LogicalId) { IsTranslatedObject = true };
                    list.Add(device);
                }
                else if (device.Id == 0)
                {
                    // A device that has not been saved yet also resets the Ids of its nodes, so
                    // they are stored as new children.
                    list.Where(
                        f =>
                        f.DataObject is NodeConfiguration &&
                        ((NodeConfiguration)f.GetUpdatedDataObject()).ParentDeviceId == device.LogicalId).ToList().ForEach(
                            f => f.Id = 0);
                }
            }

        }


        /// <summary>
        /// Removes the site from open macros.
        /// </summary>
        /// <param name="siteId">The site id.</param>
        /// <param name="macroId">The macro id.</param>
        public void RemoveSiteFromOpenMacros(Int64 siteId, Int64 macroId)
        {
            // The as-cast gives null when macroId does not load as an OpenMacro, and SiteIds is
            // then read from null; callers must pass an open macro id.
            var alveVik =
                CreateAlveVik(macroId) as OpenMacro;
            // The macro is saved whether or not siteId was in its list.
            alveVik.SiteIds.Remove(siteId);
            SaveAlveVik(alveVik);
        }

        /// <summary>
        /// Saves the solrovia object generic collection.
        /// </summary>
        /// <param name="list">The list of Solrovia Object Generic to save.</param>
        /// <param name="siteId">The site id.</param>
        /// <param name="isTemplate">if set to <c>true</c> [is template].</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage",
                                                          "CA1801:ReviewUnusedParameters", MessageId = "isTemplate")]
        public void SaveAlveVikGenericCollection(IList<AlveVikGeneric> list, Int64 siteId, bool isTemplate = false)
        {
            // Errors and warnings for every item go into this table, and items that fail
            // validation go into unsaved. Both are published only at the end.
            var errorsTable = createUploadErrorsTable();

            var unsaved = new Collection<Object>();

            var alveViksController = new AlveVikDataController(this);
            var objectDataAccess = Transaction != null ? new ConfigurationDataAccess(Transaction) : new ConfigurationDataAccess();
            alveViksController.ConfigurationDataAccess = objectDataAccess;

            // The list must hold an item whose updated data object is a Device8003Configuration;
            // the device steps below read from it directly.
            var deviceAlveVikGeneric = list.FirstOrDefault(o => o.GetUpdatedDataObject() is Emcs_Configuration.Device8003Configuration);

            // A device with Id 0 has not been stored yet, so it is placed under the site.
            if (deviceAlveVikGeneric.Id == 0)
            {
                deviceAlveVikGeneric.ParentId = siteId;
                deviceAlveVikGeneric.SiteId = siteId;
            }

            deviceAlveVikGeneric.Controller = alveViksController;

            var device = deviceAlveVikGeneric.GetUpdatedDataObject() as Device8003Configuration;
            // A device data object of any other type leaves the level at Unknown, which turns off
            // every compliance check in this method.
            var complianceLevel = device != null ? device.ComplianceLevel : ComplianceLevel.Unknown;

            // An invalid device is logged but not saved, so its Id keeps its current value, which
            // is 0 for a new device. The ports and nodes below still take that Id as their parent.
            var deviceIsValid = deviceAlveVikGeneric.ValidateData();
            if (!deviceIsValid)
            {
                logValidationError(errorsTable, unsaved, deviceAlveVikGeneric);
            }

            // Compliance shortfalls are only logged as warnings; they never stop the device from
            // being saved.
            if (complianceLevel != ComplianceLevel.Unknown && !deviceAlveVikGeneric.ValidateDataToMeetComplianceLevel(complianceLevel))
            {
                logComplianceLevelWarning(errorsTable, deviceAlveVikGeneric, complianceLevel);
            }

            // A valid device is saved before anything else so its new Id exists when ports and nodes
            // below take it as their ParentId.
            if (deviceIsValid)
                deviceAlveVikGeneric.Id = SaveAlveVik(deviceAlveVikGeneric);

            // The saved device's Id, the site, the shared errors table, the unsaved list, the
            // controller and the compliance level are passed on, so further device handling
            // records into the same results.
            saveAlveVikGenericDevices(list, deviceAlveVikGeneric.Id, siteId, errorsTable, unsaved, alveViksController, complianceLevel);

            // All port group, ports
            foreach (var item in list)
            {
                // Items not marked as translated are deleted from storage rather than saved.
                if (item.IsTranslatedObject)
                {
                    if (item.AlveVikType == OpenAlveVikType.FixedInput)
                        continue; // This is a Special port group (module port group) created by a port itself. Skip it.

                    // Parent and site ids are only filled in for new items and for devices; saved
                    // non-device items keep their current ParentId.
                    if (item.Id == 0 || item.AlveVikType == OpenAlveVikType.Device)
                    {
                        if (item.AlveVikType == OpenAlveVikType.FloorLevel) // Monitor point floor level will always have the site as parent id
                        {
                            item.ParentId = siteId;
                            item.SiteId = siteId;
                        }
                        else if (item.AlveVikType == OpenAlveVikType.ReaderPort ||
                                 item.AlveVikType == OpenAlveVikType.RelayPort)
                        {
                            item.ParentId = deviceAlveVikGeneric.Id;
                            item.SiteId = siteId;

                            // A port without a port group gets one chosen by its configuration
                            // class: IP 1, dialup 2, GPRS 3. Any other port class keeps 0.
                            if (item.ControllerPortGroupId == 0)
                            {
                                if (item.DataObject is Port8003IPPortConfiguration) // Set for port group id 1 
                                {
                                    item.ControllerPortGroupId = 1;
                                }
                                else if (item.DataObject is Port8003DialupPortConfiguration) // Set for port group id 2 
                                {
                                    item.ControllerPortGroupId = 2;
                                }
                                else if (item.DataObject is Port8003GprsPortConfiguration) // Set for port group id 3
                                {
                                    item.ControllerPortGroupId = 3;
                                }
                            }
                          
                        }
                        else
                        {
                            // Every item reaching this branch must hold a NodeConfiguration, or
                            // the cast throws InvalidCastException.
                            var node = (NodeConfiguration)item.GetUpdatedDataObject();
                            // The parent is the FixedInput or Device item whose LogicalId equals
                            // the node's ParentDeviceId.
                            var parentDevice =
                                list.FirstOrDefault(
                                    o =>
                                    (o.AlveVikType == OpenAlveVikType.FixedInput ||
                                     o.AlveVikType == OpenAlveVikType.Device) && 
                                     o.LogicalId == node.ParentDeviceId);

                            if (item.AlveVikType == OpenAlveVikType.Device)
                            {
                                // A device whose ParentId already equals its parent's Id is
                                // skipped entirely, with no validation and no save. Parent Id 0
                                // also counts as a match when no parent is found. For example,
                                // ParentId 0 with no parent item skips the device.
                                if (item.ParentId == (parentDevice != null ? parentDevice.Id : 0) && item.AlveVikType == OpenAlveVikType.Device)
                                    continue;
                            }

                            // ParentId takes whatever Id the parent holds at this point, so a
                            // parent saved earlier in this loop passes its new Id on. With no
                            // parent found, 0 is used.
                            item.ParentId = parentDevice != null ? parentDevice.Id : 0;
                            item.SiteId = siteId;
                        }
                    }

                    item.Controller = alveViksController;

                    // Reference checks only write into the errors table; unlike a failed
                    // validation, they do not stop the item from being saved.
                    switch (item.AlveVikType)
                    {
                        case OpenAlveVikType.FloorLevel:
                            alveVikGenericReferencePropertyCheck(OpenAlveVikType.Schedule, "NormalScheduleId",                                                              
                                item, errorsTable);
                            break;

                        case OpenAlveVikType.CardReader:
                            alveVikGenericReferencePropertyCheck(OpenAlveVikType.Schedule, "EgressScheduleId",
                                item, errorsTable);
                            break;

                        case OpenAlveVikType.CardHolder:
                            alveVikGenericReferencePropertyCheck(OpenAlveVikType.Schedule, "ScheduleId",
                                item, errorsTable);

                            alveVikGenericReferencePropertyCheck(OpenAlveVikType.CardProfile, "CardFormatIds",
                                item, errorsTable);
                            break;

                        case OpenAlveVikType.ReaderPort:
                            // Reader ports get their protocol updated before validation, so the
                            // check below sees the updated value.
                            updatePortProtocol(item);
                            break;
                    }

                    // An invalid item is recorded and skipped, and its Id is left unchanged.
                    if (!item.ValidateData())
                    {
                        logValidationError(errorsTable, unsaved, item);
                        continue;
                    }

                    if (complianceLevel != ComplianceLevel.Unknown && !item.ValidateDataToMeetComplianceLevel(complianceLevel))
                        logComplianceLevelWarning(errorsTable, item, complianceLevel);

                    // Storing the returned Id lets later items in this loop that point to this
                    // item use it as their ParentId.
                    item.Id = SaveAlveVik(item);
                }
                else
                {
                    // Each item that is not marked as translated causes a delete by its Id, even
                    // one that is still 0.
                    DeleteAlveVik(item.Id);
                }
            }

            // Results are published only after every object has been handled, so a failure partway
            // leaves UploadErrors and UnsavedAlveViks unchanged.
            updateUploadErrors(errorsTable, list);
            // A copy is published, so UploadErrors does not share rows with the working table.
            UploadErrors = errorsTable.Copy();
            UnsavedAlveViks = new Collection<Object>(unsaved);
        }
    }
}
