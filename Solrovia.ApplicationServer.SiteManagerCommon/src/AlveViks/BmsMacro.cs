using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.SiteManagerCommon;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Represents a uPC BMS Macro
    /// </summary>
    [Serializable, DefaultProperty("ObjectName"), TypeConverter(typeof(PropertySorter))]
    public class BmsMacro : AlveVik
    {
        /// <summary>
        /// Inclusive range for DeviceNumber. ValidateData uses it, and the same bounds are inserted
        /// into its error message.
        /// </summary>
        private const int MinDeviceNumber = 1;
        private const int MaxDeviceNumber = 32;
        /// <summary>
        /// Upper bound for ActivationTime, measured in total minutes.
        /// </summary>
        private const int MaxActivationTime = 127;

        /// <summary>
        /// Initializes a new instance of the <see cref="BmsMacro"/> class.
        /// </summary>
        public BmsMacro()
            : base(Solrovia.Messaging.OpenAlveVikType.BmsMacro)
        {
        }

        /// <summary>
        /// Gets or sets the id of the parent object.
        /// </summary>
        [Browsable(true), LocDisplayName("BmsMacro_Display_ControllerId"), LocCategory("BmsMacro_Category_Connection", 2),
         PropertyOrder(2), MainProperty(true), TypeConverter(typeof(ControllerIdConverter)),
         LocDescription("BmsMacro_Description_ControllerId")]
        public override long ParentId
        {
            get
            {
                return base.ParentId;
            }

            set
            {
                base.ParentId = value;
                // Every assignment calls IdentifyRtuType, even when the value is unchanged.
                IdentifyRtuType();
            }
        }

        /// <summary>
        /// Gets or sets the type of the bms macro device.
        /// </summary>
        [LocDisplayName("BmsMacro_Display_DeviceType"), LocCategory("BmsMacro_Category_Settings", 3),
         PropertyOrder(1), MainProperty(true),
         SolroviaResourceEnum("Counter_Enum_{1}_{0}", AllowedValues = new object[] { CounterCategory.NormalPulseCounter, CounterCategory.AreaPeopleCounter }),
         TypeConverter(typeof(Solrovia.ApplicationServer.Common.SolroviaResourceEnumConverter)),
         LocDescription("BmsMacro_Description_DeviceType"),
         RtuConfigurationBlock("BM4")]
        public CounterCategory DeviceType { get; set; }

        /// <summary>
        /// Gets or sets the bms macro device number.
        /// </summary>
        [LocDisplayName("BmsMacro_Display_DeviceNumber"), LocCategory("BmsMacro_Category_Settings", 3),
         PropertyOrder(2), MainProperty(true),
         LocDescription("BmsMacro_Description_DeviceNumber"),
         RtuConfigurationBlock("BM4")]
        public int DeviceNumber { get; set; }

        /// <summary>
        /// Gets or sets the bms macro input condition.
        /// </summary>
        [LocDisplayName("BmsMacro_Display_Condition"), LocCategory("BmsMacro_Category_Settings", 3),
         PropertyOrder(3), MainProperty(true), TypeConverter(typeof(BmsMacroConditionConverter)),
         LocDescription("BmsMacro_Description_Condition"),
         RtuConfigurationBlock("BM4")]
        public BmsMacroCondition Condition { get; set; }

        /// <summary>
        /// Gets or sets the Count for the bms macro.
        /// </summary>
        [LocDisplayName("BmsMacro_Display_Count"), LocCategory("BmsMacro_Category_Settings", 3),
         PropertyOrder(4), MainProperty(true),
         LocDescription("BmsMacro_Description_Count"),
         RtuConfigurationBlock("BM4")]
        public int Count { get; set; }

        /// <summary>
        /// Gets or sets the macro output type.
        /// </summary>
        [LocDisplayName("BmsMacro_Display_OutputType"), LocCategory("BmsMacro_Category_Settings", 3),
         PropertyOrder(5), MainProperty(true),
         SolroviaResourceEnum("BmsMacro_Enum_{1}_{0}"),
         TypeConverter(typeof(Solrovia.ApplicationServer.Common.SolroviaResourceEnumConverter)),
         RefreshProperties(RefreshProperties.All),
         LocDescription("BmsMacro_Description_OutputType"),
         RtuConfigurationBlock("BM4")]
        public ActivationType OutputType { get; set; }

        /// <summary>
        /// Gets or sets the bms macro output number.
        /// </summary>
        [LocDisplayName("BmsMacro_Display_OutputNumber"), LocCategory("BmsMacro_Category_Settings", 3),
         PropertyOrder(6), MainProperty(true), TypeConverter(typeof(BmsMacroOutputIdConverter)),
         LocDescription("BmsMacro_Description_OutputNumber"),
         RtuConfigurationBlock("BM4"),
         ReferencingObject(ReferencingObjectType = OpenAlveVikType.BACnetObject),
         ReferencingObject(ReferencingObjectType = OpenAlveVikType.ModbusReadWriteObject),
         ReferencingObject(ReferencingObjectType = OpenAlveVikType.BACnetAnalogueInput)]
        public long OutputNumber { get; set; }

        /// <summary>
        /// Gets or sets the activation time for the bms macro.
        /// </summary>
        [LocDisplayName("BmsMacro_Display_ActivationTime"), LocCategory("BmsMacro_Category_Settings", 3),
         PropertyOrder(7), MainProperty(true), TypeConverter(typeof(HourMinSecConverter)),
         LocDescription("BmsMacro_Description_ActivationTime"),
         RtuConfigurationBlock("BM4")]
        public TimeSpan ActivationTime { get; set; }

        /// <summary>
        /// Gets or sets the object's RTU-specific ID.
        /// This property is not visible in the Site Manager.
        /// </summary>
        [Browsable(false)]
        public override int PhysicalId
        {
            // Overridden only to hide it from the grid; get and set are the base behaviour.
            get
            {
                return base.PhysicalId;
            }

            set
            {
                base.PhysicalId = value;
            }
        }

        /// <summary>
        /// Gets or sets the object's area memberships as a csv.
        /// </summary>
        /// <value>The areas.</value>
        [Browsable(false)]
        public override string Areas
        {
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
        /// Populates the DataTable of fields to persist in the data store.  Base class fields
        /// of this class will also add their properties.
        /// </summary>
        /// <param name="propertiesToFill">The DataTable to populate</param>
        /// <param name="addClassProperty">A flag indicating whether to add the __ClassName property or not (true = add it).</param>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            if (addClassProperty)
            {
                // Written once, here. The base call below passes false so that it does not add a
                // second __ClassName row.
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);
            }

            // Base fields go in before this class's own fields.
            base.GetPropertiesToSave(propertiesToFill, false);

            AddPropertyValue(propertiesToFill, string.Empty, "DeviceType", DeviceType);
            AddPropertyValue(propertiesToFill, string.Empty, "DeviceNumber", DeviceNumber);
            AddPropertyValue(propertiesToFill, string.Empty, "Condition", Condition);
            AddPropertyValue(propertiesToFill, string.Empty, "Count", Count);
            AddPropertyValue(propertiesToFill, string.Empty, "OutputType", OutputType);
            AddPropertyValue(propertiesToFill, string.Empty, "OutputNumber", OutputNumber);
            // Stored as ticks, so whatever reads it back must rebuild the TimeSpan from ticks. For
            // example, 90 seconds is stored as 900,000,000.
            AddPropertyValue(propertiesToFill, string.Empty, "ActivationTime", ActivationTime.Ticks);

            // Custom properties are added last, after the fixed fields.
            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Gets the values that are to be used for the invocation of a method on a <see cref="IAlveVik">AlveVik</see> in a
        /// AlveVik Provider.
        /// </summary>
        /// <param name="alveVikId">The Alvevik id.</param>
        /// <param name="nodeType">Type of the node.</param>
        /// <param name="nodeId">The node id.</param>
        /// <param name="name">The name of the object type.</param>
        /// <param name="idOfParent">The id of the parent to be associated with this AlveVik.</param>
        /// <param name="id">The id of the AlveVik.</param>
        /// <param name="regionId">The region id.</param>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            // The type name is fixed as "BmsMacro", and no node or region is attached.
            alveVikId = this.Id;
            nodeType = null;
            nodeId = null;
            name = "BmsMacro";
            idOfParent = this.ParentId;
            id = this.LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Validates the properties of an object.
        /// </summary>
        public override bool ValidateData()
        {
            // Checks run in order and stop at the first failure, so ErrorMessage holds a single
            // message. It is cleared first, so a pass leaves it empty.
            bool retVal = true;
            ErrorMessage = string.Empty;

            if (this.LogicalId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Device_Error_NoLogicalId");
                retVal = false;
            }
            else if (this.SiteId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Device_Error_NoSiteId");
                retVal = false;
            }
            else if (ParentId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Device_Error_NoController");
                retVal = false;
            }
            else if (DeviceNumber < MinDeviceNumber || DeviceNumber > MaxDeviceNumber)
            {
                ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("BmsMacro_Error_DeviceNumberNotXToY"), MinDeviceNumber, MaxDeviceNumber);
                retVal = false;
            }
            else if (Condition == BmsMacroCondition.None)
            {
                ErrorMessage = ResourceManager.GetString("BmsMacro_Error_NoCondition");
                retVal = false;
            }
            else if (Count < 0 || Count > ushort.MaxValue)
            {
                ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("BmsMacro_Error_CountNotXToY"), 0, ushort.MaxValue);
                retVal = false;
            }
            else if (OutputNumber <= 0)
            {
                ErrorMessage = ResourceManager.GetString("BmsMacro_Error_NoOutputNumber");
                retVal = false;
            }
            else if (ActivationTime.TotalMinutes < 0 || ActivationTime.TotalMinutes > MaxActivationTime)
            {
                ErrorMessage = ResourceManager.GetString("BmsMacro_Error_InvalidActivationTime");
                retVal = false;
            }

            return retVal;
        }
    }
}
