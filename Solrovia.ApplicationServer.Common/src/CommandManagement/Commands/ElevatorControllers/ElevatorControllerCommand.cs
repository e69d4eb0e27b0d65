/*
 * Base for the elevator-controller commands. It adds no state, re-declares ObjectId only so the
 * property grid shows controller-specific names for the id, and fixes both the window type and the
 * elevator help page used by subclasses that don't override them.
 */
using System;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using System.ComponentModel;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.ElevatorControllers
{

    [Serializable]
    public class ElevatorControllerCommand : AbstractCommand
    {
        [
        LocDisplayName( "CommandManagement_ElevatorController_ObjectId_DisplayName" ),
        LocDescription( "CommandManagement_ElevatorController_ObjectId_Description" ),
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
            get { return CommandWindowType.ElevatorController; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            get { return "ElevatorCommands.htm"; }
        }
    }
}
