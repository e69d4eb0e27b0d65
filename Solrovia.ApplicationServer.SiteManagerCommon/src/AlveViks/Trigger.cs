/*
 * Describes a trigger bound to one controller through ParentId, created as the
 * ControllerMacroSetting kind of AlveVik. Assigning a controller re-runs IdentifyRtuType. The
 * physical id is pinned to -1 and Areas always reads as null, so neither carries per-trigger data.
 * Saving writes the base class rows followed by custom properties. ValidateData checks the logical
 * id range and that a controller is set.
 */
using System;
using System.ComponentModel;
using System.Data;
using Solrovia.ResourceManagement;
using Solrovia.Messaging;
using Solrovia.ApplicationServer.Common;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    [DefaultProperty("LogicalId")]
    [TypeConverter(typeof(Solrovia.ApplicationServer.Common.PropertySorter))]
    public class Trigger : AlveVik
    {
        public Trigger()
            : base(OpenAlveVikType.ControllerMacroSetting)
        {
        }
        #region Properties

        /// <summary>
        /// Gets/Sets Controller id - this will say which controller is connected to
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [LocDisplayName("Common_Display_ControllerId")]
        [LocCategory("Common_Category_Connection", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        [LocDescription("Trigger_Description_ControllerId")]
        public override long ParentId
        {
            get { return base.ParentId; }
            set
            {
                // IdentifyRtuType runs on every assignment, after the new controller id has been
                // stored in the base.
                base.ParentId = value;
                IdentifyRtuType();
            }
        }
        //-------------------------------Physical ID---------------------------
        [Browsable(false)]
        public override int PhysicalId
        {
            get { return base.PhysicalId; }
            // Whatever value is assigned, -1 is passed to the base setter instead.
            set { base.PhysicalId = -1; }
        }
        [Browsable(false)]
        public override string Areas
        {
            get { return null; }
        }
        #endregion

        // Get values to save
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // The class-name row is written only at the top level. The base call below passes
            // false so it does not add a second one.
            if (addClassProperty)
            {
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);
            }

            // Base class
            base.GetPropertiesToSave(propertiesToFill, false);

            GetCustomPropertiesToSave(propertiesToFill);
        }

        //Set values before saving to the database
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            alveVikId = this.Id;
            nodeType = null;
            nodeId = null;
            name = "Trigger";
            // Unlike a time schedule, a trigger is saved under its controller, with ParentId as
            // the parent id and with no node type or node id.
            idOfParent = ParentId;
            id = LogicalId;
            regionId = null;
        }

        //Validate object data before save.
        public override bool ValidateData()
        {
            bool returnValue = true;
            // Clearing first keeps a message from an earlier failed validation from surviving a
            // later successful one.
            ErrorMessage = string.Empty;

            // Logical ids must be 1 to 255 inclusive, so 0 and 256 both fail. The controller check
            // runs only once the id is in range, so only one message is reported.
            if (LogicalId <= 0 || LogicalId > 255)
            {
                ErrorMessage = ResourceManager.GetString("Trigger_Error_NoLogicalId");
                returnValue = false;
            }
            else if (ParentId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Common_Error_NoController");
                returnValue = false;
            }

            return returnValue;
        }

        //Individually validate object data before save.
        public override bool ValidateData(string propName, object newValue)
        {
            // Every single-property change is accepted; the only effect is clearing ErrorMessage.
            bool returnValue = true;
            ErrorMessage = string.Empty;

            return returnValue;
        }
    }
}
