using Solrovia.Attributes;
using Solrovia.Messaging.Enums;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Solrovia.Messaging
{
    /// <summary>
    /// This is one reporting destination entry. Equality compares every setting, and Clone copies
    /// every setting, so a new property must be added to the constructor, serialization, Clone and
    /// Equals together.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public sealed class ControllerProtocolServiceAddressEntry
    {
        #region Constants

        /// <summary>
        ///     The XML tag for the AddressFieldValid property.
        /// </summary>
        public const string AddressFieldValidTag = "AddressFieldValid";

        /// <summary>
        ///     The XML tag for the UseTCP property.
        /// </summary>
        public const string UseTcpTag = "UseTcp";

        /// <summary>
        ///     The XML tag for the EventReporting property.
        /// </summary>
        public const string EnableEventReportingTag = "EnableEventReporting";

        /// <summary>
        ///     The XML tag for the DtpTransfers property.
        /// </summary>
        public const string EnableDtpTransfersTag = "EnableDtpTransfers";

        /// <summary>
        ///     The XML tag for the FullDataEncryption property.
        /// </summary>
        public const string EnableFullDataEncryptionTag = "EnableFullDataEncryption";

        /// <summary>
        ///     The XML tag for the EncryptionMacType property.
        /// </summary>
        public const string EncryptionMacTypeTag = "EncryptionMacType";

        /// <summary>
        ///     The XML tag for the HashType property.
        /// </summary>
        public const string HashTypeTag = "HashType";

        /// <summary>
        ///     The XML tag for the ProtocolServiceAddress property.
        /// </summary>
        public const string ProtocolServiceAddressTag = "ProtocolServiceAddress";

        /// <summary>
        ///     The XML tag for the PhysicalPortAssignement property.
        /// </summary>
        public const string ControllerPhysicalPortTag = "ControllerPhysicalPort";

        /// <summary>
        ///     The XML tag for the ControllerHeartbeatType property.
        /// </summary>
        public const string ControllerHeartbeatTypeTag = "ControllerHeartbeatType";

        /// <summary>
        ///     The XML tag for the IPDestinationPort property.
        /// </summary>
        public const string IPDestinationPortTag = "IpDestinationPort";

        /// <summary>
        ///     The XML tag for the IPAddress property.
        /// </summary>
        public const string IPAddressTag = "IpAddress";

        /// <summary>
        ///     The XML tag for the HighLevelAddress property.
        /// </summary>
        public const string HighLevelAddressTag = "HighLevelAddress";

        /// <summary>
        ///     The XML tag for the NonImportantCount property.
        /// </summary>
        public const string NonImportantCountTag = "NonImportantCount";

        /// <summary>
        ///     The XML tag for the AlternativeRouter property.
        /// </summary>
        public const string AlternativeRouterTag = "AlternativeRouter";

        /// <summary>
        ///     The XML tag for the LowPriorityConnection property.
        /// </summary>
        public const string LowPriorityConnectionTag = "LowPriorityConnection";

        /// <summary>
        ///     The XML tag for the OperateInDisasterMode property.
        /// </summary>
        public const string OperateInDisasterModeTag = "OperateInDisasterMode";

        /// <summary>
        ///     The XML tag for the ProtocolType property.
        /// </summary>
        public const string ProtocolTypeTag = "ProtocolType";

        #endregion Constants

        /// <summary>
        ///     Initializes a new instance of the in the ControllerProtocolServiceAddressEntry class.
        /// </summary>
        public ControllerProtocolServiceAddressEntry()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the in the ControllerProtocolServiceAddressEntry class.
        /// </summary>
        /// <param name="addressFieldValid">Boolean indicating whether this element is a valid entry or should be disregarded.</param>
        /// <param name="useTcp">Boolean indicating whether Tcp or Udp should be used for communication to the CID.</param>
        /// <param name="enableEventReporting">Boolean indicating whether event reporting is enabled.</param>
        /// <param name="enableDtpTransfers">Boolean indicating whether DTP transfers are enabled.</param>
        /// <param name="enableFullDataEncryption">Boolean indicating whether full data encryption is enabled.</param>
        /// <param name="alternativeRouter">The index of the alternative router.</param>
        /// <param name="lowPriorityConnection">Boolean indicating whether a low priority connection should be established.</param>
        /// <param name="operateInDisasterMode">Boolean indicating whether the connection should remain in Disaster Mode.</param>
        /// <param name="encryptionMacType">The authentication type.</param>
        /// <param name="hashType">The hash type.</param>
        /// <param name="protocolType">The protocol type.</param>
        /// <param name="protocolServiceAddress">The protocol service address.</param>
        /// <param name="controllerPhysicalPort">The physical port used by the controller.</param>
        /// <param name="controllerHeartbeatType">The heartbeat type.</param>
        /// <param name="ipDestinationPort">The destination port for IP communications.</param>
        /// <param name="ipAddress">The actual IP address of the PSP.</param>
        /// <param name="highLevelAddress">The high level address of the PSP</param>
        /// <param name="nonImportantCount">The index count for non tm important CIDs.</param>
        public ControllerProtocolServiceAddressEntry(
            bool addressFieldValid,
            bool useTcp,
            bool enableEventReporting,
            bool enableDtpTransfers,
            bool enableFullDataEncryption,
            int alternativeRouter,
            bool lowPriorityConnection,
            bool operateInDisasterMode,
            ControllerAuthenticationType encryptionMacType,
            HashType hashType,
            MessageFormat protocolType,
            int protocolServiceAddress,
            int controllerPhysicalPort,    
            int controllerHeartbeatType,
            int ipDestinationPort,
            string ipAddress,
            string highLevelAddress,
            int nonImportantCount)
        {
            // The assignment order does not matter. The parameter order does, because Clone passes
            // its values by position, and several neighbouring parameters share the types bool and
            // int.
            AddressFieldValid = addressFieldValid;
            UseTcp = useTcp;
            EnableEventReporting = enableEventReporting;
            EnableDtpTransfers = enableDtpTransfers;
            EnableFullDataEncryption = enableFullDataEncryption;
            AlternativeRouter = alternativeRouter;
            LowPriorityConnection = lowPriorityConnection;
            OperateInDisasterMode = operateInDisasterMode;
            EncryptionMacType = encryptionMacType;
            HashType = hashType;
            ProtocolType = protocolType;
            ProtocolServiceAddress = protocolServiceAddress;
            ControllerPhysicalPort = controllerPhysicalPort;
            ControllerHeartbeatType = controllerHeartbeatType;
            IPDestinationPort = ipDestinationPort;
            IPAddress = ipAddress;
            HighLevelAddress = highLevelAddress;
            NonImportantCount = nonImportantCount;
        }

        /// <summary>
        ///     Initializes a new instance of the ControllerProtocolServiceAddressEntry class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
        
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", 
            MessageId="context")]
        private ControllerProtocolServiceAddressEntry(SerializationInfo info, 
            StreamingContext context)
        {
            // A null info is rejected before any read, so a partly built entry is never produced.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Every tag must be present in the stored data. A missing tag throws
            // SerializationException, not a default value.
            AddressFieldValid = (bool) info.GetValue(
                AddressFieldValidTag, typeof(bool));
            UseTcp = (bool) info.GetValue(
                UseTcpTag, typeof(bool));
            EnableEventReporting = (bool) info.GetValue(
                EnableEventReportingTag, typeof(bool));
            EnableDtpTransfers = (bool) info.GetValue(
                EnableDtpTransfersTag, typeof(bool));
            EnableFullDataEncryption = (bool) info.GetValue(
                EnableFullDataEncryptionTag, typeof(bool));

            EncryptionMacType = (ControllerAuthenticationType) info.GetValue(
                EncryptionMacTypeTag, typeof(ControllerAuthenticationType));
            HashType = (HashType) info.GetValue(
                HashTypeTag, typeof(HashType));
            ProtocolServiceAddress = (int) info.GetValue(
                ProtocolServiceAddressTag, typeof(int));
            ControllerPhysicalPort = (int) info.GetValue(
                ControllerPhysicalPortTag, typeof(int));
            ControllerHeartbeatType = (int) info.GetValue(
                ControllerHeartbeatTypeTag, typeof(int));
            IPDestinationPort = (int) info.GetValue(
                IPDestinationPortTag, typeof(int));
            // The addresses are read with GetString, so a stored null comes back as null.
            IPAddress = info.GetString(IPAddressTag);
            HighLevelAddress = info.GetString(HighLevelAddressTag);
            NonImportantCount = (int) info.GetValue(NonImportantCountTag,
                typeof(int));
            AlternativeRouter = (int) info.GetValue(AlternativeRouterTag,
                typeof(int));
            LowPriorityConnection = (bool) info.GetValue(LowPriorityConnectionTag, typeof(bool));
            OperateInDisasterMode = (bool) info.GetValue(OperateInDisasterModeTag, typeof(bool));

            // The protocol type is read last, matching its position in GetObjectData. Only the tag
            // names have to match, not the order.
            ProtocolType = (MessageFormat)info.GetValue(ProtocolTypeTag, typeof(MessageFormat));

        }

        
          /// <summary>
          /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize
          /// this instance.
          /// </summary>
          /// <param name="info">
          /// The <see cref="SerializationInfo"/> to populate with data.
          /// </param>
          /// <param name="context">
          /// The destination (see <see cref="StreamingContext"/>) for this serialization.
          /// </param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", 
            MessageId="context")]
        [SecurityPermission(
            SecurityAction.Demand, 
            SerializationFormatter=true)]
        public void GetObjectData(SerializationInfo info, 
            StreamingContext context)
        {
            // The same null guard as the deserialization constructor.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Each tag written here must be read back by the private constructor with the same
            // type. A renamed tag constant breaks stored data written under the old name.
            info.AddValue(AddressFieldValidTag, AddressFieldValid);
            info.AddValue(UseTcpTag, UseTcp);
            info.AddValue(EnableEventReportingTag, EnableEventReporting);
            info.AddValue(EnableDtpTransfersTag, EnableDtpTransfers);
            info.AddValue(EnableFullDataEncryptionTag, EnableFullDataEncryption);

            info.AddValue(EncryptionMacTypeTag, EncryptionMacType);
            info.AddValue(HashTypeTag, HashType);
            info.AddValue(ProtocolServiceAddressTag, ProtocolServiceAddress);
            info.AddValue(ControllerPhysicalPortTag, ControllerPhysicalPort);
            info.AddValue(ControllerHeartbeatTypeTag, ControllerHeartbeatType);
            info.AddValue(IPDestinationPortTag, IPDestinationPort);
            // The addresses may be null. They are stored as they are, with no check.
            info.AddValue(IPAddressTag, IPAddress);
            info.AddValue(HighLevelAddressTag, HighLevelAddress);
            info.AddValue(NonImportantCountTag, NonImportantCount);
            info.AddValue(AlternativeRouterTag, AlternativeRouter);
            info.AddValue(LowPriorityConnectionTag, LowPriorityConnection);
            info.AddValue(OperateInDisasterModeTag, OperateInDisasterMode);

            info.AddValue(ProtocolTypeTag, ProtocolType);
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            return ProtocolServiceAddress ^ IPDestinationPort ^ NonImportantCount
                ^ (IPAddress == null ? 0 : IPAddress.GetHashCode())
                ^ (HighLevelAddress == null ? 0 : HighLevelAddress.GetHashCode());
        }

        #region Properties

        [PropertyPrivateImplementer("addressFieldValid")]
        [DescriptionFormatProperty(false)]
        public bool AddressFieldValid { get; set; }

        [PropertyPrivateImplementer("useTcp")]
        [DescriptionFormatProperty(false)]
        public bool UseTcp { get; set; }

        [PropertyPrivateImplementer("enableEventReporting")]
        [DescriptionFormatProperty(false)]
        public bool EnableEventReporting { get; set; }

        [PropertyPrivateImplementer("enableDtpTransfers")]
        [DescriptionFormatProperty(false)]
        public bool EnableDtpTransfers { get; set; }

        [PropertyPrivateImplementer("enableFullDataEncryption")]
        [DescriptionFormatProperty(false)]
        public bool EnableFullDataEncryption { get; set; }

        [PropertyPrivateImplementer("encryptionMacType")]
        [DescriptionFormatProperty(false)]
        public ControllerAuthenticationType EncryptionMacType { get; set; }

        [PropertyPrivateImplementer("hashType")]
        [DescriptionFormatProperty(false)]
        public HashType HashType { get; set; }

        [PropertyPrivateImplementer("protocolServiceAddress")]
        [DescriptionFormatProperty(false)]
        public int ProtocolServiceAddress { get; set; }

        [PropertyPrivateImplementer("controllerPhysicalPort")]
        [DescriptionFormatProperty(false)]
        public int ControllerPhysicalPort { get; set; }

        [PropertyPrivateImplementer("controllerHeartbeatType")]
        [DescriptionFormatProperty(false)]
        public int ControllerHeartbeatType { get; set; }

        [PropertyPrivateImplementer("ipDestinationPort")]
        [DescriptionFormatProperty(false)]
        public int IPDestinationPort { get; set; }

        [PropertyPrivateImplementer("ipAddress")]
        [DescriptionFormatProperty(false)]
        public string IPAddress { get; set; }

        [PropertyPrivateImplementer("highLevelAddress")]
        [DescriptionFormatProperty(false)]
        public string HighLevelAddress { get; set; }

        [PropertyPrivateImplementer("nonImportantCount")]
        [DescriptionFormatProperty(false)]
        public int NonImportantCount { get; set; }

        [PropertyPrivateImplementer("alternativeRouter")]
        [DescriptionFormatProperty(false)]
        public int AlternativeRouter { get; set; }

        [PropertyPrivateImplementer("lowPriorityConnection")]
        [DescriptionFormatProperty(false)]
        public bool LowPriorityConnection { get; set; }

        [PropertyPrivateImplementer("operateInDisasterMode")]
        [DescriptionFormatProperty(false)]
        public bool OperateInDisasterMode { get; set; }

        [PropertyPrivateImplementer("protocolType")]
        [DescriptionFormatProperty(false)]
        public MessageFormat ProtocolType { get; set; }

        #endregion  Properties

        /// <summary>
        /// Clone function.
        /// </summary>
        /// <returns>The clone.</returns>
        public ControllerProtocolServiceAddressEntry Clone()
        {
            // The arguments follow the constructor's parameter order, not the property order.
            // AlternativeRouter, LowPriorityConnection and OperateInDisasterMode come before
            // EncryptionMacType. The strings are immutable, so sharing them keeps the clone
            // independent.
            return new ControllerProtocolServiceAddressEntry(
                         AddressFieldValid,
                         UseTcp,
                         EnableEventReporting,
                         EnableDtpTransfers,
                         EnableFullDataEncryption,
                         AlternativeRouter,
                         LowPriorityConnection,
                         OperateInDisasterMode,
                         EncryptionMacType,
                         HashType,
                         ProtocolType,
                         ProtocolServiceAddress,
                         ControllerPhysicalPort,
                         ControllerHeartbeatType,
                         IPDestinationPort,
                         IPAddress,
                         HighLevelAddress,
                         NonImportantCount);
        }

        /// <summary>
        /// Override of the equals function.
        /// </summary>
        /// <param name="obj">The object being compared to.</param>
        /// <returns>true if they are equal.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        public override bool Equals(object obj)
        {
            // A null or a different type fails this test, so the method returns false without
            // throwing.
            if (obj is ControllerProtocolServiceAddressEntry)
            {
                ControllerProtocolServiceAddressEntry serverEntry
                    = obj as ControllerProtocolServiceAddressEntry;
                // The strings are compared with the string == operator, which is ordinal and
                // case-sensitive. Two null addresses count as equal.
                if (this.AddressFieldValid == serverEntry.AddressFieldValid &&
                    this.UseTcp == serverEntry.UseTcp &&
                    this.EnableEventReporting == serverEntry.EnableEventReporting &&
                    this.EnableDtpTransfers == serverEntry.EnableDtpTransfers &&
                    this.AlternativeRouter == serverEntry.AlternativeRouter &&
                    this.LowPriorityConnection == serverEntry.LowPriorityConnection &&
                    this.OperateInDisasterMode == serverEntry.OperateInDisasterMode &&
                    this.EnableFullDataEncryption == serverEntry.EnableFullDataEncryption &&
                    this.EncryptionMacType == serverEntry.EncryptionMacType &&
                    this.HashType == serverEntry.HashType &&
                    this.ProtocolType == serverEntry.ProtocolType &&
                    this.ProtocolServiceAddress == serverEntry.ProtocolServiceAddress &&
                    this.ControllerPhysicalPort == serverEntry.ControllerPhysicalPort &&
                    this.ControllerHeartbeatType == serverEntry.ControllerHeartbeatType &&
                    this.IPDestinationPort == serverEntry.IPDestinationPort &&
                    this.IPAddress == serverEntry.IPAddress &&
                    this.HighLevelAddress == serverEntry.HighLevelAddress &&
                    this.NonImportantCount == serverEntry.NonImportantCount)
                {
                    return true;
                }
            }
            // This is reached both for other types and for entries that differ in any field.
            return false;
        }
    }
}
