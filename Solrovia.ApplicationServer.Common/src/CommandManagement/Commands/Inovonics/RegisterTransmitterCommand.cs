/*
 * An Inovonics command carrying a single ushort input number alongside the inherited object id,
 * with its own Code string.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Inovonics
{

    [Serializable()]
    [Command(false)]
    public class RegisterTransmitterCommand : InovonicsCommand
    {
        /// <summary>
        /// Starts at 0; its ushort type bounds it to 0 through 65535, which is why the property is
        /// marked CLSCompliant(false).
        /// </summary>
        private ushort inputNumber = 0;

        [Browsable( false )]
        public override string Code
        {
            get { return "RegisterTransmitterCommand"; }
        }

        [
        LocDisplayName( "CommandManagement_RegisterTransmitterCommand_InputNumber_DisplayName" ),
        LocDescription( "CommandManagement_RegisterTransmitterCommand_InputNumber_Description" ),
        LocCategory( "CommandManagement_RegisterTransmitterCommand_InputNumber_Category" )
        ]
        [CLSCompliant( false )]
        public ushort InputNumber
        {
            get { return inputNumber; }
            set { inputNumber = value; }
        }
    }
}
