#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.ApplicationBlocks.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core;
using Solrovia.Core.Attributes;
using Solrovia.Diagnostics;
using Solrovia.Messaging;
using Solrovia.Server;
using Solrovia.Utilities;

#endregion

namespace Solrovia.ApplicationServer.DataAccess
{
    public partial class AlveVikDataAccess : DataAccessBaseMain, IAlveVikDataAccess
    {

        /// <summary>
        ///  This method saves a collection of OpenMacro objects into database.
        /// </summary>
        /// <param name="list">A list of OpenMacro objects</param>
        /// <param name="siteId">The Solrovia Site Id </param>
        /// <param name="timerDetails">List of timer for a site</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "timerDetails")]
        public void SaveOpenMacroCollection(IList<OpenMacro> list, long siteId, IList<SolroviaSiteTemplateTimerConfiguration> timerDetails)
        {
            DataTable uploadErrorsTable = createUploadErrorsTable();
            Collection<object> unsavedAlveVikList = new Collection<object>();
            AlveVikDataController alveVikDataController = new AlveVikDataController(this);
            var existingOpenMacroIds = new List<long>();
            var foundIds = new List<long>();

            //Get all OpenMacro Ids of the site
            var dt = GetOpenMacrosOfOneSite(siteId);

            if (dt.Rows.Count > 0)
                existingOpenMacroIds.AddRange(dt.AsEnumerable().Select(r => r.Field<long>("Id")).ToList());

            foreach (var macro in list)
            {
                // Macros that are not translated objects are skipped entirely, so their Ids never
                // reach foundIds and the site may be unlinked from them below.
                if (!macro.IsTranslatedObject) continue;
                macro.SiteId = siteId;
                macro.Controller = alveVikDataController;
                macro.SiteIds.Add(siteId);

                // An invalid macro is recorded as an upload error and kept in the unsaved list
                // instead of being saved.
                if (macro.ValidateData() == false)
                {
                    logValidationError(uploadErrorsTable, unsavedAlveVikList, macro);
                    continue;
                }

                var isMacroExists = false;

                //Find Open Macros in the DB using conditionsString and actionsString
                var macroIds = FindMacros(macro.ConditionsString, macro.ActionsString);

                // Ids found here are kept even if the site already holds them, so later only site
                // macros matched by no uploaded macro are unlinked.
                foundIds.AddRange(macroIds);   //To delete remaining existing macros which are not found in DB for the site

                //Check whether the found Ids exists in the site (Prevents multiple import)
                foreach (var id in macroIds)
                {
                    if (existingOpenMacroIds.Contains(id))
                        isMacroExists = true;
                }

                // A macro already linked to this site is neither saved again nor linked twice,
                // which keeps a repeated import from adding duplicates.
                if (isMacroExists) continue;

                // When other sites already share an identical macro, only the first matching Id is
                // reused and this site is added to it; no new row is created.
                if (macroIds.Count > 0)
                {
                    //Load the existing OpenMacro using Id
                    var m = CreateAlveVik(macroIds[0]) as OpenMacro;

                    // If the loaded object is not an OpenMacro, nothing is linked and no error is
                    // logged for this macro.
                    if (m != null)
                    {
                        m.SiteIds.Add(siteId);
                        SaveAlveVik(m);
                    }

                }
                else
                {
                    // A new macro gets its logical Id before the save so the stored row carries
                    // it; the returned Id is then written back onto the object.
                    macro.LogicalId = GetNextLogicalIdForAlveVik(0, macro.AlveVikType.ToString());
                    macro.Id = SaveAlveVik(macro);
                }
            }

            //Find all the remaining OpenMacro Ids which are not already found in DB and remove the site from the OpenMacro
            var openMacrosNotInDb = existingOpenMacroIds
                    .Where(p => foundIds.All(p2 => p2 != p));

            // Unlinking runs only after every uploaded macro is matched, because foundIds must be
            // complete first.
            foreach (var id in openMacrosNotInDb)
            {
                RemoveSiteFromOpenMacros(siteId, id);
            }

            updateUploadErrors(uploadErrorsTable, list);

            // A copy is merged so the local table is not shared with UploadErrors.
            UploadErrors.Merge(uploadErrorsTable.Copy());

            // Unsaved objects add to any left from earlier saves rather than replacing them.
            if (UnsavedAlveViks == null)
                UnsavedAlveViks = new Collection<object>(unsavedAlveVikList);
            else
            {
                foreach (var alveVik in unsavedAlveVikList)
                    UnsavedAlveViks.Add(alveVik);
            }
        }

        /// <summary>
        /// This method  Find OpenMacros using Conditions and Actions in the DB.
        /// </summary>
        /// <param name="conditionsXml">Conditions XML</param>
        /// <param name="actionsXml">Actions XML</param>
        /// <returns>Found openMacro Ids list</returns>
        public List<long> FindMacros(string conditionsXml, string actionsXml)
        {
            var ids = new List<long>();
            DataTable dt = ExecuteSpParamsDataSet("dbo.FindMacros", conditionsXml, actionsXml).Tables[0];

            //Get all the found openMacro ids
            if (dt.Rows.Count > 0)
                ids.AddRange(dt.AsEnumerable().Select(r => r.Field<long>("Id")).ToList());

            return ids;
        }

        /// <summary>
        /// An empty result is read as a Vega CCTV device rather than an error.
        /// </summary>
        private string getDigitalReceiverType(ushort systemId, uint logicalId)
        {
            DataSet ds = ExecuteSpParamsDataSet("dbo.GetDigitalReceiverType", systemId, logicalId);

            // If Digital Receiver not exists in the device, assumes it is a Vega CCTV device.
            return ds.Tables[0].Rows.Count > 0
                       ? ds.Tables[0].Rows[0][0].ToString()
                       : NodeType.VegaCCTV.ToString();
        }

        /// <summary>
        /// Zeroing the keys and version makes the object be treated as not yet stored.
        /// </summary>
        private void MarkedAsNewAlveVik(SiteManagerCommon.AlveViks.AlveVik solroviaObj)
        {
            solroviaObj.Id = 0;
            solroviaObj.SiteId = 0;
            solroviaObj.ParentId = 0;
            solroviaObj.Version = 0;
        }
    }
}
