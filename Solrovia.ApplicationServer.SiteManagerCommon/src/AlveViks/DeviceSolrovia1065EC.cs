/*
 * Models a device bound to a site and an elevator, holding a bus address and an elevator level
 * service type, all edited through a property grid. GetPropertiesToSave writes the class name,
 * address, service type and elevator id. ValidateData combines local checks with a lookup:
 * getDeviceTable sends the elevator type, SiteId and ElevatorId to the controller and deserializes
 * the DataTable it returns, and ValidateData then scans that table for rows that use the same
 * service type. Controller, SiteId and ElevatorId must be set before validation. The controller is
 * not serialized, so it has to be supplied again after deserialization.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Data;

    using Solrovia.ApplicationServer.Common;
    using Solrovia.Messaging;
    using Solrovia.ResourceManagement;
    using Solrovia.Serialization;

    using SiteManagerCommon.Interfaces;

    [Serializable]
    public class DeviceSolrovia1065EC : DeviceHardware
    {
        private int address;
        private ElevatorLevelServiceType elevatorLevelService;
        private long elevatorId;
        private DeviceResourceImage image;
        private long siteId;
        /// <summary>
        /// The controller is kept out of binary serialization, so it is null after deserialization
        /// until it is assigned again.
        /// </summary>
        [NonSerialized]
        private IAlveVikController controller;

        public DeviceSolrovia1065EC()
        {
        }

        /// <summary>
        /// This constructor supplies everything getDeviceTable needs except ElevatorId, which must
        /// be set separately before ValidateData is called.
        /// </summary>
        public DeviceSolrovia1065EC(int address, IAlveVikController controller, long siteId)
        {
            this.address = address;
            this.controller = controller;
            this.siteId = siteId;
        }

        #region public properties        

        [Browsable(false)]
        public override int MaxInputPoints
        {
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
                // The image is built from its resource key on first read and then cached. The
                // setter ignores its value.
                if (image == null)
                    image = new DeviceResourceImage("Device_Image_Solrovia1065Ec");
                return image;
            }
            set { }
        }

        [LocDisplayName("Device_Display_Address")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Address")]
        [RtuConfigurationBlock("RC10")]
        [ReadOnly(false)]
        public int Address
        {
            get { return address; }
            set { address = value; }
        }

        [LocDisplayName("Device_Display_Elevator")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(ElevatorIdConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Device_Description_Elevator")]
        [RtuConfigurationRelated]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Elevator, CurrentObjectType = OpenAlveVikType.Device)]
        [ReadOnly(false)]
        public long ElevatorId
        {
            get { return elevatorId; }
            set { elevatorId = value; }
        }

        [LocDisplayName("Device_Display_ElevatorLevelServiceType")]
        [MainProperty(true)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(ElevatorLevelServiceTypeConverter))]
        [LocDescription("Device_Description_ElevatorLevelServiceType")]
        [RtuConfigurationBlock("RC10")]
        [ReadOnly(false)]
        public ElevatorLevelServiceType ElevatorLevelService
        {
            get { return elevatorLevelService; }
            set { elevatorLevelService = value; }
        }

        [Browsable(false)]
        public long SiteId
        {
            get { return siteId; }
            set { siteId = value; }
        }

        [Browsable(false)]
        public IAlveVikController Controller
        {
            get { return controller; }
            set { controller = value; }
        }
        #endregion

        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
            // The enum value is stored as is here, while ValidateData matches on its name string.
            AddPropertyValue(propertiesToFill, propertyPath, "ElevatorLevelService", ElevatorLevelService);
            AddPropertyValue(propertiesToFill, propertyPath, "ElevatorId", ElevatorId);
        }

        public string ValidateData(long id)
        {
            string returnMessage = string.Empty;
            // The lookup runs first and on every call, so Controller must be non-null for
            // ValidateData to return at all, even when the address check alone would fail.
            var deviceTable = this.getDeviceTable();
            if (!(Address > 0))
            {
                returnMessage = "Elevator_Error_NoAddress";
            }
            // The checks run in sequence and each failure overwrites returnMessage, so only the
            // last failing check's key is returned. With Address 0 and ElevatorId 0, the result is
            // "Elevator_Error_ElevatorId".
            if (!(ElevatorId > 0))
            {
                returnMessage = "Elevator_Error_ElevatorId";
            }

            // This selects rows whose ElevatorLevel column equals the enum's name. If any of those
            // rows has an Id different from the id argument, the service-type key replaces any
            // earlier key. With matching rows of Id 5 and 7 and an id of 5, row 7 triggers the
            // error; with only row 5, no error is set.
            DataRow[] inUseElevatorIds = deviceTable.Select("ElevatorLevel ='" + ElevatorLevelService.ToString() + "'");
            foreach (var inUseElevatorId in inUseElevatorIds)
            {
                // The cast requires the Id column to hold Int64 values. The loop breaks at the
                // first mismatch because further rows would only set the same key again.
                if ((long)inUseElevatorId["Id"] != id)
                {
                    returnMessage = "Elevator_DeviceSolrovia1065EC_Error";
                    break;
                }
            }
           
            return returnMessage;
        }

        private DataTable getDeviceTable()
        {
            // The request is an object array of the elevator type, site id and elevator id,
            // binary-serialized to bytes for the controller call.
            var objectsToSend = new object[] { OpenAlveVikType.Elevator, SiteId, ElevatorId};
            var deviceTable = this.Controller.GetAlveVikCollectionNode(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(objectsToSend));
            // Copy returns a DataTable with the same structure and rows that is separate from the
            // deserialized instance.
            DataTable deviceTableData = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(deviceTable).Copy();
            return deviceTableData;
        }
    }
}
