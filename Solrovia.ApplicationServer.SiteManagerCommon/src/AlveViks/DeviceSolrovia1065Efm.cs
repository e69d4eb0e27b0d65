/*
 * Models a device that has a configurable bus address and zero input and output points, shown in a
 * property grid with its image. SiteId and Controller are holders assigned from outside; the
 * controller is skipped by binary serialization and is null after deserialization until it is set
 * again. GetPropertiesToSave records the class name and Address. ValidateData reports a resource
 * key when Address is not positive.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Data;

    using Solrovia.ApplicationServer.Common;

    [Serializable]
    public class DeviceSolrovia1065Efm : DeviceHardware
    {
        private int address;
        private DeviceResourceImage image;
        private long siteId;

        /// <summary>
        /// The controller is marked NonSerialized, so a deserialized copy has no controller until
        /// one is assigned.
        /// </summary>
        [NonSerialized]
        private SiteManagerCommon.Interfaces.IAlveVikController controller;

        public DeviceSolrovia1065Efm()
        {
        }

        public DeviceSolrovia1065Efm(int address)
        {
            this.address = address;
        }

        #region public properties        

        [Browsable(false)]
        public override int MaxInputPoints
        {
            // Both point counts always read as zero and their setters ignore any value.
            get { return 0; }
            set { }
        }

        [Browsable(false)]
        public override int MaxOutputPoints
        {
            get { return 0; }
            set { }
        }
        #endregion

        #region public properties
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value")]
        [LocDisplayName("Device_Display_Image")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [Editor(typeof(ImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [LocDescription("Device_Description_Image")]
        public DeviceResourceImage Image
        {
            get
            {
                // On first access the image is built from the resource key and cached. Assigning
                // Image does nothing.
                if (image == null)
                    image = new DeviceResourceImage("Device_Image_Solrovia1065Efm");
                return image;
            }
            set { }
        }

        [LocDisplayName("Device_Display_Address")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Address")]
        [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly = true)]
        [ReadOnly(false)]
        public int Address
        {
            get { return address; }
            set { address = value; }
        }

        [Browsable(false)]
        public long SiteId
        {
            get { return siteId; }
            set { siteId = value; }
        }

        [Browsable(false)]
        public SiteManagerCommon.Interfaces.IAlveVikController Controller
        {
            get { return controller; }
            set { controller = value; }
        }
        #endregion

        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The type's full name is saved under "__ClassName" alongside Address, the only device
            // setting written here.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }

        public string ValidateData()
        {
            string returnMessage = string.Empty;
            // Address 0 or less, such as the default from the parameterless constructor, yields
            // "Elevator_Error_NoAddress". Any positive address yields string.Empty. The key is
            // returned as is, not resolved to text.
            if (!(Address > 0))
            {
                returnMessage = "Elevator_Error_NoAddress";
            }

            return returnMessage;
        }
    }
}
