/*
 * Describes one output point of a site as a property object that a property grid can edit and that
 * can be serialized; the attributes control grouping, order, display names and converters in the
 * grid. The class writes its values as rows for saving, checks them in ValidateData, and keeps
 * them consistent with other outputs through the Controller. Setting ParentId calls
 * IdentifyRtuType, and the grid then reads the device's hardware type, controller and output
 * points anew. Five Boolean settings are marked as common properties. Changing any of them shows a
 * warning, GetCommonPropertiesToSave writes them as a group, and SyncCommonOutputProperties
 * reloads them from the Controller's reply.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Data;

using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Serialization;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    [DefaultProperty("LogicalId")]
    [TypeConverter(typeof(PropertySorter))]
    [RtuConfigurationBlock("RA0")]
    public class Output : AlveVik, ICommonProperties
    {
        /// <summary>
        /// Backing fields. The five Boolean ones are the common settings, and
        /// SyncCommonOutputProperties writes them directly, so the setters' change warning is not
        /// raised.
        /// </summary>
        private Int64 controllerId;
        private HardwareType hardwareType;
        private String location;
        private Boolean disableOutputsOnTroubleAlarms;
        /// <summary>
        /// Starts as true, while the other Boolean settings start as false.
        /// </summary>
        private Boolean displayReportWithNullVocab = true;     
        private Boolean followGraphicStatus;
        private Boolean followBatteryOk;
        private Boolean userResetLatchedConfirmedOutput;    
        /// <summary>
        /// A plain value with no change warning. GetPropertiesToSave writes it with the class's own
        /// values rather than with the common ones, and Equals compares it.
        /// </summary>
        private Int32 keypadTestId;
              
        /// <summary>
        /// default constructor
        /// </summary>
        public Output() : base(OpenAlveVikType.Output)
        {
        }

        /// <summary>
        /// Assigns base.ParentId, which calls the base setter directly. The override below is
        /// bypassed, so IdentifyRtuType is not called during construction.
        /// </summary>
        public Output(int deviceId) : base(OpenAlveVikType.Output)
        {
            base.ParentId = deviceId;
        }

        /// <summary>
        /// Same as the previous constructor, but it also hands logicalId to the base constructor.
        /// </summary>
        public Output(int deviceId, int logicalId) : base(OpenAlveVikType.Output, logicalId)
        {
            base.ParentId = deviceId;
        }

        [LocDisplayName("AlveVik_Display_LogicalId")]
        [LocCategory("AlveVik_Category_Identification", 1)]        
        [RtuConfigurationBlock("RA2")]
        public override Int32 LogicalId
        {            
            get
            {
                return base.LogicalId;
            }

            set
            {
                base.LogicalId = value;
            }
        }

        [Browsable(true)]        
        [LocDisplayName("Output_Display_DeviceId")]
        [LocCategory("Output_Category_Connection", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(DeviceIdConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Output_Description_DeviceId")]
        [RtuConfigurationRelated]
        public override Int64 ParentId
        {
            get
            {
                return base.ParentId;
            }

            set
            {
                base.ParentId = value;

                IdentifyRtuType();
            }
        }

        [ReadOnly(true)]       
        [LocDisplayName("Output_Display_DeviceType")]
        [LocCategory("Output_Category_Connection", 2)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(HardwareTypeConverter))]
        [LocDescription("Output_Description_DeviceType")]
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

        [ReadOnly(true)]        
        [LocDisplayName("Output_Display_ControllerId")]
        [LocCategory("Output_Category_Connection", 2)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [LocDescription("Output_Description_ControllerId")]
        public Int64 ControllerId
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

        [LocDisplayName("Output_Display_PhysicalId")]
        [LocCategory("Output_Category_Connection", 2)]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(OutputDeviceConverter))]
        [LocDescription("Output_Description_PhysicalId")]        
        public override Int32 PhysicalId
        {            
            get
            {
                return base.PhysicalId;
            }

            set
            {
                base.PhysicalId = value;
            }
        }

        [LocDisplayName("Output_Display_Location")]
        [LocCategory("Output_Category_General", 3)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Output_Description_Location")]
        public String Location
        {
            get
            {
                return location;
            }

            set
            {
                location = value;
            }
        }

        [LocDisplayName("Output_Display_DisableOutputsOnTroubleAlarms")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [PropertyOrder(1)]
        [DefaultValue(false)]        
        [CommonProperty]
        [LocDescription("Output_Description_DisableOutputsOnTroubleAlarms")]
        [RtuConfigurationBlock("RA4", 74, 1)]
        public Boolean DisableOutputsOnTroubleAlarms
        {
            get
            {
                return disableOutputsOnTroubleAlarms;
            }

            set
            {
                // The warning is shown only when the value actually changes, so assigning the
                // current value stays silent. The field is stored before the warning is displayed.
                Boolean propertyChanged = (disableOutputsOnTroubleAlarms != value);

                disableOutputsOnTroubleAlarms = value;

                if (propertyChanged)
                {
                    displayCommonProperty();
                }
            }
        }

        [LocDisplayName("Output_Display_DisplayReportWithNullVocab")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Output_Description_DisplayReportWithNullVocab")]
        [RtuConfigurationBlock("RA4", 74, 1)]
        public Boolean DisplayReportWithNullVocab
        {
            get
            {
                return displayReportWithNullVocab;
            }

            set
            {
                // Same store-then-warn pattern as DisableOutputsOnTroubleAlarms.
                Boolean propertyChanged = (displayReportWithNullVocab != value);

                displayReportWithNullVocab = value;

                if (propertyChanged)
                {
                    displayCommonProperty();
                }
            }
        }

        [LocDisplayName("Output_Display_FollowGraphicStatus")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Output_Description_FollowGraphicStatus")]
        [RtuConfigurationBlock("RA4", 20, 1)]
        public Boolean FollowGraphicStatus
        {
            get
            {
                return followGraphicStatus;
            }

            set
            {
                // Same store-then-warn pattern. It shares its configuration-block attribute values
                // with FollowBatteryOk.
                Boolean propertyChanged = (followGraphicStatus != value);

                followGraphicStatus = value;

                if (propertyChanged)
                {
                    displayCommonProperty();
                }
            }
        }

        [LocDisplayName("Output_Display_FollowBatteryOk")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Output_Description_FollowBatteryOk")]
        [RtuConfigurationBlock("RA4", 20, 1)]
        public Boolean FollowBatteryOk
        {
            get
            {
                return followBatteryOk;
            }

            set
            {
                Boolean propertyChanged = (followBatteryOk != value);

                followBatteryOk = value;

                if (propertyChanged)
                {
                    displayCommonProperty();
                }
            }
        }

        [LocDisplayName("Output_Display_UserResetLatchedConfirmedOutput")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [CommonProperty]
        [LocDescription("Output_Description_UserResetLatchedConfirmedOutput")]
        [RtuConfigurationBlock("RA16", 14, 1)]
        public Boolean UserResetLatchedConfirmedOutput
        {
            get
            {
                return userResetLatchedConfirmedOutput;
            }

            set
            {
                // Same store-then-warn pattern as the other four common settings.
                Boolean propertyChanged = (userResetLatchedConfirmedOutput != value);

                userResetLatchedConfirmedOutput = value;

                if (propertyChanged)
                {
                    displayCommonProperty();
                }
            }
        }

        [LocDisplayName("Output_Display_KeypadTestId")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(OutputVocabListConverter))]
        [LocDescription("Output_Description_KeypadTestId")]
        [RtuConfigurationBlock("RA2")]
        public Int32 KeypadTestId
        {
            get
            {
                return keypadTestId;
            }

            set
            {
                keypadTestId = value;
            }
        }

        [Browsable(false)]
        [RtuConfigurationRelated]
        public OpenAlveVikType ParentType { get; set; }

        /// <summary>
        /// Writes rows in a fixed order. First comes an optional __ClassName row with the concrete
        /// type's full name, then the base rows, with the base called with addClassProperty false.
        /// After those come ControllerId, HardwareType as text, Location and KeypadTestId, and
        /// finally the custom properties. The five common settings are not written here;
        /// GetCommonPropertiesToSave handles them. A null table throws ArgumentNullException before
        /// any row is added.
        /// </summary>
        public override void GetPropertiesToSave(DataTable propertiesToFill, Boolean addClassProperty)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            if (addClassProperty)
            {
                AddPropertyValue(propertiesToFill, String.Empty, "__ClassName", GetType().FullName);
            }

            base.GetPropertiesToSave(propertiesToFill, false);

            AddPropertyValue(propertiesToFill, String.Empty, "ControllerId", ControllerId);
            AddPropertyValue(propertiesToFill, String.Empty, "HardwareType", HardwareType.ToString());
            AddPropertyValue(propertiesToFill, String.Empty, "Location", Location);            
            AddPropertyValue(propertiesToFill, String.Empty, "KeypadTestId", KeypadTestId);

            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Maps this output onto the generic save parameters: its Id, the fixed name "Output",
        /// ParentId as the parent id and LogicalId as the id. Node type, node id and region are
        /// always null.
        /// </summary>
        public override void GetAlveVikSaveParameters(out Int64 alveVikId, out String nodeType,
            out Int64? nodeId, out String name, out Int64? idOfParent, out Int32 id, out Int32? regionId)
        {
            alveVikId = Id;
            nodeType = null;
            nodeId = null;
            name = "Output";
            idOfParent = ParentId;
            id = LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Checks LogicalId, SiteId, ParentId, PhysicalId and ControllerId in that order and stops
        /// at the first that is zero or negative, so ErrorMessage holds only that one message. If
        /// all five are positive it returns true and leaves ErrorMessage empty. Example: LogicalId
        /// 5, SiteId 0 and ParentId 0 yields only the no-site message.
        /// </summary>
        public override Boolean ValidateData()
        {
            Boolean result = true;
            ErrorMessage = String.Empty;
            if (LogicalId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Output_Error_NoLogicalId");
                result = false;
            }
            else if (SiteId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Output_Error_NoSiteId");
                result = false;
            }
            else if (ParentId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Output_Error_NoDevice");
                result = false;
            }
            else if (PhysicalId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Output_Error_NoPhysicalId");
                result = false;
            }            
            else if (ControllerId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Output_Error_NoControllerId");
                result = false;
            }            

            return result;
        }

        /// <summary>
        /// Handles a PhysicalId clash with another output on the same parent. If this output has no
        /// stored Id yet, the other output is deleted. Otherwise the other output is re-saved with
        /// the parent and PhysicalId of the stored copy of this output. It does nothing when there
        /// is no parent or no Controller.
        /// </summary>
        public void UpdateOtherOutputs()
        {
            if (ParentId > 0 && null != Controller)
            {
                // The request is an object array of output type, site and parent, sent
                // binary-serialized. The reply is a binary-serialized DataTable of the matching
                // outputs, which is copied before it is queried.
                Object[] deviceIds = new Object[]{OpenAlveVikType.Output, SiteId, ParentId};
                Byte[] serializedDataTableData = Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(
                    SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(deviceIds));
                DataTable dataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(
                    serializedDataTableData).Copy();

                // Only the first row with the same PhysicalId is considered. If that row is this
                // output itself, nothing changes.
                DataRow[] foundRows = dataTable.Select("PhysicalId = " + PhysicalId.ToString());
                if (foundRows.Length > 0)
                {
                    if (Id != (Int64)foundRows[0]["Id"])
                    {
                        // An Id of zero or less marks an output that has not been stored yet.
                        if (Id <= 0)
                        {
                            // No other output connected to this device must have the PhysicalId of this output:

                            Controller.DeleteAlveVik((Int64)foundRows[0]["Id"]);
                        }
                        else
                        {
                            // New linking device id of found output to this output:

                            Output thisOutput = (Output)Controller.GetAlveVik(Id);

                            // The found output takes its values from the stored copy of this
                            // output, as returned by GetAlveVik, not from this in-memory instance.
                            Output foundOutput = (Output)Controller.GetAlveVik((Int64)foundRows[0]["Id"]);
                            foundOutput.ParentId = thisOutput.ParentId;
                            foundOutput.PhysicalId = thisOutput.PhysicalId;
                            Controller.UpdateAlveVik(foundOutput);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends this output to the Controller's SyncCommonProperties and copies the five common
        /// settings from the returned object into the fields. Because the fields are written
        /// directly, no warning is shown. Without a Controller it does nothing. A returned object
        /// that is not an Output throws InvalidCastException at the cast.
        /// </summary>
        public void SyncCommonOutputProperties()
        {
            if (null != Controller)
            {
                var ret = (Output)Controller.SyncCommonProperties(this);
                
                disableOutputsOnTroubleAlarms = ret.DisableOutputsOnTroubleAlarms;
                displayReportWithNullVocab = ret.DisplayReportWithNullVocab;
                followGraphicStatus = ret.FollowGraphicStatus;
                followBatteryOk = ret.FollowBatteryOk;
                userResetLatchedConfirmedOutput = ret.UserResetLatchedConfirmedOutput;
            }       
        }

        /// <summary>
        /// Is the object equivalent to the <c>other</c> object.
        /// </summary>
        /// <param name="other">Object whose members should be
        /// compared to those of this object.</param>
        /// <returns>True if this object equals the other, false otherwise.</returns>
        public override Boolean Equals(AlveVik other)
        {
            Boolean isEqual = false;

            if (other != null)
            {
                Output otherObject = other as Output;

                if (otherObject != null)
                {
                    // Compares the base state plus every setting of this class except ParentType.
                    // Any argument that is null or not an Output gives false.
                    isEqual = (base.Equals(other) && otherObject.HardwareType == HardwareType &&                               
                               otherObject.ControllerId == ControllerId &&
                               otherObject.Location == Location &&
                               otherObject.DisableOutputsOnTroubleAlarms == DisableOutputsOnTroubleAlarms &&
                               otherObject.DisplayReportWithNullVocab == DisplayReportWithNullVocab &&
                               otherObject.FollowGraphicStatus == FollowGraphicStatus &&
                               otherObject.FollowBatteryOk == FollowBatteryOk &&
                               otherObject.UserResetLatchedConfirmedOutput == UserResetLatchedConfirmedOutput &&                               
                               otherObject.KeypadTestId == KeypadTestId);
                }
            }

            return isEqual;
        }       

        #region ICommonProperties Members

        /// <summary>
        /// Writes the five common settings that GetPropertiesToSave leaves out, in the same row
        /// format. A null table throws ArgumentNullException.
        /// </summary>
        public void GetCommonPropertiesToSave(DataTable propertiesToFill)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            AddPropertyValue(propertiesToFill, String.Empty, "DisableOutputsOnTroubleAlarms", DisableOutputsOnTroubleAlarms);
            AddPropertyValue(propertiesToFill, String.Empty, "DisplayReportWithNullVocab", DisplayReportWithNullVocab);
            AddPropertyValue(propertiesToFill, String.Empty, "FollowGraphicStatus", FollowGraphicStatus);
            AddPropertyValue(propertiesToFill, String.Empty, "FollowBatteryOk", FollowBatteryOk);
            AddPropertyValue(propertiesToFill, String.Empty, "UserResetLatchedConfirmedOutput", UserResetLatchedConfirmedOutput);
        }

        #endregion

        /// <summary>
        /// Called by every common-setting setter on an actual change. Without a DisplayProvider,
        /// the change goes unannounced.
        /// </summary>
        private void displayCommonProperty()
        {
            if (null != DisplayProvider)
                DisplayProvider.DisplayInfo("Output_Warning_CommonSettings", "Output_Warning_Caption");
        }
    }
}
