namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Design;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.Diagnostics;

    /// <summary>
    /// The attributes are placed before the doc comment, so the compiler does not attach that
    /// comment to the class.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Class that contains data for the Solrovia 8203
    /// </summary>
    public class DeviceSolrovia8203O : DeviceHardware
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
        /// Parameterless constructor, kept alongside the address constructor; it leaves the address
        /// at 0.
        /// </summary>
        public DeviceSolrovia8203O() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSolrovia8203O"/> class.
        /// </summary>
        /// <param name="address">The address.</param>
        public DeviceSolrovia8203O(int address)
        {
            this.address = address;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Fixed at 0 and hidden from the grid; the setter ignores any value so the count cannot
        /// change.
        /// </summary>
        [Browsable(false)]
        public override int MaxInputPoints
        {
            get
            {
                return 0;
            }
            set { }
        }

        /// <summary>
        /// Gets the device's maximum output points
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("Device_Display_MaxOutputPoints")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxOutputPoints")]
        public override int MaxOutputPoints
        {
            get
            {
                // Fixed at four outputs, shown read-only; assignments are discarded.
                return 4;
            }

            set {}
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
                // Created on first read and then reused; the setter ignores assignments, so the
                // image is always the one named here.
                if (this.image == null)
                    this.image = new DeviceResourceImage("Device_Image_Solrovia8203O");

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
            // Only the address is stored; the fixed point counts are not written.
            AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }

        #endregion
    }
}
