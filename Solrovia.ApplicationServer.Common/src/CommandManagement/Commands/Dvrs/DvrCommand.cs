/*
 * Base for the DVR commands. It keeps no state, re-declares ObjectId only to attach DVR-specific
 * display attributes, and reports Dvr as the command window type.
 */
using System;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using System.ComponentModel;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Dvrs
{

    [Serializable]
    public class DvrCommand : AbstractCommand
    {
        [
        LocDisplayName( "CommandManagement_Dvr_ObjectId_DisplayName" ),
        LocDescription( "CommandManagement_Dvr_ObjectId_Description" ),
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
            get { return CommandWindowType.Dvr; }
        }
    }
}
