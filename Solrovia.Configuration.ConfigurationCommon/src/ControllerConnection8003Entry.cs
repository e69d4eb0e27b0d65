namespace Solrovia.Configuration.ConfigurationCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using System.ComponentModel;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// A connection entry in the table.
    /// </summary>
    public class ControllerConnection8003Entry
    {
        /// <summary>
        /// Gets or sets a value indicating whether the address field should be valid.
        /// </summary>
        [DefaultValue(true)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connections, 1)]
        public bool AddressFieldValid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to enable event reporting or not.
        /// </summary>
        [DefaultValue(true)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connections, 3)]
        public bool EnableEventReporting { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether we should enable the DTP transfers or not.
        /// </summary>
        [DefaultValue(true)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connections, 4)]
        public bool EnableDtpTransfers { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to encrypt the non header. 
        /// This value is ignored when the EncryptionType is None.
        /// </summary>
        [DefaultValue(false)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connections, 5)]
        public bool EnableFullDataEncryption { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to enable low priority messages or not. To support both high and low
        /// priority events, the low priority events shall be sent only after the high priority events.
        /// </summary>
        [DefaultValue(true)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connections, 6)]
        public bool LowPriorityConnection { get; set; }

        /// <summary>
        /// Gets or sets the mac type used for encryption.
        /// </summary>
        [DefaultValue(MessageAuthenticationCodeType.Hmac)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connections, 7)]
        public MessageAuthenticationCodeType EncryptionMacType { get; set; }

        /// <summary>
        /// Gets or sets the protocol type validation.
        /// </summary>
        [DefaultValue(MessageFormat.MessageFormat8003)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connections, 2, typeof(MessageFormat8003Display))]
        public MessageFormat ProtocolType { get; set; }

        /// <summary>
        /// Gets or sets the hash type.
        /// </summary>
        [DefaultValue(MessageHashType.MD5)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connections, 8)]
        public MessageHashType HashType { get; set; }

        /// <summary>
        /// Gets or sets the protocol service address.
        /// </summary>
        [DefaultValue(0)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connections, 9)]
        public int ProtocolServiceAddress { get; set; }

        /// <summary>
        /// Gets or sets the Port and Physical port for the controller.
        /// </summary>
        [DefaultValue(1)]
        [ControllerConfigurationManager(
            ControllerConfigurationManagerDisplayCategory.Connections,
            11,
            typeof(Solrovia8003ConnectionTablePorts))]
        public int ControllerPhysicalPort { get; set; }

        /// <summary>
        /// Gets or sets controller heartbeat type.
        /// </summary>
        [DefaultValue(0)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connections, 10)]
        public int ControllerHeartbeatType { get; set; }

        /// <summary>
        /// Gets or sets the IP destination port.
        /// </summary>
        [DefaultValue(3435)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connections, 12)]
        [Range(1024, 65535)]
        public int IPDestinationPort { get; set; }

        /// <summary>
        /// Gets or sets the IP destination address.
        /// </summary>
        [DefaultValue("10.1.1.100")]
        [ControllerConfigurationManager(
            ControllerConfigurationManagerDisplayCategory.Connections,
            13,
            ControllerConfigurationManagerAttributeFlag.Ipaddress)]
        public string IPDestinationAddress { get; set; }

        /// <summary>
        /// Gets or sets the high level address.
        /// </summary>
        [DefaultValue("")]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connections, 14)]
        public string HighLevelAddress { get; set; }

        /// <summary>
        /// Gets or sets the number of non important items.
        /// </summary>
        [DefaultValue(0)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connections, 15)]
        public int NonImportantCount { get; set; }

        /// <summary>
        /// Gets or sets the encryption key.
        /// </summary>
        [DefaultValue("")]
        public string EncryptionKey { get; set; }

        /// <summary>
        /// Gets or sets the IP protocol type.
        /// </summary>
        [DefaultValue(SiaOverIPPacketProtocol.Udp)]
        [ControllerConfigurationManager(
            ControllerConfigurationManagerDisplayCategory.Connections,
            17,
            typeof(SiaOverIPPacketProtocolDisplay))]
        public SiaOverIPPacketProtocol IPProtocolType { get; set; }
    }
}
