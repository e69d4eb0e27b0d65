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
    /// Objects of this class represent commands to isolate mode for a keypad.
    /// </para>
    /// </summary>
    [Command(publishable: true)]
    [Serializable]
    public class KeypadIsolateModeCommand : KeypadCommand
    {
        #region << Variables >>
        /// <summary>
        /// Defaults to Latch, the same as the deisolate command.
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
            // The code is KeypadIsolateCommand and does not include "Mode". It must stay distinct
            // from the deisolate command's code.
            get { return "KeypadIsolateCommand"; }
        }
        #endregion

        #region << EventType >>
        /// <summary>
        /// Gets or sets the overall event type reported by the device.
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_KeypadIsolate_KeypadEventType_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_KeypadIsolate_KeypadEventType_Description")]
        [LocCategoryAttribute("CommandManagement_KeypadIsolate_KeypadEventType_Category")]
        [SolroviaResourceEnum("KeypadEventType_Enum_{0}", AllowedValues = new object[] { KeypadEventType.Latch, KeypadEventType.Isolate })]
        [CLSCompliant(false)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))] 
        public KeypadEventType EventType
        {
            // The setter does not enforce the Latch and Isolate restriction; only the grid's
            // choices are limited.
            get { return eventType; }
            set { eventType = value; }
        }
        #endregion

        #endregion
    }
}
