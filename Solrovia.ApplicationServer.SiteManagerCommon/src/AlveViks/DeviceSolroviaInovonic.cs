/*
 * Models a wireless receiver device whose receiver type, controller port, general parameter block,
 * supervision window, application id, address, transmitter number and input count are edited in a
 * property grid. Constructors chain so that every instance starts with 16 input points and
 * transmitter 1 before any arguments are applied. GetPropertiesToSave writes six of these values
 * plus the class name. ValidateData checks them against MaxAddress and MaxTransmitterNumber and
 * reports the first problem through ErrorMessage. ControllerId is fixed at construction, while
 * AvailControllerPorts and Controller are holders set from outside.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;

    using Solrovia.ApplicationServer.Common;
    using Solrovia.ResourceManagement;

    [Serializable]
    public class DeviceSolroviaInovonic : DeviceHardware
    {
        private int address;
        private InovonicReceiverType receiverType;
        private long controllerPortUsed;
        private long controllerId;
        /// <summary>
        /// The port table comes from the five-argument constructor or from AvailControllerPorts,
        /// and is null otherwise.
        /// </summary>
        private DataTable inovonicSupportedPorts;
        private int inovonicsSupervisionWindow;
        private int inovonicsApplicationId;
        private int maxInputPoints;
        private SiteManagerCommon.Interfaces.IAlveVikController controller;        
        private int transmitterNumber;
        private AlveViks.ProtocolParameterBlocks.InovonicsGeneralParameter inovonicsGeneralParameterSetting;

        /// <summary>
        /// These are inclusive upper bounds used by ValidateData: addresses run from 0 to 127 and
        /// transmitter numbers from 1 to 255.
        /// </summary>
        private const int MaxAddress = 127;
        private const int MaxTransmitterNumber = 255;

        public DeviceSolroviaInovonic()
        {
            // The input default matches DefaultValue(16) on MaxInputPoints. The transmitter starts
            // at 1 because ValidateData rejects 0.
            this.maxInputPoints = 16;
            this.transmitterNumber = 1;
        }

        public DeviceSolroviaInovonic(int address, long controllerId, int inovonicsApplicationId, int inovonicsSupervisionWindow)
            : this()
        {
            // The : this() chain has already applied the defaults, so these assignments add to
            // them without resetting them.
            this.address = address;
            this.controllerId = controllerId;
            this.inovonicsApplicationId = inovonicsApplicationId;
            this.inovonicsSupervisionWindow = inovonicsSupervisionWindow;
        }

        public DeviceSolroviaInovonic(int address, long controllerId, DataTable inovonicSupportedPorts, int inovonicsApplicationId, int inovonicsSupervisionWindow)
            : this(address, controllerId, inovonicsApplicationId, inovonicsSupervisionWindow)
        {
            // Only this constructor sets the port table; the four-argument one leaves it null.
            this.inovonicSupportedPorts = inovonicSupportedPorts;
        }

        #region public properties
        [ReadOnly(false)]
        [LocDisplayName("Inovonic_Display_ReceiverType")]
        [MainProperty(true)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(InovonicReceiverTypeConverter))]
        [LocDescription("Inovonic_Description_ReceiverType")]
        public InovonicReceiverType ReceiverType
        {
            get { return receiverType; }
            set { receiverType = value; }
        }

        [LocDisplayName("Inovonic_Display_PortUsed")]
        [MainProperty(true)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(ControllerPortNumberConverter))]
        [LocDescription("Inovonic_Description_PortUsed")]
        [VisualHint.SmartPropertyGrid.PropertyValidator(typeof(DeviceInovonicControllerPortUsedPropertyValidator), "Inovonic_Warning_ControllerPortUsedChange", "Inovonic_Warning_EditInovonic")]
        public long ControllerPortUsed
        {
            get { return controllerPortUsed; }
            set { controllerPortUsed = value; }
        }

        [LocDisplayName("LinkLevelInovonicsProtocol_Display_InovonicsGeneralParameterSetting")]
        [MainProperty(true)]
        [PropertyOrder(6)]
        [LocDescription("LinkLevelInovonicsProtocol_Description_InovonicsGeneralParameterSetting")]
        public AlveViks.ProtocolParameterBlocks.InovonicsGeneralParameter InovonicsGeneralParameterSetting
        {
            get 
            {
                // The block is built on first read and handed the DisplayProvider current at that
                // moment. A block assigned through the setter keeps whatever DisplayProvider it
                // already had.
                if (inovonicsGeneralParameterSetting == null)
                {
                    inovonicsGeneralParameterSetting = new SiteManagerCommon.AlveViks.ProtocolParameterBlocks.InovonicsGeneralParameter();
                    inovonicsGeneralParameterSetting.DisplayProvider = this.DisplayProvider;
                }

                return inovonicsGeneralParameterSetting; 
            }
            set { inovonicsGeneralParameterSetting = value; }
        }

        [LocDisplayName("Device_Display_InovonicsSupervisionWindow")]
        [MainProperty(true)]
        [PropertyOrder(7)]
        [DefaultValue(0)]
        [LocDescription("Device_Description_InovonicsSupervisionWindow")]
        [RtuConfigurationBlock("RA16")]
        public int InovonicsSupervisionWindow
        {
            get { return inovonicsSupervisionWindow; }
            set { inovonicsSupervisionWindow = value; }
        }

        [LocDisplayName("Device_Display_InovonicsApplicationId")]
        [MainProperty(true)]
        [PropertyOrder(8)]
        [DefaultValue(0)]
        [LocDescription("Device_Description_InovonicsApplicationId")]
        [RtuConfigurationBlock("RA16")]
        public int InovonicsApplicationId
        {
            get { return inovonicsApplicationId; }
            set { inovonicsApplicationId = value; }
        }

        [LocDisplayName("Inovonic_Display_Address")]
        [MainProperty(true)]
        [PropertyOrder(1)]
        [LocDescription("Inovonic_Description_Address")]
        [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly = true)]
        public int Address
        {
            get { return address; }
            set { address = value; }
        }

        [LocDisplayName("Inovonic_Display_TransmitterNumber")]
        [MainProperty(true)]
        [PropertyOrder(2)]
        [LocDescription("Inovonic_Description_TransmitterNumber")]
        [RtuConfigurationBlock("RA0")]
        public int TransmitterNumber
        {
            get { return transmitterNumber; }
            set { transmitterNumber = value; }
        }

        [ReadOnly(false)]
        [LocDisplayName("Device_Display_MaxInputPoints")]
        [MainProperty(true)]
        [PropertyOrder(3)]
        [DefaultValue(16)]
        [LocDescription("Device_Description_MaxInputPoints")]
        [RtuConfigurationBlock("RA0")]
        public override int MaxInputPoints
        {
            get { return maxInputPoints; }
            // Unlike the fixed-count devices, this count is editable and is saved by
            // GetPropertiesToSave.
            set { maxInputPoints = value; }
        }

        [Browsable(false)]
        public override int MaxOutputPoints
        {
            get { return 0; }
            set { }
        }

        [Browsable(false)]
        public long ControllerId
        {
            // There is no setter, so this value comes only from the constructors.
            get { return controllerId; }
        }

        [Browsable(false)]
        public DataTable AvailControllerPorts
        {
            get { return inovonicSupportedPorts; }
            set { inovonicSupportedPorts = value; }
        }

        [Browsable(false)]
        public SiteManagerCommon.Interfaces.IAlveVikController Controller
        {
            get { return controller; }
            set { controller = value; }
        }       

        [Browsable(false)]
        public string ErrorMessage { get; set; }
        #endregion

        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            // ReceiverType is written as its enum name, not its number. Only these six values and
            // the class name are written; the supervision window, application id and general
            // parameter block are not part of this row set.
            AddPropertyValue(propertiesToFill, propertyPath, "ReceiverType", ReceiverType.ToString());
            AddPropertyValue(propertiesToFill, propertyPath, "ControllerPortUsed", ControllerPortUsed);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxInputPoints", MaxInputPoints);
            AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
            AddPropertyValue(propertiesToFill, propertyPath, "TransmitterNumber", TransmitterNumber);
        }

        public bool ValidateData()
        {
            var isValid = true;
            // The checks form an else-if chain, so only the first failure is reported: a
            // Controller receiver with port 0 gets the port message even when Address is 200.
            // ErrorMessage is assigned only on failure, so read it only when the result is false.
            if (ReceiverType == InovonicReceiverType.Controller && !(ControllerPortUsed > 0))
            {
                ErrorMessage = ResourceManager.GetString("Inovonic_Error_NoControllerPortUsedSetting");
                isValid = false;
            }
            else if (Address < 0 || Address > MaxAddress)
            {
                // An address of -1 or 128 fails here, and the range text is formatted with 0 and
                // 127 under the invariant culture.
                ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("Device_Error_AddressNotXToY"), 0, MaxAddress);
                isValid = false;
            }
            else if (TransmitterNumber < 1 || TransmitterNumber > MaxTransmitterNumber)
            {
                // A TransmitterNumber of 0 or 256 fails, and the message is filled with 1 and 255.
                ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("Inovonic_Error_TransmitterNotXToY"), 1, MaxTransmitterNumber);
                isValid = false;
            }

            return isValid;
        }
    }
}
