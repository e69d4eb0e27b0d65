using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Solrovia.Server;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Diagnostics;
using Solrovia.Serialization;
using System.Reflection;
using System.Collections.ObjectModel;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using System.Globalization;
using Solrovia.Configuration.ConfigurationCommon;
using System.Threading;
using System.Collections;
using HardwareType = Solrovia.ApplicationServer.SiteManagerCommon.HardwareType;

namespace Solrovia.ApplicationServer.DataAccess
{
	/// <summary>
	/// DataAccess Object class for the AlveVik object
	/// </summary>
	public partial class AlveVikDataAccess : DataAccessBaseMain, IAlveVikDataAccess
	{
	    private static readonly IDictionary<string, Type> alveViksTypes = new Dictionary<string, Type>();

        private static readonly IDictionary<string, Dictionary<string, PropertyInfo>> alveViksProperties = new Dictionary<string, Dictionary<string, PropertyInfo>>();

		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Gets the address from the hardware settings type that matches the interface type;
		/// returns 1 for unlisted types or when the settings are of a different class.
		/// </summary>
		private static int getLegacyPhysicalAddress(DoorController doorController)
		{
			int address = 1;

			switch (doorController.InterfaceType)
			{
				case DoorControllerType.Solrovia1061:
					var door1061 = doorController.DeviceHardware as DeviceSolrovia1061;
					if (door1061 != null) { address = door1061.Address; }
					break;

				case DoorControllerType.Solrovia1062Cri:
				case DoorControllerType.Solrovia1062Keypad:
					var door1062 = doorController.DeviceHardware as DeviceSolrovia1062;
					if (door1062 != null) { address = door1062.Address; }
					break;

				case DoorControllerType.Solrovia1064Cri:
					// The Solrovia1064Cri type reads its address from DeviceSolrovia1064Cri settings.
					var door1064Cri = doorController.DeviceHardware as DeviceSolrovia1064Cri;
					if (door1064Cri != null) { address = door1064Cri.Address; }
					break;

				case DoorControllerType.Solrovia1067Cri:
					var door1067 = doorController.DeviceHardware as DeviceSolrovia1067;
					if (door1067 != null) { address = door1067.Address; }
					break;

				case DoorControllerType.Solrovia1076Cri:
					var door1076Cri = doorController.DeviceHardware as DeviceSolrovia1076Cri;
					if (door1076Cri != null) { address = door1076Cri.Address; }
					break;

				case DoorControllerType.Wyreless:
					// The Wyreless type reads its address from WyrelessSettings.
					var door1110Cri = doorController.DeviceHardware as WyrelessSettings;
					if (door1110Cri != null) { address = door1110Cri.Address; }
					break;

				case DoorControllerType.Aperio:
					var aperio = doorController.DeviceHardware as DeviceSolroviaAperio;
					if (aperio != null) { address = aperio.Address; }
					break;

				case DoorControllerType.Solrovia8601Cri:
					var door8601Cri = doorController.DeviceHardware as DeviceSolrovia8601Cri;
					if (door8601Cri != null) { address = door8601Cri.Address; }
					break;

				case DoorControllerType.Likon:
					var like = doorController.DeviceHardware as DeviceSolroviaLikon;
					if (like != null) { address = like.Address; }
					break;

				case DoorControllerType.VirtualDoor:
					var vdoor = doorController.DeviceHardware as VirtualDoorSettings;
					if (vdoor != null) { address = vdoor.Address; }
					break;

				case DoorControllerType.AlarmAreas:
					var alarmAreas = doorController.DeviceHardware as AlarmAreasSettings;
					if (alarmAreas != null) { address = alarmAreas.Address; }
					break;

				case DoorControllerType.EyelockAccess:
					var eyelock = doorController.DeviceHardware as EyelockAccessSettings;
					if (eyelock != null) { address = eyelock.Address; }
					break;
			}

			return address;
		}

		/// <summary>
		/// Only 1061 and 1062 keypads carry an address; every other keypad gets 1.
		/// </summary>
		private static int getLegacyPhysicalAddress(Keypad keypad)
		{
			int address = 1;

			switch (keypad.HardwareType)
			{
				case HardwareType.Solrovia1061:
					var keypad1061 = keypad.DeviceHardware as DeviceSolrovia1061;
					if (keypad1061 != null) { address = keypad1061.Address; }
					break;

				case HardwareType.Solrovia1062:
					var keypad1062 = keypad.DeviceHardware as DeviceSolrovia1062;
					if (keypad1062 != null) { address = keypad1062.Address; }
					break;
			}

			return address;
		}

        /// <summary>
        /// Helper method for updating model records upload errors info
        /// </summary>
        /// <typeparam name="T">A <see cref="AlveVik"/> instance.</typeparam>
        /// <param name="table">A <see cref="DataTable"/>.</param>
        /// <param name="list">The <see cref="IList{T}"/> list.</param>
		private static void updateUploadErrors<T>(DataTable table, IList<T> list) where T : AlveVik
		{
			foreach (DataRow row in table.Rows)
			{
				// Matches a saved model object to an upload error row by object type and logical
				// id; objects with no database id yet (Id 0 or less) are never matched, so their
				// rows keep their original Id.
				var alveVik = list.Where(o => o.Id > 0 && o.AlveVikType == (OpenAlveVikType)row["AlveVik"] && o.LogicalId == (int)row["LogicalId"]).FirstOrDefault();
				if (alveVik != null)
				{
					row["Id"] = alveVik.Id;
					// AcceptChanges commits every pending change in the table, not only this row,
					// so any earlier uncommitted edits to upload errors are committed here as
					// well.
					table.AcceptChanges();
				}
			}
		}

		/// <summary>
		/// Save all valid device nodes (to comply with PPP160006) and delete invalid device nodes from database.
		/// </summary>
		/// <param name="list">The list of nodes to save.</param>
		/// <param name="controllerId">The parent controller id.</param>
		/// <param name="siteId">The site Id.</param>
		/// <param name="uploadErrors">The upload errors.</param>
		/// <param name="unsavedAlveViks">The unsaved solrovia object.</param>
		/// <param name="dataController">The data Controller.</param>
        /// <param name="complianceLevel">Compliance level to check this object against, <see cref="ComplianceLevel.None"/> if not required</param>
        private void saveAlveVikGenericDevices(IList<AlveVikGeneric> list, long controllerId, long siteId, DataTable uploadErrors, Collection<object> unsavedAlveViks, AlveVikDataController dataController, ComplianceLevel complianceLevel)
		{
			// Only objects whose updated data is device configuration are handled here; everything
			// else in the list is ignored.
			var filteredList = list.Where(o => o.GetUpdatedDataObject() is DeviceConfigurationBase);
			foreach (var alveVikGeneric in filteredList)
			{
				if (alveVikGeneric.IsTranslatedObject)
				{
					if (alveVikGeneric.AlveVikType == OpenAlveVikType.RossNode)
					{
						//This device is already saved as a container device contained in front of node.
						continue;
					}

					// New objects (Id 0) take their parent and site from this upload; objects that
					// already exist keep theirs.
					if (alveVikGeneric.Id == 0)
					{
						alveVikGeneric.ParentId = controllerId;
						alveVikGeneric.SiteId = siteId;
					}

                    alveVikGeneric.HardwareType = CommonUtilities.ClassTypeToHardwareType(alveVikGeneric.DataObject.GetType());
                    alveVikGeneric.Controller = dataController;

					// this code will error-check the solrovia object data against the object params.
					if (!alveVikGeneric.ValidateData())
					{
						logValidationError(uploadErrors, unsavedAlveViks, alveVikGeneric);
						continue;
					}

				    // A compliance shortfall is only logged as a warning and the object is still
				    // saved; failing ValidateData is what stops the save.
				    if (complianceLevel != ComplianceLevel.None && !alveVikGeneric.ValidateDataToMeetComplianceLevel(complianceLevel))
				    {
                        logComplianceLevelWarning(uploadErrors, alveVikGeneric, complianceLevel);
				    }

					alveVikGeneric.Id = SaveAlveVik(alveVikGeneric);
				}
				else
				{
					// Objects that are not translated are deleted from the database by their Id.
					DeleteAlveVik(alveVikGeneric.Id);
				}
			}
		}

        /// <summary>
        /// Insert pending block request for macro definition record after change.
        /// </summary>
        /// <param name="id">Macro's Id.</param>
        /// <param name="delete">Indiate the operation is to delete the record; otherwise, it's a configuration update.</param>
        /// <param name="addedSites">This list contains the site id that were not part of the macro before the edit.</param>
        /// <param name="removedSites">This list contains the site id that are not in the site list anymore after the edit.</param>
        /// <param name="alterSitesOnly">This flag indicates that the only change is in the list of Sites where this macro executes.</param>
    	private void downloadMacro(long id, bool delete = false, List<long> addedSites = null, List<long> removedSites = null, bool alterSitesOnly = false)
		{
			var macro = (OpenMacro)CreateAlveVik(id);
			bool conditionFound = false;
			foreach (var condition in macro.Conditions)
			{
				// Card, user and user group conditions name people rather than site objects, so
				// they produce no pending blocks.
				if (condition is CardGroupIdCondition || condition is UserIdCondition || condition is UserGroupIdCondition) { continue; }

				if (condition is UnknownMacroCondition) { continue; }	//we cant't do anymore for unknown condition

				// Only filters that list explicit objects give ids that can be mapped to a site
				// controller.
				if (condition.Filter != OpenMacroExpression.FilterType.Objects && condition.Filter != OpenMacroExpression.FilterType.ObjectsWithIoIndexFilter) { continue; }

				foreach (var objectId in condition.ObjectIds)
				{
					conditionFound = true;
					insertMacroPendingBlocks(objectId, macro.LogicalId, delete);
				}
			}

			// Action objects are queued only when no condition listed a trigger object; once any
			// condition object is found, actions are skipped.
			if (!conditionFound)
			{
				foreach (var action in macro.Actions)
				{
					if (action is UnknownMacroCondition) { continue; }	//we cant't do anymore for unknown action

					if (action.Filter != OpenMacroExpression.FilterType.Objects && action.Filter != OpenMacroExpression.FilterType.ObjectsWithIoIndexFilter) { continue; }

					foreach (long objectId in action.ObjectIds)
					{
						insertMacroPendingBlocks(objectId, macro.LogicalId, delete);
					}
				}
			}

			//The macro will appear on all the selected sites but for theses sites, the macro will execute if the triggering object is on it
			(new WaitCallback(
				delegate(object a)
				{
					foreach (var siteId in macro.SiteIds)
					{
						// When only the site list changed, queue the macro just for newly added
						// sites; otherwise queue it for every site the macro runs on.
						if (!alterSitesOnly || (addedSites != null && addedSites.Contains(siteId)))
							insertMacroPendingBlocks(siteId,macro.LogicalId, delete);	
					}

					if (removedSites != null)
					{
						//To remove a macro from a site, the only thing we need is its logical id.
						foreach (long siteId in removedSites)
						{
							// Removed sites always get a delete request, whatever the delete flag
							// passed in.
							insertMacroPendingBlocks(siteId, macro.LogicalId, true);
						}
					}
				}))(null);
		}

        /// <summary>
        /// Insert pending block request for user definition record after change.
        /// </summary>
        /// <param name="userId">User's id.</param>
        /// <param name="delete">Indiate the operation is to delete the record; otherwise, it's a configuration update.</param>
        /// <param name="modifiedSites">This list contains the site id for which the user definition is modified.</param>
        private void downloadUser(long userId, bool delete, List<long> modifiedSites = null)
		{
			var updatedSites = new List<long>();
			var user = (User)CreateAlveVik(userId);

            // The config data access joins the current transaction when there is one, so removing
            // earlier requests and inserting new ones commit together.
            var dataAccess = this.Transaction != null ? new ConfigurationDataAccess(this.Transaction) : new ConfigurationDataAccess();

			foreach (var allowedSite in user.AllowedSites)
			{
				updatedSites.Add(allowedSite.SiteId);

				// On an update with a site list, sites outside that list are skipped; they are
				// still added to updatedSites first so the cleanup loop below does not send them a
				// delete.
				if (!delete && modifiedSites != null && !modifiedSites.Contains(allowedSite.SiteId))
				{
					continue;
				}

				DataTable controllers = GetControllersOfOneSite(allowedSite.SiteId);
				if (controllers.Rows.Count > 0)
				{
					var site = (Site)CreateAlveVik(allowedSite.SiteId);
					//If sites' pending config request is enabled in advanced system configuration
					if (site.EnableSavePendingConfigBlock)
					{
						var listOfPendingBlocks = new List<string>();
						var availableDownload = true;
						// Only the first controller row of the site is addressed; sites with no
						// controllers are skipped.
						var controller = (int)controllers.Rows[0]["LogicalId"];

                        var accessGroup = "/ACCESSGROUPS/";
                        var parameter = "/Users/{0}";
                        // A user with no allowed areas on a site is removed from that site rather
                        // than updated; availableDownload tells the removal of earlier requests
                        // that no fresh download follows.
                        if (delete || allowedSite.AllowedAreas.Count == 0)
                        {
                            parameter = parameter.Insert(0, "Delete:");
                            availableDownload = false;
                        }
                        // The access group block is queued together with the user block, so the
                        // controller receives both in the same batch of requests.
                        listOfPendingBlocks.Add(accessGroup);
                        listOfPendingBlocks.Add(string.Format(parameter, user.LogicalId));

						//To ensure the latest update instead of several consistent updates, we need delete the previous same user definitions and its access groups from PendingBlock 
						dataAccess.RemovePreviousPendingRequests(site.SiteNumber, controller, listOfPendingBlocks, availableDownload);

                        // With automatic approval the blocks are queued as already approved;
                        // otherwise they wait for approval.
                        if (site.EnableAutomaticDownloadApproval)
                        {
                            InsertPendingConfigBlocksWithApproval(site.SiteNumber, controller, listOfPendingBlocks);
                        }
                        else
                        {
                            InsertPendingConfigBlocks(site.SiteNumber, controller, listOfPendingBlocks);
                        }
					}
				}
			}

			if (modifiedSites != null)
			{
				// Sites in modifiedSites that are no longer among the user's allowed sites get
				// only a delete of the user block.
				foreach (var siteId in modifiedSites)
				{
					if (updatedSites.Contains(siteId)) { continue; }
					DataTable controllers = GetControllersOfOneSite(siteId);
					if (controllers.Rows.Count > 0)
					{
						var site = (Site)CreateAlveVik(siteId);
						//If sites' pending config request is enabled in advanced system configuration
						if (site.EnableSavePendingConfigBlock)
						{
							var listOfPendingBlocks = new List<string>();
							var controller = (int)controllers.Rows[0]["LogicalId"];
							var parameter = "/Users/{0}";
							parameter = parameter.Insert(0, "Delete:");
							listOfPendingBlocks.Add(string.Format(parameter, user.LogicalId));

                            if (site.EnableAutomaticDownloadApproval)
                            {
                                InsertPendingConfigBlocksWithApproval(site.SiteNumber, controller, listOfPendingBlocks);
                            }
                            else
                            {
                                InsertPendingConfigBlocks(site.SiteNumber, controller, listOfPendingBlocks);
                            }
						}
					}
				}
			}
		}

        /// <summary>
        /// Call stored procedure InsertPendingBlocks to insert pending block record based on site id and point (macro logical id)
        /// </summary>
        /// <param name="id">The AlveVik id</param>
        /// <param name="logicalId">The macro logical id</param>
        /// <param name="delete">Indiate the operation is to delete the record; otherwise, it's a configuration update</param>
        private void insertMacroPendingBlocks(long id, int logicalId, bool delete)
		{
			// The id may be a trigger object or a site id; it is resolved to an object, and the
			// object's SiteId picks the controllers.
			var alveVik = (AlveVik)CreateAlveVik(id);

			DataTable controllers = GetControllersOfOneSite(alveVik.SiteId);

            var dataAccess = this.Transaction != null ? new ConfigurationDataAccess(this.Transaction) : new ConfigurationDataAccess();
			if (controllers.Rows.Count > 0)
			{
				var site = (Site)CreateAlveVik(alveVik.SiteId);
				//If sites' pending config request is enabled in advanced system configuration
				if (site.EnableSavePendingConfigBlock)
				{
					var listOfPendingBlocks = new List<string>();
					var controller = (int)controllers.Rows[0]["LogicalId"];

                    var parameter = "/Nodes/Macro/{0}";
                    // A delete request puts the "Delete:" prefix before the path, for example
                    // "Delete:/Nodes/Macro/12" for logical id 12.
                    if (delete)
                    {
                        parameter = parameter.Insert(0, "Delete:");
                    }

                    listOfPendingBlocks.Add(string.Format(parameter, logicalId));

					//To ensure the latest update instead of several consistent updates, we need delete the previous same macro update from PendingBlock 
					dataAccess.RemovePreviousPendingRequests(site.SiteNumber, controller, listOfPendingBlocks, !delete);

                    if (site.EnableAutomaticDownloadApproval)
                    {
                        InsertPendingConfigBlocksWithApproval(site.SiteNumber, controller, listOfPendingBlocks);
                    }
                    else
                    {
                        InsertPendingConfigBlocks(site.SiteNumber, controller, listOfPendingBlocks);
                    }
				}
			}
		}

        /// <summary>
        /// Check & create referenced timer objects
        /// </summary>
        /// <param name="expression">The macro expression.</param>
        /// <param name="siteId">The site Id</param>
        /// <param name="controllers">The controllers of the site</param>
        /// <param name="timerDetails">The timer details used to name the created timers</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private void createTimer(OpenMacroExpression expression, long siteId, DataTable controllers, IList<SolroviaSiteTemplateTimerConfiguration> timerDetails)
        {
            // Only create timer if site configuration has been uploaded.
            var controllerId = controllers.AsEnumerable().Select(c => (long)c["Id"]).FirstOrDefault();

            // FirstOrDefault yields 0 when the site has no controller rows, and then no timer is
            // created; new timers are parented to the first controller listed.
            if (controllerId != 0)
            {
            var timers = GetAlveViksOfOneSite(siteId, OpenAlveVikType.Timers.ToString());
            // Only logical ids referenced by the expression that have no timer row on the site yet
            // are created, so calling this again for the same expression adds no duplicates.
            foreach (var logicalId in expression.ObjectIds.Except(timers.AsEnumerable().Select(p => Convert.ToInt64(p["LogicalId"], CultureInfo.InvariantCulture))))
            {
                var name = "";

                if (timerDetails != null)
                {
                        // The name comes from the first timer entry in the template with a
                        // matching logical id; when nothing matches, or no details are given, the
                        // timer is saved with an empty name.
                        var objectName = timerDetails.Where(c => c.LogicalId == logicalId && c.PartyType == PartyType.Timer).Select(c => c.ObjectName).FirstOrDefault();
                        if (objectName != null) name = objectName.ToString();
                }

                // The logical id is narrowed from long to int; the cast is unchecked, so an id
                // above int.MaxValue would wrap.
                var alveVik = new SolroviaTimer() { LogicalId = (int)logicalId, ParentId = controllerId, SiteId = siteId, ObjectName = name };

                SaveAlveVik(alveVik);
            }
        }
        }

        /// <summary>
        /// Do property check for AlveVikGeneric instance's reference property.
        /// </summary>
        /// <param name="referenceType">The reference type.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="alveVikGeneric">The solrovia object.</param>
        /// <param name="table">The upload errors table.</param>
        private void alveVikGenericReferencePropertyCheck(OpenAlveVikType referenceType, string propertyName, AlveVikGeneric alveVikGeneric, DataTable table)
        {
            var dataObject = alveVikGeneric.GetUpdatedDataObject() as NodeConfiguration;
            if (dataObject != null)
            {
                var property = dataObject.GetType().GetProperty(propertyName);
                // The property must be an int or an int array; any other type is left as it is,
                // and a property name that does not exist makes the lookup return null, which
                // throws here.
                if (property.PropertyType == typeof(int))
                {
                    // Single integer value stored in the reference property
                    var referenceId = (int)property.GetValue(dataObject, null);
                    // A reference of 0 or less means unset and is not checked.
                    if (referenceId > 0)
                    {
                        var exist = GetAlveViksInSystem(referenceType).AsEnumerable().Any(f => f.Field<int>("LogicalId") == referenceId);
                        if (!exist)
                        {
                            // Reference is invalid
                            logObjectGenericReferenceError(propertyName, referenceId, alveVikGeneric, table);

                            // An invalid single reference is reset to 0, and the user-defined
                            // properties are rebuilt so they follow the corrected data object.
                            property.SetValue(dataObject, 0, null);
                            
                            alveVikGeneric.InitUserDefinedProperties();
                        }
                    }
                }
                else if (property.PropertyType.IsArray && property.PropertyType.GetElementType() == typeof(int))
                {
                    // Array of integer values stored in the reference property
                    var referenceIds = property.GetValue(dataObject, null) as int[];
                    if (referenceIds != null && referenceIds.Length > 0)
                    {
                        // The system objects are loaded once per array check rather than once per
                        // id.
                        var existingIds = GetAlveViksInSystem(referenceType).AsEnumerable().Select(f => f.Field<int>("LogicalId")).ToList();
                        var validatedReferenceIds = new List<int>();

                        foreach (int id in referenceIds)
                        {
                            if (!existingIds.Contains(id))
                            {
                                // Reference is invalid
                                logObjectGenericReferenceError(propertyName, id, alveVikGeneric, table);
                            }
                            else
                            {
                                // Add valid reference
                                validatedReferenceIds.Add(id);
                            }
                        }

                        // The array is written back only when at least one id was dropped, keeping
                        // only the valid ids in their original order; for example [3, 9, 4] with 9
                        // missing becomes [3, 4].
                        if (referenceIds.Length != validatedReferenceIds.Count)
                        {
                            property.SetValue(dataObject, validatedReferenceIds.ToArray(), null);
                            
                            alveVikGeneric.InitUserDefinedProperties();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Log AlveVikGeneric instance's reference property error.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="logicalId">The reference id.</param>
        /// <param name="alveVikGeneric">The AlveVikGeneric instance.</param>
        /// <param name="table">The upload errors table.</param>
        private static void logObjectGenericReferenceError(string propertyName, int logicalId, AlveVikGeneric alveVikGeneric, DataTable table)
        {
            // The display name comes from a resource key built from the property name, for example
            // "AlveVikGeneric_Display_" followed by that name.
            var propertyDisplayName = ResourceManager.GetString("AlveVikGeneric_Display_" + propertyName);
            var message = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikDataAccess_Error_PropertyReference"), propertyDisplayName, logicalId);
            logMissingReference(table, alveVikGeneric, message);
        }

        /// <summary>
        /// A hopeful "post translation" fixup.
        /// Deriving the <see cref="AlveVikGeneric.PortProtocol"/> from the <see cref="Port8003RS485PortConfiguration.PortProtocol"/>.
        /// Protocol needs to be defined while the translator can't do it, this is where the hope comes from.
        /// ** When the Port8003RS485PortConfiguration class will be removed from the source, this will have to be removed as well. ***
        /// </summary>
        /// <param name="alveVikGeneric">The AlveVikGeneric instance</param>
        private static void updatePortProtocol(AlveVikGeneric alveVikGeneric)
        {
            // Also matches subclasses of Port8003RS485PortConfiguration; the protocol is copied
            // onto the container object.
            if (typeof(Port8003RS485PortConfiguration).IsAssignableFrom(alveVikGeneric.DataObject.GetType()))
            {
                Port8003RS485PortConfiguration port = (Port8003RS485PortConfiguration)alveVikGeneric.DataObject;
                alveVikGeneric.Container.PortProtocol = port.PortProtocol;
            }
        }
	}
}
