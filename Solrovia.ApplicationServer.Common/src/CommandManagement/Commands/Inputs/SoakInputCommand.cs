/*
 * An input command carrying an integer soak time alongside the inherited input id, exposed as a
 * localized property, with its own Code string and the input help page.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Inputs
{

    [Serializable]
    [Command(true)]
    public class SoakInputCommand : InputCommand
    {
        /// <summary>
        /// Defaults to 0; the setter stores any int without a range check.
        /// </summary>
        private int soakTime = 0;

        [Browsable( false )]
        public override string Code
        {
            get { return "SoakInputCommand"; }
        }

        [
        LocDisplayName( "CommandManagement_SoakInput_SoakTime_DisplayName" ),
        LocDescription( "CommandManagement_SoakInput_SoakTime_Description" ),
        LocCategory( "CommandManagement_SoakInput_SoakTime_Category" )
        ]
        public int SoakTime
        {
            get { return soakTime; }
            set { soakTime = value; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            get { return "InputCommands.htm"; }
        }
    }
}
