namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
    using Solrovia.Attributes;
    using Solrovia.ResourceManagement;
    using Solrovia.Serialization;
    using Solrovia.Messaging;
    using System.Data;
    using Messaging;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    /// <summary>
    /// Implementation of the BACnet device
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
    public class DeviceBACnet : DeviceHardware
    {
        /// <summary>
        /// Number of retries for BACnet device
        /// </summary>
        private int retries;

        /// <summary>
        /// Timeout for BACnet device
        /// </summary>
        private int timeout;

        /// <summary>
        /// Segment timeout for BACnet device
        /// </summary>
        private int segmentTimeout;

        /// <summary>
        /// Transfer window size for BACnet device
        /// </summary>
        private int transferWindowSize;

        /// <summary>
        /// Receive window size for BACnet device
        /// </summary>
        private int receiveWindowSize;

        /// <summary>
        /// Enrollment time for BACnet device
        /// </summary>
        private TimeSpan enrollmentTime;

        /// <summary>
        /// UDP port for BACnet device
        /// </summary>
        private int udpPort;

        /// <summary>
        /// IP address for BACnet device
        /// </summary>
        private string ipAddress = "0.0.0.0";

        /// <summary>
        /// BACnet device protocol type
        /// </summary>
        private BACnetProtocol protocol = BACnetProtocol.BACnetIP;

        /// <summary>
        /// Used by the serialization attribute to indicate that this property should not be serialized
        /// </summary>
        [NonSerialized]
        private IAlveVikController controller;

        /// <summary>
        /// Maximum BACnet value
        /// </summary>
        private const int MaxBACnetValue = 4194302;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceBACnet"/> class
        /// </summary>
        public DeviceBACnet()
        {
            // A BinaryFormatter deserialization does not run this constructor, so defaults set
            // here apply only to new devices. Protocol keeps its field default of BACnetIP because
            // SetDefault leaves it alone. PortNumber, DeviceInstance and NetworkNumber start at 0,
            // so a new device fails ValidateData until a port is chosen.
            SetDefault();
        }

        /// <summary>
        /// Gets or sets the maximum input points for the BACnet device
        /// </summary>
        /// <value>The maximum input points for the BACnet device</value>
        [ReadOnly(true)]
        [LocDisplayName("BmsDevice_Display_MaxInputPoints")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("BmsDevice_Description_MaxInputPoints")]
        public override int MaxInputPoints
        {
            get
            {
                // Fixed at 32 for every BACnet device. The setter discards assignments, so neither
                // the grid nor a base class can change it.
                return 32;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the maximum output points for the BACnet device
        /// </summary>
        /// <value>The maximum output points for the BACnet device</value>
        [Browsable(false)]
        public override int MaxOutputPoints
        {
            get
            {
                // BACnet devices have no output points. The value is fixed at 0 and hidden from
                // the grid.
                return 0;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the maximum action points for the BACnet device
        /// </summary>
        /// <value>The maximum action points for the BACnet device</value>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value")]
        [ReadOnly(true)]
        [LocDisplayName("BmsDevice_Display_MaxActionPoints")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("BmsDevice_Description_MaxActionPoints")]
        public static int MaxActionPoints
        {
            get
            {
                // Fixed at 64 and shared by all instances because the property is static.
                // Assignments are discarded.
                return 64;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the port id for the BACnet device
        /// </summary>
        /// <value>The port id for the BACnet device</value>
        [LocDisplayName("BmsDevice_Display_PortNumber")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(PortIdBACnetConverter))]
        [LocDescription("BmsDevice_Description_PortNumber")]
        [RtuConfigurationBlock("BM2")]
        public long PortNumber { get; set; }

        /// <summary>
        /// Gets or sets the BACnet protocol
        /// </summary>
        /// <value>The BACnet protocol</value>
        [LocDisplayName("BmsDevice_Display_Protocol")]
        [PropertyOrder(4)]
        [SolroviaResourceEnum("BmsDevice_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [LocDescription("BmsDevice_Description_Protocol")]
        [RtuConfigurationBlock("BM2")]
        public BACnetProtocol Protocol
        {
            get
            {
                return this.protocol;
            }

            set
            {
                this.protocol = value;
            }
        }

        /// <summary>
        /// Gets or sets the device instance for the BACnet device
        /// </summary>
        /// <value>The device instance for the BACnet device</value>
        [LocDisplayName("BmsDevice_Display_DeviceInstance")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [LocDescription("BmsDevice_Description_DeviceInstance")]
        [RtuConfigurationBlock("BM2")]
        public long DeviceInstance { get; set; }

        /// <summary>
        /// Gets or sets the network number for the BACnet device
        /// </summary>
        /// <value>The network number for the BACnet device</value>
        [LocDisplayName("BmsDevice_Display_NetworkNumber")]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [LocDescription("BmsDevice_Description_NetworkNumber")]
        [RtuConfigurationBlock("BM2")]
        public int NetworkNumber { get; set; }

        /// <summary>
        /// Gets or sets the number of retries for the BACnet device
        /// </summary>
        /// <value>number of retries for the BACnet device</value>
        [LocDisplayName("BmsDevice_Display_Retries")]
        [PropertyOrder(7)]
        [LocDescription("BmsDevice_Description_Retries")]
        [RtuConfigurationBlock("BM2")]
        public int Retries
        {
            get
            {
                return this.retries;
            }

            set
            {
                this.retries = value;
            }
        }

        /// <summary>
        /// Gets or sets the timeout for the BACnet device
        /// </summary>
        /// <value>The timeout for the BACnet device</value>
        [LocDisplayName("BmsDevice_Display_Timeout")]
        [PropertyOrder(8)]
        [LocDescription("BmsDevice_Description_Timeout")]
        [RtuConfigurationBlock("BM2")]
        public int Timeout
        {
            get
            {
                return this.timeout;
            }

            set
            {
                this.timeout = value;
            }
        }

        /// <summary>
        /// Gets or sets the segment timeout for the BACnet device
        /// </summary>
        /// <value>The segment timeout for the BACnet device</value>
        [LocDisplayName("BmsDevice_Display_SegmentTimeout")]
        [PropertyOrder(9)]
        [LocDescription("BmsDevice_Description_SegmentTimeout")]
        [RtuConfigurationBlock("BM2")]
        public int SegmentTimeout
        {
            get
            {
                return this.segmentTimeout;
            }

            set
            {
                this.segmentTimeout = value;
            }
        }

        /// <summary>
        /// Gets or sets the transfer window size for the BACnet device
        /// </summary>
        /// <value>The transfer window size for the BACnet device</value>
        [LocDisplayName("BmsDevice_Display_TransferWindowSize")]
        [PropertyOrder(10)]
        [LocDescription("BmsDevice_Description_TransferWindowSize")]
        [RtuConfigurationBlock("BM2")]
        public int TransferWindowSize
        {
            get
            {
                return this.transferWindowSize;
            }

            set
            {
                this.transferWindowSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the receive window size for the BACnet device
        /// </summary>
        /// <value>The receive window size for the BACnet device</value>
        [LocDisplayName("BmsDevice_Display_ReceiveWindowSize")]
        [PropertyOrder(11)]
        [LocDescription("BmsDevice_Description_ReceiveWindowSize")]
        [RtuConfigurationBlock("BM2")]
        public int ReceiveWindowSize
        {
            get
            {
                return this.receiveWindowSize;
            }

            set
            {
                this.receiveWindowSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the enrollment time for the BACnet device
        /// </summary>
        /// <value>The enrollment time for the BACnet device</value>
        [LocDisplayName("BmsDevice_Display_EnrollmentTime")]
        [PropertyOrder(12)]
        [TypeConverter(typeof(HourMinConverter))]
        [LocDescription("BmsDevice_Description_EnrollmentTime")]
        [RtuConfigurationBlock("BM2")]
        public TimeSpan EnrollmentTime
        {
            get
            {
                return this.enrollmentTime;
            }

            set
            {
                this.enrollmentTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the UDP port for the BACnet device
        /// </summary>
        /// <value>The UDP port for the BACnet device</value>
        [LocDisplayName("BmsDevice_Display_UdpPort")]
        [PropertyOrder(13)]
        [LocDescription("BmsDevice_Description_UdpPort")]
        [RtuConfigurationBlock("BM2")]
        public int UdpPort
        {
            get
            {
                return this.udpPort;
            }

            set
            {
                this.udpPort = value;
            }
        }

        /// <summary>
        /// Gets or sets the IP address for the BACnet device
        /// </summary>
        /// <value>The IP address for the BACnet device</value>
        [LocDisplayName("BmsDevice_Display_IPAddress")]
        [PropertyOrder(14)]
        [TypeConverter(typeof(IPStringAddressConverter))]
        [LocDescription("BmsDevice_Description_IPAddress")]
        [RtuConfigurationBlock("BM2")]
        public string IPAddress
        {
            get
            {
                return this.ipAddress;
            }

            set
            {
                this.ipAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the site id for the BACnet device
        /// </summary>
        /// <value>The site id for the BACnet device</value>
        [Browsable(false)]
        public long SiteId { get; set; }

        /// <summary>
        /// Gets or sets the controller for the BACnet device
        /// </summary>
        /// <value>The controller for the BACnet device</value>
        [Browsable(false)]
        public IAlveVikController Controller
        {
            get { return this.controller; }

            set { this.controller = value; }
        }

        /// <summary>
        /// Gets or sets the error message for the BACnet device
        /// </summary>
        /// <value>The error message for the BACnet device</value>
        [Browsable(false)]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Sets the default values
        /// </summary>
        public void SetDefault()
        {
            this.retries = 3;
            this.timeout = 5;
            this.segmentTimeout = 2;
            this.transferWindowSize = 1;
            this.receiveWindowSize = 1;
            this.enrollmentTime = new TimeSpan(0, 0, 0);
            // 47808 is the standard BACnet/IP UDP port. ValidateData accepts any value from 0 to
            // 65535.
            this.udpPort = 47808;
            this.ipAddress = "0.0.0.0";
        }

        /// <summary>
        /// Gets the details of this object for purpose of writing to database
        /// </summary>
        /// <param name="propertyPath">Path from root</param>
        /// <param name="propertiesToFill">The table to fill</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The concrete type name is written first, next to the values. SiteId, Controller and
            // ErrorMessage are not persisted.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "PortNumber", this.PortNumber);
            AddPropertyValue(propertiesToFill, propertyPath, "Protocol", this.Protocol);
            AddPropertyValue(propertiesToFill, propertyPath, "DeviceInstance", this.DeviceInstance);
            AddPropertyValue(propertiesToFill, propertyPath, "NetworkNumber", this.NetworkNumber);
            AddPropertyValue(propertiesToFill, propertyPath, "Retries", this.Retries);
            AddPropertyValue(propertiesToFill, propertyPath, "Timeout", this.Timeout);
            AddPropertyValue(propertiesToFill, propertyPath, "SegmentTimeout", this.SegmentTimeout);
            AddPropertyValue(propertiesToFill, propertyPath, "TransferWindowSize", this.TransferWindowSize);
            AddPropertyValue(propertiesToFill, propertyPath, "ReceiveWindowSize", this.ReceiveWindowSize);
            // Stored as ticks of 100 ns rather than as a TimeSpan, so whatever reads this row must
            // rebuild it from ticks. For example, 5 minutes is saved as 3,000,000,000.
            AddPropertyValue(propertiesToFill, propertyPath, "EnrollmentTime", this.EnrollmentTime.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "UdpPort", this.UdpPort);
            AddPropertyValue(propertiesToFill, propertyPath, "IPAddress", this.IPAddress);
        }

        /// <summary>
        /// Validates the BACnet device data
        /// </summary>
        /// <returns>true if data is valid, false otherwise</returns>
        public bool ValidateData()
        {
            // Checks run in this order and stop at the first failure, so ErrorMessage describes
            // only one problem. A true result leaves ErrorMessage as it was, so read it only after
            // a false result. IPAddress is not checked here.
            bool isValid = true;

            if (this.PortNumber <= 0)
            {
                ErrorMessage = ResourceManager.GetString("BmsDevice_Error_NoPortNumber");
                isValid = false;
            }
            else if (this.Protocol == BACnetProtocol.None)
            {
                ErrorMessage = ResourceManager.GetString("BmsDevice_Error_NoBACnetProtocol");
                isValid = false;
            }
            else if (this.DeviceInstance < 0 || this.DeviceInstance > MaxBACnetValue)
            {
                ErrorMessage = ResourceManager.GetString("BmsDevice_Error_InvalidDeviceInstance");
                isValid = false;
            }
            else if (this.NetworkNumber < 0 || this.NetworkNumber > 65535)
            {
                ErrorMessage = ResourceManager.GetString("BmsDevice_Error_InvalidNetworkNumber");
                isValid = false;
            }
            else if (this.Retries < 0 || this.Retries > 255)
            {
                ErrorMessage = ResourceManager.GetString("BmsDevice_Error_InvalidRetries");
                isValid = false;
            }
            else if (this.Timeout < 0 || this.Timeout > 255)
            {
                ErrorMessage = ResourceManager.GetString("BmsDevice_Error_InvalidTimeout");
                isValid = false;
            }
            else if (this.SegmentTimeout < 0 || this.SegmentTimeout > 255)
            {
                ErrorMessage = ResourceManager.GetString("BmsDevice_Error_InvalidSegmentTimeout");
                isValid = false;
            }
            else if (this.TransferWindowSize < 0 || this.TransferWindowSize > 255)
            {
                ErrorMessage = ResourceManager.GetString("BmsDevice_Error_InvalidTransferWindowSize");
                isValid = false;
            }
            else if (this.ReceiveWindowSize < 0 || this.ReceiveWindowSize > 255)
            {
                ErrorMessage = ResourceManager.GetString("BmsDevice_Error_InvalidReceiveWindowSize");
                isValid = false;
            }
            else if (this.EnrollmentTime.TotalMinutes < 0 || this.EnrollmentTime.TotalMinutes > 255)
            {
                ErrorMessage = ResourceManager.GetString("BmsDevice_Error_InvalidEnrollmentTime");
                isValid = false;
            }
            else if (this.UdpPort < 0 || this.UdpPort > 65535)
            {
                ErrorMessage = ResourceManager.GetString("BmsDevice_Error_InvalidUdpPort");
                isValid = false;
            }

            return isValid;
        }
    }

    /// <summary>
    /// PortIdBACnetConverter class
    /// </summary>
    /// <remarks>Used to convert the port id to friendly name</remarks>
    class PortIdBACnetConverter : BaseDatabaseIdConverter
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            DeviceBACnet parent = null;
            // If there is no context, or the instance is not a DeviceBACnet, no query runs and
            // whatever List already holds is returned unchanged.
            if (context != null)
                parent = context.Instance as DeviceBACnet;

            if (parent != null)
            {
                try
                {
                    var solroviaComObjectsParams = new object[] { OpenAlveVikType.Port, parent.SiteId };
                    // Controller is not serialized, so it is null after deserialization until set
                    // again. Until then this call throws, and the catch below shows the error
                    // instead of a list.
                    var serializedSolroviaComObjects = parent.Controller.GetAlveVikCollectionNodeContentDetail(solroviaComObjectsParams.SerializeToByteArrayUsingBinaryFormatter());
                    // Copy gives a table detached from the deserialized one before it is queried.
                    var solroviaComObjectsDataTable = serializedSolroviaComObjects.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>().Copy();

                    var solroviaHardwareParams = new object[] { OpenAlveVikType.Hardware, parent.SiteId };
                    var serializedpSolroviaHardwareObjects = parent.Controller.GetAlveVikCollectionNodeContentDetail(solroviaHardwareParams.SerializeToByteArrayUsingBinaryFormatter());
                    var solroviaHardwareDataTable = serializedpSolroviaHardwareObjects.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>().Copy();

                    // The match is an exact, case-sensitive string comparison against the enum
                    // names. Renaming either enum member would silently leave every port out.
                    var bacnetDevices = solroviaHardwareDataTable.AsEnumerable().Where(f => f.Field<string>("HardwareType") == HardwareType.ThirdPartyDevice.ToString() &&
                                                                                    f.Field<string>("ThirdPartyDeviceType") == ThirdPartyDeviceType.BACnet.ToString()).ToList();

                    // The list is rebuilt on every call. Entry 0 always comes first as the
                    // "unknown port" choice, which ValidateData rejects through its PortNumber <=
                    // 0 check.
                    List.Clear();
                    List.Add(ResourceManager.GetString("DefaultPortNameConstants_UnknownPort"), (long)0);

                    foreach (DataRow row in solroviaComObjectsDataTable.Rows)
                    {
                        //id is in the list of IDs that can be used for BACNeT
                        if (bacnetDevices.Any(f => f.Field<long>("ControllerPortUsed") == (long)row["Id"]))
                        {
                            string validName = CommonUtilities.FormatObjectName((int)row["LogicalId"], (string)row["ObjectName"]);

                            // Ports with the same display name would collide as keys, so the first
                            // row with a given name wins and later ids are dropped.
                            if (!List.ContainsKey(validName))
                                List.Add(validName, (long)row["Id"]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors go to the user rather than the caller. Entries added before the
                    // failure stay in the list, because it was already cleared. context.Instance
                    // must implement IPropertyObject for this cast to work.
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                    }
                }
            }

            // Only the ids are handed out as standard values. The display names stay as keys in
            // List for the converter.
            StandardValuesCollection collection =
                 new StandardValuesCollection(List.Values);

            return collection;
        }
    }
}
