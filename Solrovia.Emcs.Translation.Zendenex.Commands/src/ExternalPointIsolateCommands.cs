using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Isolates an external point: the point zero-based, then optionally the isolate time in
    /// seconds, low byte first.
    /// </summary>
    [Serializable]
    public sealed class IsolateExternalPointCommand : IsolateSoakExternalPointCommand
    {
        private static readonly string[] tags = new string[] { "point", "timeLow", "timeHigh" };

        private IsolateExternalPointCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public IsolateExternalPointCommand(byte pointNumber)
            : base(new byte[] { (pointNumber > 0) ? (byte)(pointNumber - 1) : (byte)0 })
        {
        }

        public IsolateExternalPointCommand(byte pointNumber, ushort isolateTimeSeconds)
            : base(BytePacker.ByteConcatenate(new byte[] { (pointNumber > 0) ? (byte)(pointNumber - 1) : (byte)0 }, BytePacker.GetLittleEndianBytes(isolateTimeSeconds)))
        {
        }

        public IsolateExternalPointCommand(byte[] data)
            : base(data)
        {
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.IsolateExternalPoint; }
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }

    /// <summary>Deisolates an external point, stored zero-based.</summary>
    [Serializable]
    public sealed class DeisolateExternalPointCommand : DeisolateDesoakExternalPointCommand
    {
        private static readonly string[] tags = new string[] { "point" };

        private DeisolateExternalPointCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public DeisolateExternalPointCommand(byte pointNumber)
            : base(new byte[] { (pointNumber > 0) ? (byte)(pointNumber - 1) : (byte)0 })
        {
        }

        public DeisolateExternalPointCommand(byte[] data)
            : base(data)
        {
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.DeisolateExternalPoint; }
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }
}
