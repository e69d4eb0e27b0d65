/*
 * Holds no state of its own. It re-declares ObjectId only so the id appears with input-specific
 * localized names, and sets Input as the window type and a default input help page for its
 * subclasses.
 */
using System;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using System.ComponentModel;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Inputs
{

    /// <summary>
    /// Base Class for Input Commands
    /// </summary>
    [Serializable]
    public class InputCommand : AbstractCommand
    {
        /// <summary>
        /// The override forwards both accessors to AbstractCommand; only these attributes make it
        /// differ.
        /// </summary>
        [
        LocDisplayName( "CommandManagement_Input_ObjectId_DisplayName" ),
        LocDescription( "CommandManagement_Input_ObjectId_Description" ),
        LocCategory( "CommandManagement_AbstractCommand_ObjectId_Category" )
        ]
        public override int ObjectId
        {
            get
            {
                return base.ObjectId;
            }
            set
            {
                base.ObjectId = value;
            }
        }

        [Browsable( false )]
        public override CommandWindowType WndType
        {
            get { return CommandWindowType.Input; }
        }

        [Browsable( false )]
        public override string HelpString
        {
            get { return "InputCommands.htm"; }
        }
    }
}
