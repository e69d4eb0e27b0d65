namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
    using Solrovia.Diagnostics;
    using Solrovia.ResourceManagement;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing.Design;
    using System.Linq;

    /// <summary>
    ///  The device third party class is the internal representation of a third party device
    /// </summary>
    [Serializable]
    public class DeviceThirdParty : DeviceHardware
    {
        #region Constants

        /// <summary>
        /// maximum of the maximum input points allowed for a virtual device
        /// </summary>
        private const int MaxMaxInputPoints = 255;

        /// <summary>
        /// maximum of the maximum output points allowed for a virtual device
        /// </summary>
        private const int MaxMaxOutputPoints = 255;

        /// <summary>
        /// maximum of the maximum closed TV camera points allowed for a virtual device
        /// </summary>
        private const int MaxMaxClosedTVCameraPoints = 255;

        #endregion

        #region Fields
        /// <summary>
        /// Private variable that contains the device port number used,
        /// which device is connected
        /// </summary>
        private Int64 controllerPortUsed;

        /// <summary>
        /// Private variable that contains the maximum number of virtual port
        /// for the device this way, the user can configure virtual device
        /// </summary>
        private int maxInputPoints;

        /// <summary>
        /// Private variable that contains the maximum number of virtual port
        /// for the device this way, the user can configure virtual device
        /// </summary>
        private int maxOutputPoints;

        /// <summary>
        /// Private variable that contains the maximum number of virtual closed TV camera
        /// for the device this way, the user can configure virtual device
        /// </summary>
        private int maxCctvCameraPoints;

        /// <summary>
        /// Private variable for storing the model name
        /// </summary>
        private String model;

        /// <summary>
        /// Private variable for storing the manufacturer's name
        /// </summary>
        private String manufacturer;

        /// <summary>
        /// Private variable that contains the available ports for a device
        /// </summary>
        private DataTable ports;

        /// <summary>
        /// private field that will store the type of the third party device
        /// supported values are Modbus, OPC and Virtual
        /// </summary>
        private ThirdPartyDeviceType thirdPartyDeviceType;

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the device port number used to which the device is connected
        /// </summary>
        [LocDisplayName("Device_Display_PortUsed")]
        [MainProperty(true)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(ThirdPartyControllerPortNumberConverter))]
        [LocDescription("Device_Description_PortUsed")]
        [RtuConfigurationBlock("RA0")]
        public Int64 ControllerPortUsed
        {
            get
            {
                return this.controllerPortUsed;
            }

            set
            {
                this.controllerPortUsed = value;
                // The lookup needs a port table; while it is null the value is stored but the
                // device type is left unchanged.
                if (PortsOnController != null)
                {
                    // Rows are matched on their Int64 "Id" column; if no row matches,
                    // FirstOrDefault returns null and the type stays as it was.
                    var portSelected = PortsOnController.AsEnumerable().Where(f => f.Field<Int64>("Id") == this.controllerPortUsed).FirstOrDefault();
                    // Only a port whose protocol name equals the Modbus-over-serial name forces
                    // the type; other protocols never reset it, so a type set earlier by this rule
                    // survives a later port change.
                    if (portSelected != null && ((string)portSelected["PortProtocolName"] == PortProtocol.ModbusOverSerialProtocol.ToString()))
                    {
                        // This goes through the property setter, so anything added to that setter
                        // also runs here.
                        this.ThirdPartyDeviceType = ThirdPartyDeviceType.Modbus;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the third party device type.
        /// </summary>
        /// <value>The type of the third party device.</value>
        [LocDisplayName("Device_Display_ThirdPartyDeviceType")]
        [MainProperty(true)]
        [PropertyOrder(2)]
        [SolroviaResourceEnum("Device_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [LocDescription("Device_Description_ThirdPartyDeviceType")]
        [RefreshProperties(RefreshProperties.All)]
        public ThirdPartyDeviceType ThirdPartyDeviceType
        {
            get
            {
                return this.thirdPartyDeviceType;
            }

            set
            {
                thirdPartyDeviceType = value;
            }
        }

        /// <summary>
        /// Gets or sets the device maximum input point.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("Device_Display_MaxInputPoints")]
        [MainProperty(true)]
        [PropertyOrder(3)]
        [DefaultValue(16)]
        [LocDescription("Device_Description_MaxInputPoints")]
        [RtuConfigurationBlock("RA0")]
        public override int MaxInputPoints
        {
            get
            {
                return this.maxInputPoints;
            }

            set
            {
                this.maxInputPoints = value;
            }
        }

        /// <summary>
        ///  Gets or sets the device maximum output point.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("Device_Display_MaxOutputPoints")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [DefaultValue(16)]
        [LocDescription("Device_Description_MaxOutputPoints")]
        [RtuConfigurationBlock("RA0")]
        public override int MaxOutputPoints
        {
            get
            {
                return this.maxOutputPoints;
            }

            set
            {
                this.maxOutputPoints = value;
            }
        }

        /// <summary>
        /// Gets or sets the device maximum camera point.
        /// </summary>
        [LocDisplayName("Device_Display_MaxCctvCameraPoints")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxCctvCameraPoints")]
        [RtuConfigurationBlock("RA0")]
        public int MaxClosedTVCameraPoints
        {
            get
            {
                return this.maxCctvCameraPoints;
            }

            set
            {
                this.maxCctvCameraPoints = value;
            }
        }

        /// <summary>
        /// Gets or sets the Third Party Device's hardware model
        /// </summary>
        [LocDisplayName("Device_Display_Model")]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Model")]
        public string Model
        {
            get
            {
                return this.model;
            }

            set
            {
                this.model = value;
            }
        }

        /// <summary>
        /// Gets or sets the device manufacturer name
        /// </summary>
        [LocDisplayName("Device_Display_Manufacturer")]
        [PropertyOrder(7)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Manufacturer")]
        public string Manufacturer
        {
            get
            {
                return this.manufacturer;
            }

            set
            {
                this.manufacturer = value;
            }
        }

        /// <summary>
        /// Gets or sets the ports on controller.
        /// </summary>
        /// <value>The ports on controller.</value>
        [Browsable(false)]
        public DataTable PortsOnController
        {
            get
            {
                return this.ports;
            }

            set
            {
                this.ports = value;
            }
        }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>The error message.</value>
        [Browsable(false)]
        public string ErrorMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [physical id of port].
        /// </summary>
        /// <value><c>true</c> if [physical id of port]; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        public bool PhysicalIdOfPort
        {
            get;
            set;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Get the properties to save in the database for this device third party
        /// </summary>
        /// <param name="propertyPath">[IN] qualified path of the properties</param>
        /// <param name="propertiesToFill"> [IN, OUT] datatable in which the properties have to be filled</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The class name row is written first; the remaining rows use the same names as the
            // properties they hold.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "ControllerPortUsed", ControllerPortUsed);
            AddPropertyValue(propertiesToFill, propertyPath, "ThirdPartyDeviceType", this.ThirdPartyDeviceType);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxInputPoints", this.MaxInputPoints);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxOutputPoints", this.MaxOutputPoints);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxClosedTVCameraPoints", this.MaxClosedTVCameraPoints);
            AddPropertyValue(propertiesToFill, propertyPath, "Model", this.Model);
            AddPropertyValue(propertiesToFill, propertyPath, "Manufacturer", this.Manufacturer);
        }

        /// <summary>
        /// Validates the data for saving to the database
        /// </summary>
        /// <returns>true if data is valid, otherwise false</returns>
        public bool ValidateData()
        {
            bool returnValue = true;
            // Cleared first so a message from an earlier failed run does not survive a pass.
            ErrorMessage = string.Empty;

            // A zero port is accepted only for Virtual devices; every other type must have a port
            // set.
            if (this.ControllerPortUsed == 0 && !(this.ThirdPartyDeviceType == ThirdPartyDeviceType.Virtual))
            {
                this.ErrorMessage = ResourceManager.GetString("DeviceThirdParty_Error_PortNotSet");
                returnValue = false;
            }
            else if (this.MaxInputPoints < 0 || this.MaxInputPoints > MaxMaxInputPoints)
            {
                this.ErrorMessage = ResourceManager.GetString("DeviceThirdParty_Error_MaxInputPoints");
                returnValue = false;
            }
            else if (this.MaxOutputPoints < 0 || this.MaxOutputPoints > MaxMaxOutputPoints)
            {
                this.ErrorMessage = ResourceManager.GetString("DeviceThirdParty_Error_MaxOutputPoints");
                returnValue = false;
            }
            else if (this.MaxClosedTVCameraPoints < 0 || this.MaxClosedTVCameraPoints > MaxMaxClosedTVCameraPoints)
            {
                this.ErrorMessage = ResourceManager.GetString("DeviceThirdParty_Error_MaxClosedTVCameraPoints");
                returnValue = false;
            }

            return returnValue;
        }

        #endregion
    }
}
