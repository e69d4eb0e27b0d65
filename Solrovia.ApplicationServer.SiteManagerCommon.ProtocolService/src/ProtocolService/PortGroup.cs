using System;
using System.Diagnostics;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    /// <summary>
    /// Definition of an object that relates to port groups.
    /// Port groups are used to relate a number of communication ports together.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(false)]
    public class PortGroup : ProtocolServicePropertyObject
    {
        private string note;
        private int portGroupId;
        private ushort systemId;
        private int logicalId;
        private string objectName;

        #region Constructors
        /// <summary>
        /// Parameterless Constructor
        /// </summary>
        public PortGroup() { }

        /// <summary>
        /// Parameterized Constructor
        /// </summary>
        /// <param name="controller">Reference to 
        /// the protocol service controller that creates the PropertyObject</param>
        /// <param name="systemId">SystemId of the Port Group, used when creating a new Port Group.</param>
        public PortGroup(IProtocolServiceController controller, ushort systemId)
        {
            // Save() calls through Controller, so only objects built with this constructor, or
            // given a Controller afterwards, can be saved. The parameterless constructor leaves it
            // unset.
            this.Controller = controller;
            this.systemId = systemId;
        }
        #endregion 

        #region Properties
        /// <summary>
        /// Port Group Identifier
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int PortGroupId { get { return portGroupId; } set { portGroupId = value; } }

        /// <summary>
        /// Port group System Identifier
        /// </summary>
        [LocDisplayName("ProtocolServiceConfiguration_PropertyName_ClusterId")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [PropertyOrder(1)]
        [MainProperty(false)]
        [LocDescription("ProtocolServiceProperty_Description_PortNumber")]
        public ushort SystemId { get { return systemId; } set { systemId = value; } }

        /// <summary>
        /// Logical Identifier
        /// </summary>
        [LocDisplayName("AlveVik_Display_LogicalId")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("ProtocolServiceProperty_Description_PortNumber")]
        public int LogicalId { get { return logicalId; } set { logicalId = value; } }

        /// <summary>
        /// Notes
        /// </summary>
        [LocDisplayName("Common_Display_Note")]
        [LocCategory("AlveVik_Category_Miscellaneous", 20)]
        [PropertyOrder(20)]
        [MainProperty(true)]
        [LocDescription("Common_Description_Note")]
        public string Note { get { return note; } set { note = value; } }

        /// <summary>
        /// Object Name
        /// </summary>
        [LocDisplayName("AlveVik_Display_ObjectName")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [LocDescription("AlveVik_Description_ObjectName")]
        public string ObjectName { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// Save this port group
        /// </summary>
        /// <returns>True if the save has been a success.</returns>
        public override bool Save()
        {
            // Debug.Assert is compiled out of release builds. There, a null Controller throws
            // NullReferenceException on the next line instead.
            Debug.Assert(Controller != null, "Must have a non-null controller to save the PortGroup() class.");
            // The returned id replaces portGroupId even when it is zero or negative. Only a value
            // of 1 or more counts as success.
            portGroupId = Controller.SavePortGroup(this);
            if (portGroupId > 0)
            {
                // Version moves only after a successful save.
                Version++;
            }
            return portGroupId > 0;
        }

        #endregion

        #region Validate Functions

        /// <summary>
        /// Validates the data before saving to the database.
        /// </summary>
        /// <returns>True if data validates correctly, otherwise returns false</returns>
        public override bool ValidateData()
        {
            // Cleared first so that a passing validation leaves no message from an earlier run.
            ErrorMessage = string.Empty;

            // Checks stop at the first failure, so only one message is set, and LogicalId is
            // reported before the name. Zero and negative ids fail. A name made only of spaces
            // passes the name check.
            if (LogicalId <= 0)
            {
                ErrorMessage = ResourceManager.GetString ("ProtocolServiceProperty_PortGroupError_LogicalId");
                return false;
            }
            //make sure the name is not empty
            else if (string.IsNullOrEmpty(this.ObjectName))
            {
                ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_PortGroupError_NameEmpty");
                return false;
            }
            else
            {
                return true;
            }
            
        }
        
        /// <summary>
        /// Accepts every single-property change. All checking happens in ValidateData().
        /// </summary>
        public override bool ValidateData(string propName, object newValue)
        {
            return true;
        }

        #endregion
    }
}
