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
    /// Class that contains data for the Solrovia SART box
    /// </summary>
    public class DeviceSolroviaSart : DeviceHardware
    {
        #region Constants

        /// <summary>
        /// maximum of the maximum input points allowed for a Solrovia SART box
        /// </summary>
        private const int MaxMaxInputPoints = 127;

        /// <summary>
        /// maximum of the maximum output points allowed for a Solrovia SART box
        /// </summary>
        private const int MaxMaxOutputPoints = 64;

        #endregion

        #region Fields
        /// <summary>
        /// Private variable to store the address configured into dip switch ( 1 to 18 )
        /// </summary>
        private int address;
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
        #endregion

        #region CTOR

        /// <summary>
        /// Parameterless constructor; the address stays 0 until set.
        /// </summary>
        public DeviceSolroviaSart() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSolroviaSart"/> class.
        /// </summary>
        /// <param name="address">The address.</param>
        public DeviceSolroviaSart(int address)
        {
            this.address = address;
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
        /// Gets or sets the address configured into dip switch of the device
        /// </summary>
        [LocDisplayName("Device_Display_Address")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Address")]
        [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly = true)]
        public virtual int Address
        {
            get
            {
                return this.address;
            }

            set
            {
                this.address = value;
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
        #endregion

        #region Methods

        /// <summary>
        /// Get the properties to save in the database for this device
        /// </summary>
        /// <param name="propertyPath">[IN] qualified path of the properties</param>
        /// <param name="propertiesToFill"> [IN, OUT] datatable in which the properties have to be filled</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // Both point counts are stored because they can be edited on this device.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxInputPoints", this.MaxInputPoints);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxOutputPoints", this.MaxOutputPoints);
        }

        /// <summary>
        /// Validates the data for saving to the database
        /// </summary>
        /// <returns>true if data is valid, otherwise false</returns>
        public bool ValidateData()
        {
            bool returnValue = true;
            // Zero or a negative address is rejected before the range checks; the three checks
            // form an else-if chain, so only the first failure is reported.
            if (this.Address <= 0)
            {
                // ErrorMessage is only written on failure, so after a pass it can still hold text
                // from an earlier failed run.
                this.ErrorMessage = ResourceManager.GetString("DeviceHardware_Error_NoAddress");
                returnValue = false;
            }
            else if (this.MaxInputPoints < 0 || this.MaxInputPoints > MaxMaxInputPoints)
            {
                this.ErrorMessage = ResourceManager.GetString("SolroviaSART_Error_MaxInputPoints");
                returnValue = false;
            }
            else if (this.MaxOutputPoints < 0 || this.MaxOutputPoints > MaxMaxOutputPoints)
            {
                this.ErrorMessage = ResourceManager.GetString("SolroviaSART_Error_MaxOuputPoints");
                returnValue = false;
            }

            return returnValue;
        }

        #endregion


    }
}
