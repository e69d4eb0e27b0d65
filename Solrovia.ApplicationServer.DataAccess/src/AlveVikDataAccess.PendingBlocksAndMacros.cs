/*
 * Forwards pending configuration-block writes to ConfigurationDataAccess and rewrites the object
 * references inside a site's macros from imported keys to stored ids before saving each macro.
 * Each forwarding method builds a ConfigurationDataAccess on the current Transaction when one is
 * open, so its writes commit or roll back with the caller's work. updateMacro walks each macro's
 * conditions and hands each action to updateMacroAction, which calls itself again for controller
 * actions aimed at the local site. A reference that cannot be resolved gets a row in uploadErrors
 * and is set to 0 instead of throwing. Validation then decides whether the macro is saved or
 * listed as unsaved.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Solrovia.Messaging;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Core;
using Solrovia.Server;
using Solrovia.Utilities;

namespace Solrovia.ApplicationServer.DataAccess
{
    public partial class AlveVikDataAccess : DataAccessBaseMain, IAlveVikDataAccess
    {
        /// <summary>
        /// Public entry that queues the given blocks for a controller. It is the same call
        /// savePendingConfigBlockForDeletion makes directly on its own ConfigurationDataAccess.
        /// </summary>
        public void InsertPendingConfigBlocksWithApproval(long siteNumber, long controllerNumber, ICollection<string> blocks)
        {
            // Binding to the open Transaction matters. Without it the pending-block rows would be
            // written on a separate connection and would survive a rollback of the caller's
            // changes.
            var da = Transaction != null ? new ConfigurationDataAccess(Transaction) : new ConfigurationDataAccess();
            da.InsertPendingConfigBlocksWithApproval(siteNumber, controllerNumber, blocks);
        }

        /// <summary>
        /// Records pending hierarchy blocks for one object. The work is done by
        /// ConfigurationDataAccess, inside the current transaction when there is one.
        /// </summary>
        private void SaveHierarchyPendingConfigBlocks(SiteManagerCommon.AlveViks.AlveVik alveVik)
        {
            var da = Transaction != null ? new ConfigurationDataAccess(Transaction) : new ConfigurationDataAccess();
            da.SaveHierarchyPendingConfigBlocks(alveVik);
        }

        /// <summary>
        /// Overload keyed by site id and object type instead of a loaded object. It uses the same
        /// transaction rule as the other overload.
        /// </summary>
        private void SaveHierarchyPendingConfigBlocks(Int64 siteId, OpenAlveVikType objectType)
        {
            var da = Transaction != null ? new ConfigurationDataAccess(Transaction) : new ConfigurationDataAccess();
            da.SaveHierarchyPendingConfigBlocks(siteId, objectType);
        }

        /// <summary>
        /// Records what must be pushed when an object is deleted. Controllers take their own
        /// branch, and any other type goes to the generic deletion routine.
        /// </summary>
        private void savePendingConfigBlockForDeletion(SiteManagerCommon.AlveViks.AlveVik deleteObj)
        {
            var da = Transaction != null ? new ConfigurationDataAccess(Transaction) : new ConfigurationDataAccess();
            // Controllers take the controller-protect path below; every other type is handed to the
            // generic deletion path as AlveVikGeneric, so a type that does not derive from
            // it arrives there as null.
            if(deleteObj.AlveVikType == OpenAlveVikType.Controller)
            {
                // If we are trying to delete a controller from a site with only 1 controller; only the site is saved as protected.
                // This is a hack to prevent the controller still being stuck in PCS config until it gets pushed for some other
                // reason, or a whole site download is forced.  In actual fact, this is only an issue as a result of having the 
                // controller as another namepace within the /emcs/site/ tag, instead of having it at the same level as sites.
                // Once it is decided that controllers should not include a commsport definition, then things will become
                // a bit more untidy, and for now we will have this hack.  This is wasteful in the sense that we cannot protect
                // all changes rather than just the sites de-activated.
                var d = GetControllersOfOneSite(deleteObj.SiteId);
                // The site is protected only when this controller is the site's single controller
                // row. With two or more rows nothing is queued on this path.
                if(d.Rows.Count == 1)
                {
                    // The hard cast throws InvalidCastException if CreateAlveVik returns an object
                    // that is not a Site. A null result passes the cast and is caught by the null
                    // check below.
                    var s = (SiteManagerCommon.AlveViks.Site)CreateAlveVik(deleteObj.SiteId);
                    // The queued block "/" comes from the remaining row's SiteNumber and
                    // LogicalId. The unboxing casts need those columns to be exactly Int64 and
                    // Int32, otherwise they throw.
                    if (s != null && s.EnableSavePendingConfigBlock)
                        da.InsertPendingConfigBlocksWithApproval((Int64)d.Rows[0]["SiteNumber"], (int)d.Rows[0]["LogicalId"], new List<string> { "/" });
                }
            }
            else
                da.SaveGenericPendingConfigurationForDeletion(this, deleteObj as AlveVikGeneric);
        }

        /// <summary>
        /// Used by system object deletion.
        /// </summary>
        private DataTable GetAlveViksThatUseSystemObject(OpenAlveVikType objectType, long logicalId)
        {
            var dt = new DataTable();

            dt.Locale = CultureInfo.InvariantCulture;

            // The stored procedure receives the object type's enum name and the logical id as an
            // invariant-culture string. Only the first table of the returned data set is used.
            dt = ExecuteSpParamsDataSet("dbo.GetAlveViksThatUseSystemObject", objectType.ToString(),
                                        logicalId.ToString(CultureInfo.InvariantCulture)).Tables[0];
            return dt;
        }

        /// <summary>
        /// Replaces a condition's imported key with the stored id of the matching object. A zero
        /// ObjectId or a null dictionary leaves the condition untouched. For example, ObjectId 5
        /// with an entry 5 mapping to an object whose Id is 1042 becomes 1042. If that object's Id
        /// were 0, the error row would cite 5 and ObjectId would end as 0.
        /// </summary>
        private static void reassignConditionObject<T>(MacroConditionRule condition,
                                               IDictionary<long, T> alveViks,
                                               Macro macro,
                                               DataTable uploadErrors,
                                               Assembly assembly) where T : SiteManagerCommon.AlveViks.AlveVik
        {
            if (condition.ObjectId != 0 && alveViks != null)
            {
                // The original key is kept before any overwrite so the error row can name the
                // value that came in, not the stored id.
                var errorRuleNo = (int)condition.ObjectId;
                T obj = null;
                alveViks.TryGetValue(condition.ObjectId, out obj);

                if (obj != null)
                    condition.ObjectId = obj.Id;

                // Id <= 0 means the matched object has no stored id yet. Such a match counts as a
                // failure even though the key was found.
                if (obj == null || obj.Id <= 0)
                {
                    logConditionError(uploadErrors, macro, condition, "ObjectId", errorRuleNo, assembly);
                    condition.ObjectId = 0;
                }
            }
        }

        /// <summary>
        /// Action counterpart of reassignConditionObject with the same rules. Found keys become
        /// stored ids, and a missing key or an object with Id &lt;= 0 is logged and zeroed.
        /// </summary>
        private static void reassignActionObject<T>(MacroActionRule action,
                                            IDictionary<long, T> alveViks,
                                            Macro macro,
                                            DataTable uploadErrors,
                                            Assembly assembly)
                                            where T : SiteManagerCommon.AlveViks.AlveVik
        {
            //Bug 64704 - ObjectId can also be the site for remote user command, but it cannot be 0 or the DoRemoteUserCommand will not return
            if (action.ObjectId != 0 && alveViks != null)
            {
                // Keeps the imported key for the error row before ObjectId may be overwritten.
                var errorRuleNo = (int)action.ObjectId;
                T obj = null;
                alveViks.TryGetValue(action.ObjectId, out obj);

                if (obj != null)
                    action.ObjectId = obj.Id;

                // This runs after the overwrite, so a matched object whose Id is not positive is
                // still logged and zeroed.
                if (obj == null || obj.Id <= 0)
                {
                    logActionError(uploadErrors, macro, action, "ObjectId", errorRuleNo, assembly);
                    action.ObjectId = 0;
                }
            }
        }

        /// <summary>
        /// Finds the elevator that serves the action's floor by scanning the site's elevators in
        /// dictionary order. The first elevator whose level list contains the floor is taken.
        /// </summary>
        private static void getElevatorWithFloorAccess(ElevatorAction elevatorAction,
                                           LogicalSite logicalSite,
                                           Macro macro,
                                           DataTable uploadErrors,
                                           Assembly assembly)
        {
            var blnFound = false;

            foreach (var elevator in logicalSite.Elevators.Values)
            {
                // ElevatorLevels is a comma-separated string of floor numbers. An elevator with a
                // null or empty list can never match.
                if (!string.IsNullOrEmpty(elevator.ElevatorLevels))
                {
                    var elevatorLevels = elevator.ElevatorLevels.Split(',');
                    // The match is on whole tokens, not substrings. With levels "1,2,10", floor 1
                    // matches the token "1" and not the "1" inside "10". A token with a space,
                    // such as " 2", does not match floor 2.
                    if (elevatorLevels.Contains(elevatorAction.AccessFloor.ToString(CultureInfo.InvariantCulture)))
                    {
                        elevatorAction.ObjectId = elevator.Id;
                        blnFound = true;
                        break;
                    }
                }
            }
            // With no match, ObjectId is left as it was and AccessFloor is set to 0 after logging.
            // The floor number, not the object id, is what the error row cites.
            if (!blnFound)
            {
                logElevatorError(uploadErrors, macro, elevatorAction, "AccessFloor", elevatorAction.AccessFloor, assembly);
                elevatorAction.AccessFloor = 0;
            }
        }

        /// <summary>
        /// Same floor search as getElevatorWithFloorAccess, but over a remote site that is named by
        /// its site number. The elevators are loaded from the database instead of taken from a
        /// LogicalSite.
        /// </summary>
        private void getRemoteElevatorWithFloorAccess(ElevatorAction elevatorAction,
                                           Int64 siteNumber,
                                           Macro macro,
                                           DataTable uploadErrors,
                                           Assembly assembly)
        {
            var blnFound = false;
            // Turns the site number into the site's stored id, which GetElevatorsOfOneSite
            // expects.
            var siteId = GetAlveVikId("Site", siteNumber, "None", 0);
            var dt = GetElevatorsOfOneSite(siteId);
            foreach (DataRow dr in dt.Rows)
            {
                // Each row is loaded as a full object until a match is found. The cast throws if
                // the loaded object is not an Elevator.
                var elevator = (Elevator)CreateAlveVik((long)dr["Id"]);
                if (!string.IsNullOrEmpty(elevator.ElevatorLevels))
                {
                    var elevatorLevels = elevator.ElevatorLevels.Split(',');
                    if (elevatorLevels.Contains(elevatorAction.AccessFloor.ToString(CultureInfo.InvariantCulture)))
                    {
                        elevatorAction.ObjectId = elevator.Id;
                        blnFound = true;
                        break;
                    }
                }
            }
            if (!blnFound)
            {
                logElevatorError(uploadErrors, macro, elevatorAction, "AccessFloor", elevatorAction.AccessFloor, assembly);
                elevatorAction.AccessFloor = 0;
            }
        }

        /// <summary>
        /// Remaps every macro's condition and action references from imported keys to stored ids,
        /// then saves each macro that passes validation. A macro that fails validation is logged
        /// and added to unsavedAlveViks, and it is never saved. A reference that cannot be
        /// resolved is zeroed rather than failing the import, so the validation checks afterwards
        /// decide whether the macro is still usable.
        /// </summary>
        private void updateMacro(LogicalSite logicalSite, bool fromHardware, bool disableSavePendingConfigBlock, IDictionary<long, long> doorControllerMap, IDictionary<long, long> doorMap, DataTable uploadErrors, ICollection<object> unsavedAlveViks, global::System.Reflection.Assembly assembly)
        {
            ICollection<Macro> macros = logicalSite.Macros.Values;
            // Macros are processed only when the site has at least one.
            if (logicalSite.Macros != null && logicalSite.Macros.Values.Count > 0)
            {
                foreach (var macro in macros)
                {
                    MarkedAsNewAlveVik(macro);
                    // The macro is attached to the imported site and to its controller through
                    // their stored ids. These ids must already be set when this runs.
                    macro.SiteId = logicalSite.Id;
                    macro.ParentId = logicalSite.SolroviaController.Id;
                    foreach (MacroConditionRule condition in macro.Rules.Conditions)
                    {
                        // Each condition type is resolved against its own collection on the site.
                        // Types not listed here keep their values unchanged.
                        switch (condition.AlveVikType)
                        {
                            case OpenAlveVikType.Area:
                                // Area conditions hold a list of area keys instead of a single
                                // ObjectId. Each entry is rewritten in place. A failed entry
                                // becomes 0 but stays in the list, so the list length never
                                // changes.
                                var areaCondition = (AreaCondition)condition;
                                for (int i = 0; i < areaCondition.Areas.Count; i++)
                                {
                                    int errorRuleNo = (int)areaCondition.Areas[i];
                                    Area area;
                                    // Unlike the Area branches in updateMacroAction, SolroviaAreas
                                    // is used here without a null check.
                                    logicalSite.SolroviaAreas.TryGetValue(areaCondition.Areas[i], out area);

                                    if (area != null)
                                        areaCondition.Areas[i] = area.Id;

                                    if (area == null || area.Id <= 0)
                                    {
                                        logConditionError(uploadErrors, macro, condition, "Areas", errorRuleNo, assembly);
                                        areaCondition.Areas[i] = 0;
                                    }
                                }
                                break;
                            case OpenAlveVikType.Input:
                                reassignConditionObject<Input>(condition, logicalSite.Inputs, macro, uploadErrors, assembly);
                                break;
                            case OpenAlveVikType.Output:
                                reassignConditionObject<Output>(condition, logicalSite.Outputs, macro, uploadErrors, assembly);
                                break;
                            case OpenAlveVikType.Trigger:
                                reassignConditionObject<Trigger>(condition, logicalSite.Triggers, macro, uploadErrors, assembly);
                                break;
                            case OpenAlveVikType.Timer:
                                reassignConditionObject<SolroviaTimer>(condition, logicalSite.Timers, macro, uploadErrors, assembly);
                                break;
                            case OpenAlveVikType.TimeSchedule:
                                var timeScheduleCondition = (TimeScheduleCondition)condition;
                                // A time-schedule condition is remapped only when its schedule id
                                // is flagged as specified. Otherwise ObjectId keeps its imported
                                // value.
                                if (timeScheduleCondition.TimeScheduleIdSpecified)
                                    reassignConditionObject<SolroviaOpenTimeSchedule>(condition, logicalSite.SolroviaTimeSchedules, macro, uploadErrors, assembly);
                                break;
                            case OpenAlveVikType.Device:
                            // Device and zone conditions are both resolved against the Devices
                            // collection.
                            case OpenAlveVikType.Zone:
                                reassignConditionObject<Device>(condition, logicalSite.Devices, macro, uploadErrors, assembly);
                                break;
                            case OpenAlveVikType.Keypad:
                                reassignConditionObject<Keypad>(condition, logicalSite.Keypads, macro, uploadErrors, assembly);
                                break;
                            case OpenAlveVikType.DoorController:
                                // A zero ObjectId means no door controller is referenced, so
                                // neither lookup runs.
                                if (condition.ObjectId != 0)
                                {
                                    // From hardware, the key is looked up in DoorControllers (null
                                    // for a site without readers), so a missing key reaches the
                                    // null check and is logged.
                                    // Otherwise the key is translated through doorControllerMap,
                                    // which must then be non-null.
                                    if (fromHardware)
                                    {
                                        DoorController doorController = null;
                                        if (logicalSite.DoorControllers != null)
                                            logicalSite.DoorControllers.TryGetValue(condition.ObjectId, out doorController);
                                        if (doorController != null)
                                            condition.ObjectId = doorController.Id;

                                        if (doorController == null || doorController.Id <= 0)
                                        {
                                            logConditionError(uploadErrors, macro, condition, "ObjectId", (int)condition.ObjectId, assembly);
                                            condition.ObjectId = 0;
                                        }
                                    }
                                    else
                                    {
                                        // The mapped value is used as is, with no Id <= 0 check of
                                        // the kind the dictionary lookups apply.
                                        if (doorControllerMap.ContainsKey(condition.ObjectId))
                                        {
                                            condition.ObjectId = doorControllerMap[condition.ObjectId];
                                        }
                                        else
                                        {
                                            logConditionError(uploadErrors, macro, condition, "ObjectId", (int)condition.ObjectId, assembly);
                                            condition.ObjectId = 0;
                                        }
                                    }
                                }
                                break;
                            case OpenAlveVikType.AnalogueInput:
                                reassignConditionObject<AnalogueInput>(condition, logicalSite.AnalogueInputs, macro, uploadErrors, assembly);
                                break;
                            case OpenAlveVikType.Reader:
                                // Each reader key in the list is rewritten in place with the same
                                // log-and-zero rule as the area list above.
                                var readerCondition = (ReaderCondition)condition;
                                for (int i = 0; i < readerCondition.Readers.Count; i++)
                                {
                                    int errorRuleNo = (int)readerCondition.Readers[i];
                                    LegacyReader reader;
                                    logicalSite.Readers.TryGetValue(readerCondition.Readers[i], out reader);

                                    if (reader != null)
                                        readerCondition.Readers[i] = reader.Id;

                                    if (reader == null || reader.Id <= 0)
                                    {
                                        logConditionError(uploadErrors, macro, condition, "Readers", errorRuleNo, assembly);
                                        readerCondition.Readers[i] = 0;
                                    }
                                }
                                break;
                            // Controller conditions are not remapped.
                            case OpenAlveVikType.Controller:
                                break;
                            case OpenAlveVikType.Vault:
                                reassignConditionObject<Vault>(condition, logicalSite.Vaults, macro, uploadErrors, assembly);
                                break;
                            case OpenAlveVikType.PowerSupply:
                                reassignConditionObject<PowerSupply>(condition, logicalSite.PowerSupplies, macro, uploadErrors, assembly);
                                break;
                        }
                        // The back-reference is set on every condition, including those whose
                        // references were zeroed.
                        condition.Macro = macro;
                    }
                    foreach (MacroActionRule action in macro.Rules.Actions)
                    {
                        // Actions are resolved after all conditions. Each action then gets the
                        // same back-reference to its macro.
                        updateMacroAction(logicalSite, fromHardware, doorMap, action, macro, uploadErrors, assembly);
                        action.Macro = macro;
                    }

                    // The macro is saved only after all three checks pass. SaveAlveVik
                    // returns the stored id, which is written back onto the macro.
                    if (!checkMacroCondition(macro) || !checkMacroAction(macro) || !macro.ValidateData())
                        logValidationError(uploadErrors, unsavedAlveViks, macro);
                    else
                        macro.Id = SaveAlveVik(macro, disableSavePendingConfigBlock);
                }
            }
        }

        /// <summary>
        /// Resolves one action's references against the local site. For controller actions it
        /// recurses into the wrapped remote action, either against this site or through the
        /// overload that takes a site number. Unlisted action types are left unchanged.
        /// </summary>
        private void updateMacroAction(LogicalSite logicalSite, bool fromHardware, IDictionary<long, long> doorMap, MacroActionRule action, Macro macro, DataTable uploadErrors, Assembly assembly)
        {
            switch (action.AlveVikType)
            {
                case OpenAlveVikType.Output:
                    reassignActionObject<Output>(action, logicalSite.Outputs, macro, uploadErrors, assembly);
                    break;
                case OpenAlveVikType.Trigger:
                    reassignActionObject<Trigger>(action, logicalSite.Triggers, macro, uploadErrors, assembly);
                    break;
                case OpenAlveVikType.Timer:
                    reassignActionObject<SolroviaTimer>(action, logicalSite.Timers, macro, uploadErrors, assembly);
                    break;
                case OpenAlveVikType.Input:
                    {
                        reassignActionObject<Input>(action, logicalSite.Inputs, macro, uploadErrors, assembly);
                        // An input action carries both an ObjectId and a list of areas, and both
                        // are remapped. The areas list is handled even when the ObjectId failed.
                        var inputAction = (InputAction)action;
                        for (int i = 0; i < inputAction.Areas.Count; i++)
                        {
                            // When SolroviaAreas is null, the area keys stay as imported and no
                            // error is logged.
                            if (logicalSite.SolroviaAreas != null)
                            {
                                int errorRuleNo = (int)inputAction.Areas[i];
                                Area area;
                                logicalSite.SolroviaAreas.TryGetValue(inputAction.Areas[i], out area);

                                if (area != null)
                                    inputAction.Areas[i] = area.Id;

                                if (area == null || area.Id <= 0)
                                {
                                    logActionError(uploadErrors, macro, action, "Areas", errorRuleNo, assembly);
                                    inputAction.Areas[i] = 0;
                                }
                            }
                        }
                        break;
                    }
                case OpenAlveVikType.Area:
                    {
                        var areaAction = (AreaAction)action;
                        // Each area key is rewritten in place. An unresolved entry becomes 0 but
                        // stays in the list.
                        for (int i = 0; i < areaAction.Areas.Count; i++)
                        {
                            if (logicalSite.SolroviaAreas != null)
                            {
                                int errorRuleNo = (int)areaAction.Areas[i];
                                Area area;
                                logicalSite.SolroviaAreas.TryGetValue(areaAction.Areas[i], out area);

                                if (area != null)
                                    areaAction.Areas[i] = area.Id;

                                if (area == null || area.Id <= 0)
                                {
                                    logActionError(uploadErrors, macro, action, "Areas", errorRuleNo, assembly);
                                    areaAction.Areas[i] = 0;
                                }
                            }
                        }
                        break;
                    }
                case OpenAlveVikType.Reader:
                    reassignActionObject<LegacyReader>(action, logicalSite.Readers, macro, uploadErrors, assembly);
                    break;
                case OpenAlveVikType.Door:
                    // The door is resolved only for a nonzero ObjectId and when the site's Readers
                    // collection is non-null.
                    if (action.ObjectId != 0 && logicalSite.Readers != null)
                    {
                        // Hardware imports look the key up in the site's Doors dictionary. Other
                        // imports translate it through doorMap, which must then be non-null.
                        if (fromHardware)
                        {
                            Door door;
                            logicalSite.Doors.TryGetValue(action.ObjectId, out door);

                            if (door != null)
                                action.ObjectId = door.Id;

                            if (door == null || door.Id <= 0)
                            {
                                logActionError(uploadErrors, macro, action, "ObjectId", (int)action.ObjectId, assembly);
                                action.ObjectId = 0;
                            }
                        }
                        else
                        {
                            if (doorMap.ContainsKey(action.ObjectId))
                            {
                                action.ObjectId = doorMap[action.ObjectId];
                            }
                            else
                            {
                                logActionError(uploadErrors, macro, action, "ObjectId", (int)action.ObjectId, assembly);
                                action.ObjectId = 0;
                            }
                        }
                    }
                    break;
                case OpenAlveVikType.Keypad:
                    reassignActionObject<Keypad>(action, logicalSite.Keypads, macro, uploadErrors, assembly);
                    break;
                case OpenAlveVikType.Counter:
                    reassignActionObject<Counter>(action, logicalSite.Counters, macro, uploadErrors, assembly);
                    break;
                case OpenAlveVikType.CardType:
                    reassignActionObject<CardType>(action, logicalSite.CardTypes, macro, uploadErrors, assembly);
                    break;
                case OpenAlveVikType.PowerSupply:
                    reassignActionObject<PowerSupply>(action, logicalSite.PowerSupplies, macro, uploadErrors, assembly);
                    break;
                case OpenAlveVikType.Vault:
                    reassignActionObject<Vault>(action, logicalSite.Vaults, macro, uploadErrors, assembly);
                    break;
                case OpenAlveVikType.Port:
                    if (action.ObjectId != 0 && logicalSite.Ports != null)
                    {
                        // For ports the incoming ObjectId is a physical port id. The error row
                        // cites this physical id.
                        int physicalId = (int)action.ObjectId;
                        if (fromHardware)
                        {
                            // A hardware import searches by each port's PhysicalId.
                            // SingleOrDefault throws InvalidOperationException if two ports share
                            // that physical id. For example, physical id 3 matching a port with Id
                            // 77 gives ObjectId 77.
                            SolroviaPort port = logicalSite.Ports.Values.Where(p => p.PhysicalId == physicalId).SingleOrDefault();
                            if (port != null)
                                action.ObjectId = port.Id;

                            if (port == null || port.Id <= 0)
                            {
                                logActionError(uploadErrors, macro, action, "ObjectId", physicalId, assembly);
                                action.ObjectId = 0;
                            }
                        }
                        else
                        {
                            SolroviaPort port;
                            // A non-hardware import treats the physical id directly as the
                            // dictionary key of Ports.
                            logicalSite.Ports.TryGetValue(physicalId, out port);

                            if (port != null)
                                action.ObjectId = port.Id;

                            if (port == null || port.Id <= 0)
                            {
                                logActionError(uploadErrors, macro, action, "ObjectId", physicalId, assembly);
                                action.ObjectId = 0;
                            }
                        }
                    }
                    break;
                case OpenAlveVikType.Controller:
                    var controllerAction = (ControllerAction)action;
                    controllerAction.Macro = macro;
                    // A controller action with RemoteAlveVikType None has no remote action, so
                    // nothing more is resolved.
                    if (controllerAction.RemoteAlveVikType != OpenAlveVikType.None)
                    {
                        if (controllerAction.BroadcastType == RemoteBroadcastType.Specific)
                        {
                            // For a specific remote site, RemoteSite holds a site number on entry
                            // and is replaced by that site's stored id. A lookup that fails leaves
                            // the non-positive result in place and logs the site number.
                            Int64 siteNumber = controllerAction.RemoteSite;
                            controllerAction.RemoteSite = GetAlveVikId("Site", siteNumber, "None", 0);
                            if (controllerAction.RemoteSite <= 0)
                            {
                                logActionError(uploadErrors, macro, action, "RemoteSite", (int)siteNumber, assembly);
                            }
                            // The remote action is resolved against the remote site by number even
                            // when the site lookup above failed.
                            updateMacroAction(siteNumber, controllerAction.RemoteAction, macro, uploadErrors, assembly);
                        }
                        else
                        {
                            // Any other broadcast type resolves the wrapped action against this
                            // same site by calling this method recursively.
                            updateMacroAction(logicalSite, fromHardware, doorMap, controllerAction.RemoteAction, macro, uploadErrors, assembly);
                        }
                    }
                    break;
                case OpenAlveVikType.Elevator:
                    var elevatorAction = (ElevatorAction)action;
                    // Elevator actions are resolved by floor, not by key. ObjectId becomes the
                    // first elevator that serves AccessFloor.
                    getElevatorWithFloorAccess(elevatorAction, logicalSite, macro, uploadErrors, assembly);
                    break;
                case OpenAlveVikType.Camera:
                    // Camera and device actions use the plain dictionary lookup with the same
                    // log-and-zero rule.
                    reassignActionObject<Camera>(action, logicalSite.Cameras, macro, uploadErrors, assembly);
                    break;
                case OpenAlveVikType.Device:
                    reassignActionObject<Device>(action, logicalSite.Devices, macro, uploadErrors, assembly);
                    break;
            }
        }
    }
}
