/*
 * A device configuration block object shown in a property grid. Date and Repeat sit in a date
 * category and carry the RN28 RtuConfigurationBlock tag, while PhysicalId and Areas are hidden.
 * Setting the controller through ParentId also runs IdentifyRtuType. For saving,
 * GetPropertiesToSave fills a table with the base values, then Date and Repeat, and
 * GetAlveVikSaveParameters supplies the fixed name "RemoteMaintenance" with the parent and logical
 * ids. ValidateData reports only the first missing id.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ResourceManagement;
    using System.Data;

    /// <summary>
    /// A AlveVik of type DeviceConfigurationBlock whose Date and Repeat values are tagged for the
    /// RN28 configuration block.
    /// </summary>
    [Serializable]
    [DefaultProperty("ObjectName")]
    [TypeConverter(typeof(PropertySorter))]
    public class RemoteMaintenance : AlveVik
    {
        public RemoteMaintenance()
            : base(Messaging.OpenAlveVikType.DeviceConfigurationBlock)
        {
        }


        #region properties

        [LocDisplayName("RemoteMaintenance_Display_ControllerId")]
        [LocCategory("RemoteMaintenance_Category_Connection", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [Browsable(true)]
        [LocDescription("RemoteMaintenance_Description_ControllerId")]
        public override long ParentId
        {
            get { return base.ParentId; }
            // IdentifyRtuType runs after base.ParentId is assigned, so it sees the new controller
            // id rather than the old one.
            set { base.ParentId = value; IdentifyRtuType(); }
        }
        

        /// <summary>
        /// Date and Repeat share a category, and PropertyOrder 1 and 2 put Date above Repeat within
        /// it.
        /// </summary>
        [LocDisplayName("RemoteMaintenance_Display_Date")]
        [LocCategory("RemoteMaintenance_Category_Date", 3)]
        [PropertyOrder(1)]
        [LocDescription("RemoteMaintenance_Description_Date")]
        [RtuConfigurationBlock("RN28")]
        public DateTime Date
        {
            get;
            set;
        }

        [LocDisplayName("RemoteMaintenance_Display_Repeat")]
        [LocCategory("RemoteMaintenance_Category_Date", 3)]
        [PropertyOrder(2)]
        [LocDescription("RemoteMaintenance_Description_Repeat")]
        [RtuConfigurationBlock("RN28")]
        public bool Repeat
        {
            get;
            set;
        }
        
        /// <summary>
        /// Browsable(false) hides this from the grid; the value itself just passes through to the
        /// base.
        /// </summary>
        [Browsable(false)]
        public override int PhysicalId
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

        /// <summary>
        /// Hidden from the grid like PhysicalId; reads and writes go straight to the base.
        /// </summary>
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
        
        #endregion        
        
        #region methods

        #region public

        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // The class name row is added at most once, here; the base call below gets false so it
            // does not write a second one.
            if (addClassProperty)
            {
                AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);
            }

            // Rows follow a fixed order: base values first, then Date and Repeat, then custom
            // properties.
            base.GetPropertiesToSave(propertiesToFill, false);

            AddPropertyValue(propertiesToFill, string.Empty, "Date", Date);
            AddPropertyValue(propertiesToFill, string.Empty, "Repeat", Repeat);

            GetCustomPropertiesToSave(propertiesToFill);
        }

        public override void GetAlveVikSaveParameters(
            out long alveVikId, 
            out string nodeType, 
            out long? nodeId, 
            out string name, 
            out long? idOfParent, 
            out int id, 
            out int? regionId)
        {
            alveVikId = Id;
            // Node type, node id and region id are always null for this object, and the name is a
            // constant rather than ObjectName.
            nodeType = null;
            nodeId = null;
            name = "RemoteMaintenance";
            idOfParent = ParentId;
            id = LogicalId;
            regionId = null;
        }
        

        /// <summary>
        /// Validates the data.
        /// </summary>
        /// <returns>true if the data is valid; otherwise, false.</returns>
        public override bool ValidateData()
        {
            bool valid = true;
            // Cleared first so a message from an earlier failed check does not remain once the
            // data is valid.
            this.ErrorMessage = string.Empty;

            // Zero or negative ids count as missing. Checks run in order and stop at the first
            // failure, so LogicalId 0 with SiteId 0 reports only the missing logical id.
            if (this.LogicalId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Device_Error_NoLogicalId");
                valid = false;
            }
            else if (this.SiteId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Device_Error_NoSiteId");
                valid = false;
            }
            else if (this.ParentId <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("Device_Error_NoController");
                valid = false;
            }

            return valid;
        }

        #endregion

        #endregion
    }
}
