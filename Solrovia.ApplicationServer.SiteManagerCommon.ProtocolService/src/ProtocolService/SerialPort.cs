namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;

    using Solrovia.ApplicationServer.Common;
    using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Emcs.MessageBus;
    using Solrovia.Emcs.Translation.Zendenex.Configuration;
    using Solrovia.Messaging;
    using Solrovia.Diagnostics;

    /// <summary>
    /// Represents an association between the external device and the protocol service.
    /// </summary>
    [CLSCompliant(false)]
    [TypeConverter(typeof(PropertySorter))]
    [Serializable]
    public class SerialPort : ProtocolServicePropertyObject, IPort
    {
        /// <summary>
        /// The physical port Id.
        /// </summary>
        private int portId;

        /// <summary>
        /// The logical port Id.
        /// </summary>
        private int logicalId;

        /// <summary>
        /// The ID of the owning device.
        /// </summary>
        private long alveVikOwnerId;

        /// <summary>
        /// The protocol service node Id.
        /// </summary>
        private long protocolServiceNodeId;

        /// <summary>
        /// The port group Id.
        /// </summary>
        private int portGroupId;

        /// <summary>
        /// The physical layer protocol.
        /// </summary>
        private PhysicalLayerProtocol physicalProtocol;

        /// <summary>
        /// The serial port name.
        /// </summary>
        private string serialPortName;

        /// <summary>
        /// The serial port baud rate.
        /// </summary>
        private int serialPortBaudRate;

        /// <summary>
        /// The serial port parity.
        /// </summary>
        private System.IO.Ports.Parity serialPortParity;

        /// <summary>
        /// The serial port data bits.
        /// </summary>
        private int serialPortDataBits;

        /// <summary>
        /// The serial port stop bits.
        /// </summary>
        private System.IO.Ports.StopBits serialPortStopBits;

        /// <summary>
        /// A value indicating whether trace is used.
        /// </summary>
        private bool useTrace;

        /// <summary>
        /// Initializes a new instance of the <see cref="SerialPort"/> class.
        /// </summary>
        /// <param name="controller">The associated controller.</param>
        public SerialPort(IProtocolServiceController controller) : this()
        {
            this.Controller = controller;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SerialPort"/> class.
        /// </summary>
        public SerialPort()
        {
            // PHY
            this.physicalProtocol = PhysicalLayerProtocol.Serial;

            // Serial configuration defaults
            this.serialPortName = @"Com1";
            this.serialPortBaudRate = 38400;
            this.serialPortParity = System.IO.Ports.Parity.None;
            this.serialPortDataBits = 8;
            this.serialPortStopBits = System.IO.Ports.StopBits.One;
            this.useTrace = false;
        }

        /// <summary>
        /// Gets or sets the physical port Id.
        /// </summary>
        [Browsable(false)]
        public int PortId
        {
            get
            {
                return this.portId;
            }

            set
            {
                this.portId = value;
            }
        }

        /// <summary>
        /// The ID of the device to which this protocol service belongs.
        /// </summary>
        [Browsable(false)]
        public long AlveVikOwnerId
        {
            get
            {
                return this.alveVikOwnerId;
            }

            set
            {
                this.alveVikOwnerId = value;
            }
        }

        /// <summary>
        /// The IPAC system ID of the device to which this protocol service belongs.
        /// </summary>
        public
        ushort AlveVikOwnerSystemId
        {
            get;
            set;
        }

        /// <summary>
        /// The ProtocolService's ID in the database.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_ProtocolService")]
        [LocCategory("ProtocolServiceProperty_Display_CommonConfig")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [ReadOnly(true)]
        [LocDescription("ProtocolServiceProperty_Display_ProtocolService")]
        public long ProtocolServiceNodeId
        {
            get
            {
                return this.protocolServiceNodeId;
            }

            set
            {
                this.protocolServiceNodeId = value;
            }
        }

        /// <summary>
        /// The logical port's ID in the database.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_PortGroup")]
        [LocCategory("ProtocolServiceProperty_Display_CommonConfig")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(PortGroupIdConverter))]
        [LocDescription("ProtocolServiceProperty_Description_PhysicalProtocol")]
        public int PortGroupId
        {
            get
            {
                return this.portGroupId;
            }

            set
            {
                this.portGroupId = value;
            }
        }

        /// <summary>
        /// Gets or sets the logical port's ID.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_PortNumber")]
        [LocCategory("ProtocolServiceProperty_Display_CommonConfig")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [DefaultValue(0L)]
        [LocDescription("ProtocolServiceProperty_Description_PortNumber")]
        public int LogicalId
        {
            get
            {
                return this.logicalId;
            }

            set
            {
                this.logicalId = value;
            }
        }

        /// <summary>
        /// Gets or sets PhysicalProtocol.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_PhysicalProtocol")]
        [LocCategory("ProtocolServiceProperty_Display_CommonConfig")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [DefaultValue(1)]
        [TypeConverter(typeof(PhysicalProtocolTypeConverter))]
        [LocDescription("ProtocolServiceProperty_Description_PhysicalProtocol")]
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
        /// Gets or sets SerialPortName.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_SerialPortName")]
        [LocCategory("ProtocolServiceProperty_Display_SerialConfig")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [DefaultValue(@"Com1")]
        [TypeConverter(typeof(ComPortNameConverter))]
        [LocDescription("ProtocolServiceProperty_Description_SerialPortName")]
        public string SerialPortName
        {
            get
            {
                return this.serialPortName;
            }

            set
            {
                this.serialPortName = value;
            }
        }

        /// <summary>
        /// Gets or sets SerialPortBaudRate.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_SerialPortBaudRate")]
        [LocCategory("ProtocolServiceProperty_Display_SerialConfig")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [DefaultValue(1)]
        [TypeConverter(typeof(SerialPortBaudRateConverter))]
        [LocDescription("ProtocolServiceProperty_Description_SerialPortBaudRate")]
        public int SerialPortBaudRate
        {
            get
            {
                return this.serialPortBaudRate;
            }

            set
            {
                this.serialPortBaudRate = value;
            }
        }

        /// <summary>
        /// Gets or sets SerialPortParity.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_SerialPortParity")]
        [LocCategory("ProtocolServiceProperty_Display_SerialConfig")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [DefaultValue(1)]
        [TypeConverter(typeof(SerialPortParityConverter))]
        [LocDescription("ProtocolServiceProperty_Description_SerialPortParity")]
        public System.IO.Ports.Parity SerialPortParity
        {
            get
            {
                return this.serialPortParity;
            }

            set
            {
                this.serialPortParity = value;
            }
        }

        /// <summary>
        /// Gets or sets SerialPortDataBits.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_SerialPortDataBits")]
        [LocCategory("ProtocolServiceProperty_Display_SerialConfig")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [DefaultValue(1)]
        [TypeConverter(typeof(SerialPortDataBitsConverter))]
        [LocDescription("ProtocolServiceProperty_Description_SerialPortDataBits")]
        public int SerialPortDataBits
        {
            get
            {
                return this.serialPortDataBits;
            }

            set
            {
                this.serialPortDataBits = value;
            }
        }

        /// <summary>
        /// Gets or sets SerialPortStopBits.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_SerialPortStopBits")]
        [LocCategory("ProtocolServiceProperty_Display_SerialConfig")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [DefaultValue(1)]
        [TypeConverter(typeof(SerialPortStopBitsConverter))]
        [LocDescription("ProtocolServiceProperty_Description_SerialPortStopBits")]
        public System.IO.Ports.StopBits SerialPortStopBits
        {
            get
            {
                return this.serialPortStopBits;
            }

            set
            {
                this.serialPortStopBits = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether use trace.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_UseTrace")]
        [LocCategory("ProtocolServiceProperty_Display_SerialConfig")]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [TypeConverter(typeof(BooleanConverter))]
        [LocDescription("ProtocolServiceProperty_Description_UseTrace")]
        public bool SerialUseTrace
        {
            get
            {
                return this.useTrace;
            }

            set
            {
                this.useTrace = value;
            }
        }

        #region PropertyObjectBase abstract methods
        /// <summary>
        /// Saves the Port config to EMCS database with updates in the IPropertyObject.
        /// </summary>
        /// <returns>True if object has been saved successfully.</returns>
        public override bool Save()
        {
            System.Diagnostics.Debug.Assert(this.Controller != null, "Must have a non-null controller to save the Port() class.");

            this.portId = this.Controller.SavePort(this);
            if (this.portId > 0)
            {
                ++this.Version;
            }

            return this.portId > 0;
        }

        /// <summary>
        /// This validates all properties raising cross-property issues not covered with individual property
        /// TypeConverters.
        /// </summary>
        /// <returns>
        /// True if all the cross-property validations have been passed.
        /// </returns>
        public override bool ValidateData()
        {
            // Clear the error message
            base.ErrorMessage = string.Empty;

            if (!(this.logicalId > 0))
            {
                base.ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_PortError_LogicalId");
                return false;
            }

            if (!(this.portGroupId > 0))
            {
                base.ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_PortError_PortGroup");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Based on the domain rules, validates if the property object can be saved to EMCS database for
        /// the given property name and its value.
        /// </summary>
        /// <param name="propName">The property name being modified and to be validated.</param>
        /// <param name="newValue">The new value of the property.</param>
        /// <returns>
        /// True if property object with the given property value passes all the validations.
        /// </returns>
        public override bool ValidateData(string propName, object newValue)
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Get the property list of the object to save to database.
        /// </summary>
        /// <param name="propertiesToFill">The return value containing the save list of properties.</param>
        public void GetPropertiesToSave(DataTable propertiesToFill)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            addPropertyValue(propertiesToFill, "AlveVikOwnerId", this.AlveVikOwnerId);
            addPropertyValue(propertiesToFill, "LogicalId", this.LogicalId);
            addPropertyValue(propertiesToFill, "PortGroupId", this.PortGroupId);
            addPropertyValue(propertiesToFill, "PhysicalProtocol", this.PhysicalProtocol.ToString());
            addPropertyValue(propertiesToFill, "SerialPortName", this.SerialPortName.ToString());
            addPropertyValue(propertiesToFill, "SerialPortBaudRate", this.SerialPortBaudRate);
            addPropertyValue(propertiesToFill, "SerialPortParity", this.SerialPortParity.ToString());
            addPropertyValue(propertiesToFill, "SerialPortDataBits", this.SerialPortDataBits);
            addPropertyValue(propertiesToFill, "SerialPortStopBits", this.SerialPortStopBits.ToString());
            addPropertyValue(propertiesToFill, "SerialUseTrace", this.SerialUseTrace.ToString());
        }

        /// <summary>
        /// Adds a property name and value row to the given table.
        /// </summary>
        /// <param name="table">The table to add the row to.</param>
        /// <param name="propertyName">The property name.</param>
        /// <param name="propertyValue">The property value.</param>
        private static void addPropertyValue(DataTable table, string propertyName, object propertyValue)
        {
            if (table == null)
            {
                System.Diagnostics.Debug.Fail("Invalid table passed to addProperty().");
                return;
            }

            DataRow row = table.NewRow();
            row["PropertyName"] = propertyName;
            row["PropertyValue"] = propertyValue;
            table.Rows.Add(row);
            table.AcceptChanges();
        }

        #region IPort Members

        int IPort.Version
        {
            get
            {
                return this.Version;
            }

            set
            {
                this.Version = value;
            }
        }

        #endregion
    }
}
