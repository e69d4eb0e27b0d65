/*
 * A keypad command with no parameters that supplies only its Code string.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Keypads
{

    /// <summary>
    /// Keeps the code-analysis spelling rule from flagging the word Unlockout in the type name.
    /// </summary>
    [Serializable]
    [SuppressMessage( "Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unlockout" )]
    [Command(true)]
    public class KeypadUnlockoutModeCommand : KeypadCommand
    {
        [Browsable( false )]
        public override string Code
        {
            get { return "KeypadUnlockoutModeCommand"; }
        }
    }
}
