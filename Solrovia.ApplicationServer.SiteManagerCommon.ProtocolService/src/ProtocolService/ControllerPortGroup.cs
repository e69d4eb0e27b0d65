/*
 * Holds the settings of a controller port group: logical id, object name, note, idle disconnect
 * time and a stored id. A group made with a controller gets stored id 0 and a five-second idle
 * time. ValidateData only requires a positive logical id and leaves its reason in ErrorMessage.
 * Save does not call ValidateData, so a caller that wants that check runs it first. Save passes
 * the object to the controller, keeps the id it returns, and raises Version only when that id is
 * positive.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;

using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    [Serializable]
    [CLSCompliant(false)]  
    public class ControllerPortGroup : ProtocolServicePropertyObject
    {
        private Int32   controllerPortGroupId;
        private Int32   logicalId;
        private string  objectName;
        private string  note;
        private TimeSpan    idleDisconnectTime;

        /// <summary>
        /// Sets no field, so Controller stays unset and idleDisconnectTime stays TimeSpan.Zero
        /// until they are assigned; the Debug.Assert in Save is only evaluated in debug builds.
        /// </summary>
        public ControllerPortGroup()
        {
            // Deserialization constructor.
        }

        public ControllerPortGroup(IProtocolServiceController controller)
        {
            Controller = controller;
            // Zero marks a group that has not been stored yet; Save overwrites it with the id the
            // controller returns.
            controllerPortGroupId = 0;   // Indicates we need to create a new one
            setDefaultValue();
        }

        private void setDefaultValue()
        {
            // Hours, minutes, seconds, so the default idle time is 5 seconds.
            idleDisconnectTime = new TimeSpan(0, 0, 5);
        }

        #region --- Properties ---
        /// <summary>
        /// Gets/sets the logical Id of the controller port group.
        /// </summary>
        [LocDisplayName("AlveVik_Display_LogicalId")]
        [LocCategory("AlveVik_Category_Identification")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("ProtocolServiceProperty_Description_PortNumber")]
        public Int32 LogicalId
        {
            get
            {
                return logicalId;
            }
            set
            {
                logicalId = value;
            }
        }

        /// <summary>
        /// Gets/sets the object name of the controller port group.
        /// </summary>
        [LocDisplayName("AlveVik_Display_ObjectName")]
        [LocCategory("AlveVik_Category_Identification")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("AlveVik_Description_ObjectName")]
        public string ObjectName
        {
            get
            {
                return objectName;
            }
            set
            {
                objectName = value;
            }
        }

        /// <summary>
        /// Gets/sets the note field.
        /// </summary>
        [LocDisplayName("Common_Display_Note")]
        [LocCategory("AlveVik_Category_Miscellaneous", 20)]
        [LocDescription("Common_Description_Note")]
        [MainProperty(true)] 
        public string Note   
        {
            get
            {
                return note;
            }
            set
            {
                note = value;
            }
        }

        /// <summary>
        /// Gets/sets how long to wait since the last external request
        /// before disconnecting.
        /// </summary>
        [LocDisplayName("ControllerPortGroup_Display_IdleDisconnectTime")]
        [LocCategory("ControllerPortGroup_Category_ConnectionSettings")]
        [TypeConverter(typeof(SolroviaTimeSpanConverter))]
        [PropertyOrder(3)]
        [MainProperty(true)] 
        [LocDescription("ControllerPortGroup_Description_IdleDisconnectTime")]
        public TimeSpan IdleDisconnectTime
        {
            get
            {
                return idleDisconnectTime;
            }
            set
            {
                idleDisconnectTime = value;
            }
        }
        #endregion


        #region --- Methods ---
        /// <summary>
        /// Save method.  This method delegates to the protocol service controller,
        /// which returns the id of the saved port group.
        /// </summary>
        public override bool Save()
        {
            Debug.Assert(Controller != null,
                "Must have a non-null controller to save the ControllerPortGroup() class.");

            // The returned id replaces the stored one whatever its value, so a result of 0 or less
            // also replaces the id of a group saved earlier.
            controllerPortGroupId = Controller.SaveControllerPortGroup(this);
            if (controllerPortGroupId > 0)
            {
                // Version goes up by one for each save that yields a positive id; for example, a
                // returned id of 42 stores 42 and bumps Version.
                Version++;
            }

            return controllerPortGroupId > 0;
        }



        public override bool ValidateData()
        {
            // Cleared first so a message from an earlier failed check does not outlive a later
            // passing one.
            ErrorMessage = String.Empty;

            // Zero and negative ids fail; for example, LogicalId 0 returns false with the
            // localized message in ErrorMessage.
            if (LogicalId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("ProtocolServiceProperty_ControllerPortGroupError_LogicalId");
                return false;
            }

            return true;
        }

        #endregion


        #region --- Properties ---
        /// <summary>
        /// Hidden from the property grid; it is the stored id that Save sets from the controller's
        /// result.
        /// </summary>
        [Browsable(false)]
        public Int32 ControllerPortGroupId
        {
            get
            {
                return controllerPortGroupId;
            }
            set
            {
                controllerPortGroupId = value;
            }
        }
        #endregion
    }
}
