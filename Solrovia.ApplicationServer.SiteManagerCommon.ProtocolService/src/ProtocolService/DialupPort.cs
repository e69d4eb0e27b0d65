using System;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using Solrovia.ResourceManagement;
using Solrovia.Attributes;

using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Emcs.ConfigurationContracts;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    /// <summary>
    ///  Provides information about a site manager port.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    [CLSCompliant(false)]
    public class DialupPort : ProtocolServicePropertyObject, IPort
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DialupPort"/> class.
        /// </summary>
        public DialupPort()
        {
            // Every new instance starts as Dialup. The port name matches the DefaultValue
            // attribute on DialupPortName, and the two flags set the same values as their field
            // initializers.
            m_physicalProtocol = PhysicalLayerProtocol.Dialup;
            m_dialupPortName = "Com1";
            m_dialupIs1075 = true;
            m_useTrace = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DialupPort"/> class.
        /// </summary>
        /// <param name="controller"></param>
        public DialupPort(IProtocolServiceController controller) : this()
        {
            // Save() calls through Controller, so a port built with the parameterless constructor
            // must have Controller set before it is saved.
            Controller = controller;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The site manager port database Id.
        /// </summary>
        [Browsable(false)]
        public int PortId
        {
            get
            {
                return m_portId;
            }
           
            set
            {
                m_portId = value;
            }
        }

        /// <summary>
        /// Solrovia Object owner ID.
        /// </summary>
        [Browsable(false)]
        public long AlveVikOwnerId
        {
            get
            {
                return m_alveVikOwnerId;
            }
           
            set
            {
                m_alveVikOwnerId = value;
            }
        }

        public ushort AlveVikOwnerSystemId
        {
            get;
            set;
        }

        /// <summary>
        ///  Database Id of the Protocol Service Node.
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
                return m_protocolServiceNodeId;
            }
    
            set
            { 
                m_protocolServiceNodeId = value;
            }
        }

        /// <summary>
        /// Gets or sets the Port Group Id
        /// </summary>
        /// <value>The port group id.</value>
        [LocDisplayName("ProtocolServiceProperty_Display_PortGroup")]
        [LocCategory("ProtocolServiceProperty_Display_CommonConfig")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(PortGroupIdConverter)), 
        LocDescription("ProtocolServiceProperty_Description_PhysicalProtocol")]
        public int PortGroupId
        {
            get
            {
                return m_portGroupId;
            }
           
            set
            { 
                m_portGroupId = value;
            }
        }

        /// <summary>
        ///  Logical number for port.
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
                return m_logicalId; 
            }
           
            set 
            { 
                m_logicalId = value; 
            }
        }

        /// <summary>
        ///  Determines wether a port is configured for RS-232, RS-485 (2-wire or 4-wire), 
        /// Dialup, or IP connection to a remote site or field device.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_PhysicalProtocol")]
        [LocCategory("ProtocolServiceProperty_Display_CommonConfig")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [DefaultValue(1)]
        [TypeConverter(typeof(PhysicalProtocolTypeConverter)), 
        LocDescription("ProtocolServiceProperty_Description_PhysicalProtocol")]
        public PhysicalLayerProtocol PhysicalProtocol
        {
            get 
            { 
                return m_physicalProtocol; 
            }            
            set 
            { 
                m_physicalProtocol = value; 
            }
        }

        /// <summary>
        ///  The dial-up networking port name to use.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_DialupPortName")]
        [LocCategory("ProtocolServiceProperty_Display_DialupConfig")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [DefaultValue("Com1")]
        [TypeConverter(typeof(ComPortNameConverter))]
        [LocDescription("ProtocolServiceProperty_Description_DialupPortName")]
        public string DialupPortName
        {
            get 
            { 
                return m_dialupPortName; 
            }           
            set 
            { 
                m_dialupPortName = value; 
            }
        }
        
        /// <summary>
        ///  The phone number to dial when connecting out.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_PhoneNumber")]
        [LocCategory("ProtocolServiceProperty_Display_DialupConfig")]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [LocDescription("ProtocolServiceProperty_Description_PhoneNumber")]
        [TypeConverter(typeof(TelephoneNumberConverter))]
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(TelephoneNumberValidator))]
        public string DialupPhoneNumber
        {
            get 
            { 
                return m_phoneNumber; 
            }
            
            set 
            { 
                m_phoneNumber = value; 
            }
        }

        /// <summary>
        ///  A prefix to dial before dialing the phone number. This allows newer Dialup port models 
        ///  such as Moxa to work well.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_DialoutPrefix")]
        [LocCategory("ProtocolServiceProperty_Display_DialupConfig")]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [LocDescription("ProtocolServiceProperty_Description_DialoutPrefix")]
        [TypeConverter(typeof(TelephoneNumberConverter))]
        public string DialupDialOutPrefix
        {
            get 
            { 
                return m_dialOutPrefix; 
            }
            
            set 
            { 
                m_dialOutPrefix = value; 
            }
        }

        /// <summary>
        /// Controls if calls will be accepted by the Dialup port.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_AcceptCalls")]
        [LocCategory("ProtocolServiceProperty_Display_DialupConfig")]
        [PropertyOrder(7)]
        [MainProperty(true)]
        [LocDescription("ProtocolServiceProperty_Description_AcceptCalls")]
        public bool DialupAcceptCalls
        {
            get 
            { 
                return m_acceptCalls; 
            }
            
            set 
            { 
                m_acceptCalls = value; 
            }
        }

        /// <summary>
        /// AT&amp;D - change on the TS1000 Caller ID +CID lines are changed from CCITT V.23 to Bell 202.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_DialupIs1075")]
        [LocCategory("ProtocolServiceProperty_Display_DialupConfig")]
        [PropertyOrder(7)]
        [MainProperty(true)]
        [LocDescription("ProtocolServiceProperty_Description_DialupIs1075")]
        public bool DialupIs1075
        {
            get 
            { 
                return m_dialupIs1075; 
            }
          
            set 
            { 
                m_dialupIs1075 = value; 
            }
        }

        /// <summary>
        ///  The maximum time allowed between transmitting packets in milliseconds.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_InterMessageTimeout")]
        [LocCategory("ProtocolServiceProperty_Display_DialupConfigTimeouts")]
        [PropertyOrder(8)]
        [MainProperty(true)]
        [TypeConverter(typeof(MillisecondsToSecondsConverter)), 
        LocDescription("ProtocolServiceProperty_Description_InterMessageTimeout")]
        public int DialupInterMessageTimeout
        {
            get 
            { 
                return m_interMessageTimeout; 
            }
            
            set 
            { 
                m_interMessageTimeout = value; 
            }
        }

        /// <summary>
        /// Idle Timeout (ms). After the Port has sent any sequence of five good messages, 
        /// the Port will disconnect the call if the remote does not send anything 
        /// (even bad messages, like responses with the wrong sequence number) within this time period.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_IdleTimeoutInMinutes")]
        [LocCategory("ProtocolServiceProperty_Display_DialupConfigTimeouts")]
        [PropertyOrder(9)]
        [MainProperty(true)]
        [TypeConverter(typeof(MillisecondsToMinuteConverter)), 
        LocDescription("ProtocolServiceProperty_Description_IdleTimeout")]
        public int DialupIdleTimeout
        {
            get 
            { 
                return m_idleTimeout; 
            }
            
            set 
            { 
                m_idleTimeout = value; 
            }
        }

        /// <summary>
        ///  The maximum delay allowed between receiving packets in milliseconds.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_AckTimeout")]
        [LocCategory("ProtocolServiceProperty_Display_DialupConfigTimeouts")]
        [PropertyOrder(10)]
        [TypeConverter(typeof(MillisecondsToSecondsConverter))]
        [MainProperty(true)]
        [LocDescription("ProtocolServiceProperty_Description_AckTimeout")]
        public int DialupAckTimeout
        {
            get 
            { 
                return m_ackTimeout; 
            }
            
            set 
            { 
                m_ackTimeout = value; 
            }
        }

        /// <summary>
        ///  The transmit delay for this port.
        /// </summary>
        [LocDisplayName("ProtocolServiceProperty_Display_TransmitDelay")]
        [LocCategory("ProtocolServiceProperty_Display_DialupConfigTimeouts")]
        [PropertyOrder(11)]
        [MainProperty(true)]
        [LocDescription("ProtocolServiceProperty_Description_TransmitDelay")]
        public int DialupTransmitDelay
        {
            get 
            {
                return m_transmitDelay; 
            }
    
            set 
            { 
                m_transmitDelay = value; 
            }
        }

        /// <summary>
        ///  The maximum amount of time allowed for a message to reach the controller after 
        ///  it has been queued to this port.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TTL")]
        [LocDisplayName("ProtocolServiceProperty_Display_MessageTTL")]
        [LocCategory("ProtocolServiceProperty_Display_DialupConfigTimeouts")]
        [PropertyOrder(12)]
        [TypeConverter(typeof(MillisecondsToSecondsConverter))]
        [MainProperty(true)]
        [LocDescription("ProtocolServiceProperty_Description_MessageTTL")]
        public int DialupMessageTTL
        {
            get 
            {
                return m_messageTTL; 
            }
           
            set 
            { 
                m_messageTTL = value; 
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating whether [use trace] is configured for this site and will be enabled when downloaded.
        /// </summary>
        /// <value><c>true</c> if [use trace]; otherwise, <c>false</c>.</value>
        [LocDisplayName("ProtocolServiceProperty_Display_UseTrace")]
        [LocCategory("ProtocolServiceProperty_Display_DialupConfigTimeouts")]
        [PropertyOrder(13)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [TypeConverter(typeof(System.ComponentModel.BooleanConverter)), 
        LocDescription("ProtocolServiceProperty_Description_UseTrace")]
        public bool DialupUseTrace
        {
            get
            {
                return m_useTrace;
            }

            set
            {
                m_useTrace = value;
            }
        }
        #endregion  

        #region IProtocolServiceObject members
 
        /// <summary>
        ///  Saves the dialup port properties.
        /// </summary>
        public override bool Save()
        {
            // Debug.Assert is compiled out of release builds. There, a null Controller shows up as
            // a NullReferenceException on the next line.
            Debug.Assert(Controller != null, "Must have a non-null controller to save the Port() class.");
        
            // The controller returns the stored id, and a value of zero or less means the save
            // failed. The result replaces m_portId either way, so after a failed save PortId holds
            // that returned value.
            m_portId = Controller.SavePort(this);

            if (m_portId > 0)
            {
                // Version advances once for each successful save and never on failure.
                ++Version;
            }

            return (m_portId > 0);
        }

        /// <summary>
        ///  Get all properties that need to be saved.
        /// </summary>
        /// <param name="propertiesToFill"></param>
        public void GetPropertiesToSave(DataTable propertiesToFill)
        {
            // A null table is rejected here rather than being passed on to addPropertyValue.
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // Each call appends one PropertyName/PropertyValue row, so the table must already have
            // both columns.
            addPropertyValue(propertiesToFill, "AlveVikOwnerId", AlveVikOwnerId);
            addPropertyValue(propertiesToFill, "LogicalId", LogicalId);
            addPropertyValue(propertiesToFill, "PortGroupId", PortGroupId);
            addPropertyValue(propertiesToFill, "DialupIs1075", DialupIs1075);
            // The enum is written by its name, e.g. "Dialup", not by its number.
            addPropertyValue(propertiesToFill, "PhysicalProtocol", PhysicalProtocol.ToString());
            // DialupPortName must not be null here. ValidateData rejects a null or empty name, so
            // run it before collecting properties.
            addPropertyValue(propertiesToFill, "DialupPortName", DialupPortName.ToString());
            addPropertyValue(propertiesToFill, "DialupPhoneNumber", DialupPhoneNumber);
            addPropertyValue(propertiesToFill, "DialupDialOutPrefix", DialupDialOutPrefix);
            addPropertyValue(propertiesToFill, "DialupAcceptCalls", DialupAcceptCalls);
            addPropertyValue(propertiesToFill, "DialupInterMessageTimeout", DialupInterMessageTimeout);
            addPropertyValue(propertiesToFill, "DialupIdleTimeout", DialupIdleTimeout);
            addPropertyValue(propertiesToFill, "DialupAckTimeout", DialupAckTimeout);
            addPropertyValue(propertiesToFill, "DialupTransmitDelay", DialupTransmitDelay);
            addPropertyValue(propertiesToFill, "DialupMessageTTL", DialupMessageTTL);
            // The trace flag is written as the text "True" or "False", while the other flags are
            // passed as bool values.
            addPropertyValue(propertiesToFill, "DialupUseTrace", DialupUseTrace.ToString());
        }
 
        /// <summary>
        /// This method verifies the validity of all properties of the
        /// object by returning a 
        /// true or false.  This method expects that the values held in the
        /// properties have 
        /// been updated by the OnPropertyValueChanged() method. 
        /// </summary>
        /// <returns>True or False</returns>
        public override bool ValidateData()
        {
            // The message is cleared first so that text from an earlier failed check does not
            // remain after a check that passes.
            this.ErrorMessage = String.Empty;

            // Checks run in order and stop at the first failure, so ErrorMessage holds one message
            // at most. LogicalId and PortGroupId must be at least 1; the default of 0 fails.
            if (m_logicalId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_PortError_LogicalId");
                return false;
            }

            if (m_portGroupId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_PortError_PortGroup");
                return false;
            }

            // Null and "" are treated alike, but a name of only spaces passes.
            if (String.IsNullOrEmpty(DialupPortName))
            {
                this.ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_PortError_DialUpPortName");
                return false;
            }

            // A phone number is needed only when the port accepts calls. Because m_acceptCalls
            // starts true and m_phoneNumber starts null, a new port fails here until a number is
            // entered.
            if (DialupAcceptCalls == true && String.IsNullOrEmpty(DialupPhoneNumber))
            {
                this.ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_PortError_MissingPhoneNumber");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        /// <param name="propName"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        public override bool ValidateData(string propName, object newValue)
        {
            // Edits to single properties are never rejected here; the full check runs in
            // ValidateData().
            return true;
        }

        #endregion

        #region Private Helper Methods
 
        private static void addPropertyValue(DataTable table, string propertyName, object propertyValue)
        {
            // Debug.Fail only shows in debug builds. In release, a null table is skipped and no
            // row is added.
            if (table == null)
            {
                Debug.Fail("Invalid table passed to addProperty().");
            }
            else
            {
                DataRow added = table.NewRow();
                added["PropertyName"] = propertyName;
                added["PropertyValue"] = propertyValue;
                table.Rows.Add(added);
                // AcceptChanges runs after every row, so all rows end up Unchanged. RowState then
                // no longer tells which rows were added by this call.
                table.AcceptChanges();
            }
        }
        #endregion

        #region Private/Protected Members
        
        int m_portId;
        int m_logicalId;
        long m_alveVikOwnerId;
        long m_protocolServiceNodeId;
        int m_portGroupId;
        /// <summary>
        /// The constructor also sets this flag and m_useTrace, to the same values.
        /// </summary>
        bool m_dialupIs1075 = true;
        string m_phoneNumber;
        string m_dialOutPrefix;
        bool m_acceptCalls = true;
        PhysicalLayerProtocol m_physicalProtocol;
        string m_dialupPortName;
        /// <summary>
        /// Timeouts and the message TTL are held in milliseconds. The defaults give 5000 as 5 s,
        /// 60000 as 1 minute and 7000 as 7 s.
        /// </summary>
        int m_interMessageTimeout = 5000;
        int m_idleTimeout = 60000;
        int m_ackTimeout = 7000;
        int m_transmitDelay = 0;
        int m_messageTTL = 60000;
        bool m_useTrace = false;

        #endregion

        #region IPort Members

        #region Version
        /// <summary>
        /// Through IPort this reads and writes the inherited Version, which
        /// Save() also increments.
        /// </summary>
        int IPort.Version
        {
            get { return Version; }
            set { Version = value; }
        }
        #endregion

        #endregion
    }
}
