namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using Solrovia.ApplicationServer.Common;
    using Solrovia.Diagnostics;
    using System;
    using System.ComponentModel;
    using System.Data;
    /// <summary>
    /// Class that contains data for the Solrovia Aperio
    /// </summary>
    [Serializable]
    public class DeviceSolroviaAperio : DeviceHardware
    {
        #region Fields
        /// <summary>
        /// Private variable to store the address configured into dip switch ( 1 to 18 )
        /// </summary>
        private int address;
        #endregion

        #region CTOR

        /// <summary>
        /// Parameterless constructor; the address stays 0 until set.
        /// </summary>
        public DeviceSolroviaAperio() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSolroviaAperio"/> class.
        /// </summary>
        /// <param name="address">The address.</param>
        public DeviceSolroviaAperio(int address)
        {
            this.address = address;
        }

        #endregion

        #region Properties
        /// <summary>
        /// This device has no input or output points: both counts are fixed at 0 and hidden.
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
        /// Gets or sets the address configured into dip switch of the device
        /// </summary>
        [LocDisplayName("Device_Display_Address")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Address")]
        [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly = true)]
        public int Address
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
            // Only the address is stored, and no validation method is provided.
            AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }

        #endregion
    }
}
