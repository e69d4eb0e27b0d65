/*
 * Builds and reads the output command that switches an output off or removes its isolation. Its
 * two-byte payload mirrors the untimed activate form. The first byte is a zero-based output index.
 * The second holds the command kind in its lower nibble, decoded by CommandType here, and the
 * output type in its upper nibble, decoded by PointType in OutputCommand.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Output
{
    [Serializable]
    public class DeactivateOrDeisolateOutputCommand : OutputCommand
    {
        protected DeactivateOrDeisolateOutputCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public DeactivateOrDeisolateOutputCommand(byte[] messageData) : base(messageData)
        {
        }

        /// <summary>
        /// As with activation, an output number of 0 or less is stored as index 0 and reads back as
        /// output 1.
        /// </summary>
        protected DeactivateOrDeisolateOutputCommand(int outputNumber, DeactivateDeisolateOutputCommandType command, OutputType type)
            : base(new[] 
            {
                outputNumber > 0 ? (byte)(outputNumber - 1) : (byte) 0,
                BytePacker.SetUpperNibble(BytePacker.SetLowerNibble(0, (byte)command), (byte)type)
            })
        {
        }

        static readonly string[] tags = { "point", "type" };
        protected override ReadOnlyCollection<string> FieldTags => new ReadOnlyCollection<string>(tags);

        public DeactivateDeisolateOutputCommandType CommandType => (DeactivateDeisolateOutputCommandType) BytePacker.GetLowerNibble(GetMessageByte(1));

        public override ZendenexFunctionCode FunctionCode => ZendenexFunctionCode.DeactivateOrDeisolateOutput;

        public override string ToDebugString()
        {
            return base.ToDebugString() + ": " + GetType().Name + CommandType + ", " + PointType;
        }
    }
}
