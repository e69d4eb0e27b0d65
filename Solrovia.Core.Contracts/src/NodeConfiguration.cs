/*
 * Base of every node in the configuration tree. It adds a node category, an address, an enabled
 * flag, the parent device's Id and an optional name to the Id and revision from ConfigurationBase.
 * Each subclass fixes the category, and many build their ToString from Category, Id,
 * ParentDeviceId and Name.
 */
using System.ComponentModel;

namespace Solrovia.Core.Contracts
{
    using Attributes;
    using Serialization.Formatters.Asn1;

    public abstract class NodeConfiguration : ConfigurationBase, INodeConfiguration
    {
        /// <summary>
        /// Each concrete node type returns a constant here, so the value follows from the object's
        /// type.
        /// </summary>
        [Asn1Ignore]
        public abstract NodeCategory Category { get; }

        [HideProperty(true)]
        public string Address { get; set; }

        [Category("Hardware", IsAdvancedProperty = true)]
        [DefaultValue(true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.General)]
        public bool Enabled { get; set; }

        /// <summary>
        /// Defaults to 0, which matches no device because device Ids are limited to 1–256.
        /// </summary>
        [NodeRelation(typeof(DeviceConfigurationBase))]
        [Category("Connection", Order = 2)]
        [DisplayList(true)]
        [DefaultValue(0)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Hardware, 1)]
        public int ParentDeviceId { get; set; }

        /// <summary>
        /// Limited to 0–20 characters and null by default. The node ToString overrides treat null
        /// or empty as no name.
        /// </summary>
        [StringLength(0, 20)]
        [DefaultValue(null)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.General, 2)]
        [UnisonDisplay(UnisonDisplayCategory.Basic, UnisonDisplaySubCategory.Name, Order = 3)]
        [UnisonControlType(UnisonControlType.Textbox)]
        public virtual string Name { get; set; }
    }
}
