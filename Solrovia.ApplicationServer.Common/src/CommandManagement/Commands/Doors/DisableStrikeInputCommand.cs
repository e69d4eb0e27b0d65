/*
 * A door command carrying an integer disable time alongside the inherited door id. It reports its
 * own Code string and repeats the door help page of the base class.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{

    [Serializable]
    [Command]
    public class DisableStrikeInputCommand : DoorCommand
    {
        /// <summary>
        /// Zero unless set; the setter stores any int unchecked, so negative values are kept.
        /// </summary>
        private int disableTime = 0;

        [Browsable( false )]
        public override string Code
        {
            get { return "DisableStrikeInputCommand"; }
        }

        [
        LocDisplayName( "CommandManagement_DisableStrikeInput_DisableTime_DisplayName" ),
        LocDescription( "CommandManagement_DisableStrikeInput_DisableTime_Description" ),
        LocCategory( "CommandManagement_DisableStrikeInput_DisableTime_Category" )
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
