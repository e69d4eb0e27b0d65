/*
 * Extends Reader8003Configuration with a single card format id list for legacy Wiegand readers.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// Controller Configuration manager support the Wiegand interface type.
    /// </summary>
    public class Reader8003LegacyWiegandConfiguration : Reader8003Configuration
    {
        #region CardFormat Properties

        /// <summary>
        /// Links to LegacyCardFormat entries through NodeRelation and, unlike the
        /// Reader8001Configuration property of the same name, declares no DefaultValue.
        /// </summary>
        [Category("CardFormats", Order = 3)]
        [NodeRelation(typeof(LegacyCardFormat))]
        [DisplayList(true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.StandardCardConfugiration, 1)]
        public int[] CardFormatIds { get; set; }

        #endregion
    }
}
