/*
 * Prepares a site upload: it rewrites macro action references from site logical numbers to
 * database ids, validates macro rules, and collects errors and warnings in an "UploadErrors"
 * DataTable. The table from createUploadErrorsTable is the shared state. The log helpers each add
 * a row with the type, the logical number and localized text, with Id left empty. After the site's
 * objects have database ids above zero, updateUploadErrors fills each row's Id by matching type
 * and LogicalId. The firmware region holds three thin stored-procedure wrappers that work apart
 * from this flow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Server;
using Solrovia.Core.Attributes;
using Solrovia.Diagnostics;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
namespace Solrovia.ApplicationServer.DataAccess
{
#pragma warning disable 1591
	public partial class AlveVikDataAccess : DataAccessBaseMain, IAlveVikDataAccess
	{
	    #region Methods

        #region Connect Mode Methods
        /// <summary>
        /// Rewrites the action's references in place. On entry, ObjectId and Areas hold logical
        /// numbers as they are on the site; on exit they hold database ids, or whatever the lookup
        /// returned when it failed. Each failed lookup adds one row to uploadErrors, filed under
        /// the macro and naming the action's type, the property and the logical number that did not
        /// resolve.
        /// </summary>
        private void updateMacroAction(long siteNumber, MacroActionRule action, Macro macro, DataTable uploadErrors, Assembly assembly)
		{
		    // A type with no case here falls out of the switch and leaves the action unchanged.
		    switch (action.AlveVikType)
			{
                case OpenAlveVikType.Input:
                case OpenAlveVikType.Output:
                case OpenAlveVikType.Device:
                case OpenAlveVikType.Site:
                case OpenAlveVikType.Monitor:
                case OpenAlveVikType.Dialler:
                case OpenAlveVikType.Counter:
                    // An ObjectId of 0 means no object is referenced, so the lookup is skipped and
                    // no error is logged.
                    if (action.ObjectId != 0)
                    {
                        // The logical number is kept before ObjectId is overwritten so the error
                        // row can name it. For example, an Output action with ObjectId 3 becomes,
                        // say, 1045 on success; if the lookup returns 0 or less, the row cites 3
                        // and ObjectId is reset to 0.
                        var objIdTmp = (int)action.ObjectId;
                        action.ObjectId = GetAlveVikId("Site", siteNumber, action.AlveVikType.ToString(), objIdTmp);
                        if (action.ObjectId <= 0)
                        {
                            logActionError(uploadErrors, macro, action, "ObjectId", objIdTmp, assembly);
                            action.ObjectId = 0;
                        }
                    }
                    // Input actions also carry areas. These are resolved as Area objects whatever
                    // type the action itself has. An area that fails keeps the non-positive value
                    // the lookup returned rather than being reset.
                    if (action.AlveVikType == OpenAlveVikType.Input)
                    {
                        var alarmAction = (InputAction)action;
                        for (var ctn = 0; ctn < alarmAction.Areas.Count; ctn++)
                        {
                            var areaIdTmp = (int)alarmAction.Areas[ctn];
                            alarmAction.Areas[ctn] = GetAlveVikId("Site", siteNumber, OpenAlveVikType.Area.ToString(), areaIdTmp);
                            if (alarmAction.Areas[ctn] <= 0)
                                logActionError(uploadErrors, macro, action, "Areas", areaIdTmp, assembly);
                        }
                    }
					break;

				case OpenAlveVikType.Area:
				case OpenAlveVikType.AreaGroup:
				    // The lookup kind is the action's own type, so an AreaGroup action resolves
				    // its Areas entries as area groups and an Area action resolves them as areas.
				    var at = (AreaAction)action;
					for (var ctn = 0; ctn < at.Areas.Count; ctn++)
                    {
                        var areaIdTmp = (int)at.Areas[ctn];
                        at.Areas[ctn] = GetAlveVikId("Site", siteNumber, action.AlveVikType.ToString(), areaIdTmp);
                        if (at.Areas[ctn] <= 0)
                            logActionError(uploadErrors, macro, action, "Areas", areaIdTmp, assembly);
					}
					break;

				// Ports are resolved through the site's door controller port table, not through
				// GetAlveVikId.
				case OpenAlveVikType.Port:
                    if (action.ObjectId != 0)
                    {
                        var portLogicalId = (int)action.ObjectId;
                        // The site's door controller is looked up with logical number 0, and its
                        // port table is searched by PhysicalId.
                        var controllerId = GetAlveVikId("Site", siteNumber, OpenAlveVikType.DoorController.ToString(), 0);
                        var dtPorts = GetPortsOfOneSite(controllerId);
                        // Builds a filter such as "PhysicalId = 4" and takes the first matching
                        // row. The cast to long needs the Id column to hold Int64 values.
                        var drs = dtPorts.Select("PhysicalId = " + portLogicalId);
                        if (drs.Length > 0)
                            action.ObjectId = (long)drs[0]["Id"];

                        // When no port matches, ObjectId keeps its logical number instead of being
                        // reset to 0 as in the first branch.
                        if (drs.Length == 0)
                            logActionError(uploadErrors, macro, action, "ObjectId", portLogicalId, assembly);
                    }
					break;

				case OpenAlveVikType.LiftGroup:
					var elevatorAction = (ElevatorAction)action;
					// Lift-group actions are resolved, and any floor-access errors are logged, by
					// getRemoteElevatorWithFloorAccess with the same site, macro and error table.
					getRemoteElevatorWithFloorAccess(elevatorAction, siteNumber, macro, uploadErrors, assembly);
					break;
			}
		}

        #endregion
	    #region Firmware Upgrade Methods
        /// <summary>
        /// Each wrapper passes its arguments in order as the stored procedure's parameters and
        /// returns nothing, so the argument order must match the procedure's parameter order.
        /// </summary>
        public void UpdateControllerPort(long controllerId, int portLogicalId, string ipAddress)
        {
            ExecuteSpParamsVoid("UpdateControllerPort", controllerId, portLogicalId, ipAddress);
        }

        public void UpdateControllerFirmwareVersion(long controllerId, string activeVersion, string standbyVersion,string activeChip)
        {
            ExecuteSpParamsVoid("UpdateControllerFirmwareVersion", controllerId, activeVersion, standbyVersion, activeChip);
        }
        public void DecommissionController(long controllerId)
        {
            ExecuteSpParamsVoid("DecommisionController",controllerId);
        }
        #endregion
	    #region Upload Methods

        #region Validation methods
        /// <summary>
        /// Each condition is validated against the macro's whole rule set, so it can check
        /// references to other rules. The loop stops at the first failure. An empty condition list
        /// counts as valid.
        /// </summary>
        private static bool checkMacroCondition(Macro macro)
		{

            var isValid = true;
            foreach (var condition in macro.Rules.Conditions)
            {
                if (!condition.ValidateData(macro.Rules))
                {
                    isValid = false;
                    break;
                }
            }
            return isValid;
		}
		/// <summary>
		/// Works the same way as checkMacroCondition, over the actions: it returns false at the
		/// first action whose ValidateData fails and true when there are no actions.
		/// </summary>
		private static bool checkMacroAction(Macro macro)
		{
            var isValid = true;
            foreach (var action in macro.Rules.Actions)
            {
                if (!action.ValidateData(macro.Rules))
                {
                    isValid = false;
                    break;
                }
            }
            return isValid;
		}
        #endregion
        #region Error logging methods

        /// <summary>
        /// The Display columns hold localized text for the user. AlveVik, LogicalId and Id
        /// are the keys that updateUploadErrors later uses to attach each row to its stored object.
        /// Id stays empty until that step runs.
        /// </summary>
        private static DataTable createUploadErrorsTable()
        {
            // An invariant locale makes string comparisons in the table's Select filters and sorts
            // independent of the server culture.
            var uploadErrors = new DataTable
            {
                TableName = "UploadErrors",
                Locale = CultureInfo.InvariantCulture
            };

            uploadErrors.Columns.Add(new DataColumn("DisplayAlveVik", typeof(string)));
            uploadErrors.Columns.Add(new DataColumn("DisplayLogicalId", typeof(string)));
            uploadErrors.Columns.Add(new DataColumn("DisplayError", typeof(string)));
            uploadErrors.Columns.Add(new DataColumn("AlveVik", typeof(Int32)));
            uploadErrors.Columns.Add(new DataColumn("LogicalId", typeof(Int32)));
            uploadErrors.Columns.Add(new DataColumn("Id", typeof(Int64)));

            // The table starts with no pending changes, as every later add does, because each
            // helper calls AcceptChanges after inserting.
            uploadErrors.AcceptChanges();
            return uploadErrors;
        }
        /// <summary>
        /// Records a failed validation of obj, using the object's own ErrorMessage inside the
        /// localized validation template. It also marks obj as unsaved. The row's Id column stays
        /// empty until updateUploadErrors runs.
        /// </summary>
        private void logValidationError(DataTable table, ICollection<object> unsavedAlveViks, AlveVik obj)
        {
            var newRow = table.NewRow();
            newRow["DisplayAlveVik"] = ResourceManager.GetString("OpenAlveVikType_" + obj.AlveVikType.ToString());
            newRow["DisplayLogicalId"] = CommonUtilities.FormatObjectName(obj.LogicalId, obj.ObjectName);
            string errMsg = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikDataAccess_Error_Validation"), obj.ErrorMessage);
            newRow["DisplayError"] = errMsg;
            newRow["AlveVik"] = (int)obj.AlveVikType;
            newRow["LogicalId"] = obj.LogicalId;
            table.Rows.Add(newRow);
            table.AcceptChanges();

            // An object that fails more than once gets one row per failure but appears only once
            // in unsavedAlveViks.
            if (!unsavedAlveViks.Contains(obj))
                unsavedAlveViks.Add(obj);

            log.Error(EventId.UploadError, obj.ObjectName + "--" + obj.AlveVikType.ToString() + "--" + obj.LogicalId.ToString() + "\r\n" + errMsg);
        }
		/// <summary>
		/// The shared row writer behind every reference, condition, action, elevator and calendar
		/// error below. The caller supplies the finished display text. Unlike logValidationError,
		/// it does not add obj to any unsaved list.
		/// </summary>
		private static void logMissingReference(DataTable table, AlveVik obj, string error)
		{
            var newRow = table.NewRow();
            newRow["DisplayAlveVik"] = ResourceManager.GetString("OpenAlveVikType_" + obj.AlveVikType.ToString());
            newRow["DisplayLogicalId"] = CommonUtilities.FormatObjectName(obj.LogicalId, obj.ObjectName);
            newRow["DisplayError"] = error;
            newRow["AlveVik"] = (int)obj.AlveVikType;
            newRow["LogicalId"] = obj.LogicalId;
            table.Rows.Add(newRow);
            table.AcceptChanges();

            log.Error(EventId.UploadError, obj.ObjectName + " -- " + obj.AlveVikType.ToString() + " -- " + obj.LogicalId.ToString() + "\r\n" + error);
		}

        private static void logComplianceLevelWarning(DataTable table, AlveVikGeneric obj, ComplianceLevel complianceLevel)
	    {
	        // Adds one warning row for each message in ComplianceLevelWarningMessage, so an empty
	        // list adds nothing. The warnings share the error table and differ from errors only by
	        // their text and the log level.
	        foreach (string warningMessage in obj.ComplianceLevelWarningMessage) 
	        {
	            var newRow = table.NewRow();
	            newRow["DisplayAlveVik"] = ResourceManager.GetString("OpenAlveVikType_" + obj.AlveVikType.ToString());
	            newRow["DisplayLogicalId"] = CommonUtilities.FormatObjectName(obj.LogicalId, obj.ObjectName);
	            var compLevel = ResourceManager.GetString("AlveVikGeneric_Enum_ComplianceLevel_" + complianceLevel.ToString());
	            string errMsg = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikDataAccess_Warn_ComplianceLevel"), compLevel, warningMessage);
	            newRow["DisplayError"] = errMsg;
	            newRow["AlveVik"] = (int)obj.AlveVikType;
	            newRow["LogicalId"] = obj.LogicalId;
	            table.Rows.Add(newRow);
	            table.AcceptChanges();

	            log.Warn(obj.ObjectName + "--" + obj.AlveVikType.ToString() + "--" + obj.LogicalId.ToString() + "\r\n" + errMsg);
	        }
	    }

	    /// <summary>
	    /// The controller form adds exactly one row, built from the controller's ErrorMessage and a
	    /// fixed grade-4 template rather than from a list of messages.
	    /// </summary>
	    private void logComplianceLevelWarning(DataTable table, Controller obj)
	    {
	        var newRow = table.NewRow();
	        newRow["DisplayAlveVik"] = ResourceManager.GetString("OpenAlveVikType_" + obj.AlveVikType.ToString());
	        newRow["DisplayLogicalId"] = CommonUtilities.FormatObjectName(obj.LogicalId, obj.ObjectName);
	        string errMsg = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikDataAccess_Warn_ComplianceLevelENGrade4"), obj.ErrorMessage);
	        newRow["DisplayError"] = errMsg;
	        newRow["AlveVik"] = (int)obj.AlveVikType;
	        newRow["LogicalId"] = obj.LogicalId;
	        table.Rows.Add(newRow);
	        table.AcceptChanges();

	        log.Warn(obj.ObjectName + "--" + obj.AlveVikType.ToString() + "--" + obj.LogicalId.ToString() + "\r\n" + errMsg);
	    }
        /// <summary>
        /// Gets the user-facing property name by finding obj's runtime type by full name in
        /// assembly and reading the first LocDisplayNameAttribute on propertyName. Both the type
        /// and that attribute must exist, or the lookup throws before any row is added.
        /// </summary>
        private void addPropertyReferenceError(DataTable table, AlveVik obj, string propertyName, int logicalId, Assembly assembly)
        {
            var objType = assembly.GetType(obj.GetType().ToString());
            var propName = ((LocDisplayNameAttribute)objType.GetProperty(propertyName).GetCustomAttributes(typeof(LocDisplayNameAttribute), true)[0]).DisplayName;
            var errStr = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikDataAccess_Error_PropertyReference"), propName, logicalId);
            logMissingReference(table, obj, errStr);
        }
        /// <summary>
        /// Uses the same display-name lookup as addPropertyReferenceError, but the message names
        /// only the property, not a logical number.
        /// </summary>
        private void logCalendarConflict(DataTable table, AlveVik obj, string propertyName, Assembly assembly)
        {
            var objType = assembly.GetType(obj.GetType().ToString());
            var propName = ((LocDisplayNameAttribute)objType.GetProperty(propertyName).GetCustomAttributes(typeof(LocDisplayNameAttribute), true)[0]).DisplayName;
            var errStr = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikDataAccess_Error_CalendarMismatch"), propName);
            logMissingReference(table, obj, errStr);
        }

        /// <summary>
        /// The row is filed under the macro, not the condition, because only the macro is a stored
        /// object that updateUploadErrors can match. The text still names the condition's object
        /// type, the property's display name and the logical number that failed.
        /// </summary>
        private static void logConditionError(DataTable table, Macro macro, MacroConditionRule condition, string propertyName, int logicalId, Assembly assembly)
        {
            var assemblyTypeMacro = assembly.GetType(condition.GetType().ToString());
            var propertyNameMacro = ((LocDisplayNameAttribute)assemblyTypeMacro.GetProperty(propertyName).GetCustomAttributes(typeof(LocDisplayNameAttribute), true)[0]).DisplayName;
            var objectType = ResourceManager.GetString("OpenAlveVikType_" + condition.AlveVikType.ToString());
            var errStr = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikDataAccess_Error_ConditionReference"), objectType, propertyNameMacro, logicalId);
            logMissingReference(table, macro, errStr);
        }
        /// <summary>
        /// Works like logConditionError for an action rule: it reads the display name from the
        /// action's type and files the row under the macro.
        /// </summary>
        private static void logActionError(DataTable table, Macro macro, MacroActionRule action, string propertyName, int logicalId, Assembly assembly)
        {

            var assemblyTypeMacro = assembly.GetType(action.GetType().ToString());
            var propertyNameMacro = ((LocDisplayNameAttribute)assemblyTypeMacro.GetProperty(propertyName).GetCustomAttributes(typeof(LocDisplayNameAttribute), true)[0]).DisplayName;
            var objectType = ResourceManager.GetString("OpenAlveVikType_" + action.AlveVikType.ToString());
            var errStr = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikDataAccess_Error_ActionReference"), objectType, propertyNameMacro, logicalId);
            logMissingReference(table, macro, errStr);
        }
        /// <summary>
        /// Same pattern as logActionError, but the number in the message is the floor that could
        /// not be granted access, not an object's logical number.
        /// </summary>
        private static void logElevatorError(DataTable table, Macro macro, MacroActionRule action, string propertyName, int accessFloor, Assembly assembly)
        {

            var assemblyTypeMacro = assembly.GetType(action.GetType().ToString());
            var propertyNameMacro = ((LocDisplayNameAttribute)assemblyTypeMacro.GetProperty(propertyName).GetCustomAttributes(typeof(LocDisplayNameAttribute), true)[0]).DisplayName;
            var objectType = ResourceManager.GetString("OpenAlveVikType_" + action.AlveVikType.ToString());
            var errStr = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikDataAccess_Error_AccessFloor"), objectType, propertyNameMacro, accessFloor);
            logMissingReference(table, macro, errStr);
        }
        /// <summary>
        /// The property is read from obj, which can be a nested part, but the row is filed under
        /// solroviaObj so it can be matched to a stored object.
        /// </summary>
        private void logReferenceError(DataTable table, AlveVik solroviaObj, object obj, string propertyName, int logicalId, Assembly assembly)
        {
            var objType = assembly.GetType(obj.GetType().ToString());
            var propName = ((LocDisplayNameAttribute)objType.GetProperty(propertyName).GetCustomAttributes(typeof(LocDisplayNameAttribute), true)[0]).DisplayName;
            var errStr = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("AlveVikDataAccess_Error_PropertyReference"), propName, logicalId);
            logMissingReference(table, solroviaObj, errStr);
        }


        #endregion
        #region Database update methods
        /// <summary>
        /// Must run after the site's objects have been given database ids; otherwise
        /// updateDatabaseId skips them and their rows keep an empty Id. A null site leaves the
        /// table untouched.
        /// </summary>
        private void updateUploadErrors(DataTable table, LogicalSite site)
        {
            if (site != null)
            {
                // Every DoorController row first gets the site's controller Id whatever its
                // LogicalId. A later match by type and LogicalId from one of the collections below
                // overwrites that value.
                var pcRows = table.Select("AlveVik = " + (int)OpenAlveVikType.DoorController);
                foreach (var pcRow in pcRows)
                    pcRow["Id"] = site.SolroviaController.Id;
                table.AcceptChanges();

                // A collection that is null is skipped, so rows of that type keep an empty Id.
                if (site.AnalogueInputs != null)
                    updateDatabaseId(table, site.AnalogueInputs.Values);
                if (site.AreaProfiles != null)
                    updateDatabaseId(table, site.AreaProfiles.Values);
                if (site.Calendars != null)
                    updateDatabaseId(table, site.Calendars.Values);
                if (site.CardProfiles != null)
                    updateDatabaseId(table, site.CardProfiles.Values);
                if (site.CardTypes != null)
                    updateDatabaseId(table, site.CardTypes.Values);
                if (site.Counters != null)
                    updateDatabaseId(table, site.Counters.Values);
                if (site.Devices != null)
                    updateDatabaseId(table, site.Devices.Values);
                if (site.DoorControllers != null)
                    updateDatabaseId(table, site.DoorControllers.Values);
                if (site.Doors != null)
                    updateDatabaseId(table, site.Doors.Values);
                if (site.Elevators != null)
                    updateDatabaseId(table, site.Elevators.Values);
                if (site.Inputs != null)
                    updateDatabaseId(table, site.Inputs.Values);
                if (site.Keypads != null)
                    updateDatabaseId(table, site.Keypads.Values);
                if (site.Macros != null)
                    updateDatabaseId(table, site.Macros.Values);
                if (site.Outputs != null)
                    updateDatabaseId(table, site.Outputs.Values);
                if (site.SolroviaAlarmUsers != null)
                    updateDatabaseId(table, site.SolroviaAlarmUsers.Values);
                if (site.SolroviaAreas != null)
                    updateDatabaseId(table, site.SolroviaAreas.Values);
                if (site.SolroviaTimeSchedules != null)
                    updateDatabaseId(table, site.SolroviaTimeSchedules.Values);
                if (site.Ports != null)
                    updateDatabaseId(table, site.Ports.Values);
                if (site.PowerSupplies != null)
                    updateDatabaseId(table, site.PowerSupplies.Values);
                if (site.Readers != null)
                    updateDatabaseId(table, site.Readers.Values);
                if (site.Triggers != null)
                    updateDatabaseId(table, site.Triggers.Values);
                if (site.Vaults != null)
                    updateDatabaseId(table, site.Vaults.Values);
                if (site.Activations != null)
                    updateDatabaseId(table, site.Activations.Values);
                if (site.BmsDevices != null)
                    updateDatabaseId(table, site.BmsDevices.Values);
                if (site.BmsInputs != null)
                    updateDatabaseId(table, site.BmsInputs.Values);
                if (site.BmsActions != null)
                    updateDatabaseId(table, site.BmsActions.Values);
                if (site.BmsOutputs != null)
                    updateDatabaseId(table, site.BmsOutputs.Values);
                if (site.BmsMacros != null)
                    updateDatabaseId(table, site.BmsMacros.Values);
            }
        }
        /// <summary>
        /// For each saved object, finds all rows with its type and LogicalId and stores its Id. For
        /// example, an input with LogicalId 12 and Id 340 fills Id = 340 in every Input row with
        /// LogicalId 12. If two objects share a type and LogicalId, the later one's Id wins.
        /// </summary>
        private static void updateDatabaseId<T>(DataTable table, IEnumerable<T> ienum) where T : AlveVik
        {
            // Objects with an Id of 0 or less have no database row, so their error rows are left
            // without an Id.
            foreach (var p in ienum.Where(a => a.Id > 0))
            {
                var obj = (AlveVik)p;
                var errRows = table.Select("AlveVik = " + ((int)obj.AlveVikType).ToString() + " AND " +
                                           "LogicalId = " + obj.LogicalId.ToString());
                foreach (var errRow in errRows)
                    errRow["Id"] = obj.Id;
                table.AcceptChanges();
            }
        }

        #endregion
        #region Cache lookup methods
        /// <summary>
        /// Maps a logical number to the database Id of the matching cached definition. For example,
        /// with a lookup of {5 → Id 812}, identifier 5 returns 812 with no error, and identifier 6
        /// returns 0 and adds a reference error naming 6 under currentObject's property.
        /// </summary>
        private long getReferenceDatabaseId<T>(long identifier, AlveVik currentObject, string currentPropertyName,
            IDictionary<long, T> lookup, DataTable table, Assembly assembly) where T : AlveVik
        {
            var databaseId = (long)0;
            if (lookup != null)
            {
                T definition;
                // When the key is missing, TryGetValue leaves definition null, so one null check
                // covers both a missing key and a stored null.
                lookup.TryGetValue(identifier, out definition);
                if (definition != null)
                    databaseId = definition.Id;
                // A definition that exists but has an Id of 0 or less still returns that Id, and
                // an error is logged for it.
                if (definition == null || definition.Id <= 0)
                    addPropertyReferenceError(table, currentObject, currentPropertyName, (int)identifier, assembly);
            }
            else
                addPropertyReferenceError(table, currentObject, currentPropertyName, (int)identifier, assembly);
            return databaseId;
        }

        #endregion
        #endregion
        #endregion
    }
#pragma warning restore 1591
}
