/*
 * A keypad command carrying one message string, shown in the property grid as a double-height
 * multi-line editor through third-party grid attributes.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Keypads
{

    [Serializable]
    [Command( false )]
    public class KeypadSetMessageModeCommand : KeypadCommand
    {
        [Browsable( false )]
        public override string Code
        {
            // The code string differs from the class name, so anything that matches commands by
            // code must use KeypadSetMessageCommand.
            get { return "KeypadSetMessageCommand"; }
        }

        /// <summary>
        /// A new command starts with the literal text keypadMessage rather than null or empty; the
        /// setter accepts any string, null included.
        /// </summary>
        private string keypadMessage = "keypadMessage";

        [
        LocDisplayName( "CommandManagement_KeypadMessage_KeypadMessageString_DisplayName" ),
        LocDescription( "CommandManagement_KeypadMessage_KeypadMessageString_Description" ),
        LocCategory( "CommandManagement_KeypadMessage_KeypadMessageString_Category" ),
        PropertyHeightMultiplier(2),
        PropertyFeel("multilineedit"),
        PropertyLook(typeof(PropertyMultilineEditLook))
        ]
        [CLSCompliant( false )]
        public string KeypadMessage
        {
            get { return keypadMessage; }
            set { keypadMessage = value; }
        }
    }
}
