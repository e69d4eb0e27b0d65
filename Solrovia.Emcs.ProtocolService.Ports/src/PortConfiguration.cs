/*
 * Holds the settings of one protocol-service port and builds them in one of two ways: from a
 * dictionary of configuration values keyed by the tag strings below, or from the SerializationInfo
 * data written by GetObjectData. Both ways first settle the physical, link and session protocols,
 * and the message format for the dictionary. They then use those enum values to pick the concrete
 * IConfiguration type for each layer, so the protocol fields must be set before the layer switches
 * run. The dictionary path also derives the permanent address, an optional base-station address
 * and numeric site ranges from the same data. The remaining members are plain accessors over the
 * fields, plus properties that parse the subscription template XML or copy the site range list on
 * each read.
 */
namespace Solrovia.Emcs.ProtocolService.Ports
{
    using Solrovia.Classes;
    using Solrovia.Diagnostics;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Emcs.MessageBus;
    using Solrovia.Emcs.ProtocolService.CommonProtocol;
    using Solrovia.Emcs.ProtocolService.LinkLayer;
    using Solrovia.Emcs.ProtocolService.LinkLayer.DigitalReceiver;
    using Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol;
    using Solrovia.Emcs.ProtocolService.LinkLayer.IxneDex;
    using Solrovia.Emcs.ProtocolService.LinkLayer.Redcare;
    using Solrovia.Emcs.ProtocolService.PhysicalLayer;
    using Solrovia.Emcs.ProtocolService.Protocol.Translation;
    using Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia;
    using Solrovia.Emcs.Translation.DigitalReceiver;
    using Solrovia.Emcs.Translation.IxneDex;
    using Solrovia.Emcs.Translation.Redcare;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Xml;

    /// <summary>
    /// Port configuration, containing all details about the port.
    /// </summary>
    [Serializable]
    public sealed class PortConfiguration : ISerializable
    {
        /// <summary>
        /// Site ranges as (minimum, maximum) pairs, filled only by the dictionary constructor from
        /// entries whose key contains "SiteGroupRange"; the field is readonly and is never
        /// replaced, and callers only ever receive copies through SiteRanges.
        /// </summary>
        private readonly IList<Pair<long, long>> siteRanges = new List<Pair<long, long>>();

        #region Serialization tags.
        /// <summary>
        /// Each tag is a key in the configuration dictionary, in the SerializationInfo, or in both;
        /// some belong to one path only, e.g. PortGroup is read only from the dictionary, while
        /// PortGroupSystemId and PortGroupObjectId are used only by serialization.
        /// </summary>
        private const string portIdTag = "PortId";
        private const string portGroupTag = "PortGroup";
        private const string portGroupSystemIdTag = "PortGroupSystemId";
        private const string portGroupObjectIdTag = "PortGroupObjectId";
        private const string permanentAddressTag = "PermanentAddress";
        /// <summary>
        /// Type and compound id of the external connection; the dictionary constructor builds a
        /// permanent address only when both of these keys are present.
        /// </summary>
        private const string permanentDeviceTypeTag = "ExternalConnectionType";
        private const string permanentDeviceNumberTag = "ExternalConnectionCompoundId";
        private const string enabledTag = "ConnectionEnabled";
        private const string sendCommandsTag = "ExternalConnectionSendCommands";
        private const string receiveEventsTag = "ExternalConnectionReceiveEvents";
        /// <summary>
        /// Read only when the permanent address has node type Ring, to build BaseStationAddress.
        /// </summary>
        private const string baseStationNodeTypeTag = "DefaultNodeType";
        private const string baseStationNodeIdTag = "DefaultStationLogicalId";
        private const string physicalProtocolTag = "PhysicalProtocol";
        private const string linkProtocolTag = "LinkProtocol";
        private const string sessionProtocolTag = "SessionProtocol";
        private const string physicalConfigurationTag = "PhysicalConfiguration";
        private const string linkConfigurationTag = "LinkConfiguration";
        private const string sessionConfigurationTag = "SessionConfiguration";
        private const string messageFormatTag = "MessageFormat";
        /// <summary>
        /// Used only by serialization; the dictionary constructor hands the whole dictionary to
        /// PersistentPortConfiguration instead of reading this key.
        /// </summary>
        private const string persistentConfigurationTag = "PersistentConfiguration";
        private const string criticalityTag = "CriticalLevel";
        private const string subsystemTagTag = "SubsystemTag";
        private const string queueSizeTag = "QueueSize";
        private const string upperQueueThresholdTag = "UpperQueueThreshold";
        private const string lowerQueueThresholdTag = "LowerQueueThreshold";
        private const string customSubscriptionTemplateXMLTag = "CustomSubscriptionTemplateXML";
        #endregion

        /// <summary>
        /// Receives the cast and argument errors that the dictionary constructor catches while
        /// parsing tag values.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// These initializers are the defaults that the dictionary constructor keeps for any tag
        /// that is absent or, where a fallback is passed, unparseable.
        /// </summary>
        private int portId = 0;
        private LogicalAddress permanentAddress = new LogicalAddress();
        private bool enabled = true;
        /// <summary>
        /// Stays null unless the permanent address is a Ring node and both base-station tags are
        /// given.
        /// </summary>
        private LogicalAddress baseStationAddress = null;
        private IConfiguration physicalConfiguration;
        private IConfiguration linkConfiguration;
        private IConfiguration sessionConfiguration;
        private IConfiguration messageFormatConfiguration;
        private PhysicalLayerProtocol physicalProtocol = PhysicalLayerProtocol.None;
        private LinkLayerProtocol linkProtocol = LinkLayerProtocol.None;
        private SessionLayerProtocol sessionProtocol = SessionLayerProtocol.None;
        /// <summary>
        /// With no MessageFormat tag, the dictionary constructor therefore still builds a
        /// ZendenexConfiguration for the message format.
        /// </summary>
        private MessageFormat messageFormat = MessageFormat.Zendenex;
        private PersistentPortConfiguration persistentConfiguration = null;
        private bool sendCommands = true;
        private bool receiveEvents = true;
        private CriticalLevel criticality = 0;
        private string subsystemTag = string.Empty;
        /// <summary>
        /// Queue defaults are 50000 entries with an upper threshold of 45000 and a lower one of
        /// 40000; values from the dictionary replace them without any check that lower &lt; upper
        /// &lt; size.
        /// </summary>
        private int queueSize = 50000;
        private int upperQueueThreshold = 45000;
        private int lowerQueueThreshold = 40000;

        /// <summary>
        /// Default constructor to allow for InformationSetter configuration.
        /// </summary>
        public PortConfiguration()
        {
            // GetObjectData reads PortGroup.SystemId and ObjectId, so an instance built here
            // starts with an empty CompoundId rather than null.
            this.PortGroup = new CompoundId();
        }

        /// <summary>
        /// Serialization constructor.
        /// </summary>
        /// <param name="info">Serialization information provided by the serialization process.</param>
        /// <param name="context">Serialization stream context provided by the serialization process.</param>
        private PortConfiguration(SerializationInfo info, StreamingContext context)
        {
            // SerializationInfo looks values up by name, so read order is free, except that the
            // protocol enums must be read before the switches that use them to choose the concrete
            // type passed to GetValue.
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            this.portId = info.GetInt32(portIdTag);
            // The port group was written as two separate values and is rebuilt into one CompoundId
            // here.
            ushort systemId = info.GetUInt16(portGroupSystemIdTag);
            int objectId = info.GetInt32(portGroupObjectIdTag);
            this.PortGroup = new CompoundId(systemId, objectId);
            this.enabled = info.GetBoolean(enabledTag);
            this.permanentAddress = (LogicalAddress)info.GetValue(permanentAddressTag, typeof(LogicalAddress));
            this.sendCommands = info.GetBoolean(sendCommandsTag);
            this.receiveEvents = info.GetBoolean(receiveEventsTag);
            // Protocols come back as uint and are cast; a number outside the named members is kept
            // as is and falls into the default cases below, leaving that layer's configuration
            // null.
            this.physicalProtocol = (PhysicalLayerProtocol)info.GetUInt32(physicalProtocolTag);
            this.linkProtocol = (LinkLayerProtocol)info.GetUInt32(linkProtocolTag);
            this.sessionProtocol = (SessionLayerProtocol)info.GetUInt32(sessionProtocolTag);
            this.messageFormat = (MessageFormat)info.GetUInt32(messageFormatTag);
            this.persistentConfiguration = (PersistentPortConfiguration)info.GetValue(persistentConfigurationTag, typeof(PersistentPortConfiguration));

            // The stored object must be of the type picked from the protocol, or GetValue fails;
            // TcpIP and TcpIPListener share one configuration type.
            switch (this.physicalProtocol)
            {
                case PhysicalLayerProtocol.Serial:
                    this.physicalConfiguration = (IConfiguration)info.GetValue(physicalConfigurationTag, typeof(SerialConfiguration));
                    break;

                case PhysicalLayerProtocol.TcpIP:
                case PhysicalLayerProtocol.TcpIPListener:
                    this.physicalConfiguration = (IConfiguration)info.GetValue(physicalConfigurationTag, typeof(TcpIPConfiguration));
                    break;

                case PhysicalLayerProtocol.Dialup:
                    this.physicalConfiguration = (IConfiguration)info.GetValue(physicalConfigurationTag, typeof(DialupConfiguration));
                    break;

                default:
                    break;
            }

            switch (this.linkProtocol)
            {
                case LinkLayerProtocol.Epcp:
                    // Same rule as the dictionary constructor: Epcp over TcpIP is stored wrapped
                    // in SerialOverIPConfiguration, while Epcp over any other physical protocol,
                    // TcpIPListener included, holds a bare EpcpConfiguration.
                    if (this.PhysicalProtocol == PhysicalLayerProtocol.TcpIP)
                    {
                        this.linkConfiguration = (SerialOverIPConfiguration<EpcpConfiguration>)info.GetValue(linkConfigurationTag, typeof(SerialOverIPConfiguration<EpcpConfiguration>));
                    }
                    else
                    {
                        this.linkConfiguration = (IConfiguration)info.GetValue(linkConfigurationTag, typeof(EpcpConfiguration));
                    }

                    break;

                case LinkLayerProtocol.DigitalReceiver:
                    this.linkConfiguration = (IConfiguration)info.GetValue(linkConfigurationTag, typeof(DigitalReceiverProtocolConfiguration));
                    break;

                case LinkLayerProtocol.Redcare:
                    this.linkConfiguration = (IConfiguration)info.GetValue(linkConfigurationTag, typeof(RedcareProtocolConfiguration));
                    break;

                case LinkLayerProtocol.IxneDex:
                    this.linkConfiguration = (IConfiguration)info.GetValue(linkConfigurationTag, typeof(IxneDexProtocolConfiguration));
                    break;

                default:
                    break;
            }

            switch (this.sessionProtocol)
            {
                case SessionLayerProtocol.OpenSolrovia:
                    this.sessionConfiguration = (IConfiguration)info.GetValue(sessionConfigurationTag, typeof(OpenSolroviaConfiguration));
                    break;

                case SessionLayerProtocol.Zendenex:
                    // The full name picks the session-layer Zendenex type, not the unqualified
                    // ZendenexConfiguration that the dictionary constructor builds for the message
                    // format.
                    this.sessionConfiguration = (IConfiguration)info.GetValue(sessionConfigurationTag, typeof(Solrovia.Emcs.ProtocolService.SessionLayer.ZendenexConfiguration));
                    break;

                default:
                    break;
            }

            // These values were written by GetObjectData under the same tags; a tag absent from
            // the data makes its Get call throw a SerializationException.
            this.criticality = (CriticalLevel)info.GetInt32(criticalityTag);
            this.subsystemTag = info.GetString(subsystemTagTag);
            this.queueSize = info.GetInt32(queueSizeTag);
            this.upperQueueThreshold = info.GetInt32(upperQueueThresholdTag);
            this.lowerQueueThreshold = info.GetInt32(lowerQueueThresholdTag);
            this.CustomSubscriptionTemplateXml = info.GetString(customSubscriptionTemplateXMLTag);
        }

        /// <summary>
        /// The settings of a port as the protocol service's consumers read them (site ranges,
        /// permanent address, queue and subscription settings); no protocol service id is given.
        /// </summary>
        public PortConfiguration(Dictionary<string, object> data, int port, ushort systemId)
            : this(data, port, systemId, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortConfiguration"/> class.
        /// </summary>
        /// <param name="data">Configuration data for the port.</param>
        /// <param name="port">Port to which the data applies.</param>
        /// <param name="systemId">The protocol-service's system-id.</param>
        /// <param name="protocolServiceId">The protocol-service's object-id.</param>
        public PortConfiguration(Dictionary<string, object> data, int port, ushort systemId, int protocolServiceId)
        {
            // A null dictionary throws at once; parsing errors other than the two caught below,
            // such as a FormatException from uint.Parse, pass out of the constructor.
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            // set the port id.
            this.portId = port;

            // Only InvalidCastException and ArgumentException are caught and logged; once one is
            // thrown the remaining tags in this block are skipped, but the layer configurations
            // after the block are still built from whichever protocols were parsed by then.
            try
            {
                if (data.ContainsKey(portGroupTag))
                {
                    // The as cast yields null for a value that isn't a CompoundId; unlike the
                    // parameterless constructor, this one leaves PortGroup null when the tag is
                    // missing or of another type.
                    this.PortGroup = data[portGroupTag] as CompoundId;
                }

                if (data.ContainsKey(physicalProtocolTag))
                {
                    // ToString is taken of every value, so the dictionary may hold strings or
                    // already typed values; the current field value is the fallback, so an unknown
                    // name keeps the default None.
                    this.physicalProtocol = ConfigurationParser.TryParseEnum(data[physicalProtocolTag].ToString(), this.physicalProtocol);
                }

                if (data.ContainsKey(linkProtocolTag))
                {
                    this.linkProtocol = ConfigurationParser.TryParseEnum(data[linkProtocolTag].ToString(), this.linkProtocol);
                }

                if (data.ContainsKey(sessionProtocolTag))
                {
                    this.sessionProtocol = ConfigurationParser.TryParseEnum(data[sessionProtocolTag].ToString(), this.sessionProtocol);
                }

                if (data.ContainsKey(messageFormatTag))
                {
                    this.messageFormat = ConfigurationParser.TryParseEnum(data[messageFormatTag].ToString(), this.messageFormat);
                }

                // Built whether or not any persistence tags exist, so PersistentConfiguration is
                // non-null after this constructor unless an exception was caught before this line.
                this.persistentConfiguration = new PersistentPortConfiguration(data); // parses persistence config

                if (data.ContainsKey(sendCommandsTag))
                {
                    // The flags are numeric: a parsed 0 clears the flag and any other integer sets
                    // it, with 1 as the fallback, e.g. "0" gives false and "2" gives true.
                    this.sendCommands = ConfigurationParser.TryParse(data[sendCommandsTag].ToString(), 1) != 0;
                }

                if (data.ContainsKey(receiveEventsTag))
                {
                    this.receiveEvents = ConfigurationParser.TryParse(data[receiveEventsTag].ToString(), 1) != 0;
                }

                if (data.ContainsKey(enabledTag))
                {
                    this.enabled = ConfigurationParser.TryParse(data[enabledTag].ToString(), 1) != 0;
                }

                // Enum.Parse ignores case but throws ArgumentException for an unknown type name;
                // the catch below logs it and every later tag in the block is skipped.
                if (data.ContainsKey(permanentDeviceTypeTag) && data.ContainsKey(permanentDeviceNumberTag))
                {
                    ExternalConnectionType type =
                        (ExternalConnectionType)Enum.Parse(
                        typeof(ExternalConnectionType),
                        data[permanentDeviceTypeTag].ToString(),
                        true);
                    object connectionIdObject = data[permanentDeviceNumberTag];
                    string connectionIdString = string.Empty;
                    CompoundId connectionId;
                    // The connection id may arrive either as a CompoundId or as its string form.
                    if (connectionIdObject is CompoundId)
                    {
                        connectionId = connectionIdObject as CompoundId;
                    }
                    else
                    {
                        connectionIdString = connectionIdObject as string;
                        // The assert only acts in debug builds; in release a value of any other
                        // type reaches the CompoundId constructor as a null string.
                        System.Diagnostics.Debug.Assert(connectionIdString != null);
                        connectionId = new CompoundId(connectionIdString);
                    }

                    // The node type depends on both the external connection type and the physical
                    // protocol; when no mapping gives a defined type, the address falls back to an
                    // Enterprise node.
                    NodeType nodeType = NodeTypeConverter.ConvertFromExternalConnectionType(type, this.physicalProtocol);
                    if (nodeType == NodeType.Undefined)
                    {
                        nodeType = NodeType.Enterprise;
                    }

                    // The compound id's system and object ids are cast to ushort and uint for the
                    // logical address, with OpenAlveVikType.Undefined and a last argument of 0.
                    this.permanentAddress = new LogicalAddress(
                        (ushort)connectionId.SystemId,
                        nodeType,
                        (uint)connectionId.ObjectId,
                        OpenAlveVikType.Undefined,
                        0);
                }

                // Only a Ring permanent address gets a base station, and the base station address
                // uses the protocol service's own systemId rather than the connection's.
                if (this.permanentAddress.Type == NodeType.Ring)
                {
                    if (data.ContainsKey(baseStationNodeTypeTag) && data.ContainsKey(baseStationNodeIdTag))
                    {
                        // An unparseable node type falls back to ZendenexN. An unparseable id
                        // makes uint.Parse throw.
                        NodeType baseStationNodeType = ConfigurationParser.TryParseEnum(data[baseStationNodeTypeTag].ToString(), NodeType.ZendenexN);
                        // A bad id throws FormatException or OverflowException, neither of which
                        // the catches below handle, so the constructor fails.
                        uint baseStationId = uint.Parse(data[baseStationNodeIdTag].ToString(), CultureInfo.InvariantCulture);
                        this.baseStationAddress = new LogicalAddress(systemId, baseStationNodeType, baseStationId, OpenAlveVikType.Undefined, 0);
                    }
                }

                if (data.ContainsKey(criticalityTag))
                {
                    this.criticality = ConfigurationParser.TryParseEnum(data[criticalityTag].ToString(), this.criticality);
                }

                if (data.ContainsKey(subsystemTagTag))
                {
                    // Taken as the raw ToString of the value, without trimming or validation.
                    this.subsystemTag = data[subsystemTagTag].ToString();
                }

                if (data.ContainsKey(queueSizeTag))
                {
                    // An unparseable size or threshold keeps the current default as the fallback.
                    this.queueSize = ConfigurationParser.TryParse(data[queueSizeTag].ToString(), this.queueSize);
                }

                if (data.ContainsKey(upperQueueThresholdTag))
                {
                    this.upperQueueThreshold = ConfigurationParser.TryParse(data[upperQueueThresholdTag].ToString(), this.upperQueueThreshold);
                }

                if (data.ContainsKey(lowerQueueThresholdTag))
                {
                    this.lowerQueueThreshold = ConfigurationParser.TryParse(data[lowerQueueThresholdTag].ToString(), this.lowerQueueThreshold);
                }

                if (data.ContainsKey(customSubscriptionTemplateXMLTag))
                {
                    // Convert.ToString turns a null value into an empty string, which
                    // CustomSubscriptionTemplate treats as no template.
                    this.CustomSubscriptionTemplateXml = Convert.ToString(data[customSubscriptionTemplateXMLTag], CultureInfo.InvariantCulture);
                }

                // Every key containing "SiteGroupRange" (an ordinal, case-sensitive match) adds at
                // most one range, so several such entries give several pairs, in the dictionary's
                // enumeration order.
                foreach (KeyValuePair<string, object> item in data)
                {
                    if (item.Key.Contains("SiteGroupRange"))
                    {
                        // The +9 skips the nine characters of "<MinSite>" or "<MaxSite>"; for
                        // "<R><MinSite>100</MinSite><MaxSite>200</MaxSite></R>" the start is 3+9 =
                        // 12 and the end 15, so Substring(12, 3) gives "100". The tags themselves
                        // are matched ignoring case.
                        int minSiteStart = item.Value.ToString().IndexOf("<MinSite>", StringComparison.OrdinalIgnoreCase) + 9;
                        int minSiteEnd = item.Value.ToString().IndexOf("</MinSite>", StringComparison.OrdinalIgnoreCase);
                        int maxSiteStart = item.Value.ToString().IndexOf("<MaxSite>", StringComparison.OrdinalIgnoreCase) + 9;
                        int maxSiteEnd = item.Value.ToString().IndexOf("</MaxSite>", StringComparison.OrdinalIgnoreCase);
                        // A missing closing tag gives -1, which fails this check, so the entry is
                        // skipped without error.
                        if (minSiteStart < minSiteEnd && maxSiteStart < maxSiteEnd)
                        {
                            long minSite = 0;
                            long maxSite = 0;
                            if (long.TryParse(item.Value.ToString().Substring(minSiteStart, (minSiteEnd - minSiteStart)), out minSite))
                            {
                                if (long.TryParse(item.Value.ToString().Substring(maxSiteStart, (maxSiteEnd - maxSiteStart)), out maxSite))
                                {
                                    // Zero, negative or unparseable bounds drop the range
                                    // silently; the pair is stored as (min, max) as read, without
                                    // comparing the two values.
                                    if (minSite > 0 && maxSite > 0)
                                    {
                                        this.siteRanges.Add(new Pair<long, long>(minSite, maxSite));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (InvalidCastException icex)
            {
                // Logged rather than rethrown, so the instance is still created with the values
                // parsed so far.
                log.Error("Invalid configuration cast : ", icex);
            }
            catch (ArgumentException aex)
            {
                log.Error("Invalid configuration argument : ", aex);
            }

            // These switches run after the try block even when parsing stopped early; each layer
            // type reads its own settings from the same dictionary, and a protocol of None leaves
            // that layer's configuration null.
            switch (this.physicalProtocol)
            {
                case PhysicalLayerProtocol.Serial:
                    this.physicalConfiguration = new SerialConfiguration(data);
                    break;

                case PhysicalLayerProtocol.TcpIP:
                case PhysicalLayerProtocol.TcpIPListener:
                    this.physicalConfiguration = new TcpIPConfiguration(data);
                    break;

                case PhysicalLayerProtocol.Dialup:
                    this.physicalConfiguration = new DialupConfiguration(data);
                    break;

                default:
                    break;
            }

            switch (this.linkProtocol)
            {
                case LinkLayerProtocol.Epcp:
                    // For Epcp over TcpIP, an EpcpConfiguration is built from the same dictionary
                    // and passed into the SerialOverIPConfiguration wrapper.
                    if (this.physicalProtocol == PhysicalLayerProtocol.TcpIP)
                    {
                        this.linkConfiguration = new SerialOverIPConfiguration<EpcpConfiguration>(data, new EpcpConfiguration(data));
                    }
                    else
                    {
                        this.linkConfiguration = new EpcpConfiguration(data);
                    }

                    break;

                case LinkLayerProtocol.DigitalReceiver:
                    this.linkConfiguration = new DigitalReceiverProtocolConfiguration(data);
                    break;

                case LinkLayerProtocol.Redcare:
                    this.linkConfiguration = new RedcareProtocolConfiguration(data);
                    break;

                case LinkLayerProtocol.IxneDex:
                    this.linkConfiguration = new IxneDexProtocolConfiguration(data);
                    break;

                default:
                    break;
            }

            switch (this.sessionProtocol)
            {
                case SessionLayerProtocol.OpenSolrovia:
                    this.sessionConfiguration = new OpenSolroviaConfiguration(data);
                    break;

                case SessionLayerProtocol.Zendenex:
                    this.sessionConfiguration = new Solrovia.Emcs.ProtocolService.SessionLayer.ZendenexConfiguration(data);
                    break;

                default:
                    break;
            }

            // The message format decides which translation configuration is built; with the
            // Zendenex default this happens even when the dictionary has no MessageFormat tag.
            switch (this.messageFormat)
            {
                case MessageFormat.DigitalReceiver:
                    this.messageFormatConfiguration = new DigitalReceiverConfiguration(data);
                    break;

                case MessageFormat.Zendenex:
                    // Only the Zendenex format receives the protocol service id.
                    this.messageFormatConfiguration = new ZendenexConfiguration(data) { ProtocolServiceId = protocolServiceId };
                    break;

                case MessageFormat.ApplicationInterfaceV1:
                    this.messageFormatConfiguration = new ApplicationInterfaceConfiguration(data);
                    break;

                case MessageFormat.Redcare:
                    this.messageFormatConfiguration = new RedcareConfiguration(data);
                    break;

                case MessageFormat.IxneDex:
                    this.messageFormatConfiguration = new IxneDexConfiguration(data);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Gets or sets the port id.
        /// </summary>
        public int PortId
        {
            get { return this.portId; }
            set { this.portId = value; }
        }

        /// <summary>
        /// Gets the port group id.
        /// </summary>
        public CompoundId PortGroup { get; private set; }

        /// <summary>
        /// Gets or sets the "Permanent Address" connected to the port (if any). 
        /// </summary>
        public LogicalAddress PermanentAddress
        {
            get
            {
                return this.permanentAddress;
            }

            set
            {
                this.permanentAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the port is enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }

            set
            {
                this.enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the base station node type address for the port.
        /// </summary>
        public LogicalAddress BaseStationAddress
        {
            get
            {
                return this.baseStationAddress;
            }

            set
            {
                this.baseStationAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the physical protocol configuration.
        /// </summary>
        public IConfiguration PhysicalConfiguration
        {
            get
            {
                return this.physicalConfiguration;
            }

            set
            {
                this.physicalConfiguration = value;
            }
        }

        /// <summary>
        /// Gets or sets the link protocol configuration.
        /// </summary>
        public IConfiguration LinkConfiguration
        {
            get
            {
                return this.linkConfiguration;
            }

            set
            {
                this.linkConfiguration = value;
            }
        }

        /// <summary>
        /// Gets or sets the session protocol configuration.
        /// </summary>
        public IConfiguration SessionConfiguration
        {
            get
            {
                return this.sessionConfiguration;
            }

            set
            {
                this.sessionConfiguration = value;
            }
        }

        /// <summary>
        /// Gets or sets the message format configuration.
        /// </summary>
        public IConfiguration MessageFormatConfiguration
        {
            get
            {
                return this.messageFormatConfiguration;
            }

            set
            {
                this.messageFormatConfiguration = value;
            }
        }

        /// <summary>
        /// Setting this does not rebuild PhysicalConfiguration; the serialization constructor reads
        /// the stored configuration with the type chosen by this value, so the two must be set to
        /// match.
        /// </summary>
        public PhysicalLayerProtocol PhysicalProtocol
        {
            get
            {
                return this.physicalProtocol;
            }

            set
            {
                this.physicalProtocol = value;
            }
        }

        /// <summary>
        /// Setting this does not rebuild LinkConfiguration; for Epcp, the type read back also
        /// depends on PhysicalProtocol being TcpIP.
        /// </summary>
        public LinkLayerProtocol LinkProtocol
        {
            get
            {
                return this.linkProtocol;
            }

            set
            {
                this.linkProtocol = value;
            }
        }

        /// <summary>
        /// Setting this does not rebuild SessionConfiguration; the serialization constructor
        /// chooses the session type from this value.
        /// </summary>
        public SessionLayerProtocol SessionProtocol
        {
            get
            {
                return this.sessionProtocol;
            }

            set
            {
                this.sessionProtocol = value;
            }
        }

        /// <summary>
        /// Setting this does not rebuild MessageFormatConfiguration, which only the dictionary
        /// constructor creates.
        /// </summary>
        public MessageFormat MessageFormat
        {
            get
            {
                return this.messageFormat;
            }

            set
            {
                this.messageFormat = value;
            }
        }

        /// <summary>
        /// Null on an instance from the parameterless constructor until it is set.
        /// </summary>
        public PersistentPortConfiguration PersistentConfiguration
        {
            get
            {
                return this.persistentConfiguration;
            }

            set
            {
                this.persistentConfiguration = value;
            }
        }

        /// <summary>
        /// Stored under the ExternalConnectionSendCommands tag; true unless the configuration gives
        /// 0.
        /// </summary>
        public bool AllowSendCommands
        {
            get
            {
                return this.sendCommands;
            }

            set
            {
                this.sendCommands = value;
            }
        }

        /// <summary>
        /// Stored under the ExternalConnectionReceiveEvents tag; true unless the configuration
        /// gives 0.
        /// </summary>
        public bool AllowReceiveEvents
        {
            get
            {
                return this.receiveEvents;
            }

            set
            {
                this.receiveEvents = value;
            }
        }

        /// <summary>
        /// Gets or sets the Criticality value for the port.
        /// </summary>
        public CriticalLevel Criticality
        {
            get
            {
                return this.criticality;
            }

            set
            {
                this.criticality = value;
            }
        }

        /// <summary>
        /// Gets or sets the subsystem tag for the downstream/upstream technology.
        /// </summary>
        public string SubsystemTag
        {
            get
            {
                return this.subsystemTag;
            }

            set
            {
                this.subsystemTag = value;
            }
        }

        /// <summary>
        /// Gets or sets the queue size assigned to all event junctions on this port.
        /// </summary>
        public int QueueSize
        {
            get
            {
                return this.queueSize;
            }

            set
            {
                this.queueSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the upper threshold for all queues on this port's junctions.
        /// </summary>
        public int UpperQueueThreshold
        {
            get
            {
                return this.upperQueueThreshold;
            }

            set
            {
                this.upperQueueThreshold = value;
            }
        }

        /// <summary>
        /// Gets or sets the lower threshold for all queues on this port's junctions.
        /// </summary>
        public int LowerQueueThreshold
        {
            get
            {
                return this.lowerQueueThreshold;
            }

            set
            {
                this.lowerQueueThreshold = value;
            }
        }

        /// <summary>
        /// Gets or sets custom subscription template XML.
        /// </summary>
        public string CustomSubscriptionTemplateXml
        {
            // The raw XML as configured; CustomSubscriptionTemplate parses it anew on every read.
            get;
            set;
        }

        /// <summary>
        /// Gets the custom subscription template object.
        /// </summary>
        public CustomSubscription CustomSubscriptionTemplate
        {
            get
            {
                // Returns null for null or empty XML; otherwise every call parses a new
                // CustomSubscription, so callers get separate objects and pay for the parse each
                // time.
                CustomSubscription template = null;
                if (!string.IsNullOrEmpty(this.CustomSubscriptionTemplateXml))
                {
                    template = new CustomSubscription();

                    StringReader sr = new StringReader(this.CustomSubscriptionTemplateXml);
                    using (XmlReader reader = XmlReader.Create(sr))
                    {
                        reader.MoveToContent();
                        // Moves from the root element to a descendant named CustomSubscription;
                        // the result isn't checked, so ReadXml starts from wherever the reader
                        // stops.
                        reader.ReadToDescendant("CustomSubscription");
                        template.ReadXml(reader);
                    }
                }

                return template;
            }
        }

        /// <summary>
        /// Gets the list of site ranges.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<Pair<long, long>> SiteRanges
        {
            get
            {
                if (this.siteRanges != null)
                {
                    // A new list on every call, so callers can add or remove pairs without
                    // changing this port's ranges.
                    return new List<Pair<long, long>>(this.siteRanges);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Implement custom serialization (ISerializable interface).
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Stream context.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes under the same tags that the serialization constructor reads; PortGroup is
            // split into its system and object ids, so it must be non-null here.
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            info.AddValue(portIdTag, this.portId);
            info.AddValue(portGroupSystemIdTag, this.PortGroup.SystemId);
            info.AddValue(portGroupObjectIdTag, this.PortGroup.ObjectId);
            info.AddValue(enabledTag, this.enabled);
            info.AddValue(permanentAddressTag, this.permanentAddress);
            info.AddValue(sendCommandsTag, this.sendCommands);
            info.AddValue(receiveEventsTag, this.receiveEvents);
            // Protocols are cast to uint to match the GetUInt32 calls on the reading side.
            info.AddValue(physicalProtocolTag, (uint)this.physicalProtocol);
            info.AddValue(linkProtocolTag, (uint)this.linkProtocol);
            info.AddValue(sessionProtocolTag, (uint)this.sessionProtocol);
            // Configurations are stored as their runtime objects; reading them back uses the type
            // implied by the protocol values written just above.
            info.AddValue(physicalConfigurationTag, this.physicalConfiguration);
            info.AddValue(linkConfigurationTag, this.linkConfiguration);
            info.AddValue(sessionConfigurationTag, this.sessionConfiguration);
            // The message format and criticality are written as enum values and read back with
            // GetUInt32 and GetInt32, which rely on the formatter's converter to change the type.
            info.AddValue(messageFormatTag, this.messageFormat);
            info.AddValue(persistentConfigurationTag, this.persistentConfiguration);
            info.AddValue(criticalityTag, this.criticality);
            info.AddValue(subsystemTagTag, this.subsystemTag);
            info.AddValue(queueSizeTag, this.queueSize);
            info.AddValue(upperQueueThresholdTag, this.upperQueueThreshold);
            info.AddValue(lowerQueueThresholdTag, this.lowerQueueThreshold);
            info.AddValue(customSubscriptionTemplateXMLTag, this.CustomSubscriptionTemplateXml);
        }
    }
}
