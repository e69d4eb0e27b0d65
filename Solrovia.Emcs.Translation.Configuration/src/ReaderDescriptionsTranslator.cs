using System;
using System.Collections.Generic;
using System.Linq;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using System.Data;
using Solrovia.Messaging;
using Solrovia.Exceptions;
using System.Collections.ObjectModel;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// The ReaderDescriptionsTranslator class converts the ReaderDescriptions class to and 
    /// from a collection of ReaderDescriptions class or its derived classes.
    /// </summary>
    public sealed class ReaderDescriptionsTranslator : IConfigurationTranslator<Zendenex.Configuration.ObjectBase>
    {
        /// <summary>
        /// The configuration reader.
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;
        /// <summary>
        /// Constructor for ReaderDescriptionsTranslator.
        /// </summary>
        public ReaderDescriptionsTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        /// <summary>
        /// Updates short name at Legacy Reader when site is changed.
        /// </summary>
        /// <param name="configuration">New children configurations.</param>
        /// <param name="objectCache">The object cache is used to access other ObjectBase and AlveVik's in the system.  
        /// This way the implementation can for instance find the parent of the AlveVik that the configuration data is set.</param>
        public void ToOpenSolrovia(Zendenex.Configuration.ObjectBase configuration, IObjectCache objectCache)
        {
            ReaderDescriptions updatedDescriptions = (ReaderDescriptions)configuration;

            // Reader numbers run from 1 to 64 inclusive, so the description for reader N is read
            // with the same 1-based number used for the cache lookup.
            for (int readerNumber = 1; 
                 readerNumber <= 64; readerNumber++)
            {
                AlveVik alveVik = objectCache.GetAlveVik(readerNumber, OpenAlveVikType.LegacyReader);
                LegacyReader readerPo = alveVik as LegacyReader;

                // Readers not in the cache, or lacking a door controller, are skipped silently and
                // keep no description; the loop never stops early.
                if (readerPo != null && readerPo.DoorController != null)
                {
                    // Every cached reader with a door controller is overwritten, including readers
                    // whose description in the incoming block was left unset.
                    readerPo.DoorController.ShortName = updatedDescriptions.GetDescription(readerNumber);
                }
            }
        }

        /// <summary>
        /// Builds zendenex old style binary.
        /// </summary>
        public ICollection<Zendenex.Configuration.ObjectBase> ToPelnoZo(
            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.AlveVik configuration)
        {
            Site siteConfigurationRequest = configuration as Site;

            // A null argument and a non-Site object both end up here and raise the same exception.
            if (siteConfigurationRequest == null)
                throw new ArgumentNullException("configuration");

            Zendenex.Configuration.ObjectBase parentConfIDList = getBinaryData(siteConfigurationRequest.SiteNumber);

            List<Zendenex.Configuration.ObjectBase> list = new List<Zendenex.Configuration.ObjectBase>();
            list.Add(parentConfIDList);

            // The result always holds exactly one block covering the whole site, and callers
            // cannot add to it.
            return new ReadOnlyCollection<Zendenex.Configuration.ObjectBase>(list);
        }

        /// <summary>
        /// Gets concrete LegacyReader descriptions that are required for specified site.
        /// </summary>
        /// <param name="siteNumber">Required site.</param>
        /// <returns>ReaderDescription</returns>
        private ReaderDescriptions getBinaryData(long siteNumber)
        {
            // The reader passed to the constructor is not checked there, so a null one only fails
            // when a block is built.
            if (configurationReader == null)
                throw new SolroviaException("configurationReader is null");
            
            ReaderDescriptions descriptions = new ReaderDescriptions();
            DataTable dataTable = configurationReader.GetAlveVikCollectionNodeContentDetail(
                siteNumber, OpenAlveVikType.LegacyReader);

            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row's "Id" must be stored as a long, since unboxing an int or a DBNull here
                // throws InvalidCastException.
                LegacyReader readerPo = configurationReader.ReadConfigurationData((long)dataRow["Id"]) as LegacyReader;

                // Descriptions are keyed by LogicalId, not by row order, so rows may come back in
                // any order; a reader without a door controller leaves its slot untouched.
                if (readerPo != null && readerPo.DoorController != null)
                    descriptions.SetDescription(readerPo.LogicalId, readerPo.DoorController.ShortName);
            }

            return descriptions;
        }
    }
}
