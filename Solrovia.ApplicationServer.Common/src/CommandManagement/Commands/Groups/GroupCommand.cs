/*
 * Base for the group commands. It keeps no state, re-declares ObjectId to give the id
 * group-specific localized names, and fixes the window type to Group. Help comes from
 * AbstractCommand.
 */
using System;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using System.ComponentModel;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Groups
{

    [Serializable()]
    public class GroupCommand : AbstractCommand
    {
        [
        LocDisplayName( "CommandManagement_Group_ObjectId_DisplayName" ),
        LocDescription( "CommandManagement_Group_ObjectId_Description" ),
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
            get { return CommandWindowType.Group; }
        }
    }
}
