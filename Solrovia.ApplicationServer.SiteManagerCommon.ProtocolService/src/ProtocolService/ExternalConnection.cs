/*
 * Holds the configuration of one external connection and exposes it to a property grid, where
 * localized attributes set the labels, categories and order. The connection type and the physical
 * layer decide which child objects are attached: link protocol, session protocol, message format,
 * port settings and protocol service link. Each setter for those two values calls
 * setDependantClasses, which swaps those children so they match the new combination. ValidateData
 * checks the whole object against the controller's data and stops at the first problem, leaving
 * its text in ErrorMessage. Save hands the object to the controller, and the XML builders turn the
 * site groups and the child properties into strings.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Text;

using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.Common.TimeScheduling;
using Region = Solrovia.ApplicationServer.Common.TimeScheduling.Region;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Core;
using Solrovia.Cryptography;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    #region ASM External Application class

    /// <summary>
    /// This class encapsulates a object with its properties for a External Application, intended to be added to the properties grid
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    [CLSCompliant(false)]
    public class ExternalConnection : ProtocolServicePropertyObject
    {
        #region Private Members
        /// <summary>
        /// Default queue limits, used both by the field initializers and by the constructor. The
        /// defaults keep lower (4000) below upper (5000) below size (15000).
        /// </summary>
        private const int cDefaultQueueSize = 15000;
        private const int cDefaultQueueUpperThreshold = 5000;
        private const int cDefaultQueueLowerThreshold = 4000;

        private ushort systemId;
        private int externalConnectionId;
        private int logicalId;
        private string description;
        private bool enabled;
        private ExternalConnectionType externalConnectionType;
        private PhysicalLayerProtocol connectionType;
        /// <summary>
        /// Most of these initializers are set again in the constructor, so the constructor's values
        /// are the ones a new instance starts with.
        /// </summary>
        private int defaultStationId = 0;
        private CriticalLevel criticalLevel = CriticalLevel.Unassigned;
        private int queueSize = cDefaultQueueSize;
        private int upperQueueThreshold = cDefaultQueueUpperThreshold;
        private int lowerQueueThreshold = cDefaultQueueLowerThreshold;
        private string subsystemTag = string.Empty;
        private int subsystemPriority = 0;
        private bool canSendCommands;
        private bool canReceiveEvents;
        /// <summary>
        /// Ids of the site groups this connection is tied to. ValidateData requires at least one
        /// unless the type is OpenSolroviaProtocol, and GetSitesXml writes one element per entry.
        /// </summary>
        private Collection<int> siteGroups = new Collection<int>();
        private int customSubscriptionTemplateId;
        /// <summary>
        /// Counts how many times CustomSubscriptionTemplateId really changed value. Assigning the
        /// same value does not count. SubscriptionChanged reads this counter.
        /// </summary>
        private int subscriptionChangedCount;
        /// <summary>
        /// These five children are each constructed with a reference to this connection.
        /// setDependantClasses replaces them or sets them to null when the type or the physical
        /// layer changes.
        /// </summary>
        private ExternalConnectionProtocolServiceLink protocolServiceLink;
        private ExternalConnectionLinkProtocol linkProtocol;
        private ExternalConnectionSessionProtocol sessionProtocol;
        private ExternalConnectionFormat messageFormat;
        private ExternalConnectionPortTypeSettings portSettings;

        /// <summary>
        /// Excluded from serialization, so a deserialized copy has no drop-down list until one is
        /// assigned again.
        /// </summary>
        [field: NonSerialized]
        private IDisplayCheckedListBox selectionListForDropDown;

        /// <summary>
        /// -1 means no region has been chosen yet. The Region getter then fills it in from the
        /// controller.
        /// </summary>
        private int region = -1;
        private string timeZone = string.Empty;

        /// <summary>
        /// One static logger for the class, named after the declaring type. It is used when a port
        /// group id cannot be found during validation.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for the ExternalConnection class, it sets the default properties for newly created external connections.
        /// </summary>
        /// <param name="controller">IProtocolServiceController</param>
        public ExternalConnection(IProtocolServiceController controller, ushort systemId)
        {
            // The field values below are the SolroviaProtocol over TcpIP combination.
            // setDependantClasses would build the same children for it: an Epcp link, no session
            // protocol, a Zendenex format, TcpIP settings and a single port link.
            Controller = controller;
            this.systemId = systemId;
            externalConnectionId = 0;
            logicalId = 0;
            description = "";
            enabled = true;
            externalConnectionType = ExternalConnectionType.SolroviaProtocol;
            connectionType = PhysicalLayerProtocol.TcpIP;
            canSendCommands = true;
            canReceiveEvents = true;

            defaultStationId = 0;
            criticalLevel = CriticalLevel.Unassigned;
            queueSize = cDefaultQueueSize;
            upperQueueThreshold = cDefaultQueueUpperThreshold;
            lowerQueueThreshold = cDefaultQueueLowerThreshold;
            subsystemTag = string.Empty;
            subsystemPriority = 0;
            customSubscriptionTemplateId = 0;

            // The children get this instance so they can refer back to their owning connection.
            protocolServiceLink = new ExternalConnectionProtocolServicePortLink(this);
            linkProtocol = new ExternalConnectionEpcpProtocol(this);
            // A session protocol only exists for OpenSolroviaProtocol over a non-serial layer, so
            // the default type starts with none.
            sessionProtocol = null;
            messageFormat = new ExternalConnectionZendenexFormat(this);
            portSettings = new ExternalConnectionTcpIPSettings(this);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Database key of the connection. It is 0 until Save stores the value returned by the
        /// controller, and ValidateData uses it to skip the connection's own row.
        /// </summary>
        [Browsable(false)]
        public int Id
        {
            get { return externalConnectionId; }
            set { externalConnectionId = value; }
        }

        //#ExternalApplicationCommons
        [LocDisplayName("ProtocolServicePropertyEA_Display_LogicalId"), LocCategory("ProtocolServicePropertyEA_Display_CommonConfig", 1), PropertyOrder(1), MainProperty, LocDescription("ProtocolServicePropertyEA_Description_LogicalId")]
        public int LogicalId
        {
            // Checked in ValidateData: it must be positive and unique among existing connections
            // with the same SystemId.
            get { return logicalId; }
            set { logicalId = value; }
        }

        [LocDisplayName("ProtocolServiceConfiguration_PropertyName_ClusterId"), LocCategory("ProtocolServicePropertyEA_Display_CommonConfig", 1), PropertyOrder(2), MainProperty(false), LocDescription("ProtocolServiceProperty_Description_PortNumber")]
        public ushort SystemId
        {
            // Paired with LogicalId for the uniqueness check, and compared against each port
            // group's SystemId when port group lists are validated.
            get { return systemId; }
            set { systemId = value; }
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_Description"), LocCategory("ProtocolServicePropertyEA_Display_CommonConfig", 1), PropertyOrder(4), MainProperty, LocDescription("ProtocolServicePropertyEA_Description_Description")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// RefreshProperties.All makes the grid re-read every property after this one changes,
        /// because the children shown below may have been replaced.
        /// </summary>
        [LocDisplayName("ProtocolServicePropertyEA_Display_ApplicationType"), LocCategory("ProtocolServicePropertyEA_Display_CommonConfig", 1), PropertyOrder(5), MainProperty, TypeConverter(typeof(ExternalConnectionTypeConverter)), RefreshProperties(RefreshProperties.All), LocDescription("ProtocolServicePropertyEA_Description_ApplicationType")]
        public ExternalConnectionType ExternalConnectionType
        {
            get { return externalConnectionType; }
            set
            {
                // The new type is stored first, because setDependantClasses reads the field.
                externalConnectionType = value;
                // These two types are forced onto the Serial layer before the children are
                // rebuilt. The link, port settings and service link chosen below then match a
                // serial connection.
                if (externalConnectionType == ExternalConnectionType.TycoSecureFlex || externalConnectionType == ExternalConnectionType.SenetronReceiver)
                {
                    connectionType = PhysicalLayerProtocol.Serial;
                }
                // Rebuilds the child objects for the new type. An instance of a child is kept when
                // it is already of the needed class, so its settings survive.
                setDependantClasses();
            }
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_Enabled"), LocCategory("ProtocolServicePropertyEA_Display_CommonConfig", 1), PropertyOrder(6), MainProperty, LocDescription("ProtocolServicePropertyEA_Description_Enabled")]
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        //#end

        //#Connection
        [LocDisplayName("ProtocolServicePropertyEA_Display_ConnectionType"), LocCategory("ProtocolServicePropertyEA_Display_Connection", 2), PropertyOrder(7), MainProperty, TypeConverter(typeof(PhysicalProtocolTypeConverter)), RefreshProperties(RefreshProperties.All), LocDescription("ProtocolServicePropertyEA_Description_ConnectionType")]
        public PhysicalLayerProtocol ConnectionType
        {
            get { return connectionType; }
            set
            {
                // Stored before setDependantClasses runs, which reads connectionType when it picks
                // the port settings and the service link.
                connectionType = value;
                setDependantClasses();
            }
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_ConnectionTypeSettings"), LocCategory("ProtocolServicePropertyEA_Display_Connection", 2), PropertyOrder(8), MainProperty, LocDescription("ProtocolServicePropertyEA_Description_ConnectionTypeSettings")]
        public ExternalConnectionPortTypeSettings PortSettings
        {
            // Null for Serial, UdpIP and OpenSolroviaProtocol connections. Only the TcpIP branch
            // of setDependantClasses creates settings.
            get { return portSettings; }
            set { portSettings = value; }
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_ProtocolServiceLink"), LocCategory("ProtocolServicePropertyEA_Display_Connection", 2), PropertyOrder(9), MainProperty, LocDescription("ProtocolServicePropertyEA_Description_ProtocolServiceLink")]
        public ExternalConnectionProtocolServiceLink ProtocolServiceLink
        {
            // For Serial this is a single port link, which ValidateData casts to that class. For
            // TcpIP or UdpIP it is a port group list link under OpenSolroviaProtocol and a port
            // link otherwise. Any other layer leaves it null.
            get { return protocolServiceLink; }
            set { protocolServiceLink = value; }
        }
        //#end

        //#AccessControl
        [LocDisplayName("ProtocolServicePropertyEA_Display_CanSendCommands"), LocCategory("ProtocolServicePropertyEA_Display_AccessControl", 3), PropertyOrder(10), MainProperty, LocDescription("ProtocolServicePropertyEA_Description_CanSendCommands")]
        public bool CanSendCommands
        {
            // ValidateData rejects a connection where both this and CanReceiveEvents are false.
            get { return canSendCommands; }
            set { canSendCommands = value; }
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_CanReceiveEvents"), LocCategory("ProtocolServicePropertyEA_Display_AccessControl", 3), PropertyOrder(11), MainProperty, LocDescription("ProtocolServicePropertyEA_Description_CanReceiveEvents")]
        public bool CanReceiveEvents
        {
            get { return canReceiveEvents; }
            set { canReceiveEvents = value; }
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_CriticalLevel"), LocCategory("ProtocolServicePropertyEA_Display_Connection", 2), PropertyOrder(12), MainProperty, TypeConverter(typeof(CriticalLevelTypeConverter)), RefreshProperties(RefreshProperties.All), LocDescription("ProtocolServicePropertyEA_Description_CriticalLevel")]
        public CriticalLevel CriticalLevel
        {
            get { return criticalLevel; }
            set { criticalLevel = value; }
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_DefaultStationId"), LocCategory("ProtocolServicePropertyEA_Display_AccessControl", 3), PropertyOrder(13), MainProperty, TypeConverter(typeof(PortGroupConverter)), LocDescription("ProtocolServicePropertyEA_Description_DefaultStationId")]
        public int DefaultStationId
        {
            get { return defaultStationId; }
            set { defaultStationId = value; }
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_QueueSize"), LocCategory("ProtocolServicePropertyEA_Display_AccessControl", 3), PropertyOrder(14), MainProperty(false), LocDescription("ProtocolServicePropertyEA_Description_QueueSize")]
        public int QueueSize
        {
            // QueueSize and the two thresholds are plain values. No setter here checks them
            // against each other.
            get { return queueSize; }
            set { queueSize = value; }
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_UpperQueueThreshold"), LocCategory("ProtocolServicePropertyEA_Display_AccessControl", 3), PropertyOrder(15), MainProperty(false), LocDescription("ProtocolServicePropertyEA_Description_UpperQueueThreshold")]
        public int UpperQueueThreshold
        {
            get { return upperQueueThreshold; }
            set { upperQueueThreshold = value; }
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_LowerQueueThreshold"), LocCategory("ProtocolServicePropertyEA_Display_AccessControl", 3), PropertyOrder(16), MainProperty(false), LocDescription("ProtocolServicePropertyEA_Description_LowerQueueThreshold")]
        public int LowerQueueThreshold
        {
            get { return lowerQueueThreshold; }
            set { lowerQueueThreshold = value; }
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_SubsystemTag"), LocCategory("ProtocolServicePropertyEA_Display_AccessControl", 3), PropertyOrder(17), MainProperty(false), LocDescription("ProtocolServicePropertyEA_Description_SubsystemTag")]
        public string SubsystemTag
        {
            get { return subsystemTag; }
            set { subsystemTag = value; }
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_SubsystemPriority"), LocCategory("ProtocolServicePropertyEA_Display_AccessControl", 3), PropertyOrder(18), MainProperty(false), LocDescription("ProtocolServicePropertyEA_Description_SubsystemPriority")]
        public int SubsystemPriority
        {
            get { return subsystemPriority; }
            set { subsystemPriority = value; }
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_SiteGroups"), LocCategory("ProtocolServicePropertyEA_Display_AccessControl", 3), PropertyOrder(19), MainProperty, TypeConverter(typeof(SiteGroupCollectionConverter)), Editor(typeof(SiteGroupCollectionEditor), typeof(UITypeEditor)), LocDescription("ProtocolServicePropertyEA_Description_SiteGroups")]
        public Collection<int> SiteGroups
        {
            // The setter replaces the whole collection, and GetSitesXml reads whichever collection
            // is current.
            get { return siteGroups; }
            set { siteGroups = value; }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_CustomSubscriptionTemplate"), LocCategory("ProtocolServicePropertyEA_Display_AccessControl"), PropertyOrder(20), MainProperty(false), TypeConverter(typeof(CustomSubscriptionTemplateIdConverter)), LocDescription("ProtocolServiceProperty_Description_CustomSubscriptionTemplate")]
        public int CustomSubscriptionTemplateId
        {
            get { return customSubscriptionTemplateId; }
            // Only a real change stores the value and bumps subscriptionChangedCount. Re-assigning
            // the current id has no effect.
            set
            {
                if (customSubscriptionTemplateId != value)
                {
                    customSubscriptionTemplateId = value;
                    subscriptionChangedCount++;
                }
            }
        }
        //#end

        //#ProtocolSettings
        [LocDisplayName("ProtocolServicePropertyEA_Display_LinkProtocol"), LocCategory("ProtocolServicePropertyEA_Display_ProtocolSettings", 4), PropertyOrder(21), MainProperty(false), LocDescription("ProtocolServicePropertyEA_Description_LinkProtocol")]
        public ExternalConnectionLinkProtocol LinkProtocol
        {
            // May be null for connection types that have no link protocol. ValidateData skips it
            // then, and GetPropertiesXml writes an Epcp fallback line instead.
            get { return linkProtocol; }
            set { linkProtocol = value; }
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_SessionProtocol"), LocCategory("ProtocolServicePropertyEA_Display_ProtocolSettings", 4), PropertyOrder(22), MainProperty(false), LocDescription("ProtocolServicePropertyEA_Description_SessionProtocol")]
        public ExternalConnectionSessionProtocol SessionProtocol
        {
            // Null except for OpenSolroviaProtocol over a non-serial layer.
            get { return sessionProtocol; }
            set { sessionProtocol = value; }
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_MessageFormat"), LocCategory("ProtocolServicePropertyEA_Display_ProtocolSettings", 4), PropertyOrder(23), MainProperty(false), LocDescription("ProtocolServicePropertyEA_Description_MessageFormat")]
        public ExternalConnectionFormat MessageFormat
        {
            // setDependantClasses always leaves a format set, but the setter here accepts null,
            // and both ValidateData and GetPropertiesXml handle that case.
            get { return messageFormat; }
            set { messageFormat = value; }
        }
        //#end

        [Browsable(false)]
        [LocDisplayName("Site_Display_Region"), LocCategory("Site_Category_GeographicalLocation", 5), PropertyOrder(1)]
        [MainProperty]
        [DefaultValue(1)]
        [TypeConverter(typeof(RegionIdConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Site_Description_Region")]
        public int Region
        {
            // The property is hidden from the grid, but the getter still resolves a default region
            // the first time it is read.
            get
            {
                // Resolves the default region lazily and caches it, so the controller is queried
                // only while the field is still -1.
                if (region == -1)
                {
                    // Without a controller the value stays -1 and is returned as it is.
                    if (Controller != null)
                    {
                        DataTable dataTable = Controller.GetRegions();
                        // The first row seeds the minimum search, so the table must hold at least
                        // one row.
                        DataRow firstRegion = dataTable.Rows[0];
                        // Picks the row with the smallest Id. For example, regions with Ids 4, 2
                        // and 9 give 2.
                        foreach (DataRow row in dataTable.Rows)
                        {
                            if ((int)row["Id"] < (int)firstRegion["Id"])
                                firstRegion = row;
                        }
                        // Only the region id is cached here. The time zone is not updated by this
                        // path, only by the setter.
                        region = (int)firstRegion["Id"];
                    }
                }

                return region;
            }
            set
            {
                // Storing the id is followed by a lookup of the region's time zone name from the
                // controller.
                region = value;
                updateTimeZone(value);
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [LocDisplayName("Site_Display_TimeZone"), LocCategory("Site_Category_GeographicalLocation", 5), PropertyOrder(2)]
        [MainProperty]
        [LocDescription("Site_Description_TimeZone")]
        public string TimeZone
        {
            // Filled by updateTimeZone when Region is set. It is marked read-only for the grid.
            get { return timeZone; }
            set { timeZone = value; }
        }

        [Browsable(false)]
        public IDisplayCheckedListBox SelectionListForDropDown
        {
            // Runtime-only helper for a drop-down editor. It is not serialized.
            get { return selectionListForDropDown; }
            set { selectionListForDropDown = value; }
        }

        [Browsable(false)]
        public bool SubscriptionChanged
        {
            get
            {
                // The counter has to pass one before a change is reported. Starting at 0, setting
                // the template to 5 gives 1 (false), and then setting 7 gives 2 (true).
                return subscriptionChangedCount > 1;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Saves all site information to the database.
        /// </summary>
        /// <returns>True if successful</returns>
        public override bool Save()
        {
            // Debug.Assert only fires in debug builds. In a release build a null controller
            // reaches the next line.
            Debug.Assert(Controller != null, "Must have a non-null controller to save the Port() class.");
            // The controller returns the stored id, and that value overwrites Id even when it is
            // not positive.
            externalConnectionId = Controller.SaveExternalConnection(this);

            // A positive id means success. Version is raised only then, and the same test gives
            // the return value.
            if (externalConnectionId > 0)
            {
                Version++;
            }

            return (externalConnectionId > 0);
        }

        /// <summary>
        /// Validates all site properties.  Returns false if an error is encountered and sets the Error property to the message to display
        /// </summary>
        /// <returns></returns>
        ///
        public override bool ValidateData()
        {
            // Cleared first, so a successful run leaves no message from an earlier attempt.
            ErrorMessage = string.Empty;

            // Checks run in a fixed order and the first failure returns with its localized
            // message. Later checks are not reached.
            if (logicalId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_LogicalId");
                return false;
            }

            #region Check if the LogicalId is unique
            // The uniqueness check is skipped when there is no controller.
            if (Controller != null)
            {
                DataTable existingLogicalIds = Controller.GetExternalConnections();
                foreach (DataRow existingLogicalIdEntry in existingLogicalIds.Rows)
                {
                    // Each row is read as a compound id. A clash needs the same SystemId and the
                    // same LogicalId on a different database Id, so the connection's own saved row
                    // (or Id 0 for a new one) never clashes with itself.
                    CompoundId logicalIdReference = new CompoundId(existingLogicalIdEntry, null, null);
                    if (logicalIdReference.SystemId == SystemId && logicalIdReference.ObjectId == LogicalId && (int)existingLogicalIdEntry["Id"] != Id)
                    {
                        ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_DuplicateLogicalId");
                        return false;
                    }
                }
            }
            #endregion

            // Serial needs a port link whose PortId is at least 1. setDependantClasses gives
            // serial connections an ExternalConnectionProtocolServicePortLink, which is the class
            // this cast expects.
            if (connectionType == PhysicalLayerProtocol.Serial)
            {
                if (protocolServiceLink == null || ((ExternalConnectionProtocolServicePortLink)protocolServiceLink).PortId < 1)
                {
                    ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_SerialPort");
                    return false;
                }
            }
            else
            {
                if (protocolServiceLink == null)
                {
                    ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_TcpIPPort");
                    return false;
                }

                // Only a single port group link is checked for a positive PortGroupId here. Port
                // group lists are checked further down.
                if (protocolServiceLink is ExternalConnectionProtocolServicePortGroupLink && ((ExternalConnectionProtocolServicePortGroupLink)protocolServiceLink).PortGroupId < 1)
                {
                    ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_TcpIPPort");
                    return false;
                }

                // TcpIP settings must carry an IP address. Null and empty both fail.
                if (PortSettings is ExternalConnectionTcpIPSettings && string.IsNullOrEmpty(((ExternalConnectionTcpIPSettings)PortSettings).IPAddress))
                {
                    ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_TcpIPAddress");
                    return false;
                }

                if (protocolServiceLink is ExternalConnectionProtocolServicePortGroupListLink)
                {
                    ExternalConnectionProtocolServicePortGroupListLink portGroupListLink = protocolServiceLink as ExternalConnectionProtocolServicePortGroupListLink;
                    // A port group list must name at least one group.
                    if (!portGroupListLink.PortGroupIds.Any())
                    {
                        ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_TcpIPPort");
                        return false;
                    }

                    // The controller returns the port group table as a byte array, and it is
                    // turned back into a DataTable before the lookups.
                    byte[] portGroupNumbers = Controller.GetPortGroupNumbers();
                    DataTable portGroups = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(portGroupNumbers);

                    foreach (int portGroupId in portGroupListLink.PortGroupIds)
                    {
                        // Each id is looked up with a DataTable filter expression such as "Id=12".
                        DataRow[] resultRows = portGroups.Select("Id=" + portGroupId);
                        // A group id with no matching row is logged and skipped, so it does not
                        // fail validation.
                        if (!resultRows.Any())
                        {
                            log.Error("Port group not found");
                            continue;
                        }

                        // A group on another system fails validation. The message is formatted
                        // with the group's ObjectName and its SystemId.
                        if (resultRows.First().Field<byte>("SystemId") != SystemId)
                        {
                            ErrorMessage = string.Format(ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_InvalidClusterId"), resultRows.First().Field<string>("ObjectName"), resultRows.First().Field<byte>("SystemId"));
                            return false;
                        }
                    }
                }
            }

            // Zero is accepted as a template id. Only negative ids are rejected.
            if (customSubscriptionTemplateId < 0)
            {
                ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_PortError_DigitalReceiverProtocolTemplateId");
                return false;
            }

            // Every connection type except OpenSolroviaProtocol needs at least one site group.
            if (SiteGroups.Count < 1 && !(externalConnectionType == ExternalConnectionType.OpenSolroviaProtocol))
            {
                ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_SiteGroupRequired");
                return false;
            }

            if (!canSendCommands && !canReceiveEvents)
            {
                ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_ExternalApplication_CommandsEvents");
                return false;
            }

            // Each child reports its own problem as text. A null or empty string means valid, and
            // anything else becomes ErrorMessage and ends validation.
            if (linkProtocol != null)
            {
                ErrorMessage = linkProtocol.VerifyData();
                if (!string.IsNullOrEmpty(ErrorMessage))
                    return false;
            }

            if (sessionProtocol != null)
            {
                ErrorMessage = sessionProtocol.VerifyData();
                if (!string.IsNullOrEmpty(ErrorMessage))
                    return false;
            }

            if (messageFormat != null)
            {
                ErrorMessage = messageFormat.VerifyData();
                if (!string.IsNullOrEmpty(ErrorMessage))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Validates given site property.  Returns false if the property is invalid and sets the Error property to the message to display.
        /// </summary>
        /// <param name="propName">Property name to validate</param>
        /// <param name="newValue">New value proposed for property</param>
        /// <returns>True if validation succeeded</returns>
        public override bool ValidateData(string propName, object newValue)
        {
            // Accepts every single-property change. All checking is done by the parameterless
            // overload.
            return true;
        }

        public string GetSitesXml()
        {
            // Stays empty when there are no site groups, so callers get an empty string rather
            // than an empty XML document.
            string result = string.Empty;

            StringBuilder xmlDoc = new StringBuilder();

            if (siteGroups.Count > 0)
            {
                xmlDoc.AppendLine("<?xml version=\"1.0\" ?> ");
                xmlDoc.AppendLine("<ExternalApplicationSiteGroups>");

                foreach (int id in siteGroups)
                {
                    // Site elements are appended with no line breaks between them, and ids use the
                    // invariant culture. Groups 3 and 8 give two SiteGroup elements on one line,
                    // with SiteGroupId values "3" and "8".
                    xmlDoc.Append("<SiteGroup SiteGroupId=\"" + id.ToString(CultureInfo.InvariantCulture) + "\" ChildProperty=\"False\" />");
                }

                xmlDoc.AppendLine("</ExternalApplicationSiteGroups>");
                result = xmlDoc.ToString();
            }

            return result;
        }

        /// <summary>
        /// Creates the xml string with properties of the <see cref="ExternalConnection"/>
        /// </summary>
        /// <returns> All the properties of the <see cref="ExternalConnection"/> as an xml string</returns>
        public string GetPropertiesXml()
        {
            // Each child writes its own XML fragment inside the root element, in a fixed order:
            // port settings, service link, link protocol, session protocol, then message format.
            StringBuilder xmlDoc = new StringBuilder();
            xmlDoc.AppendLine("<?xml version=\"1.0\" ?> ");
            xmlDoc.AppendLine("<ExternalApplicationProperties>");

            // A null port setting or service link is simply left out, with no fallback line.
            if (PortSettings != null)
            {
                xmlDoc.AppendLine(PortSettings.GetPropertiesXml());
            }
            if (ProtocolServiceLink != null)
            {
                xmlDoc.AppendLine(ProtocolServiceLink.GetPropertiesXml());
            }
            if (LinkProtocol != null)
            {
                xmlDoc.AppendLine(LinkProtocol.GetPropertiesXml());
            }
            else
            {
                // When there is no link protocol, a ChildProperty line naming Epcp is written in
                // its place, so a LinkProtocol property is always present.
                xmlDoc.AppendLine("<Property PropertyName=\"LinkProtocol\" PropertyValue=\"" + LinkLayerProtocol.Epcp.ToString() + "\" ChildProperty=\"True\" />");
            }

            if (SessionProtocol != null)
            {
                xmlDoc.AppendLine(SessionProtocol.GetPropertiesXml());
            }
            else
            {
                // A missing session protocol is written as None.
                xmlDoc.AppendLine("<Property PropertyName=\"SessionProtocol\" PropertyValue=\"" + SessionLayerProtocol.None.ToString() + "\" ChildProperty=\"True\" />");
            }

            if (MessageFormat != null)
            {
                xmlDoc.AppendLine(MessageFormat.GetPropertiesXml());
            }
            else
            {
                // A missing format is written as Zendenex.
                xmlDoc.AppendLine("<Property PropertyName=\"MessageFormat\" PropertyValue=\"" + Solrovia.Messaging.Enums.MessageFormat.Zendenex.ToString() + "\" ChildProperty=\"True\" />");
            }
            xmlDoc.AppendLine("</ExternalApplicationProperties>");

            return xmlDoc.ToString();
        }
        #endregion

        #region Other Private Methods
        /// <summary>
        /// Set child properties depending on the main class.
        /// </summary>
        private void setDependantClasses()
        {
            //Link protocol
            if (externalConnectionType == ExternalConnectionType.SolroviaProtocol ||
                (connectionType == PhysicalLayerProtocol.Serial &&
                    (externalConnectionType != ExternalConnectionType.DigitalReceiver &&
                     externalConnectionType != ExternalConnectionType.Customer &&
                     externalConnectionType != ExternalConnectionType.RedcareProtocol &&
                     externalConnectionType != ExternalConnectionType.IxneDexProtocol)))
            {
                // SolroviaProtocol always gets Epcp. Any serial connection also gets Epcp, unless
                // its type is DigitalReceiver, Customer, RedcareProtocol or IxneDexProtocol, which
                // get their own link classes below. Other types over TcpIP or UdpIP get no link
                // protocol.
                if (!(linkProtocol is ExternalConnectionEpcpProtocol))
                {
                    linkProtocol = new ExternalConnectionEpcpProtocol(this);
                }
            }
            else if (externalConnectionType == ExternalConnectionType.DigitalReceiver || externalConnectionType == ExternalConnectionType.Customer)
            {
                // DigitalReceiver and Customer share one link class. IsApplication is true only
                // for DigitalReceiver, and it is updated on the existing instance when the type
                // switches between the two.
                if (!(linkProtocol is ExternalConnectionDigitalRXProtocol))
                {
                    linkProtocol = new ExternalConnectionDigitalRXProtocol(externalConnectionType == ExternalConnectionType.DigitalReceiver, this);
                }
                else
                {
                    ((ExternalConnectionDigitalRXProtocol)linkProtocol).IsApplication = externalConnectionType == ExternalConnectionType.DigitalReceiver;
                }
            }
            else if (externalConnectionType == ExternalConnectionType.RedcareProtocol)
            {
                if (!(linkProtocol is ExternalConnectionRedcareProtocol))
                {
                    linkProtocol = new ExternalConnectionRedcareProtocol(this);
                }
            }
            else if (externalConnectionType == ExternalConnectionType.IxneDexProtocol)
            {
                if (!(linkProtocol is ExternalConnectionIxneDexProtocol))
                {
                    linkProtocol = new ExternalConnectionIxneDexProtocol(this);
                }
            }
            else
            {
                // Reached for types not matched above on a non-serial layer, such as
                // OpenSolroviaProtocol over TcpIP.
                linkProtocol = null;
            }

            //Session protocol
            if (externalConnectionType == ExternalConnectionType.OpenSolroviaProtocol && connectionType != PhysicalLayerProtocol.Serial)
            {
                // The session protocol exists only for OpenSolroviaProtocol over TcpIP or UdpIP.
                // For example, OpenSolroviaProtocol over Serial gets an Epcp link and no session
                // protocol.
                if (!(sessionProtocol is ExternalConnectionOpenSolrovia))
                {
                    sessionProtocol = new ExternalConnectionOpenSolrovia(this);
                }
            }
            else
            {
                sessionProtocol = null;
            }

            //Message format
            if (externalConnectionType == ExternalConnectionType.DigitalReceiver ||
                externalConnectionType == ExternalConnectionType.Customer)
            {
                // The message format always ends up non-null: DigitalRX for DigitalReceiver and
                // Customer, Redcare and IxneDex for their types, and Zendenex for every other
                // type.
                if (!(messageFormat is ExternalConnectionDigitalRXFormat))
                {
                    messageFormat = new ExternalConnectionDigitalRXFormat(this);
                }
            }
            else if (externalConnectionType == ExternalConnectionType.RedcareProtocol)
            {
                if (!(messageFormat is ExternalConnectionRedcareFormat))
                {
                    messageFormat = new ExternalConnectionRedcareFormat(this);
                }
            }
            else if (externalConnectionType == ExternalConnectionType.IxneDexProtocol)
            {
                if (!(messageFormat is ExternalConnectionIxneDexFormat))
                {
                    messageFormat = new ExternalConnectionIxneDexFormat(this);
                }
            }
            else
            {
                if (!(messageFormat is ExternalConnectionZendenexFormat))
                {
                    messageFormat = new ExternalConnectionZendenexFormat(this);
                }
            }

            //Port & Protocol service link
            switch (connectionType)
            {
                case PhysicalLayerProtocol.Serial:
                    // Serial ports carry no port settings and use a single port link. This is the
                    // class ValidateData casts to.
                    portSettings = null;
                    if (!(protocolServiceLink is ExternalConnectionProtocolServicePortLink))
                    {
                        protocolServiceLink = new ExternalConnectionProtocolServicePortLink(this);
                    }
                    break;
                case PhysicalLayerProtocol.TcpIP:
                case PhysicalLayerProtocol.UdpIP:
                    // OpenSolroviaProtocol over TcpIP or UdpIP binds to a list of port groups,
                    // with no port settings.
                    if (externalConnectionType == ExternalConnectionType.OpenSolroviaProtocol)
                    {
                        portSettings = null;
                        if (!(protocolServiceLink is ExternalConnectionProtocolServicePortGroupListLink))
                        {
                            protocolServiceLink = new ExternalConnectionProtocolServicePortGroupListLink(this);
                        }
                    }
                    else
                    {
                        // Only TcpIP keeps port settings, which hold the IP address that
                        // ValidateData checks. UdpIP gets none.
                        if (connectionType == PhysicalLayerProtocol.TcpIP)
                        {
                            if (!(portSettings is ExternalConnectionTcpIPSettings))
                            {
                                portSettings = new ExternalConnectionTcpIPSettings(this);
                            }
                        }
                        else
                        {
                            portSettings = null;
                        }
                        // Other types on TcpIP or UdpIP use a single port link. An existing
                        // instance of that class is kept.
                        if (!(protocolServiceLink is ExternalConnectionProtocolServicePortLink))
                        {
                            protocolServiceLink = new ExternalConnectionProtocolServicePortLink(this);
                        }
                    }
                    break;
                default:
                    // Any other physical layer gets neither port settings nor a service link, so
                    // ValidateData will report the TcpIP port message for it.
                    portSettings = null;
                    protocolServiceLink = null;
                    break;
            }
        }

        /// <summary>
        /// Updates the associated timezone to the specific regionId
        /// </summary>
        /// <param name="regionId">regionId</param>
        private void updateTimeZone(int regionId)
        {
            // Without a controller the time zone is left unchanged.
            if (Controller == null)
                return;

            // If the controller finds no region for the id, the previous time zone name stays in
            // place.
            Region region = Controller.GetRegion(regionId);
            if (region != null)
            {
                timeZone = region.TimeZoneName;
            }
        }
        #endregion

    }
    #endregion
}
