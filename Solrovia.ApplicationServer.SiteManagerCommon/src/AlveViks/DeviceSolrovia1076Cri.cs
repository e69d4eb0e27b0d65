/*
 * Models a device with a fixed capacity of eight inputs and four outputs, shown read-only, plus an
 * image and an editable bus address. GetPropertiesToSave records only the class name and Address.
 * The class has no validation method and holds no site or controller link.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Data;

    using Solrovia.ApplicationServer.Common;

    [Serializable]
    public class DeviceSolrovia1076Cri : DeviceHardware
    {
        private int address;
        private DeviceResourceImage image;

        public DeviceSolrovia1076Cri()
        {
        }

        public DeviceSolrovia1076Cri(int address)
        {
            this.address = address;
        }

        #region public properties

        [ReadOnly(true)]
        [LocDisplayName("Device_Display_MaxInputPoints")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxInputPoints")]
        public override int MaxInputPoints
        {
            // This always reads 8. The setter ignores assignments, so the code agrees with the
            // grid's ReadOnly(true) attribute.
            get { return 8; }
            set { }
        }

        [ReadOnly(true)]
        [LocDisplayName("Device_Display_MaxOutputPoints")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxOutputPoints")]
        public override int MaxOutputPoints
        {
            // This always reads 4, and assignments are ignored.
            get { return 4; }
            set { }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value")]
        [LocDisplayName("Device_Display_Image")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [Editor(typeof(ImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [LocDescription("Device_Description_Image")]
        public DeviceResourceImage Image
        {
            get
            {
                // The image is built from its resource key on the first read and cached, and the
                // setter discards its value.
                if (image == null)
                    image = new DeviceResourceImage("Device_Image_Solrovia1076Cri");
                return image;
            }
            set { }
        }

        [LocDisplayName("Device_Display_Address")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Address")]
        [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly = true)]
        public int Address
        {
            get { return address; }
            set { address = value; }
        }
        #endregion

        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The class name is written first so the saved values can be tied back to this type.
            // Address is the only device setting written.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }
    }
}
