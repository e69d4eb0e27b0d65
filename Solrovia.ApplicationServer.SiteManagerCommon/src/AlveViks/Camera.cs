using System;
using System.Data;
using System.Text;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.ResourceManagement;
using System.ComponentModel;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Attributes;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Represents a Camera of a Controller
    /// </summary>
    [Serializable]
    [DefaultProperty("LogicalId")]
    [TypeConverter(typeof(PropertySorter))]
    public class Camera : AlveVik, ICommonProperties
    {
        #region Fields (2) 

        /// <summary>
        /// Both fields are read-only in the grid. They are still written by GetPropertiesToSave and
        /// compared in Equals, so a value set in code reaches storage.
        /// </summary>
        private HardwareType hardwareType;
        private long controllerId;

        #endregion Fields 

        #region Constructor (1) 

        /// <summary>
        /// Initialize of the Camera class object
        /// </summary>
        public Camera()
            : base(OpenAlveVikType.Camera)
        {
        }

        #endregion Constructor 

        #region Public Properties (4) 

        /// <summary>
        /// Gets or sets the Areas property.
        /// Gets or sets the Areas to which this unit belongs
        /// </summary>
        [Browsable(false)]
        public override string Areas
        {
            // This override only exists so Browsable(false) can hide Areas from the property grid.
            // The value passes straight through to the base.
            get
            {
                return base.Areas;
            }
            set
            {
                base.Areas = value;
            }
        }

        /// <summary>
        /// Gets or sets the Peripheral Id property.
        /// Gets or sets the Id of the Peripheral to which this unit is connected
        /// </summary>
        [Browsable(true)]
        [LocDisplayName("Camera_Display_DeviceId")]
        [LocCategory("Camera_Category_Connection", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(DeviceIdConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Camera_Description_DeviceId")]
        [RtuConfigurationRelated]
        public override long ParentId
        {
            get
            {
                return base.ParentId;
            }
            set
            {
                // The base value is assigned first so that IdentifyRtuType works from the new
                // parent. RefreshProperties.All then makes the grid re-read HardwareType and the
                // slot list.
                base.ParentId = value;
                IdentifyRtuType();
            }
        }

        /// <summary>
        /// Gets or sets the Device Hardware Type property
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("Camera_Display_DeviceType")]
        [LocCategory("Camera_Category_Connection",2)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(HardwareTypeConverter))]
        [LocDescription("Camera_Description_DeviceType")]
        public HardwareType HardwareType
        {
            get
            {
                return hardwareType;
            }
            set
            {
                hardwareType = value;
            }
        }

        /// <summary>
        /// Gets or sets the Controller Id property
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("Camera_Display_ControllerId")]
        [LocCategory("Camera_Category_Connection",2)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [LocDescription("Camera_Description_ControllerId")]
        public long ControllerId
        {
            get
            {
                return controllerId;
            }
            set
            {
                controllerId = value;
            }
        }

        /// <summary>
        /// Gets or sets the Camera Id property
        /// </summary>
        [LocDisplayName("Camera_Display_PhysicalId")]
        [LocCategory("Camera_Category_Connection",2)]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(CameraDeviceConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Camera_Description_PhysicalId")]
        public override int PhysicalId
        {
            get
            {
                return base.PhysicalId;
            }
            set
            {
                // CameraDeviceConverter.ConvertTo can also call this setter while it is only
                // drawing the value, when the current slot has no label.
                base.PhysicalId = value;
            }
        }

        #endregion Public Properties 

        #region Public Methods (5)

        /// <summary>
        /// Copies the Custom properties to save.
        /// </summary>
        /// <param name="propertiesToFill">The properties to fill.</param>
        /// <param name="addClassProperty">if set to <c>true</c> [add class property].</param>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // The class-name row is written only here. The base is called with false below, so the
            // row appears once and carries the Camera type name.
            if (addClassProperty)
            {
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);
            }

            base.GetPropertiesToSave(propertiesToFill, false);

            // HardwareType is stored as its enum name, not as its number.
            AddPropertyValue(propertiesToFill, string.Empty, "HardwareType", HardwareType.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "ControllerId", ControllerId);

            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Gets the alvevik save parameters.
        /// </summary>
        /// <param name="alveVikId">The alvevik id.</param>
        /// <param name="nodeType">Type of the node.</param>
        /// <param name="nodeId">The node id.</param>
        /// <param name="name">The name.</param>
        /// <param name="idOfParent">The id of parent.</param>
        /// <param name="id">The likely id.</param>
        /// <param name="regionId">The region id.</param>
        public override void GetAlveVikSaveParameters(out long alveVikId,
                      out string nodeType, out long? nodeId, out string name,
                      out long? idOfParent, out int id, out int? regionId)
        {
            alveVikId = Id;
            // The id handed back is LogicalId, not Id. Node type, node id and region are always
            // null, and the name is fixed.
            nodeType = null;
            nodeId = null;
            name = "Camera";
            idOfParent = ParentId;
            id = LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Validates the Data entered by the user
        /// </summary>
        /// <returns>
        /// returns true if successful otherwise false
        /// </returns>
        public override bool ValidateData()
        {
            // Checks run in a fixed order and stop at the first failure, so ErrorMessage only ever
            // holds one message.
            bool validStatus = true;
            // Assign empty string so that no error message display
            ErrorMessage = string.Empty;

            // Check if a Logical Id is entered
            if (LogicalId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Camera_Error_NoLogicalId");
                validStatus = false;
            }
            else if (SiteId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Camera_Error_NoSiteId");
                validStatus = false;
            }
            else if (this.ParentId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Camera_Error_NoDevice");
                validStatus = false;
            }
            else if (this.PhysicalId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Camera_Error_NoPhysicalId");
                validStatus = false;
            }
            else if (ControllerId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Camera_Error_NoControllerId");
                validStatus = false;
            }

            return validStatus;
        }

        /// <summary>
        /// Validates the Data with newly added one
        /// </summary>
        /// <param name="propName">Property Name of the Changed Property value</param>
        /// <param name="newValue">Newly Changed Value</param>
        /// <returns></returns>
        public override bool ValidateData(string propName, object newValue)
        {
            return true;
        }

        /// <summary>
        /// Updates the other cameras.
        /// </summary>
        public void UpdateOtherCameras()
        {
            // Nothing happens for a camera with no device or no Controller. Otherwise this fetches
            // the cameras of this site on the same device and looks only at the first one on this
            // camera's slot.
            if (this.ParentId > 0 && this.Controller != null)
            {
                object[] cameraPoints = new object[3];
                cameraPoints[0] = OpenAlveVikType.Camera;
                cameraPoints[1] = this.SiteId;
                cameraPoints[2] = this.ParentId;
                byte[] data = Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(cameraPoints));
                DataTable table = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(data).Copy();
                DataRow[] selectedRows = table.Select("PhysicalId = " + this.PhysicalId.ToString());

                if (selectedRows.Length > 0)
                {
                    // Finding itself on the slot means there is no clash. The cast needs the Id
                    // column to be Int64.
                    if (Id != (long)selectedRows[0]["Id"])
                    {
                        if (Id <= 0)
                        {
                            // An unsaved camera (Id 0 or less) takes the slot outright, and the
                            // camera holding it is deleted.
                            Controller.DeleteAlveVik((long)selectedRows[0]["Id"]);
                        }
                        else
                        {
                            // A saved camera swaps slots. The holder receives ParentId and
                            // PhysicalId from the copy read through Controller by Id, not from
                            // this instance. Example: camera 7 is stored on slot 2 and moved to
                            // slot 5, which camera 9 holds, so camera 9 goes to slot 2. If the
                            // stored copy already holds slot 5, camera 9 keeps slot 5 too.
                            Camera existingCamera = (Camera)Controller.GetAlveVik(Id);
                            Camera newCamera = (Camera)Controller.GetAlveVik((long)selectedRows[0]["Id"]);
                            newCamera.ParentId = existingCamera.ParentId;
                            newCamera.PhysicalId = existingCamera.PhysicalId;
                            Controller.UpdateAlveVik(newCamera);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether [is equal to] object
        /// </summary>
        /// <param name="other">other object to compare</param>
        /// <returns></returns>
        public override bool Equals(AlveVik other)
        {
            // A null or non-Camera argument is never equal. Otherwise base equality must hold plus
            // matching HardwareType and ControllerId.
            bool isEqual = false;
            if (other != null)
            {
                Camera otherObject = other as Camera;
                if (otherObject != null)
                {
                    isEqual = base.Equals(other) &&
                    otherObject.HardwareType == HardwareType &&
                    otherObject.ControllerId == ControllerId;
                }
            }
            return isEqual;
        }
        #endregion Public Methods

        #region ICommonProperties Members

        /// <summary>
        /// This method gets common properties value.
        /// </summary>
        /// <param name="propertiesToFill"></param>
        public void GetCommonPropertiesToSave(DataTable propertiesToFill)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }
        }

        #endregion
    }
}
