using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Messaging;
using Solrovia.Server;

namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>
    /// Queues pending configuration blocks: the records (".DAT" names for legacy controllers,
    /// node paths such as "/Nodes/Door/3" or "Delete:/Users/7" for 8003 controllers) a
    /// controller must be sent after a change, each for one site number and controller number.
    /// </summary>
    /// <remarks>
    /// Written for the build: the class was not in the repository. It works through four stored
    /// procedures of the configuration database, whose scripts are not in the repository either:
    /// dbo.InsertPendingConfigBlock (siteNumber, controllerNumber, block, approved, user, utcTime),
    /// dbo.RemovePendingConfigBlock (siteNumber, controllerNumber, block, availableDownload),
    /// dbo.BulkSavePendingConfigBlocks (propertyIds, objectIds, objectType, value, user, utcTime)
    /// and dbo.GetModemTypes (rows Id, TypeId, ModemType). Which records a change needs comes
    /// from RtuConfigurationBlockHelper (040). Sites that have pending-block saving turned off
    /// get nothing queued; sites with automatic download approval get the blocks approved.
    /// </remarks>
    public class ConfigurationDataAccess : DataAccessBaseMain
    {
        private const string DeletePrefix = "Delete:";

        /// <summary>
        /// Uses the "Config" connection string of the application configuration.
        /// </summary>
        public ConfigurationDataAccess()
            : base(ConfigurationManager.ConnectionStrings["Config"].ConnectionString)
        {
        }

        /// <summary>
        /// Runs every command in the caller's transaction, so queued blocks commit with the change.
        /// </summary>
        public ConfigurationDataAccess(SqlTransaction transaction)
            : base(transaction)
        {
        }

        private static string currentUser
        {
            get
            {
                var principal = Thread.CurrentPrincipal;
                return principal != null && principal.Identity != null ? principal.Identity.Name ?? string.Empty : string.Empty;
            }
        }

        /// <summary>
        /// Queues the blocks waiting for an operator's approval. Duplicates in the list are queued once.
        /// </summary>
        public void InsertPendingConfigBlocks(long siteNumber, long controllerNumber, ICollection<string> blocks)
        {
            insertBlocks(siteNumber, controllerNumber, blocks, false);
        }

        /// <summary>
        /// Queues the blocks already approved, so they are downloaded without an operator's approval.
        /// </summary>
        public void InsertPendingConfigBlocksWithApproval(long siteNumber, long controllerNumber, ICollection<string> blocks)
        {
            insertBlocks(siteNumber, controllerNumber, blocks, true);
        }

        /// <summary>
        /// Removes earlier requests for the same blocks, with or without the "Delete:" prefix, so
        /// only the latest request is downloaded. availableDownload false tells the database that
        /// no fresh download of these blocks follows (the object is being removed).
        /// </summary>
        public void RemovePreviousPendingRequests(long siteNumber, long controllerNumber, ICollection<string> blocks, bool availableDownload)
        {
            if (blocks == null) return;
            foreach (var block in blocks.Select(stripDeletePrefix).Distinct(StringComparer.Ordinal))
            {
                ExecuteSpParamsVoid("dbo.RemovePendingConfigBlock", siteNumber, controllerNumber, block, availableDownload);
                ExecuteSpParamsVoid("dbo.RemovePendingConfigBlock", siteNumber, controllerNumber, DeletePrefix + block, availableDownload);
            }
        }

        /// <summary>
        /// Queues, for every controller of the object's site, the records that hold the object
        /// (used before a legacy object is deleted or moved in the hierarchy).
        /// </summary>
        public void SaveHierarchyPendingConfigBlocks(AlveVik alveVik)
        {
            if (alveVik == null) return;
            forEachController(createObjectAccess(), alveVik.SiteId,
                (controller, mode) => RtuConfigurationBlockHelper.GetRecordList(alveVik, mode));
        }

        /// <summary>
        /// Queues, for every controller of the site, the records that hold objects of this type
        /// (used before all objects of a type are deleted from a site).
        /// </summary>
        public void SaveHierarchyPendingConfigBlocks(long siteId, OpenAlveVikType objectType)
        {
            forEachController(createObjectAccess(), siteId,
                (controller, mode) => RtuConfigurationBlockHelper.GetRecordList(objectType, string.Empty, mode));
        }

        /// <summary>
        /// Queues an 8003 (generic) object's node path, "/Nodes/{type}/{logicalId}", and the
        /// schedules, calendars and card profiles it newly refers to, for the first controller
        /// of its site. With no original every referenced object is queued.
        /// </summary>
        public void SaveGenericPendingConfiguration(AlveVikDataAccess dataAccess, AlveVikGeneric original, AlveVikGeneric modified)
        {
            if (dataAccess == null) throw new ArgumentNullException("dataAccess");
            if (modified == null) return;

            var blocks = new List<string> { nodePath(modified) };
            blocks.AddRange(RtuConfigurationBlockHelper.GetModifiedDependentList(original, modified).Where(b => !string.IsNullOrEmpty(b)));
            queueForFirstController(dataAccess, modified.SiteId, blocks);
        }

        /// <summary>
        /// Queues "Delete:/Nodes/{type}/{logicalId}" for a generic object being deleted. A
        /// non-generic object arrives here as null and queues nothing.
        /// </summary>
        public void SaveGenericPendingConfigurationForDeletion(AlveVikDataAccess dataAccess, AlveVikGeneric deleted)
        {
            if (dataAccess == null) throw new ArgumentNullException("dataAccess");
            if (deleted == null) return;

            queueForFirstController(dataAccess, deleted.SiteId, new List<string> { DeletePrefix + nodePath(deleted) });
        }

        /// <summary>
        /// Queues, for every controller of the site, the records whose attributed properties differ
        /// between the original and the modified object (all of them when original is null).
        /// </summary>
        public void SaveModifiedPendingConfigBlocks(AlveVikDataAccess dataAccess, AlveVik original, AlveVik modified)
        {
            if (dataAccess == null) throw new ArgumentNullException("dataAccess");
            if (modified == null) return;

            forEachController(dataAccess, modified.SiteId,
                (controller, mode) => RtuConfigurationBlockHelper.GetModifiedRecordList(original, modified, mode));
        }

        /// <summary>
        /// Queues one value for each listed property of each listed object; the database works out
        /// the records (the bulk-update screens change many objects at once).
        /// </summary>
        public void BulkSavingPendingConfigBlocks(ICollection<int> propertyIds, ICollection<long> objectIds, OpenAlveVikType objectType, string value)
        {
            if (propertyIds == null || objectIds == null || propertyIds.Count == 0 || objectIds.Count == 0) return;
            ExecuteSpParamsVoid("dbo.BulkSavePendingConfigBlocks",
                string.Join(",", propertyIds.Select(p => p.ToString(CultureInfo.InvariantCulture))),
                string.Join(",", objectIds.Select(o => o.ToString(CultureInfo.InvariantCulture))),
                objectType.ToString(), value ?? string.Empty, currentUser, DateTime.UtcNow);
        }

        /// <summary>
        /// The modem types: rows with Id, TypeId (the number a modem setting stores) and ModemType
        /// (its name).
        /// </summary>
        public DataTable GetModemString()
        {
            return ExecuteScriptDataSet("dbo.GetModemTypes", 30).Tables[0];
        }

        private void insertBlocks(long siteNumber, long controllerNumber, ICollection<string> blocks, bool approved)
        {
            if (blocks == null) return;
            var user = currentUser;
            var now = DateTime.UtcNow;
            foreach (var block in blocks.Where(b => !string.IsNullOrEmpty(b)).Distinct(StringComparer.Ordinal))
            {
                ExecuteSpParamsVoid("dbo.InsertPendingConfigBlock", siteNumber, controllerNumber, block, approved, user, now);
            }
        }

        private static string stripDeletePrefix(string block)
        {
            return block != null && block.StartsWith(DeletePrefix, StringComparison.Ordinal) ? block.Substring(DeletePrefix.Length) : block;
        }

        private static string nodePath(AlveVik alveVik)
        {
            return string.Format(CultureInfo.InvariantCulture, "/Nodes/{0}/{1}", alveVik.AlveVikType, alveVik.LogicalId);
        }

        /// <summary>
        /// An object reader on the same connection or transaction as this instance.
        /// </summary>
        private AlveVikDataAccess createObjectAccess()
        {
            return Transaction != null ? new AlveVikDataAccess(Transaction, null) : new AlveVikDataAccess(ConnectionString, null);
        }

        private void queueForFirstController(AlveVikDataAccess dataAccess, long siteId, ICollection<string> blocks)
        {
            var site = dataAccess.CreateAlveVik(siteId) as Site;
            if (site == null || !site.EnableSavePendingConfigBlock) return;

            DataTable controllers = dataAccess.GetControllersOfOneSite(siteId);
            if (controllers.Rows.Count == 0) return;

            queue(site, Convert.ToInt64(controllers.Rows[0]["LogicalId"], CultureInfo.InvariantCulture), blocks);
        }

        private void forEachController(AlveVikDataAccess dataAccess, long siteId, Func<Controller, AlarmPanelOperatingMode, ICollection<string>> records)
        {
            var site = dataAccess.CreateAlveVik(siteId) as Site;
            if (site == null || !site.EnableSavePendingConfigBlock) return;

            foreach (DataRow row in dataAccess.GetControllersOfOneSite(siteId).Rows)
            {
                var controller = dataAccess.CreateAlveVik(Convert.ToInt64(row["Id"], CultureInfo.InvariantCulture)) as Controller;
                var mode = controller != null ? controller.AlarmPanelOperatingMode : AlarmPanelOperatingMode.StandardMode;
                queue(site, Convert.ToInt64(row["LogicalId"], CultureInfo.InvariantCulture), records(controller, mode));
            }
        }

        private void queue(Site site, long controllerNumber, ICollection<string> blocks)
        {
            if (blocks == null || blocks.Count == 0) return;
            if (site.EnableAutomaticDownloadApproval)
                InsertPendingConfigBlocksWithApproval(site.SiteNumber, controllerNumber, blocks);
            else
                InsertPendingConfigBlocks(site.SiteNumber, controllerNumber, blocks);
        }
    }
}
