/*
 * Persists AlveVik objects and their custom property values through stored procedures. For a
 * vault, saveAlveVikSteps first reconciles physical ids with its sibling vaults and then calls
 * saveToAlveVikTable. That method turns the property, area, linked-area, keypad-area and
 * common-data tables into XML with getTableXML and sends them all to dbo.SaveAlveVik in one call,
 * mapping SQL error numbers to SolroviaException messages. getPropertiesToSave turns each property
 * row's path/name/category key into a property id through the AlveVikProperties cache, registering
 * unknown keys with dbo.SaveAlveVikProperty. Inovonics devices on a controller receiver then get
 * their port's property values rewritten through updateInovonicPort and saveData.
 */
#region Namespace Declarations

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Diagnostics;
using Solrovia.Exceptions;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using Solrovia.Server;

#endregion

namespace Solrovia.ApplicationServer.DataAccess
{
    public partial class AlveVikDataAccess : DataAccessBaseMain, IAlveVikDataAccess
    {
        public DataTable GetObjectProperties()
        {
            // Only the first result table of the procedure is returned; any further tables it
            // produces are dropped.
            return ExecuteScriptDataSet("dbo.GetObjectProperties", 30).Tables[0];
        }

        public void SetSiteDefaultProperties(string sitesXml, string valuesXml)
        {
            // Both XML strings go to the procedure unchanged, in this order: sites first, then
            // values.
            ExecuteSpParamsVoid("dbo.SetSitePropertiesDefaults", sitesXml, valuesXml);
        }

        /// <summary>
        /// Keeps physical ids unique among the vaults of one site on one parent. If another vault
        /// already holds the requested PhysicalId, a new vault (Id 0) replaces it by deleting it,
        /// while an existing vault swaps ids with it. Example: vault 5 is stored with physical id 2
        /// and is now set to 3, which vault 7 holds; vault 7 is given 2.
        /// </summary>
        private void updatePhysicalIdOfOtherVault(AlveVik newObj)
        {
            DataTable areas = GetVaultsOfOneSiteConnectedToController(newObj.SiteId, newObj.ParentId);
            // DataTable.Select filter expression; only the first match is used below.
            DataRow[] row = areas.Select("PhysicalId = " + newObj.PhysicalId);
            if (row.Length > 0)
            {
                long id = (long)row[0]["Id"];
                if (newObj.Id == 0)
                {
                    // A vault that is not yet saved takes the slot, so the vault currently holding
                    // it is removed.
                    DeleteAlveVik(id);
                }
                else if (newObj.Id != id)
                {
                    // Reads this vault's PhysicalId as stored in the database, which is why this
                    // runs before SaveAlveVik writes the new value.
                    DataRow[] rows = areas.Select("Id = " + newObj.Id);
                    int newPhysicalId = (int)rows[0]["PhysicalId"];
                    // Gives the displaced vault the old physical id of the vault being saved, with
                    // an audit time, user, action and type.
                    ExecuteSpParamsVoid("dbo.UpdatePhysicalIdOfOneVault", id, newPhysicalId, DateTime.UtcNow, Thread.CurrentPrincipal.Identity.Name, Enum.GetName(typeof(AuditActionType), AuditActionType.ClientUpdate), Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.AlveVik));
                }
            }
        }

        /// <summary>
        /// Writes one AlveVik row and all its related data in a single dbo.SaveAlveVik call and
        /// returns the id the procedure reports. Each data table is renamed before serialization
        /// because WriteXml names every row element after the table. Empty or absent data is sent
        /// as DBNull. On a deadlock error the whole save is repeated by calling itself with the
        /// same arguments.
        /// </summary>
        private long saveToAlveVikTable(AlveVik solroviaObj, DataTable properties, DataTable alveVikAreaDataToSave, DataTable linkedAreaInfoDataToSave, DataTable displayAreaInfoOfKeypad, string macroRulesXml,
            bool hasCommonProperties, DataTable commonPropertiesToSave, bool replaceAllProperties)
        {
            // Stays -1 only if the call does not complete and no exception is rethrown.
            long newObjectId = -1;
            long alveVikId;
            string nodeType;
            long? nodeId;
            string name;
            long? idOfParent;
            int id;
            int? regionId;

            // The site objects (039) give their id, node type and node id (a Site: "Site" and its
            // site number), a name, the parent's id, the logical id and the region. They go to
            // the procedure in the order this method always passed its save parameters.
            solroviaObj.GetAlveVikSaveParameters(out alveVikId, out nodeType, out nodeId, out name, out idOfParent, out id, out regionId);

            //Initialise these variables.
            int? portGroupId = null;
            // A port group id is sent only when it is positive; zero or less leaves it null.
            if (solroviaObj is SolroviaPort && ((SolroviaPort)solroviaObj).ControllerPortGroupId > 0)
            {
                portGroupId = ((SolroviaPort)solroviaObj).ControllerPortGroupId;
            }
            else if (solroviaObj is AlveVikGeneric && solroviaObj.AlveVikType == OpenAlveVikType.eInovonicsBaseStation && ((AlveVikGeneric)solroviaObj).ControllerPortGroupId > 0)
            {
                portGroupId = ((AlveVikGeneric)solroviaObj).ControllerPortGroupId;
            }

            try
            {
                //Convert the existing custom properties into XML format for storing into the database.
                string customPropertiesXml = getTableXML(properties);

                //Convert the Solrovia Object Area Data to save into Xml format for storing into the database.
                alveVikAreaDataToSave.TableName = "ObjectArea";
                // The area table is serialized for every object type, unlike the linked-area,
                // keypad-area and macro data that follow.
                string customAlveVikAreaDataXml = getTableXML(alveVikAreaDataToSave);

                string customLinkedAreaInfoDataXml = string.Empty;
                // Only an Area sends linked-area data; for other types the table argument is not
                // touched.
                if (solroviaObj is Area)
                {
                    linkedAreaInfoDataToSave.TableName = "LinkedArea";
                    customLinkedAreaInfoDataXml = getTableXML(linkedAreaInfoDataToSave);
                }

                string displayAreaInfoOfKeypadXml = string.Empty;

                // Only a Keypad sends its displayed-area data.
                if (solroviaObj is Keypad)
                {
                    displayAreaInfoOfKeypad.TableName = "KeypadArea";
                    displayAreaInfoOfKeypadXml = getTableXML(displayAreaInfoOfKeypad);
                }

                string customMacroRulesDataXml = string.Empty;

                // Macro rules arrive already as XML and are passed through without conversion.
                if (solroviaObj is Macro)
                {
                    customMacroRulesDataXml = macroRulesXml;
                }

                string customCommonPropertiesXml = string.Empty;
                // Common data is sent only when flagged, non-empty and the object belongs to a
                // site with a positive id.
                if (hasCommonProperties && commonPropertiesToSave != null && commonPropertiesToSave.Rows.Count > 0 && solroviaObj.SiteId > 0)
                {
                    commonPropertiesToSave.TableName = "CommonData";
                    customCommonPropertiesXml = getTableXML(commonPropertiesToSave);
                }

                // The save runs inside the scope returned by DisableLoggingSpStart, which is
                // disposed whether the call returns or throws.
                using (DataAccessBaseMain.DisableLoggingSpStart())
                {
                    // The argument order must match the procedure's parameter list. Both insert
                    // and update audit names are passed, so the procedure can use whichever
                    // applies. regionId > 0 is false for a null region, so a null or non-positive
                    // region is sent as null.
                    newObjectId = ExecuteSpParamsT<long>("dbo.SaveAlveVik",
                                                         alveVikId,
                                                         name,
                                                         nodeId.HasValue ? (object)nodeId.Value : DBNull.Value,
                                                         nodeType,
                                                         id,
                                                         idOfParent.HasValue ? (object)idOfParent.Value : DBNull.Value,
                                                         regionId > 0 ? (object)regionId : null,
                                                         portGroupId,
                                                         DateTime.UtcNow,
                                                         Thread.CurrentPrincipal.Identity.Name.ToLower(CultureInfo.InvariantCulture),
                                                         Enum.GetName(typeof(AuditActionType), AuditActionType.ClientInsert),
                                                         Enum.GetName(typeof(AuditActionType), AuditActionType.ClientUpdate),
                                                         Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.AlveVik),
                                                         ((PropertyObjectBase)solroviaObj).Version,
                                                         !string.IsNullOrEmpty(customPropertiesXml) ? customPropertiesXml : (object)DBNull.Value,
                                                         !string.IsNullOrEmpty(customAlveVikAreaDataXml) ? customAlveVikAreaDataXml : (object)DBNull.Value,
                                                         !string.IsNullOrEmpty(customLinkedAreaInfoDataXml) ? customLinkedAreaInfoDataXml : (object)DBNull.Value,
                                                         !string.IsNullOrEmpty(displayAreaInfoOfKeypadXml) ? displayAreaInfoOfKeypadXml : (object)DBNull.Value,
                                                         !string.IsNullOrEmpty(customMacroRulesDataXml) ? customMacroRulesDataXml : (object)DBNull.Value,
                                                         solroviaObj.SiteId,
                                                         !string.IsNullOrEmpty(customCommonPropertiesXml) ? customCommonPropertiesXml : (object)DBNull.Value,
                                                         replaceAllProperties);
                }
            }
            catch (SqlException ex)
            {
                // Error 50002 means a duplicate. The message is chosen by exact runtime type, so a
                // subclass of any listed type gets a null message. A Site reports its node id (the site
                // number), while every other type reports its logical id.
                if (ex.Number == 50002)
                {
                    // Stays null for any type not matched below, and the exception is thrown with
                    // that null message.
                    string errorMessage = null;
                    if (solroviaObj.GetType() == typeof(Site))
                        errorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateSite"), nodeId);
                    else if (solroviaObj.GetType() == typeof(Controller))
                        errorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateController"), id);
                    else if (solroviaObj.GetType() == typeof(Device))
                        errorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateDevice"), id);
                    else if (solroviaObj.GetType() == typeof(Output))
                        errorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateOutput"), id);
                    else if (solroviaObj.GetType() == typeof(DoorController))
                        errorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateDoorController"), id);
                    else if (solroviaObj.GetType() == typeof(LegacyReader))
                        errorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateReader"), id);
                    else if (solroviaObj.GetType() == typeof(Door))
                        errorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateDoor"), id);
                    else if (solroviaObj.GetType() == typeof(Area))
                        errorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateArea"), id);
                    else if (solroviaObj.GetType() == typeof(Input))
                        errorMessage = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("AlveVikDataAccess_Error_DuplicateInput"), id);
                    throw new SolroviaException(errorMessage, ex);
                }

                // This error number is mapped only for a Site; for other types it falls through to
                // the generic rethrow at the end.
                if (ex.Number == 50018)
                { // HW id in use for a different region
                    if (solroviaObj.GetType() == typeof(Site))
                    {
                        throw new SolroviaException(ResourceManager.GetString("AlveVikDataAccess_Error_InvalidRegion"), ex);
                    }
                }

                if (ex.Number == 50007)
                { // Object already marked for deletion
                    throw new SolroviaException(ResourceManager.GetString("AlveVikDataAccess_Error_Deleted"), ex);
                }
                // The stored Version passed to the procedure did not match, so the object was
                // changed by someone else since it was loaded.
                if (ex.Number == 50006)
                {
                    // concurrency error
                    throw new SolroviaException(ResourceManager.GetString("AlveVikDataAccess_Error_Modified"), ex);
                }
                // Logs the deadlock and retries the full save. The retry's result becomes this
                // call's result, and its own errors propagate from here.
                if (ex.Number == 50045)
                {
                    var errorMessage = string.Format(CultureInfo.InvariantCulture, "Deadlock with Number: {0}", ex.Number);
                    log.Error(EventId.Generic, errorMessage, ex);
                    newObjectId = saveToAlveVikTable(solroviaObj, properties, alveVikAreaDataToSave, linkedAreaInfoDataToSave, displayAreaInfoOfKeypad, macroRulesXml, hasCommonProperties, commonPropertiesToSave,
                                           replaceAllProperties);
                }
                else
                {
                    // Any other SQL error number is wrapped with the raw SQL message.
                    throw new SolroviaException(ex.Message, ex);
                }
            }

            return newObjectId;
        }

        /// <summary>
        /// Returns an empty string for a null or row-less table, and callers turn that into DBNull.
        /// Otherwise it writes rows without schema, each as an element named after the table's
        /// TableName, using invariant culture.
        /// </summary>
        private static string getTableXML(DataTable sourceTable)
        {
            string XML = string.Empty;
            if (sourceTable != null && sourceTable.Rows.Count > 0)
            {
                var sb = new StringBuilder();
                using (var sw = new StringWriter(sb, CultureInfo.InvariantCulture))
                {
                    // Any line break the writer emits through the text writer's NewLine becomes
                    // empty, so the XML carries no line breaks from it.
                    sw.NewLine = string.Empty;
                    sourceTable.WriteXml(sw, XmlWriteMode.IgnoreSchema);
                    XML = sb.ToString();
                }
            }
            return XML;
        }

        /// <summary>
        /// Replaces the stored property values of one object. Existing values are deleted first,
        /// except for generic devices and outputs, whose values are only added to. The XML may be
        /// empty when the table has no rows.
        /// </summary>
        private void saveData(long alveVikId, OpenAlveVikType solroviaObjType, DataTable table)
        {
            string XML = string.Empty;
            try
            {
                // Rows are serialized as AlveVikProperty elements, the name the value-saving
                // procedure receives.
                table.TableName = "AlveVikProperty";
                //Convert the existing custom properties into XML format for storing into the database.
                if (table != null && table.Rows.Count > 0)
                {
                    var sb = new StringBuilder();
                    using (var sw = new StringWriter(sb, CultureInfo.InvariantCulture))
                    {
                        sw.NewLine = string.Empty;
                        table.WriteXml(sw, XmlWriteMode.IgnoreSchema);
                        XML = sb.ToString();
                    }
                }
                // Generic Devices and Generic Outputs call this function but we know their properties are stored in a different way.
                if (solroviaObjType != OpenAlveVikType.eGenericDevice && solroviaObjType != OpenAlveVikType.eGenericOutput)
                {
                    ExecuteSpParamsVoid("dbo.DeletePropertyValues", alveVikId);
                }

                // Runs even with empty XML, so for a non-generic type with no rows the net effect
                // is that all values are cleared.
                SavePropertyValues(alveVikId, XML);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Runs the ordered save steps for one object. The vault id swap must precede the main save
        /// because it reads the stored PhysicalId. The newObjectId argument is overwritten by the
        /// save result. Afterwards an Inovonics device whose receiver is the controller pushes its
        /// general parameter setting onto the controller port it uses.
        /// </summary>
        private long saveAlveVikSteps(AlveVik newObj, long newObjectId, DataTable propertiesToSave, DataTable alveVikAreaDataToSave,
            bool hasCommonProperties, DataTable commonPropertiesToSave, DataTable linkedAreaInfoDataToSave, DataTable displayAreaInfoOfKeypad, string macroRulesXml)
        {
            if (newObj is Vault)
                updatePhysicalIdOfOtherVault(newObj);

            // Generic Devices and Generic Outputs get treated differently since their properties are handled by the vendor and not by us.
            var replaceAllProperties = newObj is AlveVikGeneric ? newObj.AlveVikType != OpenAlveVikType.eGenericDevice : newObj.AlveVikType != OpenAlveVikType.eGenericOutput && newObj.AlveVikType != OpenAlveVikType.eGenericDevice;

            // Example of the flag: an AlveVikGeneric with type eGenericOutput gets true, while a
            // non-generic object with type eGenericOutput or eGenericDevice gets false.
            newObjectId = saveToAlveVikTable(newObj, propertiesToSave, alveVikAreaDataToSave, linkedAreaInfoDataToSave, displayAreaInfoOfKeypad, macroRulesXml,
                             hasCommonProperties, commonPropertiesToSave, replaceAllProperties);
            // Inovonic devices with an ARD receiver update the controller port they use
           
            if (newObj is Device && ((Device)newObj).HardwareType == HardwareType.SolroviaInovonics && ((DeviceSolroviaInovonic)((Device)newObj).DeviceHardware).ReceiverType == InovonicReceiverType.Controller)
            {
               // The direct cast throws if the created object is not a SolroviaPort; only a null
               // result is tolerated.
               var devicePort =
               (SolroviaPort)CreateAlveVik(((DeviceSolroviaInovonic)((Device)newObj).DeviceHardware).ControllerPortUsed);
                if (devicePort != null)
                {
                    // The port is forced to RS232 with the Inovonics protocol before the device's
                    // setting is copied into its protocol link level.
                    devicePort.PortType = SiteManagerCommon.Enums.SolroviaPortType.SerialRS232;
                    devicePort.PortProtocolName = SiteManagerCommon.Enums.PortProtocol.InovonicsProtocol;
                    ((SiteManagerCommon.AlveViks.CommunicationProtocols.InovonicsProtocol)devicePort.PortProtocolSetting).LinkLevel.InovonicsGeneralParameterSetting =
                                                         ((DeviceSolroviaInovonic)((Device)newObj).DeviceHardware).InovonicsGeneralParameterSetting;
                    // Saves only property values and common data; the port's main row is not
                    // rewritten.
                    updateInovonicPort(devicePort);
                }
            }

            return newObjectId;
        }

        /// <summary>
        /// This saves only the port's property values and common data. The object row itself is not
        /// written again through SaveAlveVik.
        /// </summary>
        private void updateInovonicPort(SolroviaPort inovonicPort)
        {
            // These stay null when the port has no common property names, and then no common data
            // is saved.
            DataTable commonPropertiesToSave = null;
            DataTable commonProperties = null;

            bool hasCommonProperties = false;

            // Determine the properties that are different from the default value
            DataTable objectProperties = getObjectProperties(inovonicPort); // AlveVik
            // Builds the full property value set for the port; the name refers to the rows that
            // are saved, not to a filter applied here.
            DataTable propertiesToSave = getPropertiesToSave(objectProperties);

            // Retrieve and save the Common Data of this AlveVik
            if (inovonicPort.CommonPropertyNames.Count > 0)
                hasCommonProperties = true;

            if (hasCommonProperties)
            {
                commonProperties = getCommonProperties(inovonicPort as SiteManagerCommon.Interfaces.ICommonProperties); // AlveVik
                // Property order is adjusted against the site before the rows to save are chosen
                // from the common properties.
                updatePropertyOrder(inovonicPort.SiteId, commonProperties); // AlveVik
                commonPropertiesToSave = getCommonPropertiesToSave(commonProperties);
            }

            // Property rows are built without an owner, so AlveVikId must be stamped before
            // saveData serializes them.
            updateAlveVikId(propertiesToSave, inovonicPort.Id); // AlveVik
            // Because saveData deletes first for non-generic types, the port's previous values are
            // fully replaced by these.
            saveData(inovonicPort.Id, inovonicPort.AlveVikType, propertiesToSave); // AlveVik
            if (hasCommonProperties)
            {
                saveCommonData(inovonicPort.SiteId, commonPropertiesToSave); // AlveVik
            }
        }

        /// <summary>
        /// Writes the same id into every row; a null table is ignored.
        /// </summary>
        private static void updateAlveVikId(DataTable preparedData, long id)
        {
            //Set the AlveVikId in the custom properties table
            if (preparedData != null)
            {
                foreach (DataRow row in preparedData.Rows)
                {
                    row["AlveVikId"] = id;
                }
            }
        }
        
        /// <summary>
        /// Rebuilds the property-id cache from the database, keyed as getPropertyRowKey builds
        /// keys, with the id taken from the first column. Dictionary.Add throws if two rows produce
        /// the same key.
        /// </summary>
        private void getExistingSolroviaProperties()
        {
            DataTable propertyTable = GetObjectProperties();
            alveVikProperties = new Dictionary<string, int>(propertyTable.Rows.Count);

            for (var index = 0; index < propertyTable.Rows.Count; index++)
            {
                alveVikProperties.Add(getPropertyRowKey(propertyTable.Rows[index]), (int)propertyTable.Rows[index][0]);
            }
        }

        /// <summary>
        /// Builds an empty property table with a fixed schema and lets the object fill its own
        /// rows. PropertyValue is typed object so each value keeps its CLR type for
        /// addPropertyValue to inspect.
        /// </summary>
        private static DataTable getObjectProperties(AlveVik newObj)
        {
            DataTable propertiesToSave = new DataTable();
            propertiesToSave.Locale = CultureInfo.InvariantCulture;
            propertiesToSave.Columns.Add(new DataColumn("PropertyPath", typeof(string)));
            propertiesToSave.Columns.Add(new DataColumn("PropertyName", typeof(string)));
            propertiesToSave.Columns.Add(new DataColumn("PropertyValue", typeof(object)));
            propertiesToSave.Columns.Add(new DataColumn("PropertyType", typeof(string)));
            propertiesToSave.Columns.Add(new DataColumn("PropertyOrder", typeof(int)));
            propertiesToSave.Columns.Add(new DataColumn("Category", typeof(string)));
            propertiesToSave.AcceptChanges();

            // The second argument is passed as true here; what it selects is decided inside the
            // object.
            newObj.GetPropertiesToSave(propertiesToSave, true);

            return propertiesToSave;
        }

        /// <summary>
        /// Converts object property rows into value rows ready for saving, one per input row,
        /// registering any property key not yet known.
        /// </summary>
        private DataTable getPropertiesToSave(DataTable objectProperties)
        {
            // AlveVikId is left null here and filled later by updateAlveVikId.
            DataTable valuesToSave = new DataTable("AlveVik");
            valuesToSave.Locale = CultureInfo.InvariantCulture;
            valuesToSave.Columns.Add(new DataColumn("AlveVikId", typeof(long)));
            valuesToSave.Columns.Add(new DataColumn("AlveVikPropertyId", typeof(int)));
            valuesToSave.Columns.Add(new DataColumn("AlveVikPropertyValue", typeof(string)));
            valuesToSave.Columns.Add(new DataColumn("AlveVikPropertyOrder", typeof(int)));
            valuesToSave.Columns.Add(new DataColumn("AlveVikPropertyType", typeof(string)));
            valuesToSave.AcceptChanges();

            for (int index = 0; index < objectProperties.Rows.Count; index++)
            {
                addPropertyValue(valuesToSave, objectProperties.Rows[index]);
            }

            return valuesToSave;
        }

        /// <summary>
        /// Static, so it takes a data access instance to load the site's areas, which the object
        /// uses to fill its object-to-area relation rows.
        /// </summary>
        private static DataTable getAlveVikAreaDataToSave(AlveVik newObj, AlveVikDataAccess da)
        {
            DataTable alveVikAreaDataToSave = null;

            alveVikAreaDataToSave = new DataTable();
            alveVikAreaDataToSave.Locale = CultureInfo.InvariantCulture;
            alveVikAreaDataToSave.Columns.Add(new DataColumn("AlveVikId", typeof(long)));
            alveVikAreaDataToSave.Columns.Add(new DataColumn("AreaId", typeof(long)));
            alveVikAreaDataToSave.AcceptChanges();

            DataTable loadedAreasOfOneSite = da.GetAreasOfOneSite(newObj.SiteId);

            newObj.GetAlveVikAreaRelation(alveVikAreaDataToSave, loadedAreasOfOneSite);

            return alveVikAreaDataToSave;
        }

        /// <summary>
        /// Creates the AreaId/LinkedAreaId table and lets the area fill one row per linked area.
        /// </summary>
        private static DataTable getLinkedAreaInfoDataToSave(Area newArea)
        {
            DataTable linkedAreaInfoDataToSave = null;
            linkedAreaInfoDataToSave = new DataTable();
            linkedAreaInfoDataToSave.Locale = CultureInfo.InvariantCulture;
            linkedAreaInfoDataToSave.Columns.Add(new DataColumn("AreaId", typeof(long)));
            linkedAreaInfoDataToSave.Columns.Add(new DataColumn("LinkedAreaId", typeof(long)));
            linkedAreaInfoDataToSave.AcceptChanges();
            newArea.GetLinkedAreas(linkedAreaInfoDataToSave);
            return linkedAreaInfoDataToSave;
        }

        /// <summary>
        /// Creates the KeypadId/AreaId table and lets the keypad fill one row per displayed area.
        /// </summary>
        private static DataTable getDisplayAreaInfoOfKeypadToSave(Keypad newKeypad)
        {
            DataTable displayAreaInfoOfKeypadToSave = null;
            displayAreaInfoOfKeypadToSave = new DataTable();
            displayAreaInfoOfKeypadToSave.Locale = CultureInfo.InvariantCulture;
            displayAreaInfoOfKeypadToSave.Columns.Add(new DataColumn("KeypadId", typeof(long)));
            displayAreaInfoOfKeypadToSave.Columns.Add(new DataColumn("AreaId", typeof(long)));
            displayAreaInfoOfKeypadToSave.AcceptChanges();
            newKeypad.GetDisplayedAreas(displayAreaInfoOfKeypadToSave);
            return displayAreaInfoOfKeypadToSave;
        }

        private static string getMacroRulesOfMacroToSave(Macro macro)
        {
            var macroRulesToSave = macro.GetMacroRulesXml();
            return macroRulesToSave;
        }

        /// <summary>
        /// Appends one value row. The property id comes from the cache, or for a new key from
        /// dbo.SaveAlveVikProperty, after which it is cached so later rows reuse it. The value is
        /// stored as text: enums by member name, DateTime in invariant format, anything else by
        /// ToString.
        /// </summary>
        private void addPropertyValue(DataTable valuesToSave, DataRow curRow)
        {
            if (valuesToSave == null)
            {
                throw new ArgumentNullException("valuesToSave");
            }

            int propertyId;
            var propertyName = getPropertyRowKey(curRow);
            if (!AlveVikProperties.TryGetValue(propertyName, out propertyId))
            {
                // A DBNull category is registered as an empty string, which
                // addSolroviaPropertyToDatabase then sends as DBNull.
                propertyId = addSolroviaPropertyToDatabase((string)curRow["PropertyPath"], (string)curRow["PropertyName"], (string)curRow["PropertyType"], curRow["Category"] == DBNull.Value ? string.Empty : (string)curRow["Category"]);
                AlveVikProperties.Add(propertyName, propertyId);
            }

            DataRow newRow = valuesToSave.NewRow();
            newRow["AlveVikPropertyId"] = propertyId;
            if (curRow["PropertyValue"] is Enum)
            {
                newRow["AlveVikPropertyValue"] = Enum.GetName(curRow["PropertyValue"].GetType(), curRow["PropertyValue"]);
            }
            else if (curRow["PropertyValue"] is DateTime)
            {
                newRow["AlveVikPropertyValue"] = ((DateTime)curRow["PropertyValue"]).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                newRow["AlveVikPropertyValue"] = curRow["PropertyValue"].ToString();
            }

            newRow["AlveVikPropertyOrder"] = curRow["PropertyOrder"];
            // Stores the full CLR type name of the value, such as System.Int32, not the
            // PropertyType column.
            newRow["AlveVikPropertyType"] = curRow["PropertyValue"].GetType().ToString();
            valuesToSave.Rows.Add(newRow);
            // Each added row is accepted at once, so the table holds no pending row state.
            valuesToSave.AcceptChanges();
        }

        /// <summary>
        /// Key format path.name.category, with DBNull category as empty. Example: path "A", name
        /// "B", no category gives "A.B.".
        /// </summary>
        private static string getPropertyRowKey(DataRow valueRow)
        {
            var builder = new StringBuilder();
            builder.Append((string)valueRow["PropertyPath"]);
            builder.Append(".");
            builder.Append((string)valueRow["PropertyName"]);
            builder.Append(".");
            builder.Append(valueRow["Category"] == DBNull.Value ? string.Empty : (string)valueRow["Category"]);

            return builder.ToString();
        }

        /// <summary>
        /// Registers a property definition and returns its new id; empty type or category strings
        /// are sent as DBNull.
        /// </summary>
        private int addSolroviaPropertyToDatabase(string propertyPath, string propertyName, string propertyType, string category)
        {
            return ExecuteSpParamsT<int>("dbo.SaveAlveVikProperty", propertyPath, propertyName,
                                      propertyType.Length > 0 ? (object)propertyType : DBNull.Value,
                                      category.Length > 0 ? (object)category : DBNull.Value);
        }
    }
}
