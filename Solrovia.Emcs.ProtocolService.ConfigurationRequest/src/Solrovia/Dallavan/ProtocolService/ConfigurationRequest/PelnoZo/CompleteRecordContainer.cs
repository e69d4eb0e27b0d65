/*
 * Bundles six record containers (panel, enhanced panel, access, port, extended port and Bms) into
 * one object whose contents are fixed once it is constructed and are read through get-only
 * properties. The class is marked serializable and carries an ASN.1 attribute that tags it as a
 * SequenceOf type. There are no setters, so a different set of containers means building a new
 * instance.
 */
using System;
using Solrovia.Dallavan.ProtocolService.CommonProtocol;
using Solrovia.Dallavan.Translation.Configuration.PelnoZo;
using Solrovia.Dallavan.Translation.Configuration.PelnoZo.Translation105X;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Dallavan.ProtocolService.ConfigurationRequest.PelnoZo
{
    [Serializable]
    [Asn1Class(UniversalType.SequenceOf)]
    public class CompleteRecordContainer
    {
        /// <summary>
        /// Public constant string exposed as the type's identifier; nothing in this class reads it.
        /// </summary>
        public const string Identifier = "RALL";
        /// <summary>
        /// All six fields are readonly, so only a constructor can assign them; the parameterless
        /// constructor leaves every one of them null.
        /// </summary>
        private readonly PanelRecordContainer panelRecords;
        private readonly EnhancedPanelRecordContainer enhancedPanelRecords;
        private readonly AccessRecordContainer accessRecords;
        private readonly PortRecordContainer portRecords;
        private readonly ExtendedPortRecordContainer extendedPortRecords;
        private readonly BmsRecordContainer bmsRecords;

        /// <summary>
        /// initializes a new instance of <see cref="CompleteRecordContainer"/> class.
        /// </summary>
        public CompleteRecordContainer()
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="CompleteRecordContainer"/> class.
        /// </summary>
        public CompleteRecordContainer(PanelRecordContainer panelRecords, EnhancedPanelRecordContainer enhancedPanelRecords, 
            AccessRecordContainer accessRecords, PortRecordContainer portRecords, ExtendedPortRecordContainer extendedPortRecords,
            BmsRecordContainer bmsRecords)
        {
            // Arguments are stored as given with no null checks, so any container passed as null
            // reads back as null through its property.
            this.panelRecords = panelRecords;
            this.enhancedPanelRecords = enhancedPanelRecords;
            this.accessRecords = accessRecords;
            this.portRecords = portRecords;
            this.extendedPortRecords = extendedPortRecords;
            this.bmsRecords = bmsRecords;
        }

        /// <summary>
        /// Panel Records Container
        /// </summary>
        public PanelRecordContainer PanelRecords
        {
            get { return panelRecords; }
        }

        /// <summary>
        /// Enhanced Panel Records Container
        /// </summary>
        public EnhancedPanelRecordContainer EnhancedPanelRecords
        {
            get { return enhancedPanelRecords; }
        }

        /// <summary>
        /// Access Record Container
        /// </summary>
        public AccessRecordContainer AccessRecords
        {
            get { return accessRecords; }
        }

        /// <summary>
        /// Port Record Container
        /// </summary>
        public PortRecordContainer PortRecords
        {
            get { return portRecords; }
        }

        /// <summary>
        /// Extended Port Record Container
        /// </summary>
        public ExtendedPortRecordContainer ExtendedPortRecords
        {
            get { return extendedPortRecords; }
        }

        /// <summary>
        /// Bms Record Container
        /// </summary>
        public BmsRecordContainer BmsRecords
        {
            // Like the other getters, this returns null when the instance came from the
            // parameterless constructor, so callers must handle a missing container.
            get { return bmsRecords; }
        }
    }
}
