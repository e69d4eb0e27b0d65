namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using System.ComponentModel;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// Configuration for controller connection table for 8003 controllers.
    /// </summary>
    public class ControllerConnection8003Table : ConfigurationBase
    {
        /// <summary>
        /// Gets or sets the connection entry.
        /// </summary>
        [Category("ControllerConnection", Order = 7)]
        public ControllerConnection8003Entry[] ConnectionEntry { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        [DefaultValue("Solrovia")]
        [Category("ControllerConnection")]
        [ControllerConfigurationManager(
            ControllerConfigurationManagerDisplayCategory.Connections,
            2,
            ControllerConfigurationManagerAttributeFlag.Password)]
        public string Password { get; set; }
    }
}
