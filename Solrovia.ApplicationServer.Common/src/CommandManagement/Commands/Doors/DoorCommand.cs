/*
 * Base for the door commands here. It holds no state of its own, re-declares ObjectId only to
 * attach door-specific display attributes, fixes the command window type to Door and supplies a
 * default door help page.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{

    [Serializable]
    public class DoorCommand : AbstractCommand
    {
        [
        LocDisplayName( "CommandManagement_Door_ObjectId_DisplayName" ),
        LocDescription( "CommandManagement_Door_ObjectId_Description" ),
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
            get { return CommandWindowType.Door; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            get { return "DoorCommands.htm"; }
        }
    }
}
