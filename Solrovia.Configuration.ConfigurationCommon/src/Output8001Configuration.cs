using System;
using System.ComponentModel;

using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Describes configurations related to 8001 outputs.
    /// </summary>
    public class Output8001Configuration : OutputConfigurationBase
    {
        /// <summary>
        /// Gets or sets the Id of the configuration node.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        [Range(1, 64)]
        public override int Id { get; set; }

        /// <summary>
        /// Gets or sets the Output configured to the module.
        /// </summary>
        [Range(1, 20)]
        [DefaultValue(1)]
        public int PointNumberOnParent { get; set; }
    }
}
