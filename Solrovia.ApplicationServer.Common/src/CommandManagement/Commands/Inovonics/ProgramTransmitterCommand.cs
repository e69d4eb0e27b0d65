/*
 * An Inovonics command that carries two unsigned 16-bit values, a transmitter option and a
 * transmitter address, each exposed as a localized property alongside the inherited object id. Its
 * Code string identifies it; help and window type come from InovonicsCommand.
 */
using System;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using System.ComponentModel;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Inovonics
{

    [Serializable()]
    [Command(false)]
    public class ProgramTransmitterCommand : InovonicsCommand
    {
        /// <summary>
        /// Both fields start at 0 and are limited by ushort to 0 through 65535; the setters store
        /// values as given.
        /// </summary>
        private ushort transmitterOption = 0;
        private ushort transmitterAddress = 0;

        [Browsable( false ) ]
        public override string Code
        {
            get { return "ProgramTransmitterCommand"; }
        }

        /// <summary>
        /// CLSCompliant(false) is required because ushort is not a CLS-compliant type in a public
        /// signature.
        /// </summary>
        [
        LocDisplayName( "CommandManagement_ProgramTransmitterCommand_TransmitterOption_DisplayName" ),
        LocDescription( "CommandManagement_ProgramTransmitterCommand_TransmitterOption_Description" ),
        LocCategory( "CommandManagement_ProgramTransmitterCommand_TransmitterOption_Category" )
        ]
        [CLSCompliant( false )]
        public ushort TransmitterOption
        {
            get { return transmitterOption; }
            set { transmitterOption = value; }
        }

        [
        LocDisplayName( "CommandManagement_ProgramTransmitterCommand_TransmitterAddress_DisplayName" ),
        LocDescription( "CommandManagement_ProgramTransmitterCommand_TransmitterAddress_Description" ),
        LocCategory( "CommandManagement_ProgramTransmitterCommand_TransmitterAddress_Category" )
        ]
        [CLSCompliant( false )]
        public ushort TransmitterAddress
        {
            get { return transmitterAddress; }
            set { transmitterAddress = value; }
        }
    }
}
