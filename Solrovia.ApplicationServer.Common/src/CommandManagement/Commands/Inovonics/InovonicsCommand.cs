/*
 * Base for the Inovonics commands. It adds no fields, re-declares ObjectId only to attach its own
 * display attributes, and fixes the window type and device help page for subclasses, none of which
 * override them.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Inovonics
{

    [Serializable()]
    public class InovonicsCommand : AbstractCommand
    {
        [
        LocDisplayName( "CommandManagement_InovonicsCommand_ObjectId_DisplayName" ),
        LocDescription( "CommandManagement_InovonicsCommand_ObjectId_Description" ),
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
            get { return CommandWindowType.Inovonics; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            get { return "DeviceCommands.htm"; }
        }
    }
}
