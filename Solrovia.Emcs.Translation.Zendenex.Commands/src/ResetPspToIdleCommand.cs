using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>Resets the A1000PSP to idle.</summary>
    [Serializable]
    public sealed class ResetPspToIdleCommand : SystemCommand
    {
        /// <summary>The function code associated with writing to EEPROM.</summary>
        public override ZendenexFunctionCode FunctionCode
        {
            // Shares the Writeeeprom function code. The ResetPspToIdle type byte separates the
            // reset from the other system commands.
            get { return ZendenexFunctionCode.Writeeeprom; }
        }

        /// <summary>
        /// Only the command type is tagged, since no payload bytes follow it.
        /// </summary>
        private static string[] tags = {
                                           "SystemCommandType"
                                       };

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <param name="info"><see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        private ResetPspToIdleCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// Initializes a new instance of the <see cref="ResetPspToIdleCommand" /> class.
        /// </summary>
        public ResetPspToIdleCommand()
            : base(SystemCommandType.ResetPspToIdle, new byte[0])
        { }
        /// Initializes a new instance of the <see cref="ResetPspToIdleCommand"/> class.
        ///<param name="data">Sets the message data.</param> 
        public ResetPspToIdleCommand(byte[] data)
            : base(data)
        { }
    }
}
