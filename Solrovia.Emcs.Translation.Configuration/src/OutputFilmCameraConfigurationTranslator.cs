/*
 * Copies each output's KeypadTestId to and from an OutputFilmCameraConfiguration block, using the
 * output's LogicalId as the index. ToPelnoZo loads every output of a site through the
 * configuration reader and writes the ids into a new block. ToOpenSolrovia reads the ids from a
 * given block back onto the outputs held in the object cache.
 */
using System;
using System.Collections.Generic;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Exceptions;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class OutputFilmCameraConfigurationTranslator : IConfigurationTranslator<ObjectBase>
    {
         readonly IConfigurationDataReader configurationReader;

        /// <summary>
        /// Constructor
        /// </summary>
        public OutputFilmCameraConfigurationTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        /// <summary>
        /// Convert to open solrovia
        /// </summary>
        /// <param name="configuration">configuration</param>
        /// <param name="objectCache">object cache</param>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            OutputFilmCameraConfiguration binaryBlock = (OutputFilmCameraConfiguration)configuration;
            //Get all outputs
            ICollection<AlveVik> outputs = objectCache.GetAlveVikLookup(OpenAlveVikType.Output).Values;
            //Set the properties to the property page;
            setOutputProperties(outputs, binaryBlock);
        }

        /// <summary>
        /// Convert to Solrovia 1000
        /// </summary>
        /// <param name="configuration">configuration</param>
        /// <returns>object base</returns>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            Site site = configuration as Site;
            if (site == null)
                throw new ArgumentNullException("configuration");
            // ToPelnoZo depends on the reader, so a null reader is reported here before any read;
            // ToOpenSolrovia works without it.
            if (configurationReader == null)
                throw new SolroviaException("configurationReader is null");

            // Each row of this table stands for one output; only its Id column is used below.
            System.Data.DataTable dt = configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Output);
            OutputFilmCameraConfiguration outputFilmCameraConfiguration = getBinaryData(dt);
            List<ObjectBase> list = new List<ObjectBase>();
            list.Add(outputFilmCameraConfiguration);
            return new System.Collections.ObjectModel.ReadOnlyCollection<ObjectBase>(list);
        }

        /// <summary>
        /// Get ucommon binary
        /// </summary>
        /// <param name="listOfOutputs">list of outputs</param>
        /// <returns>Output CommonBinary</returns>
        private OutputFilmCameraConfiguration getBinaryData(System.Data.DataTable listOfOutputs)
        {
            OutputFilmCameraConfiguration binaryBlock = new OutputFilmCameraConfiguration();
            foreach (System.Data.DataRow row in listOfOutputs.Rows)
            {
                // The Id column must hold a boxed long for this unboxing cast to succeed, and the
                // loaded object must be an Output.
                Output output = (Output)this.configurationReader.ReadConfigurationData((long)row["Id"]);
                // Each output writes the position given by its own LogicalId; if two outputs share
                // a LogicalId, the one read last wins.
                binaryBlock.SetOutputVocabularyId(output.LogicalId, output.KeypadTestId);
            }

            return binaryBlock;
        }

        /// <summary>
        /// Set the vocabulary id of each output
        /// </summary>
        /// <param name="outputs">list of outputs</param>
        /// <param name="binaryBlock">OutputFilmCameraConfigurationBase CommonBinary</param>
        private static void setOutputProperties(ICollection<AlveVik> outputs, OutputFilmCameraConfiguration binaryBlock)
        {
            if (outputs != null)
            {
                // The foreach casts every cached object to Output, so the lookup must hold only
                // outputs or this throws InvalidCastException. A null collection skips the loop.
                foreach (Output output in outputs)
                {
                    output.KeypadTestId = binaryBlock.GetOutputVocabularyId(output.LogicalId);
                }
            }
        }

    }
}
