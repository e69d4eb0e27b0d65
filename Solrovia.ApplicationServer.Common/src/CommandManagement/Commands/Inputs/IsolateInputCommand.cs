/*
 * An input command carrying an integer isolate time alongside the inherited input id. It reports
 * its own Code string and repeats the input help page.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Inputs
{

    [Serializable]
    [Command(true)]
    public class IsolateInputCommand : InputCommand
    {
        /// <summary>
        /// Zero until set; the setter stores any int, negatives included, without checking.
        /// </summary>
        private int isolateTime = 0;

        [Browsable( false )]
        public override string Code
        {
            get { return "IsolateInputCommand"; }
        }

        [
        LocDisplayName( "CommandManagement_IsolateInput_IsolateTime_DisplayName" ),
        LocDescription( "CommandManagement_IsolateInput_IsolateTime_Description" ),
        LocCategory( "CommandManagement_IsolateInput_IsolateTime_Category" )
        ]
        public int IsolateTime
        {
            get { return isolateTime; }
            set { isolateTime = value; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            get { return "InputCommands.htm"; }
        }
    }
}
