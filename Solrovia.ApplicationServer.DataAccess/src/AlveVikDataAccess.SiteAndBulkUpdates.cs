/*
 * Persists and queries site and object configuration for a partial data-access class, mostly by
 * calling named stored procedures through inherited helpers and returning the first result table.
 * The two site-save entry points open a connection and transaction only when the shared
 * Transaction property is empty, publish it there while SaveSite runs, then commit or roll back
 * and clear it. Nested calls that find a transaction already set go straight to SaveSite. Most
 * controller and bulk updates send the current UTC time, the caller's principal name and audit
 * action and type names with their data. Bulk and area updates then queue pending configuration
 * blocks for download to the controller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Data;
using System.Data.SqlClient;
using Solrovia.ApplicationServer.Common;
using Solrovia.Server;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.DataAccess
{
    public partial class AlveVikDataAccess : DataAccessBaseMain, IAlveVikDataAccess
    {
        public long SaveSiteWithLogicalMapping(LogicalSite logicalSite, bool disableSavePendingConfigBlock)
        {
            // Saves with the logical-mapping flag set and leaves transaction handling to SaveSite.
            return SaveSite(logicalSite, false, true, disableSavePendingConfigBlock); // save with logical mapping
        }

        public long SaveTemplatedSite(SiteManagerCommon.SolroviaSiteTemplate importedTemplate, SiteManagerCommon.SolroviaSiteTemplateConfiguration templateConfiguration)
        {
            // When a transaction is already set, this call is nested inside another save and joins
            // it instead of opening its own.
            if (Transaction == null) // because this is a 'root' caller
            {
                long retVal = -1;
                using (SqlConnection con = new SqlConnection(ConnectionString))
                {
                    con.Open();

                    try
                    {
                        // The new transaction is assigned to both the local and the shared
                        // Transaction property, so calls made during SaveSite see a non-null
                        // Transaction and take their nested branch.
                        using (SqlTransaction tran = Transaction = con.BeginTransaction())
                        {
                            try
                            {
                                // Pending config blocks are disabled exactly when the template's
                                // logical site does not enable them.
                                retVal = SaveSite(importedTemplate.LogicalSiteTemplate, true, false, !importedTemplate.LogicalSiteTemplate.EnableSavePendingConfigBlock, templateConfiguration);
                                Transaction.Commit();
                                return retVal;
                            }
                            catch (Exception)
                            {
                                // Any failure rolls back all work done under this transaction and
                                // rethrows the original exception.
                                Transaction.Rollback();
                                throw;
                            }
                        }
                    }
                    finally
                    {
                        // Runs even after a rollback or commit, so a later root call on this
                        // instance opens a fresh transaction rather than reusing a finished one.
                        Transaction = null;
                    }
                }
            }
            else
            {
                // Nested saves always pass false for disabling pending config blocks, whatever the
                // template's own setting.
                return SaveSite(importedTemplate.LogicalSiteTemplate, true, false, false, templateConfiguration);
            }
        }

        public void SetPortGroupId(long siteId, int portLogicalId, int portGroupLogicalId)
        {
            ExecuteSpParamsVoid("SetPortGroupId", siteId, portLogicalId, portGroupLogicalId);
        }

        public DataTable GetPortGroupIds(long siteId)
        {
            DataSet ds = ExecuteSpParamsDataSet("GetPortGroupIds", siteId);
            return ds.Tables[0];
        }

        public long SaveLogicalSite(LogicalSite site)
        {
            // Same root-versus-nested pattern as SaveTemplatedSite: only a call with no
            // transaction set opens, commits and clears one.
            if (Transaction == null) // because this is a 'root' caller
            {
                long retVal = -1;
                using (SqlConnection con = new SqlConnection(ConnectionString))
                {
                    con.Open();

                    try
                    {
                        Transaction = con.BeginTransaction();
                        // The last argument disables pending config blocks when the site does not
                        // enable them, e.g. EnableSavePendingConfigBlock false gives true here.
                        retVal = SaveSite(site, true, false, !site.EnableSavePendingConfigBlock);
                        Transaction.Commit();
                        return retVal;
                    }
                    catch (Exception)
                    {
                        Transaction.Rollback();
                        throw;
                    }
                    finally
                    {
                        // Cleared after both commit and rollback so the instance does not keep a
                        // completed transaction.
                        Transaction = null;
                    }
                }
            }
            else
            {
                // Inside an outer transaction, pending config blocks are never disabled here.
                return SaveSite(site, true, false, false);
            }
        }

        public DataTable GetSiteExistingStatus(long siteId)
        {
            DataSet ds = ExecuteSpParamsDataSet("dbo.GetSiteExistingStatus", siteId);
            return ds.Tables[0];
        }

        public DataTable GetAlveVikInOneArea(long areaId)
        {
            DataSet ds = ExecuteSpParamsDataSet("dbo.GetAlveVikInOneArea", areaId);
            return ds.Tables[0];
        }

        public string IdentifyRtuType(long id)
        {
            DataSet ds = ExecuteSpParamsDataSet("dbo.IdentifyRtuType", id);
            // Returns the first column of the first row as text, or an empty string when the
            // procedure returns no table or no rows.
            return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0].ToString() : string.Empty;
        }

        public void SetCommonPropertiesValue(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.AlveVik syncObj)
        {
            // The helper takes an object by ref, so the argument is first copied into an object
            // local. If the helper assigns a different object to its ref parameter, that change
            // stays in objT and does not reach syncObj.
            object objT = syncObj;
            setCommonPropertiesValue(ref objT);
        }

        public int GetNextLogicalIdForAlveVik(long siteId, string objType)
        {
            return ExecuteSpParamsT<int>("dbo.GetNextLogicalIdForAlveVik", siteId, objType);
        }

        public DataTable GetControllerSecurityInfo(long controllerId)
        {
            DataSet ds = ExecuteSpParamsDataSet("dbo.GetControllerSecurityInfo", controllerId);
            return ds.Tables[0];
        }

        public int GetPropertyId(string propertyName)
        {
            // Zero is the "not found" result, used by UpdateSystemPassword to decide whether to
            // queue a config block.
            int propertyId = 0;

            DataSet ds = ExecuteSpParamsDataSet("dbo.GetIdOfProperty", propertyName);

            if (ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0)
                propertyId = ds.Tables[0].Rows[0].Field<int>("Id");

            return propertyId;
        }

        public void UpdateControllerConnections(long controllerId, ControllerConnectionCollection connections)
        {
            // The connections are sent as one XML string together with the audit time, user,
            // action and object type.
            ExecuteSpParamsDataSet("dbo.UpdateControllerConnectionsXml",
                controllerId,
                connections.ToXml(),
                DateTime.UtcNow,
                Thread.CurrentPrincipal.Identity.Name,
                Enum.GetName(typeof(AuditActionType), AuditActionType.Change),
                Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Controller));
        }

        public void UpdateSystemPassword(long controllerId, string encryptedPassword)
        {
            // The password is stored already encrypted; this method only passes the given string
            // through.
            ExecuteSpParamsDataSet("dbo.UpdateSystemPassword",
                controllerId,
                encryptedPassword,
                DateTime.UtcNow,
                Thread.CurrentPrincipal.Identity.Name,
                Enum.GetName(typeof(AuditActionType), AuditActionType.Change),
                Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Controller));

            // The property id is looked up by name after the database update so the same value can
            // be queued as a pending config block for this controller.
            int propertyId = GetPropertyId("EncryptedPassword");
            if (propertyId != 0)
                savePendingConfigBlocks(new List<int>(new[] { propertyId }), new List<long>(new[] { controllerId }),
                    OpenAlveVikType.CommunicationPort, encryptedPassword);
            else
                log.Warn("Failed to obtain EncryptionPassword property id");
        }

        public void UpdateSerialNumber(long controllerId, string serialNumber)
        {
            ExecuteSpParamsDataSet("dbo.UpdateSerialNumber", controllerId,
                serialNumber,
                DateTime.UtcNow,
                Thread.CurrentPrincipal.Identity.Name,
                Enum.GetName(typeof(AuditActionType), AuditActionType.Change),
                Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Controller));
        }

        public void UpdateHighLevelInterfaceParameter(long controllerId,
            HliCommandType commandTypeSupported, bool enableCondensedAlarmFormat, bool useRijndaelEncryption,
            bool includeCRAndLFToAlarmMsg, string communityName, int filterSetting)
        {
            // Enum values are sent as their names through ToString, and the remaining flags and
            // settings are passed in the order the procedure expects, before the four audit
            // values.
            ExecuteSpParamsDataSet("dbo.UpdateHighLevelInterfaceParameter",
                controllerId,
                commandTypeSupported.ToString(),
                enableCondensedAlarmFormat,
                useRijndaelEncryption,
                includeCRAndLFToAlarmMsg,
                communityName,
                filterSetting,
                DateTime.UtcNow,
                Thread.CurrentPrincipal.Identity.Name,
                Enum.GetName(typeof(AuditActionType), AuditActionType.Change),
                Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Controller));
        }

        public void UpdatePeerParameter(long controllerId, long localPortId, int filterSetting, string ipAddress, bool isMaster, bool sendToAllPort)
        {
            ExecuteSpParamsDataSet("dbo.UpdatePeerParameter",
               controllerId,
               localPortId,
               filterSetting,
               ipAddress,
               isMaster,
               sendToAllPort,
               DateTime.UtcNow,
               Thread.CurrentPrincipal.Identity.Name,
               Enum.GetName(typeof(AuditActionType), AuditActionType.Change),
               Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Controller));
        }

        public void UpdateTftpDownloadParameter(long controllerId, string ipAddress, int portNumber,
            long localPortId, UpdateTimeType timeType, ushort time, ushort fileSize, string fileName, string fileExtension, int filterSetting)
        {
            // Like the other controller updates, data parameters come first and the UTC time, user
            // name, action and type names last.
            ExecuteSpParamsDataSet("dbo.UpdateTftpDownloadParameter",
               controllerId,
               ipAddress,
               portNumber,
               localPortId,
               timeType.ToString(),
               time,
               fileSize,
               fileName,
               fileExtension,
               filterSetting,
               DateTime.UtcNow,
               Thread.CurrentPrincipal.Identity.Name,
               Enum.GetName(typeof(AuditActionType), AuditActionType.Change),
               Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Controller));
        }

        public DataSet GetMessageFilterReferenceData()
        {
            return ExecuteScriptDataSet("dbo.GetMessageFilterReferenceData", 30);
        }

        public DataTable GetThirdPartyMessageFilter(long controllerId)
        {
           DataSet ds = ExecuteSpParamsDataSet("dbo.GetThirdPartyMessageFilter", controllerId);
           return ds.Tables[0];
        }

        public void UpdateThirdPartyMessageFilter(long controllerId,
            string messageTypeIds,
            string thirdPartyReportAccountNo,
            bool reportTrueAreaNo,
            bool supervisoryCommand,
            ThirdPartyReportingProtocol thirdPartyReportingProtocol,
            bool enablingTransender,
            bool enablingEnhancedTransender
            )
        {
            ExecuteSpParamsDataSet("dbo.UpdateThirdPartyMessageFilter",
                controllerId,
                messageTypeIds,
                thirdPartyReportAccountNo,
                reportTrueAreaNo,
                supervisoryCommand,
                thirdPartyReportingProtocol.ToString(),
                enablingTransender,
                enablingEnhancedTransender,
                DateTime.UtcNow,
                Thread.CurrentPrincipal.Identity.Name,
                Enum.GetName(typeof(AuditActionType), AuditActionType.Change),
                Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Controller));
        }

        public void RemoveDependentInputsOutputs(long id)
        {
            // Recorded in the audit as a Delete on a Controller, unlike the other updates here,
            // which use Change.
            ExecuteSpParamsVoid(@"dbo.RemoveDependantInputsOutputs", id,
                DateTime.UtcNow,
                Thread.CurrentPrincipal.Identity.Name,
                Enum.GetName(typeof(AuditActionType), AuditActionType.Delete),
                Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Controller));
        }

        public DataTable GetInputOutputEnabledDevicesOfOneSite(long siteId, Solrovia.Messaging.OpenAlveVikType objType)
        {
            string spName = string.Empty;
            // Picks the procedure from the object type. RemoteDoorController and RemoteDoorBoard
            // each have their own procedure, and All uses the all-objects procedure for the given
            // site.
            switch (objType)
            {
                case OpenAlveVikType.RemoteDoorController:
                    spName = @"dbo.GetInputOutputEnabledKeypadsOfOneSite";
                    break;
                case OpenAlveVikType.RemoteDoorBoard:
                    spName = @"dbo.GetInputOutputEnabledDoorControllersOfOneSite";
                    break;
                case OpenAlveVikType.All:
                    spName = @"dbo.GetInputOutputEnabledObjectsOfOneSite";
                    break;
                default:
                    // Any other type falls back to the all-objects procedure with the site id
                    // replaced by -1, so the caller's siteId is ignored.
                    siteId = -1;
                    spName = @"dbo.GetInputOutputEnabledObjectsOfOneSite";
                    break;
            }

            return ExecuteSpParamsDataSet(spName, siteId).Tables[0];
        }

        public DataTable GetAllAlveViks()
        {
            return ExecuteScriptDataSet("dbo.GetAllAlveViks", 30).Tables[0];
        }

        public DataTable GetCountAlveViksOfOneSite(long siteId)
        {
            return ExecuteSpParamsDataSet("dbo.GetCountAlveViksOfOneSite", siteId).Tables[0];
        }

        public DataTable GetSiteAlveViks(int siteNumber)
        {
            return ExecuteSpParamsDataSet("dbo.GetSiteAlveViks", siteNumber).Tables[0];
        }

        public DataTable GetAlveVikNames()
        {
            return ExecuteScriptDataSet("dbo.GetAlveVikNames", 30).Tables[0];
        }

        public DataRow GetAlveVik(long id)
        {
            DataRow row = null;
            DataTable dt = ExecuteSpParamsDataSet("dbo.GetAlveVik", id).Tables[0];
            // Returns null rather than throwing when no object has that id; only the first row is
            // returned.
            if (dt != null && dt.Rows.Count > 0)
            {
                row = dt.Rows[0];
            }
            return row;
        }

        public DataTable GetAlveVikProperties(ICollection<int> alveVikPropertyIds, ICollection<long> alveVikIds)
        {
            // Both collections must be non-null and non-empty, otherwise the method returns null
            // without calling the database.
            if (alveVikPropertyIds != null && alveVikIds != null && alveVikPropertyIds.Count > 0 && alveVikIds.Count > 0)
            {
                // Ids are joined with invariant culture into comma-separated text, e.g. property
                // ids {3, 17} become "3,17", so the procedure receives plain digits regardless of
                // server locale.
                string propertyIds = string.Join(",", Array.ConvertAll(alveVikPropertyIds.ToArray(), s => s.ToString(CultureInfo.InvariantCulture)));
                string objectIds = string.Join(",", Array.ConvertAll(alveVikIds.ToArray(), s => s.ToString(CultureInfo.InvariantCulture)));

                // Uses an explicit 90-second timeout because the query may cover many objects and
                // properties.
                DataSet ds = ExecuteSpParamsDataSetWithTimeout("dbo.GetAlveVikProperties", 90, propertyIds, objectIds);

                if (ds.Tables.Count > 0)
                    return ds.Tables[0];
            }

            return null;
        }

        public DataSet GetCommunicationHardwareDetail(NodeType type, ushort systemId, uint logicalId)
        {
            DataSet ds;
            // Digital receivers send a type string worked out from the system and logical ids;
            // every other node type sends its enum name.
            if (type == NodeType.DigitalReceiver)
                ds = ExecuteSpParamsDataSet("dbo.GetCommunicationHardwareDetail", getDigitalReceiverType(systemId, logicalId), systemId, logicalId);
            else
                ds = ExecuteSpParamsDataSet("dbo.GetCommunicationHardwareDetail", type.ToString(), systemId, logicalId);

            // The procedure is expected to return at least two tables. They are renamed so callers
            // can find them by name instead of by position.
            ds.Tables[0].TableName = "ProtocolService";
            ds.Tables[1].TableName = "SiteGroupRanges";
            return ds;
        }

        public bool TestDatabaseConnection()
        {
            bool connectionState = false;
            // Open throws when the server cannot be reached, so a failed connection surfaces as an
            // exception, not as a false result. The connection is closed again when the using
            // block ends.
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                if (connection.State == ConnectionState.Open)
                    connectionState = true;
            }

            return connectionState;
        }

        public void BulkUpdateAlveVikProperty(int alveVikPropertyId, ICollection<long> alveVikIds,
            OpenAlveVikType objectType, string value)
        {
            // Wraps the single property id in a list and uses the collection overload.
            BulkUpdateAlveVikProperty(new List<int> { alveVikPropertyId }, alveVikIds, objectType, value);
        }

        public void BulkUpdateAlveVikProperty(ICollection<int> alveVikPropertyIds, ICollection<long> alveVikIds,
            OpenAlveVikType objectType, string value)
        {
            // Nothing is written or queued when either collection is null or empty.
            if (alveVikPropertyIds != null && alveVikIds != null && alveVikPropertyIds.Count > 0 && alveVikIds.Count > 0)
            {
                string propertyIds = string.Join(",", Array.ConvertAll(alveVikPropertyIds.ToArray(), s => s.ToString(CultureInfo.InvariantCulture)));
                string objectIds = string.Join(",", Array.ConvertAll(alveVikIds.ToArray(), s => s.ToString(CultureInfo.InvariantCulture)));

                string spName = "dbo.BulkUpdateAlveVikProperty";
                // A value starting with the marker "@multiple values" is sent to a different
                // procedure with the marker removed, e.g. "@multiple valuesX" becomes "X". Any
                // other value goes unchanged to the standard procedure.
                if (value.StartsWith("@multiple values"))
                {
                    value = value.Substring("@multiple values".Length);
                    spName = "dbo.BulkUpdateAlveVikPropertyMultipleValues";
                }

                // The audit user, action, type and time come before the ids and value here, the
                // reverse of the single-controller updates. The 300-second timeout allows for
                // large bulk sets.
                ExecuteSpParamsVoidWithTimeout(spName, 300,
                    Thread.CurrentPrincipal.Identity.Name,
                    Enum.GetName(typeof(AuditActionType), AuditActionType.Change),
                    Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Controller),
                    DateTime.UtcNow,
                    propertyIds, objectIds, value);

                // The queued config blocks get the value after the marker has been stripped, so
                // they match what was written to the database.
                savePendingConfigBlocks(alveVikPropertyIds, alveVikIds, objectType, value);
            }
        }

        public void BulkUpdateAlveVikAreaAdd(ICollection<long> objIds, int newValue, OpenAlveVikType objType, LogicalSite site)
        {
            // Maps the logical area number to the area's database id. Single throws when no area,
            // or more than one area, in the site has that logical id.
            long realAreaId = site.SolroviaAreas.Values.Where(a => a.LogicalId == newValue).Single().Id;
            string objectIds = string.Join(",", Array.ConvertAll(objIds.ToArray(), s => s.ToString(CultureInfo.InvariantCulture)));
            
            ExecuteSpParamsVoid("dbo.BulkUpdateAlveVikPropertyAreaAdd",
                    Thread.CurrentPrincipal.Identity.Name,
                    Enum.GetName(typeof(AuditActionType), AuditActionType.Change),
                    Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Controller),
                    DateTime.UtcNow,
                    objectIds, realAreaId);

            // Gets the configuration record names affected by an Areas change for this object
            // type, which depend on the site controller's alarm panel operating mode.
            ICollection<string> recs = RtuConfigurationBlockHelper.GetRecordList(objType, "Areas", site.SolroviaController.AlarmPanelOperatingMode);
            var dac = new ConfigurationDataAccess();
            
            // Records are queued only when the site enables pending config blocks. With automatic
            // download approval they are inserted as already approved, otherwise as plain pending
            // blocks for the controller.
            if (site.EnableSavePendingConfigBlock)
            {
                if (site.EnableAutomaticDownloadApproval)
                {
                    dac.InsertPendingConfigBlocksWithApproval(site.SiteNumber, site.SolroviaController.LogicalId, recs);
                }
                else
                {
                    dac.InsertPendingConfigBlocks(site.SiteNumber, site.SolroviaController.LogicalId, recs);
                }
            }
        }

        public void BulkUpdateAlveVikAreaUpdate(ICollection<long> objIds, ICollection<int> propIdsToUpdate, int newValue, OpenAlveVikType objType, LogicalSite site)
        {
            // Same lookup as in the add case: throws unless exactly one area has logical id
            // newValue.
            long realAreaId = site.SolroviaAreas.Values.Where(a => a.LogicalId == newValue).Single().Id;
            string objectIds = string.Join(",", Array.ConvertAll(objIds.ToArray(), s => s.ToString(CultureInfo.InvariantCulture)));
            // The property ids limit which area properties the procedure changes. Both id lists
            // are joined with invariant culture.
            string propIds = string.Join(",", Array.ConvertAll(propIdsToUpdate.ToArray(), s => s.ToString(CultureInfo.InvariantCulture)));
            ExecuteSpParamsVoid("dbo.BulkUpdateAlveVikPropertyAreaUpdate",
                    Thread.CurrentPrincipal.Identity.Name,
                    Enum.GetName(typeof(AuditActionType), AuditActionType.Change),
                    Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Controller),
                    DateTime.UtcNow,
                    objectIds, propIds, realAreaId);

            // Queues the same Areas records as the add and delete cases, under the same site
            // flags.
            ICollection<string> recs = RtuConfigurationBlockHelper.GetRecordList(objType, "Areas", site.SolroviaController.AlarmPanelOperatingMode);
            var dac = new ConfigurationDataAccess();
            
            if (site.EnableSavePendingConfigBlock)
            {
                if (site.EnableAutomaticDownloadApproval)
                {
                    dac.InsertPendingConfigBlocksWithApproval(site.SiteNumber, site.SolroviaController.LogicalId, recs);
                }
                else
                {
                    dac.InsertPendingConfigBlocks(site.SiteNumber, site.SolroviaController.LogicalId, recs);
                }
            }
        }

        /// <summary>
        /// No area lookup is needed here: the procedure gets only the object and property ids to
        /// clear.
        /// </summary>
        public void BulkUpdateAlveVikAreaDelete(ICollection<long> objIds, ICollection<int> propIds, OpenAlveVikType objType, LogicalSite site)
        {
            string objectIds = string.Join(",", Array.ConvertAll(objIds.ToArray(), s => s.ToString(CultureInfo.InvariantCulture)));
            string propertyIds = string.Join(",", Array.ConvertAll(propIds.ToArray(), s => s.ToString(CultureInfo.InvariantCulture)));

            ExecuteSpParamsVoid("dbo.BulkUpdateAlveVikPropertyAreaDelete",
                    Thread.CurrentPrincipal.Identity.Name,
                    Enum.GetName(typeof(AuditActionType), AuditActionType.Change),
                    Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Controller),
                    DateTime.UtcNow,
                    objectIds, propertyIds);

            // The database delete runs before the records are queued. If the site disables pending
            // config blocks, only the database changes.
            ICollection<string> recs = RtuConfigurationBlockHelper.GetRecordList(
                objType, "Areas", site.SolroviaController.AlarmPanelOperatingMode);
            var dac = new ConfigurationDataAccess();

            
            if (site.EnableSavePendingConfigBlock)
            {
                if (site.EnableAutomaticDownloadApproval)
                {
                    dac.InsertPendingConfigBlocksWithApproval(site.SiteNumber, site.SolroviaController.LogicalId, recs);
                }
                else
                {
                    dac.InsertPendingConfigBlocks(site.SiteNumber, site.SolroviaController.LogicalId, recs);
                }
            }
        }

        public DataTable GetBulkUpdateSiteCollectionNodes(string alveVikPropertyName, OpenAlveVikType objectType)
        {
            // Uses an empty property path, no hardware-type filter and site id 0.
            return GetBulkUpdateSiteCollectionNodes(alveVikPropertyName, objectType, string.Empty);
        }

        public DataTable GetBulkUpdateSiteCollectionNodes(string alveVikPropertyName, OpenAlveVikType objectType, 
            string propertyPath, string hardwareTypes = null, long siteId = 0)
        {
            // An empty or null property name returns null without querying the database.
            if (!string.IsNullOrEmpty(alveVikPropertyName))
            {
                return ExecuteSpParamsDataSet("dbo.GetBulkUpdateSiteCollectionNodes", 
                    alveVikPropertyName, 
                    objectType.ToString(), 
                    propertyPath ?? string.Empty, 
                    string.IsNullOrEmpty(hardwareTypes)? null :hardwareTypes,
                    siteId).Tables[0];
            }

            return null;
        }

        public DataTable GetBulkUpdateSiteCollectionNodesArea(string alveVikPropertyName, OpenAlveVikType objectType, long siteId)
        {
            // Unlike the general overload, the property name is not checked before the call.
            return ExecuteSpParamsDataSet("dbo.GetBulkUpdateSiteCollectionNodesArea",
                    alveVikPropertyName,
                    objectType.ToString(),
                    siteId).Tables[0];
        }

        public DataTable GetAlveViksUseTimeSchedule(OpenAlveVikType objectType, long objectId)
        {
            // Time schedules are looked up with the general system-object usage query, passing the
            // caller's type and id through unchanged.
            return GetAlveViksThatUseSystemObject(objectType, objectId);
        }
    }
}
