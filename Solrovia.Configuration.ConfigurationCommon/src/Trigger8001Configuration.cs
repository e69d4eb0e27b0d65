/*
 * Adds a point number and an activation-logging switch to the base trigger settings.
 */
using System;
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Trigger-specific configuration type.
    /// </summary>
    public class Trigger8001Configuration : TriggerConfigurationBase
    {
        /// <summary>
        /// Id is bounded to 1 to 256 and, unlike PointNumberOnParent, has no declared default.
        /// </summary>
        [Range(1, 256)]
        public override int Id { get; set; }

        [DefaultValue(1)]
        public int PointNumberOnParent { get; set; }

        [DefaultValue(false)]
        public bool LogActivations { get; set; }
    }
}
