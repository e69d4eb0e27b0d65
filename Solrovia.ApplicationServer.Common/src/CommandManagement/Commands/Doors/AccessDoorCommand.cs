/*
 * A serializable door command that adds one integer access time to the door id inherited from
 * DoorCommand, and reports a fixed Code string for the command and the same door help page the
 * base returns.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{

    [Serializable]
    [Command(true)]
    public class AccessDoorCommand : DoorCommand
    {
        /// <summary>
        /// Starts at 0. The setter stores any int, including negative values, without checking.
        /// </summary>
        private int accessTime;

        [Browsable( false )]
        public override string Code
        {
            get { return "AccessDoorCommand"; }
        }

        [
        LocDisplayName( "CommandManagement_AccessDoor_AccessTime_DisplayName" ),
        LocDescription( "CommandManagement_AccessDoor_AccessTime_Description" ),
        LocCategory( "CommandManagement_AccessDoor_AccessTime_Category" )
        ]
        public int AccessTime
        {
            get { return accessTime; }
            set { accessTime = value; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            get { return "DoorCommands.htm"; }
        }
    }
}
