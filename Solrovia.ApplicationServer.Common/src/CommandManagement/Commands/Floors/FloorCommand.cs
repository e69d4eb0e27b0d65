/*
 * Base for the floor commands. It stores nothing itself, re-declares ObjectId only to attach floor
 * display attributes, and reports Floor as the window type. It leaves HelpString to
 * AbstractCommand.
 */
using System;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using System.ComponentModel;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Floors
{

    [Serializable]
    public class FloorCommand : AbstractCommand
    {
        
        [
        LocDisplayName( "CommandManagement_Floor_ObjectId_DisplayName" ),
        LocDescription( "CommandManagement_Floor_ObjectId_Description" ),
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
            get { return CommandWindowType.Floor; }
        }
    }
}
