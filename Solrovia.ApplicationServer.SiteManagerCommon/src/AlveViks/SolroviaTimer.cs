using System;
using System.ComponentModel;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Holds configuration information relating to a timer.
    /// </summary>
    [Serializable]
    [DefaultProperty("LogicalId")]
    [TypeConverter(typeof(PropertySorter))]
    public class SolroviaTimer : AlveVik
    {
        /// <summary>
        /// Contructor.
        /// </summary>
        public SolroviaTimer()
            : base(OpenAlveVikType.Timer)
        {
        }

        #region Public Properties
        /// <summary>
        /// The ID of the controller the timer belongs to.
        /// </summary>
        [Browsable(true)]
        [LocDisplayName("Common_Display_ControllerId")]
        [LocCategory("Common_Category_Connection", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Timer_Description_ControllerId")]
        public override long ParentId
        {
            get
            {
                return base.ParentId;
            }

            set
            {
                // The base value is set first so IdentifyRtuType works from the new controller ID.
                // RefreshProperties.All then makes the grid reload every property.
                base.ParentId = value;
                IdentifyRtuType();
            }
        }

        /// <summary>
        /// Overridden not to be displayed.
        /// </summary>
        [Browsable(false)]
        public override string Areas
        {
            get
            {
                // Always null for a timer, and hidden from the grid.
                return null;
            }
        }

        /// <summary>
        /// The physical ID of the timer.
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
                // The assigned value is ignored, and every assignment through this property stores
                // -1.
                base.PhysicalId = -1;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Get the list of properties that will be saved to the database.
        /// </summary>
        /// <param name="propertiesToFill">The DataTable to populate with properties.</param>
        /// <param name="addClassProperty">Whether we need to a property for the class name.</param>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            if (addClassProperty)
            {
                // The class name row is added here, and the base is called with false below, so it
                // is written only once.
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);
            }

            base.GetPropertiesToSave(propertiesToFill, false);
            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// get the parameters that will be set in the AlveVik table
        /// </summary>
        /// <param name="alveVikId"></param>
        /// <param name="nodeType"></param>
        /// <param name="nodeId"></param>
        /// <param name="name"></param>
        /// <param name="idOfParent"></param>
        /// <param name="id"></param>
        /// <param name="regionId"></param>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            alveVikId = Id;
            nodeType = null;
            nodeId = null;
            // A timer is saved with a fixed name and no node type, node ID or region. Its parent
            // is the controller and its number is LogicalId.
            name = "Timer";
            idOfParent = ParentId;
            id = LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Implementation of IPropertyObject::ValidateData.
        /// </summary>
        /// <returns>True of false depending on the validation result.</returns>
        public override bool ValidateData()
        {
            bool retValue = true;
            ErrorMessage = string.Empty;

            // LogicalId must be between 1 and 255 inclusive, so 0 and 256 both fail. The
            // controller is checked only when the ID passes, so at most one message is set.
            if (this.LogicalId <= 0 || this.LogicalId > 255)
            {
                ErrorMessage = ResourceManager.GetString("Timer_Error_NoLogicalId");
                retValue = false;
            }
            else if (this.ParentId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Common_Error_NoController");
                retValue = false;
            }

            return retValue;
        }

        /// <summary>
        /// Implementation of IPropertyObject::ValidateData taking a parameter.  This is used when
        /// validating a type relating to an individual property before attempting to set the value.
        /// </summary>
        /// <param name="propName">The name of the property being changed.</param>
        /// <param name="newValue">The new value being assigned to the property.</param>
        /// <returns>True of false depending on the validation result.</returns>
        public override bool ValidateData(string propName, object newValue)
        {
            bool retValue = true;
            // Clears any earlier message and accepts every value. The range checks run only in the
            // parameterless ValidateData.
            ErrorMessage = string.Empty;

            return retValue;
        }
        #endregion
    }
}
