/*
 * A door command carrying an integer disable time alongside the inherited door id. It exposes that
 * value as a localized, editable property and reports its own Code string and the door help page.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{

    [Serializable]
    [Command]
    public class DisableDoorContactCommand : DoorCommand
    {
        /// <summary>
        /// Zero unless set; the setter accepts any int, negative included, with no range check.
        /// </summary>
        private int disableTime = 0;

        [Browsable( false )]
        public override string Code
        {
            get { return "DisableDoorContactCommand"; }
        }

        [
        LocDisplayName( "CommandManagement_DisableDoorContact_DisableTime_DisplayName" ),
        LocDescription( "CommandManagement_DisableDoorContact_DisableTime_Description" ),
        LocCategory( "CommandManagement_DisableDoorContact_DisableTime_Category" )
        ]
        public int DisableTime
        {
            get { return disableTime; }
            set { disableTime = value; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            get { return "DoorCommands.htm"; }
        }
    }
}
