using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Input
{
    /// <summary>System command that resets an input (point); the point is stored zero-based.</summary>
    [Serializable]
    public sealed class ResetInputCommand : SystemCommand
    {
        private static readonly string[] tags = new string[] { "commandNumber", "point" };

        private ResetInputCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ResetInputCommand(int pointNumber)
            : base(SystemCommandType.ResetInput, new byte[] { (byte)((pointNumber > 0) ? (pointNumber - 1) : 0) })
        {
        }

        public ResetInputCommand(byte[] data)
            : base(data)
        {
        }

        public int PointNumber { get { return GetMessageByte(SystemCommandData.FirstDataOffset) + 1; } }

        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }
    }
}
