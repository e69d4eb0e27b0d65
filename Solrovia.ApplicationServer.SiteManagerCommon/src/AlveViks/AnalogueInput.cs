/*
 * Models an analogue input point as a serializable object whose component-model attributes give
 * each property a localized label, an editor position and an RTU configuration block slot. The
 * setters for resolution and the two triggers enforce fixed ranges; a rejected value leaves the
 * field unchanged and is reported through ErrorMessage and the optional DisplayProvider instead of
 * an exception. GetAlveVikSaveParameters supplies the identity values for saving, and
 * GetPropertiesToSave appends name/value rows to a DataTable the caller provides. ValidateData
 * first runs local checks on ids, triggers and areas. Only when those pass does it send
 * binary-serialized queries through Controller, rejecting a physical id that is already taken or
 * that the parent device's hardware type forbids.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;

using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ResourceManagement;
using Solrovia.Exceptions;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Represents an analogue input
    /// </summary>
    [DefaultProperty("ObjectName")]		
    [TypeConverter(typeof(PropertySorter))]
	[RtuConfigurationBlock("RA0"), Serializable]
	public class AnalogueInput : AlveVik
	{
        /// <summary>
        /// hardware type of input device
        /// </summary>
        private HardwareType hardwareType;
        /// <summary>
        /// unique identifier of controller
        /// </summary>
        private long controllerId;
        /// <summary>
        /// true then RTU sends signal if alarm status is raised or cleared
        /// </summary>
        private bool noNotifyAlarm;
        /// <summary>
        /// true then RTU uses latched alarm processing
        /// </summary>
        private bool latchedPoint;
        /// <summary>
        /// specifies the resolution (over a 10volt range)
        /// </summary>
        private int resolution;
        /// <summary>
        /// tRUE then RTU disables all alarm processing when a trigger event occurs.
        /// </summary>
        private bool alarmDuringTriggers;
        /// <summary>
        /// low trigger value
        /// </summary>
        private float lowTrigger;
        /// <summary>
        /// high trigger value
        /// </summary>
        private float highTrigger;
        /// <summary>
		/// constructor
        /// </summary>
        public AnalogueInput()
            : base(Messaging.OpenAlveVikType.AnalogueInput)
		{}

        /// <summary>
		/// name of parent area
        /// </summary>
        [LocDisplayName("AlveVik_Display_Area")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [Editor(typeof(SolroviaObjecCollectionEditor), typeof(UITypeEditor))]
        [LocDescription("AlveVik_Description_Area")]
        [RtuConfigurationBlock("RA13", 5, 1)]
        [ReferencingObject(
            ReferencingObjectType = Messaging.OpenAlveVikType.Area
        )]
		public override string Areas
		{
			// Only forwards to the base value; the override exists to attach this type's own
			// display, editor and RTU block attributes and to mark Area as the referenced object
			// type.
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
		/// Unique RTU device Id
        /// </summary>
        [Browsable(true)]
        [LocDisplayName("AnalogueInput_Display_DeviceId")]
        [LocCategory("AnalogueInput_Category_Connection", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(DeviceIdConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("AnalogueInput_Description_DeviceId")]
		[RtuConfigurationRelated]
		public override long ParentId
		{
			get
			{
                return base.ParentId;
			}
            set
			{
                // The base value is stored before IdentifyRtuType runs, so that call works with
                // the new parent id rather than the old one.
                base.ParentId = value;
                this.IdentifyRtuType();
			}
		}
		
        /// <summary>
        /// RTU hardware type
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("AnalogueInput_Display_DeviceType")]
        [LocCategory("AnalogueInput_Category_Connection", 2)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [TypeConverter(typeof(HardwareTypeConverter))]
        [LocDescription("AnalogueInput_Description_DeviceType")]
        public HardwareType HardwareType
        {
            get
            {
                return hardwareType;
            }
            // ReadOnly applies only to the editor; code can still assign any value here, and no
            // check is made.
            set
            {
                hardwareType = value;
            }
        }
        /// <summary>
        /// controller ID
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("AnalogueInput_Display_ControllerId")]
        [LocCategory("AnalogueInput_Category_Connection", 2)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [LocDescription("AnalogueInput_Description_ControllerId")]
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
        /// Physical Id of device
        /// </summary>
        [LocDisplayName("AnalogueInput_Display_PhysicalId")]
        [LocCategory("AnalogueInput_Category_Connection", 2)]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(AnalogueInputDeviceConverter))]
        [LocDescription("AnalogueInput_Description_PhysicalId")]
        public override int PhysicalId
        {
            get
            {
                return base.PhysicalId;
            }
            set
            {
                // Stored without checks; ValidateData rejects values of zero or below and physical
                // ids that another analogue or input object under the same site and parent already
                // uses.
                base.PhysicalId = value;
            }
        }
        /// <summary>
        /// true then RTU sends signal if alarm status is raised or cleared
        /// </summary>
        [LocDisplayName("AnalogueInput_Display_NoNotifyAlarm")]
        [LocCategory("AnalogueInput_Category_General", 3)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("AnalogueInput_Description_NoNotifyAlarm")]
        [RtuConfigurationBlock("RA13", 8, 1)]
        public bool NoNotifyAlarm
        {
            get
            {
                return noNotifyAlarm;
            }
            set
            {
                noNotifyAlarm = value;
            }
        }
        /// <summary>
        /// true then RTU uses latched alarm processing 
        /// </summary>
        [LocDisplayName("AnalogueInput_Display_LatchedPoint")]
        [LocCategory("AnalogueInput_Category_General", 3)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("AnalogueInput_Description_LatchedPoint")]
        [RtuConfigurationBlock("RA13", 8, 1)]
		public bool LatchedPoint
		{
            get
			{
				return latchedPoint;
			}
            set
			{
				latchedPoint = value;
			}
		}  
        
        /// <summary>
		/// specifies the resolution (over a 10volt range)
        /// </summary>
        [LocDisplayName("AnalogueInput_Display_Resolution")]
        [LocCategory("AnalogueInput_Category_General", 3)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [LocDescription("AnalogueInput_Description_Resolution")]
        [RtuConfigurationBlock("RA13", 5, 1)]
        public int Resolution
        {
            get
            {
                return resolution;
            }
            set
            {
                // Accepts 0 to 15 inclusive. Setting 16 or -1 keeps the previous resolution and
                // only reports the error.
                if (value >= 0 && value <= 15)
                {
                    resolution = value;
                }
                else
                {
                    // ErrorMessage is set even when no DisplayProvider is attached, so a caller
                    // without a display can still read why the value was refused.
                    this.ErrorMessage = ResourceManager.GetString("AnalogueInput_Error_ResolutionRange");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                }
            }
        }
        /// <summary>
        /// tRUE then RTU disables all alarm processing when a trigger event occurs.
        /// </summary>
        [LocDisplayName("AnalogueInput_Display_AlarmDuringTriggers")]
        [LocCategory("AnalogueInput_Category_General", 3)]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("AnalogueInput_Description_AlarmDuringTriggers")]
        [RtuConfigurationBlock("RA13", 5, 1)]
        public bool AlarmDuringTriggers
        {
            get
            {
                return alarmDuringTriggers;
            }
            set
            {
                alarmDuringTriggers = value;
            }
        }
        /// <summary>
        /// low trigger value
        /// </summary>
        [LocDisplayName("AnalogueInput_Display_LowTrigger")]
        [LocCategory("AnalogueInput_Category_General", 3)]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(FloatValueConverter))]
        [LocDescription("AnalogueInput_Description_LowTrigger")]
        [RtuConfigurationBlock("RA13", 6, 1)]
        public float LowTrigger
        {
            get
            {
                return lowTrigger;
            }
            set
            {
                // Range is 0 to 10 inclusive, so 10.5 is refused and the old value stays. Order
                // against HighTrigger is not checked here: setting LowTrigger to 7 while
                // HighTrigger is 3 is accepted, and ValidateData rejects it later.
                if (value >= 0 && value <= 10)
                {
                    lowTrigger = value;
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("AnalogueInput_Error_LowTriggerRange");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                }
            }
        }
        /// <summary>
        /// high trigger value
        /// </summary>
        [LocDisplayName("AnalogueInput_Display_HighTrigger")]
        [LocCategory("AnalogueInput_Category_General", 3)]
        [PropertyOrder(6)]
        [TypeConverter(typeof(FloatValueConverter))]
        [MainProperty(true)]
        [LocDescription("AnalogueInput_Description_HighTrigger")]
        [RtuConfigurationBlock("RA13", 4, 1)]
        public float HighTrigger
        {
            get
            {
                return highTrigger;
            }
            set
            {
                // Same 0 to 10 range as LowTrigger, with no ordering check at assignment time.
                if (value >= 0 && value <= 10)
                {
                    highTrigger = value;
                }
                else
                {
                    this.ErrorMessage = ResourceManager.GetString("AnalogueInput_Error_HighTriggerRange");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                }
            }
        }
     
		/// <summary>
		/// see base class
		/// </summary>
		public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
		{
            // The logical id is reported as the id and ParentId as the parent, while node type,
            // node id and region stay null for this object type.
            alveVikId = Id;
            nodeType = null;
            nodeId = null;
            name = "AnalogueInput";
            idOfParent = ParentId;
            id = LogicalId;
            regionId = null;
			}
					
		/// <summary>
		/// see base class
		/// </summary>
		public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
		{
			// Checked before anything is written, so a null table fails before any row is added.
			if(propertiesToFill == null)
			{
				throw new ArgumentNullException("propertiesToFill");
			}
			
			if(addClassProperty)
			{
				// When requested, the class-name row is written first, ahead of the base and local
				// rows, using the full runtime type name.
				AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", this.GetType().FullName);
			}

			// Passing false keeps the decision about the class-name row in this override, so at
			// most one such row comes from this call.
			base.GetPropertiesToSave(propertiesToFill, false);
			
            // Rows are appended in a fixed order with an empty first argument, base rows first and
            // then this type's eight values.
            AddPropertyValue(propertiesToFill, string.Empty, "NoNotifyAlarm", this.NoNotifyAlarm);
            AddPropertyValue(propertiesToFill, string.Empty, "LatchedPoint", this.LatchedPoint);
            AddPropertyValue(propertiesToFill, string.Empty, "Resolution", this.Resolution);
            AddPropertyValue(propertiesToFill, string.Empty, "AlarmDuringTriggers", this.AlarmDuringTriggers);
            AddPropertyValue(propertiesToFill, string.Empty, "LowTrigger", this.LowTrigger);
            AddPropertyValue(propertiesToFill, string.Empty, "HighTrigger", this.HighTrigger);
            AddPropertyValue(propertiesToFill, string.Empty, "HardwareType", this.HardwareType);
            AddPropertyValue(propertiesToFill, string.Empty, "ControllerId", this.ControllerId);
			// Custom properties are written last, after all fixed properties.
			GetCustomPropertiesToSave(propertiesToFill);
		}

        /// <summary>
        /// Data validation
        /// </summary>
        /// <returns>True if validation succeeds</returns>
		public override bool ValidateData() 
		{
            bool flag = true;
			// Cleared first so that a message left over from an earlier run or a rejected setter
			// does not survive a successful validation.
			this.ErrorMessage = string.Empty;
            // The local checks form an else-if chain, so only the first failing rule sets
            // ErrorMessage. An object with no logical id and no site id reports only the logical
            // id error.
            if (LogicalId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("AnalogueInput_Error_NoLogicalId");
                flag = false;
            }
            else if (SiteId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("AnalogueInput_Error_NoSiteId");
                flag = false;
            }
            else if (ParentId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("AnalogueInput_Error_NoController");
                flag = false;
            }
            else if (PhysicalId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("AnalogueInput_Error_NoPhysicalId");
                flag = false;
            }
            else if (LowTrigger > HighTrigger)
            {
                this.ErrorMessage = ResourceManager.GetString("AnalogueInput_Error_LowTriggerOverHighTrigger");
                flag = false;
            }
            else if (!CommonUtilities.CheckAreaSet(this.Areas))
            {
                this.ErrorMessage = ResourceManager.GetString("AnalogueInput_Error_NoAreaSet");
                flag = false;
            }

			// Returning here skips both Controller round trips when a local rule has already
			// failed.
			if(!flag)
				return false;

			// Holds the analogue inputs under the same site and parent, used to find another
			// object claiming this physical id.
			DataTable dt = getDeviceTable();
             if (dt != null)
             {
                 foreach (DataRow dr in dt.Rows)
					{
                     // The DataRow indexer throws ArgumentException when a named column is absent,
                     // so a row without these columns is skipped instead of failing the whole
                     // validation.
                     try
                     {
                         if (this.PhysicalId == (int)dr["PhysicalId"])
						{
                             // A row with the same physical id but this object's own Id is not a
                             // conflict, so re-validating an object that is already saved passes.
                             // The loop does not stop at the first conflict.
                             if (this.Id != (long)dr["Id"])
							{
                                 this.ErrorMessage = ResourceManager.GetString("AnalogueInput_Error_PhysicalIdReassigned");
								flag = false;                     
							}
						}
					}
                     catch (ArgumentException)
					{
                     }
				}
			}
			string resString = "";
			// This check runs even when the duplicate scan above has already failed. Its message
			// then replaces the earlier one, so ErrorMessage shows the last failure found.
			if (!this.validateInputPhysicalId(ref resString))
				{
				this.ErrorMessage = ResourceManager.GetString(resString);
				flag = false;
			}
            return flag;
		}
        /// <summary>
        /// Validates ID of input device
        /// </summary>
        /// <param name="resourceString">Resource string</param>
        /// <returns>True if validation succeeds</returns>
        private bool validateInputPhysicalId(ref string resourceString)
        {
            // The query is a three-element array of object type, site id and parent id. Here it
            // asks for objects of type Input, not analogue inputs, connected to the same parent.
            object[] connectionProperties = new object[3] { Messaging.OpenAlveVikType.Input, this.SiteId, this.ParentId };
            byte[] GetDevResult = this.Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(connectionProperties));
            // The reply bytes are deserialized with BinaryFormatter, and Copy gives a separate
            // table with the same schema and rows.
            DataTable dtDevice = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(GetDevResult).Copy();
            // DataTable.Select with a filter expression returns the input rows already using this
            // physical id, for example "PhysicalId = 3".
            DataRow[] drDevice = dtDevice.Select("PhysicalId = " + this.PhysicalId.ToString());

            // Any input on the same parent with this physical id blocks the analogue input, before
            // the parent's hardware type is looked at.
            if (drDevice.Length >= 1)
			{
                resourceString = "AnalogueInput_Error_PhysicalId";
				return false;
			}
			else
			{
                // The parent object must be a Device for this cast to succeed. Its hardware type
                // decides which further input layouts block an analogue input.
                Device device = (Device)this.Controller.GetAlveVik(this.ParentId);
                switch (device.HardwareType)
				{
                    case HardwareType.Solrovia1068:
                        // For this hardware type an analogue input is refused whatever inputs
                        // exist.
                        resourceString = "AnalogueInput_Error_Solrovia1068";
						return false;
					case HardwareType.Solrovia1064IO:
                        // For this type the analogue input is refused if any input occupies
                        // physical ids 1 to 4, whatever physical id the analogue input itself
                        // uses.
                        DataRow[] rows = dtDevice.Select("PhysicalId >= 1 and PhysicalId <= 4");
                        if (rows.Length >= 1)
                        {
                            resourceString = "AnalogueInput_Error_Solrovia1064IO";
							return false;
						}
						break;
					case HardwareType.Solrovia1065:
                    case HardwareType.Solrovia1076IO:
                        if (dtDevice.Rows.Count >= 1)
						{
                            // The resource key is built from the enum name, so a Solrovia1065
                            // parent gives "AnalogueInput_Error_Solrovia1065"; any input at all on
                            // these parents blocks the analogue input.
                            resourceString = "AnalogueInput_Error_" + device.HardwareType.ToString();
							return false;
						}
						break;
				}
			}
			// Reached when no input shares the physical id and the parent's hardware type is not
			// one of the listed cases, or none of its rules matched.
			return true;
		}
        /// <summary>
        /// gets a all alveviks of this site of type AnalogueInput 
        /// </summary>
        /// <returns>datatable</returns>
        private DataTable getDeviceTable()
        {
            // Uses the same Controller query as validateInputPhysicalId, but asks for
            // AnalogueInput objects under this site and parent, which may include this object's
            // own saved row.
            object[] connectionProperties = new object[3] { Messaging.OpenAlveVikType.AnalogueInput, this.SiteId, this.ParentId };
            byte[] GetDevResult = this.Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(connectionProperties));
            DataTable dtDevice = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(GetDevResult).Copy();

            return dtDevice;
        }
    }
}
