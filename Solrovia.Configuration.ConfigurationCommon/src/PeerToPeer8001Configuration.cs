namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// Peer to Peer protocol configuration
    /// </summary>
    public class PeerToPeer8001Configuration : ProtocolConfigurationBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets the id of team
        /// </summary>
        [DefaultValue(2)]
        [Range(1, 4)]
        public override int Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is a Master or a slave 
        /// </summary>
        [Category("Installation")]
        [DefaultValue(true)]
        public bool IsMaster { get; set; }

        /// <summary>
        /// Gets or sets the ip address of Slave
        /// </summary>
        [Category("Installation")]
        [DefaultValue("0.0.0.0")]
        public string IPAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating this updates are transmitted to Transender
        /// </summary>
        [Category("Installation")]
        [DefaultValue(false)]
        public bool EnableTransender { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Alarms should be sent to All Ports
        /// </summary>
        [Category("Installation")]
        [DefaultValue(false)]
        public bool SendAlarmsToAllPorts { get; set; }

        /// <summary>
        /// Gets the Port this protocol is on
        /// </summary>
        [Category("Installation")]
        [DefaultValue(11)]
        [NodeRelation(typeof(Port8001EthernetConfiguration))]
        public int PortNumber { get; set; }

        /// <summary>
        /// Gets or sets the filter setting for limited 8001 support
        /// </summary>
        [Category("Installation")]
        [DefaultValue(Limited8001MessageFilter.None)]
        public Limited8001MessageFilter MessageFilter { get; set; }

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
            // A null or empty Name is left out, so the text ends at ParentDeviceId instead of
            // showing a trailing colon.
            if (!string.IsNullOrEmpty(Name))
            {
                // Category and Id come from the base class; with the default Id of 2 the prefix
                // reads as "[<Category> 2]".
                return string.Format("[{0} {1}] : {2}:{3}", Category, Id, ParentDeviceId, Name);
            }

            // Same layout as above, only without the name part, so log output stays comparable
            // across protocol types.
            return string.Format("[{0} {1}] : {2}", Category, Id, ParentDeviceId);
        }

        #endregion
    }
}
