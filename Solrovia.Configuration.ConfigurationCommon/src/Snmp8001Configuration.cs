namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// SNMP protocol configuration
    /// </summary>
    public class Snmp8001Configuration : ProtocolConfigurationBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets the id of team
        /// </summary>
        [DefaultValue(3)]
        [Range(1, 4)]
        public override int Id { get; set; }

        /// <summary>
        /// Gets or sets the ip address of PC/Collector 1 server
        /// </summary>
        [Category("Installation", Order = 1)]
        [DefaultValue("0.0.0.0")]
        public string IPAddress1 { get; set; }

        /// <summary>
        /// Gets or sets the ip address of PC/Collector 2 server
        /// </summary>
        [Category("Installation", Order = 2)]
        [DefaultValue("0.0.0.0")]
        public string IPAddress2 { get; set; }

        /// <summary>
        /// Gets or sets the snmp community name
        /// </summary>
        [Category("Installation", Order = 3)]
        [DefaultValue("")]
        public string CommunityName { get; set; }

        /// <summary>
        /// Gets or sets the snmp system message
        /// </summary>
        [Category("Installation", Order = 4)]
        [DefaultValue("")]
        public string MessageText { get; set; }

        #endregion

        #region Methods

        ///<summary>
        ///Provides a description of the object when it's writen to a string formatter
        ///</summary>
        ///<returns>
        ///a descriptive element of the object
        ///</returns>
        public override string ToString()
        {
            // An empty or null Name falls through to the shorter format, so no dangling colon is
            // printed.
            if (!string.IsNullOrEmpty(Name))
            {
                // The collector addresses and community name are not part of this text, so it can
                // appear in logs without exposing them.
                return string.Format("[{0} {1}] : {2}:{3}", Category, Id, ParentDeviceId, Name);
            }

            // With the default Id of 3 this reads as "[<Category> 3] : <ParentDeviceId>".
            return string.Format("[{0} {1}] : {2}", Category, Id, ParentDeviceId);
        }

        #endregion
    }
}
