/*
 * Extends the analogue input base with three values. Id is limited to 1 through 256, the point
 * number on the parent uses the same range with a default of 1, and AreaIds is an array with no
 * attributes.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;
    
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Attributes;
    using System.ComponentModel;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;
    
    public class AnalogueInput8001Configuration : AnalogueInputConfigurationBase
    {
        [Range(1, 256)]
        public override int Id
        {
            get;
            set;
        }

        [DefaultValue(1)]
        [Range(1, 256)]
        [Category("Installation")]
        public int PointNumberOnParent { get; set; }
        /// <summary>
        /// With no default or relation attribute, AreaIds stays null until something assigns it.
        /// </summary>
        public int[] AreaIds { get; set; }
    }
}
