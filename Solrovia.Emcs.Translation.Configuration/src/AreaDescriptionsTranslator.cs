using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Exceptions;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// Converts the AreaDescriptions configuration item from the OpenSolrovia Jade version to SOLROVIA 10.5.x version and vice versa.
    /// </summary>
    public sealed class AreaDescriptionsTranslator : IConfigurationTranslator<ObjectBase>
    {
        private readonly IConfigurationDataReader configurationReader;

        /// <summary>
        /// Gets or sets the bit mask byte which is 8 bit long that determines 
        /// which areas from the 8 enabled in the site are enabled at any one time.
        /// </summary>
        /// <value>The areas.</value>
        public UInt32 AreasEnabled { get; set; }

        public AreaDescriptionsTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        /// <summary>
        /// Converts the specified Binary block object to the Jade representation.
        /// </summary>
        /// <param name="configuration">The input that will be converted into the Jade representation.</param>
        /// <param name="objectCache">The cache into which the converted objects will be written.</param>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            var areaDescription = (AreaDescriptionsBase)configuration;

            // Bitmask check to see if the current area described by the binary block is actually supported by Jade.
            // It is unsupported when the bitmask AreasEnabled & (areaDescription.Id - 1) == false.
            if (((UInt32)Math.Pow(2, areaDescription.Id - 1) & AreasEnabled) != 0)
            {
                // Search for the cached Solrovia Object.
                var area = objectCache.GetAlveVik(areaDescription.Id, OpenAlveVikType.Area) as Area;

                // If the cached Solrovia Object isn't found then create a new one.
                if (area == null)
                {
                    area = new Area { LogicalId = areaDescription.Id };
                    // The new area is stored before ShortName is set. The later assignments change
                    // the cached instance itself, which assumes the cache keeps a reference to it
                    // rather than a copy.
                    objectCache.StoreAlveVik(area);
                }

                //parent id is always the 'nodeId'
                area.ParentId = objectCache.RemoteAddress.NodeId;
                // Only the description becomes ShortName; the other area fields are not touched by
                // this translator.
                area.ShortName = areaDescription.Description;
            }
        }


        /// <summary>
        /// Converts the specified Area object to the SOLROVIA 10.5.x Binary block.
        /// </summary>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var area = configuration as Area;
            if (area == null) throw new ArgumentNullException("configuration");

            if (configurationReader == null)
                throw new SolroviaException("configurationReader is null");

            // The area's SiteId is used to load the site, so that the site's controller can decide
            // the block type.
            var site = (Site)configurationReader.ReadConfigurationData(area.SiteId);

            // This assumes the site has at least one controller row and uses only the first one.
            DataTable dataTable = configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Controller);
            var controller = (Controller)configurationReader.ReadConfigurationData((long)dataTable.Rows[0]["Id"]);

            AreaDescriptionsBase configurationObject = null;
            //the configuration data type depends on the operating mode of this Site's controller
            if(controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.Enhanced)
            {
                // The block is keyed by the area's LogicalId, and the enhanced layout is chosen
                // only when the controller runs in Enhanced mode.
                configurationObject = new AreaDescriptionsEnhancedMode(area.LogicalId);
            }
            else
            {
                configurationObject = new AreaDescriptions(area.LogicalId);
            }
                        
            configurationObject.Description = area.ShortName;
            // Exactly one block is returned per area, wrapped so that callers cannot change the
            // collection.
            var translatedObjects = new List<ObjectBase> { (ObjectBase)configurationObject };

            return new ReadOnlyCollection<ObjectBase>(translatedObjects);
        }
    }
}
