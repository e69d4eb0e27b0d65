namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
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
    /// Class that contains data for the On Safe
    /// </summary>
    public class DeviceOnSafe : DeviceHardware
    {
        #region Constants

        /// <summary>
        /// maximum of the maximum input points allowed for a virtual device
        /// </summary>
        private const int MaxMaxInputPoints = 255;

        /// <summary>
        /// maximum of the maximum output points allowed for a virtual device
        /// </summary>
        private const int MaxMaxOutputPoints = 16;

        /// <summary>
        /// maximum of the maximum closed TV camera points allowed for a virtual device
        /// </summary>
        private const int MaxMaxClosedTVCameraPoints = 16;

        #endregion

        #region Fields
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
        /// Private variable to store the site the device belongs to
        /// </summary>
        private Int64 siteId;

        /// <summary>
        /// Private variable to store the SOLROVIA controller the device will be assigned to
        /// </summary>
        [NonSerialized]
        private IAlveVikController controller;

        /// <summary>
        /// Private variable to store the Solrovia GPIP used by the device
        /// </summary>
        private Int64 gpipUsed;
        #endregion

        #region CTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceOnSafe"/> class.
        /// </summary>
        public DeviceOnSafe()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceOnSafe"/> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="siteId">The site id.</param>
        public DeviceOnSafe(IAlveVikController controller, Int64 siteId)
        {
            // The controller field is NonSerialized, so after deserialization it is null until it
            // is set again; the site id is kept.
            this.controller = controller;
            this.siteId = siteId;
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
        /// Gets or sets the device maximum output point.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("Device_Display_MaxOutputPoints")]
        [PropertyOrder(2)]
        [MainProperty(true)]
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
        [PropertyOrder(3)]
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
        /// Gets or sets the Solrovia GPIP used by the device
        /// </summary>
        [LocDisplayName("Device_Display_GpipUsed")]
        [MainProperty(true)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(GpipOnSafeIdConverter))]
        [LocDescription("Device_Description_GpipUsed")]
        [RtuConfigurationBlock("RA0")]
        [ReferencingObject(ReferencingObjectType = Solrovia.Messaging.OpenAlveVikType.DeviceSolroviaGPIP, CurrentObjectType = Solrovia.Messaging.OpenAlveVikType.DeviceHardware)]
        public Int64 GpipUsedByOnSafe
        {
            get
            {
                return this.gpipUsed;
            }

            set
            {
                this.gpipUsed = value;
            }
        }

        /// <summary>
        /// Gets or sets the site id
        /// </summary>
        [Browsable(false)]
        public Int64 SiteId
        {
            get
            {
                return siteId;
            }

            set
            {
                siteId = value;
            }
        }

        /// <summary>
        /// Gets or sets the controller
        /// </summary>
        [Browsable(false)]
        public IAlveVikController Controller
        {
            get
            {
                return controller;
            }

            set
            {
                controller = value;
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
        /// Gets or sets a value indicating whether [logical id of gpip].
        /// </summary>
        /// <value><c>true</c> if [logical id of gpip]; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        public bool LogicalIdOfGpip
        {
            get;
            set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Get the properties to save in the database for this On Safe device
        /// </summary>
        /// <param name="propertyPath">[IN] qualified path of the properties</param>
        /// <param name="propertiesToFill">[IN, OUT] datatable in which the properties have to be filled</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The site id and controller are not stored here; only the point counts and the GPIP
            // are written.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxInputPoints", MaxInputPoints);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxOutputPoints", this.MaxOutputPoints);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxClosedTVCameraPoints", this.MaxClosedTVCameraPoints);
            AddPropertyValue(propertiesToFill, propertyPath, "GpipUsedByOnSafe", this.GpipUsedByOnSafe);
        }

        /// <summary>
        /// Validates the data for saving to the database
        /// </summary>
        /// <returns>true if data is valid, otherwise false</returns>
        public bool ValidateData()
        {
            bool returnValue = true;
            // A GPIP must be chosen first; zero or a negative id fails before any count is
            // checked. The checks form an else-if chain, so only the first failure is reported.
            if (this.GpipUsedByOnSafe <= 0)
            {
                // ErrorMessage is only set on failure and is not cleared on a pass.
                this.ErrorMessage = ResourceManager.GetString("DeviceOnSafe_Error_NoGpipSet");
                returnValue = false;
            }
            else if (this.MaxInputPoints <= 0 && this.maxOutputPoints <= 0 && this.MaxClosedTVCameraPoints <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("DeviceOnSafe_Error_NoInputOutputCCTV");
                returnValue = false;
            }
            else if (this.MaxInputPoints < 0 || this.MaxInputPoints > MaxMaxInputPoints)
            {
                this.ErrorMessage = ResourceManager.GetString("DeviceOnSafe_Error_MaxInputPoints");
                returnValue = false;
            }
            else if (this.MaxOutputPoints < 0 || this.MaxOutputPoints > MaxMaxOutputPoints)
            {
                this.ErrorMessage = ResourceManager.GetString("DeviceOnSafe_Error_MaxOuputPoints");
                returnValue = false;
            }
            else if (this.MaxClosedTVCameraPoints < 0 || this.MaxClosedTVCameraPoints > MaxMaxClosedTVCameraPoints)
            {
                this.ErrorMessage = ResourceManager.GetString("DeviceOnSafe_Error_MaxClosedTVCameraPoints");
                returnValue = false;
            }

            return returnValue;
        }

        #endregion
    }
}
