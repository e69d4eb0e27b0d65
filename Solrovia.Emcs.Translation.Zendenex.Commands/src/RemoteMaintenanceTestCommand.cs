using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>Requests the A1000PSP to perform a remote maintenance test.</summary>
    [Serializable]
    public sealed class RemoteMaintenanceTestCommand : SystemCommand
    {
        /// <summary>The function code associated with writing to EEPROM.</summary>
        public override ZendenexFunctionCode FunctionCode
        {
            // Uses the same function code as the other system commands. The
            // PerformRemoteMaintenanceTest type byte alone identifies this request.
            get { return ZendenexFunctionCode.Writeeeprom; }
        }

        /// <summary>
        /// Only one tag, because the constructor adds an empty payload after the command type byte.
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
        private RemoteMaintenanceTestCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// Initializes a new instance of the <see cref="RemoteMaintenanceTestCommand" /> class.
        /// </summary>
        public RemoteMaintenanceTestCommand()
            : base(SystemCommandType.PerformRemoteMaintenanceTest, new byte[0])
        { }
        /// Initializes a new instance of the <see cref="RemoteMaintenanceTestCommand"/> class.
        ///<param name="data">Sets the message data.</param> 
        public RemoteMaintenanceTestCommand(byte[] data)
            : base(data)
        { }
    }
}
