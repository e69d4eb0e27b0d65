/*
 * Models a device with a bus address and no input or output points, whose image and address appear
 * in a property grid. Only the class name and Address are persisted through GetPropertiesToSave.
 * The class has no validation, site or controller members.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Data;

    using Solrovia.ApplicationServer.Common;

    [Serializable]
    public class DeviceSolrovia1076VC : DeviceHardware
    {
        private int address;
        private DeviceResourceImage image;

        public DeviceSolrovia1076VC()
        {
        }

        public DeviceSolrovia1076VC(int address)
        {
            this.address = address;
        }

        #region public properties        

        [Browsable(false)]
        public override int MaxInputPoints
        {
            // Both point counts report zero and their setters ignore any value.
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
        [PropertyOrder(3)]
        [MainProperty(true)]
        [Editor(typeof(ImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [LocDescription("Device_Description_Image")]
        public DeviceResourceImage Image
        {
            get
            {
                // The image is created on first access from its resource key and then kept. The
                // setter discards its value.
                if (image == null)
                    image = new DeviceResourceImage("Device_Image_Solrovia1076Vc");
                return image;
            }
            set { }
        }

        /// <summary>
        /// Address is the one editable setting here. It is plain get and set, with no range check
        /// in this class.
        /// </summary>
        [LocDisplayName("Vault_Display_Address")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("Vault_Description_Address")]
        [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly = true)]
        public int Address
        {
            get { return address; }
            set { address = value; }
        }

        #endregion

        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The type name is saved under "__ClassName" followed by Address, the only value this
            // device persists.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }
    }
}
