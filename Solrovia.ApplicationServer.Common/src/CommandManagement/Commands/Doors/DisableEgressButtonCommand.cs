/*
 * A door command carrying an integer disable time alongside the inherited door id. Its help page
 * differs from the door page that DoorCommand supplies.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{

    [Serializable]
    [Command(false)]
    public class DisableEgressButtonCommand : DoorCommand
    {
        /// <summary>
        /// Zero unless set; any int, including negative values, is stored as given.
        /// </summary>
        private int disableTime = 0;

        [Browsable( false )]
        public override string Code
        {
            get { return "DisableEgressButtonCommand"; }
        }

        [
        LocDisplayName( "CommandManagement_DisableEgressButton_DisableTime_DisplayName" ),
        LocDescription( "CommandManagement_DisableEgressButton_DisableTime_Description" ),
        LocCategory( "CommandManagement_DisableEgressButton_DisableTime_Category"  )
        ]
        public int DisableTime
        {
            get { return disableTime; }
            set { disableTime = value; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            // Overrides the base door page, so changing DoorCommand.HelpString does not affect
            // this command's help.
            get { return "EgressCommands.htm"; }
        }
    }
}
