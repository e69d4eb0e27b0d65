namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;
    using System.ComponentModel;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// TFTP 8001 protocol configuration
    /// </summary>
    public class Tftp8001Configuration : ProtocolConfigurationBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets the id of team
        /// </summary>
        [DefaultValue(4)]
        [Range(1, 4)]
        public override int Id { get; set; }

        /// <summary>
        /// Gets or sets the ip address of Tftp server
        /// </summary>
        [Category("Installation")]
        [DefaultValue("0.0.0.0")]
        public string IPAddress { get; set; }

        /// <summary>
        /// Gets or sets the udp port number of Tftp server
        /// </summary>
        [Category("Installation")]
        [DefaultValue(69)]
        [Range(0, 65535)]
        public int UdpPortNumber { get; set; }

        /// <summary>
        /// Gets the Port this protocol is on
        /// </summary>
        [Category("Installation")]
        [DefaultValue(11)]
        [NodeRelation(typeof(Port8001EthernetConfiguration))]
        public int PortNumber { get; set; }

        /// <summary>
        /// Gets or sets the file size
        /// </summary>
        [Category("Installation")]
        [DefaultValue(10)]
        [Range(0, 64)]
        public int FileSize { get; set; }

        /// <summary>
        /// Gets or sets the file name
        /// </summary>
        [Category("Installation")]
        [DefaultValue("")]
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the update time interval
        /// </summary>
        [Category("Installation")]
        [DefaultValue(Tftp8001UpdateInterval.Disabled)]
        public Tftp8001UpdateInterval UpdateInterval { get; set; }

        /// <summary>
        /// Gets or sets the update time
        /// </summary>
        [Category("Installation")]
        [DefaultValue(60000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [TimeSpanRange(0, 15240000)]
        public TimeSpan UpdateTime { get; set; }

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
            // Only a non-empty Name is appended; null and "" both take the shorter format below.
            if (!string.IsNullOrEmpty(Name))
            {
                // UpdateTime, IPAddress and the other settings are deliberately left out; this
                // text only identifies the node, with Id in 1 to 4.
                return string.Format("[{0} {1}] : {2}:{3}", Category, Id, ParentDeviceId, Name);
            }

            // With the default Id of 4 this reads as "[<Category> 4] : <ParentDeviceId>".
            return string.Format("[{0} {1}] : {2}", Category, Id, ParentDeviceId);
        }

        #endregion
    }
}
