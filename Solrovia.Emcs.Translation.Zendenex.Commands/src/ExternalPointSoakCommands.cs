using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Whether an external point command isolates the point or puts it in (or out of) soak.
    /// </summary>
    public enum IsolateType
    {
        Isolate = 0,
        Desoak = 1,
    }

    /// <summary>
    /// The isolate/soak external point request (function code IsolateExternalPoint): the point
    /// zero-based, then the isolate time in seconds (low byte first), or for a soak the days to soak,
    /// a spare byte and <see cref="IsolateType.Desoak"/>.
    /// </summary>
    [Serializable]
    public abstract class IsolateSoakExternalPointCommand : ZendenexMessageBase
    {
        protected IsolateSoakExternalPointCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected IsolateSoakExternalPointCommand(byte[] data)
            : base(data)
        {
        }

        public int PointNumber
        {
            get { return GetMessageByte(0) + 1; }
        }

        public IsolateType IsolateCommandType
        {
            get { return GetBytes().Length > 3 ? (IsolateType)GetMessageByte(3) : IsolateType.Isolate; }
        }

        public int SecondsToIsolate
        {
            get { return (IsolateCommandType == IsolateType.Isolate && GetBytes().Length >= 3) ? BytePacker.ToUInt16FromLittleEndian(GetBytes(), 1) : 0; }
        }

        public int DaysToSoak
        {
            get { return IsolateCommandType == IsolateType.Desoak ? GetMessageByte(1) : 0; }
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.IsolateSoakExternalPoint; }
        }
    }

    /// <summary>
    /// The deisolate/desoak external point request (function code DeisolateExternalPoint): the
    /// point zero-based, then for a desoak <see cref="IsolateType.Desoak"/>.
    /// </summary>
    [Serializable]
    public abstract class DeisolateDesoakExternalPointCommand : ZendenexMessageBase
    {
        protected DeisolateDesoakExternalPointCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected DeisolateDesoakExternalPointCommand(byte[] data)
            : base(data)
        {
        }

        public int PointNumber
        {
            get { return GetMessageByte(0) + 1; }
        }

        public IsolateType IsolateCommandType
        {
            get { return GetBytes().Length > 1 ? (IsolateType)GetMessageByte(1) : IsolateType.Isolate; }
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.DeisolateDesoakExternalPoint; }
        }
    }

    /// <summary>Puts an external point in soak, for good or for a number of days.</summary>
    [Serializable]
    public sealed class SoakExternalPointCommand : IsolateSoakExternalPointCommand
    {
        private static readonly string[] tags = new string[] { "point", "days", "spare", "type" };

        private SoakExternalPointCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public SoakExternalPointCommand(byte pointNumber)
            : this(pointNumber, 0)
        {
        }

        public SoakExternalPointCommand(byte pointNumber, byte daysToSoak)
            : base(new byte[] { (pointNumber > 0) ? (byte)(pointNumber - 1) : (byte)0, daysToSoak, 0, (byte)IsolateType.Desoak })
        {
        }

        public SoakExternalPointCommand(byte[] data)
            : base(data)
        {
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }

    /// <summary>Takes an external point out of soak.</summary>
    [Serializable]
    public sealed class DesoakExternalPointCommand : DeisolateDesoakExternalPointCommand
    {
        private static readonly string[] tags = new string[] { "point", "type" };

        private DesoakExternalPointCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public DesoakExternalPointCommand(byte pointNumber)
            : base(new byte[] { (pointNumber > 0) ? (byte)(pointNumber - 1) : (byte)0, (byte)IsolateType.Desoak })
        {
        }

        public DesoakExternalPointCommand(byte[] data)
            : base(data)
        {
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }
}
