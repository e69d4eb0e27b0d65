using System;
using System.ComponentModel;
using System.Data;
using Solrovia.Attributes;
using Solrovia.Emcs.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.Common;
using Solrovia.Serialization;
using Solrovia.Messaging.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    /// <summary>
    ///     Describes a connection from the controller to a <see cref="ProtocolServiceController"/>.
    /// </summary>    
    [Serializable]
    [System.CLSCompliant(false)]
    public class ControllerPortGroupConnection : ProtocolServicePropertyObject
    {
        #region Fields

        private int controllerPortGroupConnectionId;
        private int controllerPortGroupId;
        private int protocolServicePortGroupId;
        private Delivery deliveryType;
        private int metric;
        private bool allowOutgoing;
        private bool allowIncoming;
        private int heartbeatTypeLogicalId;
        private bool highEventsPreferred;
        private bool lowEventsAllowed;
        private int lowEventsCount;
        private bool dataTransferAllowed;
        private TimeSpan responseTimeout;
        private TimeSpan retryTime;
        private bool useAlternativeRouter = false;
        private bool operateInDisasterMode = false;
        private bool enableFullDataEncryption = false;
        /// <summary>
        /// These initializers repeat the values in setDefaultValue, so they hold even for the
        /// parameterless constructor.
        /// </summary>
        private MessageFormat protocolType = MessageFormat.Binary;
        private HashAlgorithmType hashAlgorithm = HashAlgorithmType.Sha256;
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public ControllerPortGroupConnection()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="controller">The <see cref="IProtocolServiceController"/> associated with 
        /// this <see cref="ControllerPortGroupConnection"/>.</param>
        public ControllerPortGroupConnection(IProtocolServiceController controller)
        {
            // Controller must be set before Save, GetPortData or the heartbeat list are used,
            // since they all call through it.
            Controller = controller;
            // Zero marks a connection not yet saved. Save treats only positive identifiers as
            // stored.
            this.controllerPortGroupConnectionId = 0;
            // Only this constructor applies setDefaultValue. The parameterless one leaves Metric
            // at 0, both time spans at zero and HeartbeatTypeLogicalId at 0, so ValidateData
            // rejects it until Metric is set to 1 or more.
            setDefaultValue();
        }

        /// <summary>
        /// Sets the default value for the controller port group connection.
        /// </summary>
        private void setDefaultValue()
        {
            // Metric must stay at least 1 for ValidateData to pass.
            this.Metric = 1;
            this.lowEventsCount = 0;
            // The response timeout is 4 seconds and the retry time below is 5 minutes.
            this.ResponseTimeout = new TimeSpan(0, 0, 4);
            this.RetryTime = new TimeSpan(0, 5, 0);
            // HeartbeatTypeConverter stores each range as range.Id + 1, so 1 selects the range
            // whose Id is 0.
            this.HeartbeatTypeLogicalId = 1;
            this.useAlternativeRouter = false;
            this.operateInDisasterMode = false;
            this.enableFullDataEncryption = false;
            this.protocolType = MessageFormat.Binary;
            this.hashAlgorithm = HashAlgorithmType.Sha256;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the controller port group identifier.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_ControllerPortGroup")]
        [LocCategory("ControllerPortGroupConnection_Category_ConnectTo")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerPortGroupIdConverter))]
        [LocDescription("ProtocolServiceProperty_Description_ControllerPortGroup")]
        [ReadOnly(true)]
        public int ControllerPortGroupId
        {
            get
            {
                return this.controllerPortGroupId;
            }

            set
            {
                this.controllerPortGroupId = value;
            }
        }

        /// <summary>
        /// Gets or sets the protocol service port group identifier.
        /// </summary>       
        [LocDisplayName("ProtocolServiceProperty_Display_PortGroup")]
        [LocCategory("ControllerPortGroupConnection_Category_ConnectTo")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(ProtocolServicePortGroupIdConverter))]
        [LocDescription("ProtocolServiceProperty_Description_PortGroup")]
        public int ProtocolServicePortGroupId
        {
            get
            {
                return this.protocolServicePortGroupId;
            }

            set
            {
                this.protocolServicePortGroupId = value;
            }
        }

        /// <summary>
        /// Gets or sets the metric.
        /// </summary>
        [LocDisplayName("ControllerPortGroupConnection_Display_Metric")]
        [LocCategory("ControllerPortGroupConnection_Category_ConnectTo")]
        [DefaultValue(1)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [LocDescription("ControllerPortGroupConnection_Description_Metric")]
        public int Metric
        {
            // DefaultValue(1) agrees with setDefaultValue and with the lower bound ValidateData
            // enforces.
            get
            {
                return this.metric;
            }

            set
            {
                this.metric = value;
            }
        }

        /// <summary>
        /// Gets or sets whether this connection supports outgoing connections.
        /// </summary>
        [LocDisplayName("ControllerPortGroupConnection_Display_AllowOutgoing")]
        [LocCategory("ControllerPortGroupConnection_Category_OutgoingSettings")]
        [DefaultValue(true)]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("ControllerPortGroupConnection_Description_AllowOutgoing")]
        [DisableDependentControls("False", "DeliveryType,ResponseTimeoutInHundredMillisecond")]
        public bool AllowOutgoing
        {
            get
            {
                return this.allowOutgoing;
            }

            set
            {
                this.allowOutgoing = value;
            }
        }

        /// <summary>
        /// Gets or sets the delivery type of the connection.
        /// </summary>
        [LocDisplayName("ControllerPortGroupConnection_Display_DeliveryType")]
        [LocCategory("ControllerPortGroupConnection_Category_OutgoingSettings")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [LocDescription("ControllerPortGroupConnection_Description_DeliveryType")]
        [SolroviaResourceEnum("ProtocolServiceConfig_{1}_{0}", AllowedValues = new object[] { Delivery.ImmediateConnect, Delivery.CanQueue })]
        [TypeConverter(typeof(DeliveryTypeEnumConverter))]
        public Delivery DeliveryType
        {
            // Neither constructor sets this, so it starts at Delivery's zero value. AllowedValues
            // only limits what the grid offers.
            get
            {
                return this.deliveryType;
            }

            set
            {
                this.deliveryType = value;
            }
        }

        /// <summary>
        /// Gets or sets the response timeout.
        /// </summary>
        [LocDisplayName("ControllerPortGroupConnection_Display_ResponseTimeout")]
        [LocCategory("ControllerPortGroupConnection_Category_OutgoingSettings")]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [TypeConverter(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("ControllerPortGroupConnection_Description_ResponseTimeout")]
        public TimeSpan ResponseTimeout
        {
            get
            {
                return this.responseTimeout;
            }

            set
            {
                this.responseTimeout = value;
            }
        }

        /// <summary>
        /// Gets or sets whether this connection supports incoming connections.
        /// </summary>
        [LocDisplayName("ControllerPortGroupConnection_Display_AllowIncoming")]
        [LocCategory("ControllerPortGroupConnection_Category_IncomingSettings")]
        [DefaultValue(true)]
        [PropertyOrder(7)]
        [MainProperty(true)]
        [LocDescription("ControllerPortGroupConnection_Description_AllowIncoming")]
        [DisableDependentControls("False", "HighEventsPreferred,LowEventsAllowed,DataTransferAllowed,RetryTimeInMinute")]
        public bool AllowIncoming
        {
            get
            {
                return this.allowIncoming;
            }

            set
            {
                this.allowIncoming = value;
            }
        }

        /// <summary>
        /// Gets or sets the logical identifier for the heartbeat type.
        /// </summary>
        [LocDisplayName("ControllerPortGroupConnection_Display_HeartbeatType")]
        [LocCategory("ControllerPortGroupConnection_Category_IncomingSettings")]
        [PropertyOrder(12)]
        [MainProperty(true)]
        [LocDescription("ControllerPortGroupConnection_Description_HeartbeatType")]
        [TypeConverter(typeof(HeartbeatTypeConverter))]
        public int HeartbeatTypeLogicalId
        {
            // Holds range.Id + 1 from the HeartbeatTimes section as assigned by
            // HeartbeatTypeConverter. The setter itself accepts any int.
            get
            {
                return this.heartbeatTypeLogicalId;
            }

            set
            {
                this.heartbeatTypeLogicalId = value;
            }
        }

        /// <summary>
        /// Gets or sets whether high events are reported by the controller.
        /// </summary>       
        [LocDisplayName("ControllerPortGroupConnection_Display_HighEventsPreferred")]
        [LocCategory("ControllerPortGroupConnection_Category_IncomingSettings")]
        [LocDescription("ControllerPortGroupConnection_Description_HighEventsPreferred")]
        [PropertyOrder(9)]
        [MainProperty(true)]
        public bool HighEventsPreferred
        {
            get
            {
                return this.highEventsPreferred;
            }

            set
            {
                this.highEventsPreferred = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the controller will report low events.
        /// </summary>
        [LocDisplayName("ControllerPortGroupConnection_Display_LowEventsAllowed")]
        [LocCategory("ControllerPortGroupConnection_Category_IncomingSettings")]
        [LocDescription("ControllerPortGroupConnection_Description_LowEventsAllowed")]
        [PropertyOrder(10)]
        [MainProperty(true)]
        public bool LowEventsAllowed
        {
            get
            {
                return this.lowEventsAllowed;
            }

            set
            {
                this.lowEventsAllowed = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of events to send in each logon message and event request.
        /// </summary>
        [LocDisplayName("ControllerPortGroupConnection_Display_LowEventsCount")]
        [LocCategory("ControllerPortGroupConnection_Category_IncomingSettings")]
        [LocDescription("ControllerPortGroupConnection_Description_LowEventsCount")]
        [DefaultValue(0)]
        [PropertyOrder(11)]
        [MainProperty(true)]
        public int LowEventsCount
        {
            get
            {
                return this.lowEventsCount;
            }

            set
            {
                this.lowEventsCount = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the controller allows data transfer.
        /// </summary>
        [LocDisplayName("ControllerPortGroupConnection_Display_DataTransferAllowed")]
        [LocCategory("ControllerPortGroupConnection_Category_IncomingSettings")]
        [LocDescription("ControllerPortGroupConnection_Description_DataTransferAllowed")]
        [PropertyOrder(12)]
        [MainProperty(true)]
        public bool DataTransferAllowed
        {
            get
            {
                return this.dataTransferAllowed;
            }

            set
            {
                this.dataTransferAllowed = value;
            }
        }

        [LocDisplayName("ControllerPortGroupConnection_Display_UseAlternativeRouter")]
        [LocCategory("ControllerConnection_Category_Settings", 12)]
        [PropertyOrder(13)]
        [MainProperty(true)]
        [LocDescription("ControllerPortGroupConnection_Description_UseAlternativeRouter")]
        [DefaultValue(false)]
        public bool UseAlternativeRouter
        {
            get
            {
                return this.useAlternativeRouter;
            }

            set
            {
                this.useAlternativeRouter = value;
            }
        }

        [LocDisplayName("ControllerPortGroupConnection_Display_EnableFullDataEncryption")]
        [LocCategory("ControllerConnection_Category_Settings", 13)]
        [PropertyOrder(14)]
        [MainProperty(true)]
        [LocDescription("ControllerPortGroupConnection_Description_EnableFullDataEncryption")]
        [DefaultValue(false)]
        public bool EnableFullDataEncryption
        {
            get
            {
                return this.enableFullDataEncryption;
            }

            set
            {
                this.enableFullDataEncryption = value;
            }
        }

        /// <summary>
        /// Gets or sets whether this connection operates in disaster mode.
        /// </summary>
        [LocDisplayName("ControllerPortGroupConnection_Display_OperateInDisasterMode")]
        [LocCategory("Controller_Category_Connection", 14)]
        [PropertyOrder(15)]
        [MainProperty(true)]
        [LocDescription("ControllerPortGroupConnection_Description_OperateInDisasterMode")]
        [DefaultValue(false)]
        public bool OperateInDisasterMode
        {
            get
            {
                return this.operateInDisasterMode;
            }

            set
            {
                this.operateInDisasterMode = value;
            }
        }

        /// <summary>
        /// The grid shows this read-only. Binary is the default in all three places, the field,
        /// setDefaultValue and this attribute.
        /// </summary>
        [LocDisplayName("ControllerPortGroupConnection_Display_ProtocolType")]
        [LocCategory("Controller_Category_Connection", 4)]
        [PropertyOrder(16)]
        [MainProperty(true)]
        [LocDescription("ControllerPortGroupConnection_Description_ProtocolType")]
        [DefaultValue(MessageFormat.Binary)]
        [SolroviaResourceEnum("MessageFormat_Enum_{0}")]
        [ReadOnly(true)]
        public MessageFormat ProtocolType
        {
            get
            {
                return this.protocolType;
            }

            set
            {
                this.protocolType = value;
            }
        }

        /// <summary>
        /// Sha256 here must match the field initializer and setDefaultValue, or the grid shows the
        /// default as a changed value.
        /// </summary>
        [LocDisplayName("ControllerPortGroupConnection_Display_HashAlgorithm")]
        [LocCategory("ControllerConnection_Category_Settings", 15)]
        [MainProperty(true)]
        [PropertyOrder(17)]
        [LocDescription("ControllerPortGroupConnection_Description_HashAlgorithm")]
        [DefaultValue(HashAlgorithmType.Sha256)]
        [SolroviaResourceEnum("HashAlgorithmType_Enum_{0}")]
        public HashAlgorithmType HashAlgorithm
        {
            get
            {
                return this.hashAlgorithm;
            }

            set
            {
                this.hashAlgorithm = value;
            }
        }

        /// <summary>
        /// PropertyOrder 8 places this between AllowIncoming (7) and HighEventsPreferred (9), even
        /// though it is declared last.
        /// </summary>
        [LocDisplayName("ControllerPortGroupConnection_Display_RetryTime")]
        [LocCategory("ControllerPortGroupConnection_Category_IncomingSettings")]
        [TypeConverter(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("ControllerPortGroupConnection_Description_RetryTime")]
        [PropertyOrder(8)]
        [MainProperty(true)]
        public TimeSpan RetryTime
        {
            get
            {
                return this.retryTime;
            }

            set
            {
                this.retryTime = value;
            }
        }

        #endregion     

        #region Configuration Properties

        /// <summary>
        /// Gets or sets the controller port group connection identifier.
        /// </summary>
        [Browsable(false)]
        public int ControllerPortGroupConnectionId
        {
            get
            {
                return this.controllerPortGroupConnectionId;
            }

            set
            {
                this.controllerPortGroupConnectionId = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Calls the 'Save' operation of the associated controller to save the 
        /// <see cref="ControllerPortGroupConnection"/> to the server configuration.
        /// </summary>
        /// <returns>True if data saved, false otherwise.</returns>
        public override bool Save()
        {
            // Debug.Assert is removed from release builds. There a null Controller throws
            // NullReferenceException on the next line instead.
            System.Diagnostics.Debug.Assert(Controller != null, "Must have a non-null controller to save the ControllerPortGroupConection() class.");
            // A value above zero is the stored record's identifier. Zero or less means failure and
            // still replaces the identifier held before the call.
            this.controllerPortGroupConnectionId = Controller.SaveControllerPortGroupConnection(this);
            if (this.controllerPortGroupConnectionId > 0)
            {
                // Version advances only on success, once per successful save.
                Version++;
            }

            // This repeats the test above, so true is returned exactly when Version was bumped.
            return (this.controllerPortGroupConnectionId > 0);
        }

        /// <summary>
        /// Validates the current object state.
        /// </summary>
        /// <returns>True if all data is valid; otherwise false.</returns>
        public override bool ValidateData()
        {
            // This is cleared first so that a passing validation leaves no message from an earlier
            // failure.
            ErrorMessage = string.Empty;
            // Checks stop at the first failure, so only one message is reported. Both port group
            // identifiers must be positive; 0 and negatives are rejected.
            if (this.ControllerPortGroupId <= 0 || this.ProtocolServicePortGroupId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_ControllerPortGroupConnectionError_UndefinedComponentId");
                return false;
            }
            else if (this.metric < 1)
            {
                // The lowest accepted Metric is 1.
                ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_ControllerPortGroupConnectionError_MetricInvalid");
                return false;
            }

            return true;
        }
        #endregion

        #region Controller Converter
        /// <summary>
        /// Type converter for controller port group.
        /// </summary>
        private class ControllerPortGroupIdConverter : PortGroupIdConverterBase
        {
            /// <summary>
            /// Gets a list of port data in the form of a <see cref="DataTable"/>.
            /// </summary>
            /// <param name="context">The type descriptor context.</param>
            /// <returns>A <see cref="DataTable"/> of port data.</returns>
            protected override DataTable GetPortData(ITypeDescriptorContext context)
            {
                DataTable portGroupNumberDataTable = null;
                // Returns null when the grid's instance is not a ControllerPortGroupConnection.
                ControllerPortGroupConnection controllerPortGroupConnection = context.Instance as ControllerPortGroupConnection;
                if (controllerPortGroupConnection != null)
                {
                    // Requires a non-null Controller. The bytes must hold a DataTable written with
                    // BinaryFormatter.
                    byte[] portData = controllerPortGroupConnection.Controller.GetControllerPortGroups();
                    portGroupNumberDataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(portData).Copy();
                }

                return portGroupNumberDataTable;
            }

            /// <summary>
            /// Gets a string (that represents an ID) from a particular row of data.
            /// </summary>
            /// <param name="row">The row of data.</param>
            /// <returns>The row of data as a string representing the ID.</returns>
            public override string GetIdString(DataRow row)
            {
                // The table must contain a LogicalId column. DataRow throws ArgumentException for
                // an unknown column name.
                return row["LogicalId"].ToString();
            }
        }
        #endregion

        #region Delivery Type converter
        /// <summary>
        /// Type converter for Delivery type.
        /// </summary>
        private class DeliveryTypeEnumConverter : SolroviaResourceEnumConverter
        {
            #region Methods
            
            /// <summary>
            /// Initialize a new instance of the DeliveryTypeEnumConverter class.
            /// </summary>
            /// <param name="type">The <see cref="Type"/> of the Delivery type.</param>
            public DeliveryTypeEnumConverter(Type type)
                : base(type)
            {
            }

            /// <summary>
            /// Gets a value indicating whether the delivery type can be edited, which depends on
            /// whether outgoing connections are allowed.
            /// </summary>
            /// <param name="context">The type context from a designer to inspect for additional information.</param>
            /// <returns>True if outgoing connections are allowed; otherwise false.</returns>
            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                ControllerPortGroupConnection controllerPortGroupConnection = context.Instance as ControllerPortGroupConnection;
                if (controllerPortGroupConnection != null)
                {
                    // The delivery type is editable only while outgoing connections are allowed.
                    return controllerPortGroupConnection.AllowOutgoing;
                }

                // Without a ControllerPortGroupConnection instance, the delivery type is shown
                // disabled.
                return false;
            }

            #endregion
        }
        #endregion

        #region portGroup Converter
        /// <summary>
        /// Type converter for port group.
        /// </summary>
        private class ProtocolServicePortGroupIdConverter : PortGroupIdConverterBase
        {
            /// <summary>
            /// Gets a list of port data in the form of a <see cref="DataTable"/>.
            /// </summary>
            /// <param name="context">The type descriptor context.</param>
            /// <returns>A <see cref="DataTable"/> of port data.</returns>
            protected override DataTable GetPortData(ITypeDescriptorContext context)
            {
                DataTable portGroupNumberDataTable = null;
                ControllerPortGroupConnection controllerPortGroupConnection = context.Instance as ControllerPortGroupConnection;
                if (controllerPortGroupConnection != null)
                {
                    // Same as ControllerPortGroupIdConverter, but reads port group numbers. The
                    // row-to-identifier mapping is left to the base converter.
                    byte[] portData = controllerPortGroupConnection.Controller.GetPortGroupNumbers();
                    portGroupNumberDataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(portData).Copy();
                }

                return portGroupNumberDataTable;
            }
        }
        #endregion        
    }
}
