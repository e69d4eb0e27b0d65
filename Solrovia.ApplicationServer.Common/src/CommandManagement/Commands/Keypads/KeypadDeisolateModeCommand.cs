using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.Messaging.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Keypads
{
    #region << Using >>
    #endregion

    /// <summary>
    /// <para>
    /// Objects of this class represent commands to deisolate mode for a keypad.
    /// </para>
    /// </summary>
    [Command(publishable: true)]
    [Serializable]
    public class KeypadDeisolateModeCommand : KeypadCommand
    {
        #region << Variables >>
        /// <summary>
        /// Defaults to Latch. Only Latch and Isolate are offered in the grid.
        /// </summary>
        private KeypadEventType eventType = KeypadEventType.Latch;
        #endregion

        #region << Property(s) >>

        #region << Code >>
        /// <summary>
        /// <para>
        /// Returns the type string of the command.
        /// </para>
        /// <para>
        /// Setter of this property is not available.
        /// </para>
        /// </summary>
        [Browsable(false)]
        public override string Code
        {
            // The code is KeypadDeisolateCommand and does not include "Mode". Lookups must use
            // this code string, not the class name.
            get { return "KeypadDeisolateCommand"; }
        }
        #endregion

        #region << EventType >>
        
        /// <summary>
        /// Gets or sets the overall event type reported by the device.
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_KeypadDeisolate_KeypadEventType_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_KeypadDeisolate_KeypadEventType_Description")]
        [LocCategoryAttribute("CommandManagement_KeypadDeisolate_KeypadEventType_Category")]
        [SolroviaResourceEnum("KeypadEventType_Enum_{0}", AllowedValues = new object[] { KeypadEventType.Latch, KeypadEventType.Isolate })]
        [CLSCompliant(false)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        public KeypadEventType EventType
        {
            // The setter stores any enum value. AllowedValues limits only what the grid offers.
            get { return eventType; }
            set { eventType = value; }
        }
        #endregion

        #endregion
    }
}
