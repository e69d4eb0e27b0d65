/*
 * Translates remote maintenance schedules between a binary RemoteMaintenanceDates block of four
 * numbered slots and RemoteMaintenance objects. Inbound, ToOpenSolrovia walks slots 1 to 4. For
 * each slot that is set, it finds or creates a cached RemoteMaintenance, parents it to the
 * controller resolved from the cache's remote address, and copies the slot's date and repeat flag.
 * Outbound, ToPelnoZo reads the site's stored entries through the configuration reader and packs
 * them into one block, keyed by each entry's LogicalId.
 */
using System;
using System.Data;
using System.Linq;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Messaging;
using Controller = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Controller;
using RemoteMaintenanceDates = Solrovia.Emcs.Translation.Zendenex.Configuration.RemoteMaintenanceDates;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class RemoteMaintenanceTranslator : IConfigurationTranslator<ObjectBase>
    {
        private readonly IConfigurationDataReader configurationReader;

        public RemoteMaintenanceTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            var openController = objectCache.GetAlveVik(
                objectCache.RemoteAddress.ObjectId,
                OpenAlveVikType.Controller) as Controller;

            var remoteMaintenanceDates = (RemoteMaintenanceDates)configuration;
            // A slot whose date equals a DateTime of zero ticks counts as empty and is skipped, so
            // no object is created or updated for it.
            var emptyDateTime = new DateTime(0);
            for (var i = 1; i <= 4; i++)
            {
                if (remoteMaintenanceDates.GetDate(i) != emptyDateTime)
                {
                    // The slot number i is the key for finding an existing object, so slot i
                    // always maps to the same cached RemoteMaintenance once one exists.
                    var remoteMaintenance = objectCache.GetAlveVik(
                                         i,
                                         OpenAlveVikType.RemoteMaintenance) as RemoteMaintenance;

                    if (remoteMaintenance == null)
                    {
                        remoteMaintenance = new RemoteMaintenance();
                        // This query is lazy, so each Contains test below enumerates the cache
                        // lookup again. Names are upper-cased with the current culture on both
                        // sides, so the match ignores case.
                        var existingNamesList = objectCache
                            .GetAlveVikLookup(OpenAlveVikType.RemoteMaintenance)
                            .Values.Select(t => t.ObjectName.ToUpper(System.Globalization.CultureInfo.CurrentCulture));

                        var objectName = string.Empty;
                        var stepValue = 0;
                        // Name candidates start at the slot number and count upward until one is
                        // free. For slot 2, if the formatted name for 2 is taken, the name for 3
                        // is tried, then 4, and so on.
                        do
                        {
                            objectName = string.Format(System.Globalization.CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("RemoteMaintenanceSetting_DefaultName"), i + stepValue);
                            stepValue++;
                        }
                        while (existingNamesList.Contains(objectName.ToUpper(System.Globalization.CultureInfo.CurrentCulture)));

                        remoteMaintenance.ObjectName = objectName;
                        remoteMaintenance.LogicalId = i;
                        // The new object is stored with LogicalId i, so a later run finds it by
                        // slot and reuses it instead of creating another.
                        objectCache.StoreAlveVik(remoteMaintenance);
                    }
                    remoteMaintenance.IsTranslatedObject = true;
                    // Existing and new objects alike are marked as translated and parented to the
                    // controller's LogicalId before the slot's date and repeat flag are copied
                    // onto them.
                    remoteMaintenance.ParentId = (long)openController.LogicalId;
                    translate(remoteMaintenance, remoteMaintenanceDates, i);
                }
            }
        }

        public System.Collections.Generic.ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var site = configuration as Site;
            if (site == null)
                throw new ArgumentNullException("configuration");

            var remoteMaintenance = configurationReader.GetAlveVikCollectionNodeContentDetail(
                site.SiteNumber,
                OpenAlveVikType.RemoteMaintenance);

            var binaryData = this.getBinaryData(remoteMaintenance);
            var list = new System.Collections.Generic.List<ObjectBase>();
            list.Add(binaryData);

            return new System.Collections.ObjectModel.ReadOnlyCollection<ObjectBase>(list);
        }

        /// <summary>
        /// Each row supplies only an Id. The full object is read per row and written into the slot
        /// equal to its LogicalId, with its date converted to UTC and Repeat stored as that slot's
        /// flag.
        /// </summary>
        private RemoteMaintenanceDates getBinaryData(DataTable listOfMaintenance)
        {
            var remoteMaintenanceDates = new RemoteMaintenanceDates();
            foreach (DataRow row in listOfMaintenance.Rows)
            {
                var remoteMaintenance =
                    configurationReader.ReadConfigurationData((long)row["Id"]) as RemoteMaintenance;

                if (remoteMaintenanceDates != null)
                    remoteMaintenanceDates.SetDate(remoteMaintenance.LogicalId, remoteMaintenance.Date.ToUniversalTime(), remoteMaintenance.Repeat);
            }

            return remoteMaintenanceDates;
        }

        /// <summary>
        /// Date is copied from the block as it is, with no time-zone conversion, and GetYearly
        /// supplies Repeat.
        /// </summary>
        private static void translate(RemoteMaintenance remoteMaintenance, RemoteMaintenanceDates binaryBlock, int index)
        {
            remoteMaintenance.Date = binaryBlock.GetDate(index);
            remoteMaintenance.Repeat = binaryBlock.GetYearly(index);
        }
    }
}
