namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using Solrovia.ApplicationServer.Common;
    using Solrovia.Diagnostics;
    using Solrovia.ResourceManagement;
    using System;
    using System.ComponentModel;
    using System.Data;

    /// <summary>
    /// The attributes are placed before the doc comment, so the compiler does not attach that
    /// comment to the class.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Class that contains data for the Solrovia Iris
    /// </summary>
    public class DeviceSolroviaIris : DeviceHardware
    {
        #region Constants

        /// <summary>
        /// minimum of the maximum input points allowed for a virtual device
        /// </summary>
        private const int MinMaxInputPoints = 1;

        /// <summary>
        /// maximum of the maximum input points allowed for a virtual device
        /// </summary>
        private const int MaxMaxInputPoints = 255;

        #endregion
        #region Fields

        /// <summary>
        /// Private variable that contains the maximum number of virtual port
        /// for the device this way, the user can configure virtual device
        /// </summary>
        private int maxInputPoints;

        /// <summary>
        /// Private variable to store the serial port number used by the device
        /// Note: this is for the Solrovia Iris device
        /// </summary>
        private Int64 controllerPortUsed;
        #endregion

        #region CTOR
        /// <summary>
        /// This is the only constructor; unlike the address-based devices it takes no arguments.
        /// </summary>
        public DeviceSolroviaIris()
            : base()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the device maximum input point.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("Device_Display_MaxInputPoints")]
        [PropertyOrder(1)]
        [MainProperty(true)]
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
        /// Gets or sets the number of output points
        /// </summary>
        [Browsable(false)]
        public override int MaxOutputPoints
        {
            // Fixed at 0 and hidden from the grid; the setter discards values.
            get
            {
                return 0;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the device port number used to which the device is connected
        /// </summary>
        [LocDisplayName("Device_Display_PortUsed")]
        [MainProperty(true)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(SolroviaIrisPortNumberConverter))]
        [LocDescription("Device_Description_PortUsed")]
        [RtuConfigurationBlock("RA0")]
        [ReferencingObject(ReferencingObjectType = Solrovia.Messaging.OpenAlveVikType.DeviceSolroviaCommunicationPort, CurrentObjectType = Solrovia.Messaging.OpenAlveVikType.DeviceHardware)]
        public Int64 ControllerPortUsed
        {
            get
            {
                return this.controllerPortUsed;
            }

            // Stored without any lookup, unlike the third-party device, whose port setter can
            // change its device type.
            set
            {
                this.controllerPortUsed = value;
            }
        }

        /// <summary>
        /// Gets or sets the ports on controller.
        /// </summary>
        /// <value>The ports on controller.</value>
        [Browsable(false)]
        public DataTable PortsOnController
        {
            get;
            set;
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

        #endregion

        #region Methods

        /// <summary>
        /// Get the properties to save in the database for this device
        /// </summary>
        /// <param name="propertyPath">[IN] qualified path of the properties</param>
        /// <param name="propertiesToFill"> [IN, OUT] datatable in which the properties have to be filled</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The fixed output count is not stored; only the inputs and the port are.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxInputPoints", MaxInputPoints);
            AddPropertyValue(propertiesToFill, propertyPath, "ControllerPortUsed", ControllerPortUsed);
        }

        /// <summary>
        /// Validates the data for saving to the database
        /// </summary>
        /// <returns>true if data is valid, otherwise false</returns>
        public bool ValidateData()
        {
            bool returnValue = true;
            // Inputs must be 1 to 255 inclusive, so 0 fails here, unlike the other devices. The
            // port is not checked.
            if (this.MaxInputPoints < MinMaxInputPoints || MaxInputPoints > MaxMaxInputPoints)
            {
                // ErrorMessage is only set on failure and is not cleared on a pass.
                this.ErrorMessage = ResourceManager.GetString("DeviceSolroviaIris_Error_MaxInputsPoints");
                returnValue = false;
            }

            return returnValue;
        }

        #endregion
    }
}
