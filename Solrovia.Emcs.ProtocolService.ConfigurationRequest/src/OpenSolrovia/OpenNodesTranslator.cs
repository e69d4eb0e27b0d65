/*
 * Collects the full configuration of one site into a single flat list of objects: the controller
 * and its calendar, devices, ports, areas, inputs, outputs, readers, doors, presence zones, the
 * schedules that areas, doors and readers refer to, the macros that touch the site, and the users
 * allowed on it. RetrieveAllNodes calls one private gatherer per kind in a fixed order, and each
 * appends to the same shared list, so the list order follows the call order. Plain node kinds go
 * through getNodes, which adds the updated data object of every node of one type. Controllers,
 * ports, inputs, schedules, macros and users get extra reading, decryption or filtering before
 * their results are added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Access;
using Solrovia.Core.Contracts;
using Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X;
using Solrovia.Messaging;
using Solrovia.Server.Configuration;
using Solrovia.Cryptography;
using User = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.User;

namespace Solrovia.Emcs.ProtocolService.ConfigurationRequest.OpenSolrovia
{
    /// <summary>
    /// Translator between new solrovia and open solrovia
    /// </summary>
    public static class OpenNodesTranslator
    {
        /// <summary>
        /// Builds the list in this order: the controller, then its calendar, then the other node
        /// kinds, then schedules, macros and users. decryptPasswords is passed only to getPorts, so
        /// it affects only GPRS port passwords; the controller webserver password is decrypted
        /// either way. controllerId is used only when translating macros.
        /// </summary>
        public static IList<object> RetrieveAllNodes(long siteNumber, int controllerId, IConfigurationDataReader configurationReader, bool decryptPasswords = true)
        {
            // Every gatherer below appends to this one list, and getInputs also reads back from
            // it.
            List<object> list = new List<object>();


            getController(list, siteNumber, configurationReader);
            getDevices(list, siteNumber, configurationReader);
            getPorts(list, siteNumber, configurationReader, decryptPasswords);
            getAreas(list, siteNumber, configurationReader);
            getInputs(list, siteNumber, configurationReader);
            getOutputs(list, siteNumber, configurationReader);
            getReaders(list, siteNumber, configurationReader);
            getDoors(list, siteNumber, configurationReader);
            getPresenceZones(list, siteNumber, configurationReader);
            getSchedules(list, siteNumber, configurationReader);
            getMacros(list, siteNumber, controllerId, configurationReader);
            getUsers(list, siteNumber, configurationReader);



            return list;
        }

        /// <summary>
        /// Reads every node of the given type for the site and adds each node's updated data
        /// object. The foreach casts each element to AlveVikGeneric, so an element of another type
        /// throws an InvalidCastException.
        /// </summary>
        private static void getNodes(IList<object> list, long siteNumber, OpenAlveVikType type, IConfigurationDataReader configurationReader)
        {
            var devices = configurationReader.GetAlveViksOfOneSiteAllDetails(siteNumber, type);
            foreach (AlveVikGeneric device in devices)
            {
                list.Add(device.GetUpdatedDataObject());
            }
        }

        private static void getController(IList<object> list, long siteNumber, IConfigurationDataReader configurationReader)
        {
            // only one controller per site, so do the check 
            var controller = configurationReader.GetAlveViksOfOneSiteAllDetails(siteNumber, OpenAlveVikType.CONTROLLER);
            // For each controller node, the webserver password is decrypted from the container and
            // written into the configuration object. InitUserDefinedProperties is called after the
            // data object has been taken, and the object is then added.
            foreach (AlveVikGeneric node in controller)
            {
                Solrovia.Cryptography.BasicEncrypt crypt = new Solrovia.Cryptography.BasicEncrypt();
                Device8003Configuration devConfig = node.GetUpdatedDataObject() as Device8003Configuration;
                string encPw = node.Container.EncryptedWebserverPassword;
                devConfig.WebserverPassword = crypt.Decrypt(encPw);
                node.InitUserDefinedProperties();
                list.Add(devConfig);

            }
            AlveVikGeneric controllerNode;
            // Only the first controller node is used to find a calendar. A Calendar value of 0 or
            // less means no calendar, so nothing more is added.
            controllerNode = (AlveVikGeneric)controller.FirstOrDefault();
            if (controllerNode != null && controllerNode.Container.Calendar > 0)
            {
                // The calendar is addressed by system id, the site number cast to uint, the
                // CALENDAR type and the calendar id cast to ushort. A result that is not a
                // SolroviaCalendar becomes null and is skipped.
                SolroviaCalendar openCal = configurationReader.ReadConfigurationData(new LogicalAddress(ComponentIdentification.Current.SystemId, (uint)siteNumber, OpenAlveVikType.CALENDAR, (ushort)controllerNode.Container.Calendar)) as SolroviaCalendar;

                if (openCal != null)
                {
                    var cal = OpenSolroviaCalendarTranslator.ToOpenCalendar(openCal);

                    if (cal != null)
                    {
                        list.Add(cal);
                    }
                }

            }
        }

        /// <summary>
        /// Devices need no extra handling, so they go straight through getNodes.
        /// </summary>
        private static void getDevices(IList<object> list, long siteNumber, IConfigurationDataReader configurationReader)
        {
            getNodes(list, siteNumber, OpenAlveVikType.DEVICE, configurationReader);
        }

        /// <summary>
        /// Only GPRS port configurations get password handling; every other port object is added
        /// unchanged.
        /// </summary>
        private static void getPorts(IList<object> list, long siteNumber, IConfigurationDataReader configurationReader, bool decyptPasswords = true)
        {
            var ports = configurationReader.GetAlveViksOfOneSiteAllDetails(siteNumber, OpenAlveVikType.PORT);
            foreach (AlveVikGeneric port in ports)
            {
                var p = port.GetUpdatedDataObject() as Port8003ConfigurationBase;
                if (p is Port8003GprsPortConfiguration)
                {
                    if (decyptPasswords)
                    {
                        // When decrypting, a null or empty stored value becomes an empty password
                        // instead of being passed to Decrypt. When not decrypting, the encrypted
                        // string itself is placed in Password.
                        var encryptedPassword = port.Container.EncryptedGprsPassword;
                        if (!string.IsNullOrEmpty(encryptedPassword))
                        {
                            Solrovia.Cryptography.BasicEncrypt crypt = new Solrovia.Cryptography.BasicEncrypt();
                            ((Port8003GprsPortConfiguration)p).Password = crypt.Decrypt(encryptedPassword);
                        }
                        else
                            ((Port8003GprsPortConfiguration)p).Password = "";
                    }
                    else
                    {
                        ((Port8003GprsPortConfiguration)p).Password = port.Container.EncryptedGprsPassword;
                    }
                    // Runs only for GPRS ports, after the password has been set on the data
                    // object.
                    port.InitUserDefinedProperties();
                }

                // Every port is added, whatever its configuration type, including ones that are
                // not GPRS.
                list.Add(p);
            }
        }

        /// <summary>
        /// Areas need no extra handling, so they go straight through getNodes.
        /// </summary>
        private static void getAreas(IList<object> list, long siteNumber, IConfigurationDataReader configurationReader)
        {
            getNodes(list, siteNumber, OpenAlveVikType.AREA, configurationReader);
        }

        private static void getInputs(IList<object> list, long siteNumber, IConfigurationDataReader configurationReader)
        {
            // The inputs are added first, and then TriggersEntryDelay is set on them. The loop
            // scans the whole shared list, so an Input8003Configuration added by any earlier
            // gatherer is updated too.
            getNodes(list, siteNumber, OpenAlveVikType.INPUT, configurationReader);

            // infer TriggersEntryDelay
            foreach (var input in list.OfType<Input8003Configuration>())
            {
                // TriggersEntryDelay is true only when the action type is DoNothing. For example,
                // an input with DoNothing gets true, and any other action type gets false.
                var triggersEntryDelay = input.EntryDelayRunningActionType == EntryDelayRunningActionType.DoNothing;
                input.TriggersEntryDelay = triggersEntryDelay;
            }
        }

        /// <summary>
        /// Outputs go straight through getNodes.
        /// </summary>
        private static void getOutputs(IList<object> list, long siteNumber, IConfigurationDataReader configurationReader)
        {
            getNodes(list, siteNumber, OpenAlveVikType.OUTPUT, configurationReader);
        }

        /// <summary>
        /// Readers go straight through getNodes.
        /// </summary>
        private static void getReaders(IList<object> list, long siteNumber, IConfigurationDataReader configurationReader)
        {
            getNodes(list, siteNumber, OpenAlveVikType.READER, configurationReader);
        }

        /// <summary>
        /// Doors go straight through getNodes.
        /// </summary>
        private static void getDoors(IList<object> list, long siteNumber, IConfigurationDataReader configurationReader)
        {
            getNodes(list, siteNumber, OpenAlveVikType.DOOR, configurationReader);
        }

        /// <summary>
        /// Presence zones go straight through getNodes.
        /// </summary>
        private static void getPresenceZones(IList<object> list, long siteNumber, IConfigurationDataReader configurationReader)
        {
            getNodes(list, siteNumber, OpenAlveVikType.PRESENCEZONE, configurationReader);
        }

        /// <summary>
        /// The three queries below are lazy, so their configuration reads happen only when the ids
        /// are enumerated in the loop.
        /// </summary>
        private static void getSchedules(IList<object> list, long siteNumber, IConfigurationDataReader configurationReader)
        {
            // The exact type checks pass only objects whose runtime type is exactly
            // AlveVikGeneric or Area8003Configuration, so subclasses are skipped. An id of
            // 0 means no schedule and is filtered out. The same pattern applies to doors and
            // readers below.
            var areas = configurationReader.GetAlveViksOfOneSiteAllDetails(siteNumber, OpenAlveVikType.AREA).
                Where(p => p.GetType() == typeof(AlveVikGeneric)).Cast<AlveVikGeneric>().
                Select(p => p.GetUpdatedDataObject()).
                Where(p => p.GetType() == typeof(Area8003Configuration)).
                Cast<Area8003Configuration>().Where(r => r.NormalScheduleId > 0).Select(r => r.NormalScheduleId);

            //All doors and devices also can have schedules
            var doors = configurationReader.GetAlveViksOfOneSiteAllDetails(siteNumber, OpenAlveVikType.DOOR).
                Where(p => p.GetType() == typeof(AlveVikGeneric)).Cast<AlveVikGeneric>().
                Select(p => p.GetUpdatedDataObject()).
                Where(p => p.GetType() == typeof(Door8003Configuration)).
                Cast<Door8003Configuration>().Where(r => r.EgressScheduleId > 0).Select(r => r.EgressScheduleId);

            //Doors or Readers can have the schedule being used as part of reader schedules.
            var readers = configurationReader.GetAlveViksOfOneSiteAllDetails(siteNumber, OpenAlveVikType.READER).
                Where(p => p.GetType() == typeof(AlveVikGeneric)).Cast<AlveVikGeneric>().
                Select(p => p.GetUpdatedDataObject()).
                Where(p => p.GetType() == typeof(Reader8003LegacyWiegandConfiguration)).
                Cast<Reader8003LegacyWiegandConfiguration>().Where(r => r.ScheduleId > 0).Select(r => r.ScheduleId);

            // Union already drops duplicates, so a schedule shared by several nodes is read once.
            // For example, areas {3,5}, doors {5} and readers {7} give 3, 5, 7.
            var allSchedIds = areas.Union(doors).Union(readers);
            foreach (int id in allSchedIds.Distinct())
            {
                // Each id is cast to ushort for the SCHEDULE logical address. A missing schedule,
                // or one that is not a SolroviaOpenTimeSchedule, is skipped.
                SolroviaOpenTimeSchedule ots = configurationReader.ReadConfigurationData(new LogicalAddress(ComponentIdentification.Current.SystemId, (uint)siteNumber, OpenAlveVikType.SCHEDULE, (ushort)id)) as SolroviaOpenTimeSchedule;
                if (ots != null)
                {
                    // IsReaderSchedule chooses between the reader-schedule form and the
                    // basic-schedule form. A null translation result is dropped in either case.
                    if (OpenSolroviaScheduleTranslator.IsReaderSchedule(ots))
                    {
                        var rd = OpenSolroviaScheduleTranslator.ToOpenReaderSchedule(ots);

                        if (rd != null)
                        {
                            list.Add(rd);
                        }
                    }
                    else
                    {
                        var bs = OpenSolroviaScheduleTranslator.ToOpenBasicSchedule(ots);

                        if (bs != null)
                        {
                            list.Add(bs);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The site node is addressed with the site number used as both the site part and the id
        /// part. Its database Id then selects the macro rows, and each macro is read by the row's
        /// Id column.
        /// </summary>
        private static void getMacros(IList<object> list, long siteNumber, int controllerId, IConfigurationDataReader configurationReader)
        {
            // this is the site node
            LogicalAddress la = new LogicalAddress(ComponentIdentification.Current.SystemId, (uint)siteNumber, OpenAlveVikType.SITE, (ushort)siteNumber);
            AlveVik site = configurationReader.ReadConfigurationData(la);
            var macros = configurationReader.GetOpenMacrosOfOneSite(site.Id);
            var openMacrosAffectingSite = new List<OpenMacro>();


            foreach (System.Data.DataRow row in macros.Rows)
            {
                // The direct cast throws if the stored object is not an OpenMacro, while a null
                // read is skipped by the check below.
                var macro = (OpenMacro)configurationReader.ReadConfigurationData((long)row["Id"]);

                if (macro != null)
                {
                    // Set when a condition has already tied the macro to this site, so that its
                    // actions are not examined.
                    bool macroProcessed = false;
                    //Check if this macro conditions are all free of filters.
                    foreach (var cond in macro.Conditions)
                    {
                        // Card group, user group and user id conditions are skipped completely and
                        // never tie a macro to a site.
                        if (!(cond is CardGroupIdCondition || cond is UserGroupIdCondition ||
                            cond is UserIdCondition)) //Users don't affect anything any more because DC1.17 card users are moved into groups.
                        {
                            if (cond is UnknownMacroCondition)
                            {
                                // An unknown condition counts when the macro's own SiteId is this
                                // site or its SiteIds contain it. The break then leaves the
                                // condition loop.
                                if (macro.SiteId == site.Id || macro.SiteIds.Contains(site.Id))
                                {
                                    macroProcessed = true;
                                    // Macros are de-duplicated by LogicalId, because several
                                    // conditions or actions can match the same macro.
                                    if (!openMacrosAffectingSite.Any(m => m.LogicalId == macro.LogicalId))
                                        openMacrosAffectingSite.Add(macro);
                                    break;
                                }
                            }

                            // For list and site filters, each distinct object id is read. The
                            // macro matches if that object belongs to this site or if the macro's
                            // SiteIds contain the site. The second test does not depend on the
                            // object, so any non-empty id list matches in that case. The break
                            // leaves only the id loop, so later conditions are still checked.
                            if (cond.Filter == OpenMacroExpression.FilterType.FilterByInList ||
                                cond.Filter == OpenMacroExpression.FilterType.FilterByInSite)
                            {
                                foreach (long id in cond.ObjectIds.Distinct())
                                {
                                    // An object id that cannot be read matches no site of its own.
                                    AlveVik po = configurationReader.ReadConfigurationData(id);
                                    if ((po != null && po.SiteId == site.Id) || macro.SiteIds.Contains(site.Id))
                                    {
                                        macroProcessed = true;
                                        if (!openMacrosAffectingSite.Any(m => m.LogicalId == macro.LogicalId))
                                            openMacrosAffectingSite.Add(macro);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    //Avoid checking action subject to macro being already added to consider
                    if (!macroProcessed)
                    {
                        // Actions are checked only when no condition matched, using the same
                        // unknown-entry and filter rules as the conditions.
                        foreach (var action in macro.Actions)
                        {
                            if (action is UnknownMacroAction)
                            {
                                if (macro.SiteId == site.Id || macro.SiteIds.Contains(site.Id))
                                {
                                    macroProcessed = true;
                                    if (!openMacrosAffectingSite.Any(m => m.LogicalId == macro.LogicalId))
                                        openMacrosAffectingSite.Add(macro);
                                    break; //Break out of foreach actions, nothing else to ocnsider for this macro.
                                }
                            }

                            // The same object-site test as for conditions, applied to the action's
                            // distinct object ids.
                            if (action.Filter == OpenMacroExpression.FilterType.FilterByInList ||
                                action.Filter == OpenMacroExpression.FilterType.FilterByInSite)
                            {
                                foreach (long id in action.ObjectIds.Distinct())
                                {
                                    AlveVik po = configurationReader.ReadConfigurationData(id);
                                    if ((po != null && po.SiteId == site.Id) || macro.SiteIds.Contains(site.Id))
                                    {
                                        if (!openMacrosAffectingSite.Any(m => m.LogicalId == macro.LogicalId))
                                            openMacrosAffectingSite.Add(macro);
                                        break;//By adding it to the list and breaking out from here we are re-calculating filter information on group lists
                                        //later when we call ToMacro8003 should be quick if you break it out in SolroviaMacros but.. have to be fast..
                                    }
                                }
                            }
                        }
                    }

                }
            }

            // Macros are translated in the order they first matched, with the site and
            // controllerId passed in; a null result is not added.
            foreach (OpenMacro macro in openMacrosAffectingSite)
            {
                var mc8003 = OpenSolroviaMacroTranslator.ToMacro8003(macro, site, controllerId, configurationReader);

                if (mc8003 != null)
                {
                    list.Add(mc8003);
                }
            }
        }

        /// <summary>
        /// Reads the site node the same way as getMacros, then reads each user listed for the
        /// site's database Id.
        /// </summary>
        private static void getUsers(IList<object> list, long siteNumber, IConfigurationDataReader configurationReader)
        {
            // this is the site node
            LogicalAddress la = new LogicalAddress(ComponentIdentification.Current.SystemId, (uint)siteNumber, OpenAlveVikType.SITE, (ushort)siteNumber);
            AlveVik site = configurationReader.ReadConfigurationData(la);
            var users = configurationReader.GetUsersOfOneSite(site.Id);
            foreach (System.Data.DataRow row in users.Rows)
            {
                // The direct cast throws if the stored object is not a User; a null read is
                // skipped.
                User user = (User)configurationReader.ReadConfigurationData((long)row["Id"]);
                if (user != null)
                {

                    //First check if the user has permission to the current site.
                    if (user.AllowedSites.Any(u => u.SiteId == site.Id))
                    {
                        // Only users whose AllowedSites contains this site's Id are translated.
                        // The site node is cast to Site for the translator, and a null result is
                        // dropped.
                        var u = OpenUserTranslator.ToOpenUser(user, (Site)site, configurationReader);

                        if (u != null)
                        {
                            list.Add(u);
                        }
                    }
                }
            }
        }
    }
}
