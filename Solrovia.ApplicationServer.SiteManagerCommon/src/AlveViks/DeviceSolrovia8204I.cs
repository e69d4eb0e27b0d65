namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Design;
    using Solrovia.ApplicationServer.Common;

    /// <summary>
    /// The attributes are placed before the doc comment, so the compiler does not attach that
    /// comment to the class.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Class that contains data for the Solrovia 8204
    /// </summary>
    public class DeviceSolrovia8204I : DeviceHardware
    {
        #region Fields

        /// <summary>
        /// Private variable to store the address configured into dip switch ( 1 to 18 )
        /// </summary>
        private int address;
        private DeviceResourceImage image;
        #endregion

        #region CTOR

        /// <summary>
        /// Parameterless constructor; the address stays 0 until set.
        /// </summary>
        public DeviceSolrovia8204I()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSolrovia8204I"/> class.
        /// </summary>
        /// <param name="address">The address.</param>
        public DeviceSolrovia8204I(int address)
        {
            this.address = address;
        }

        #endregion

        #region Properties

        [ReadOnly(true)]
        [LocDisplayName("Device_Display_MaxInputPoints")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxInputPoints")]
        public override int MaxInputPoints
        {
            get
            {
                // Fixed at eight inputs, shown read-only; the setter discards values.
                return 8;
            }
            set { }
        }

        /// <summary>
        /// Fixed at 0 and hidden from the grid.
        /// </summary>
        [Browsable(false)]
        public override int MaxOutputPoints
        {
            get
            {
                return 0;
            }
            set { }
        }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value")]
        [LocDisplayName("Device_Display_Image")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [Editor(typeof(ImageEditor), typeof(UITypeEditor))]
        [LocDescription("Device_Description_Image")]
        public DeviceResourceImage Image
        {
            get
            {
                // Created on first read and then reused; assignments are ignored.
                if (this.image == null)
                    this.image = new DeviceResourceImage("Device_Image_Solrovia8204I");

                return this.image;
            }

            set
            {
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

        #endregion

        #region Methods

        /// <summary>
        /// Get the properties to save in the database for this device
        /// </summary>
        /// <param name="propertyPath">[IN] qualified path of the properties</param>
        /// <param name="propertiesToFill"> [IN, OUT] datatable in which the properties have to be filled</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            // Only the address is stored; the fixed input count is not written.
            AddPropertyValue(propertiesToFill, propertyPath, "Address", this.Address);
        }

        #endregion
    }
}
