using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.Events;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Describes an isolate point class command
    /// </summary>
    [Serializable]
    public sealed class IsolatePointClassCommand : SystemCommand
    {
        /// <summary>
        /// Identifies that this command should apply to all areas
        /// </summary>
        public const int AllAreas = 256;

        /// <summary>
        /// Used by the runtime serializer to rebuild a saved instance.
        /// </summary>
        private IsolatePointClassCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="IsolatePointClassCommand"/> class
        /// </summary>
        /// <param name="isolate">A flag indicating whether to isolate the points or not</param>
        /// <param name="area">The area for this command</param>
        /// <param name="pointClass">The <see cref="IsolatePointClass"/> identifying which point to isolate</param>
        public IsolatePointClassCommand(bool isolate, int area, IsolatePointClass pointClass)
            : base(SystemCommandType.IsolateGroupPoints, new byte[] { BytePacker.ChangeBit(isolate, (Bitmasks)FlagsBitMasks.Isolate, (byte)0), (area > 0) ? (byte)(area - 1) : (byte)0, (byte)pointClass })
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="IsolatePointClassCommand"/> class based on the original message data
        /// </summary>
        /// <param name="data">The data frame for the command</param>
        public IsolatePointClassCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// A flag indicating whether to isolate the points or not
        /// </summary>
        public bool Isolate { get { return (base.GetMessageByte(SystemCommandData.FirstDataOffset) & (byte)FlagsBitMasks.Isolate) != 0;} }

        /// <summary>
        /// The area for this command
        /// </summary>
        [Range(1, 256)]
        public int Area { get { return GetMessageByte(SystemCommandData.FirstDataOffset + 1) + 1; } }

        /// <summary>
        /// The <see cref="IsolatePointClass"/> identifying which point to isolate
        /// </summary>
        public IsolatePointClass PointClass { get { return (IsolatePointClass)base.GetMessageByte(SystemCommandData.FirstDataOffset + 2); } }

        /// <summary>
        /// Whether to apply the message to all areas or not
        /// </summary>
        public bool UseAllAreas { get { return this.Area == AllAreas; } }

        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

        /// <summary>
        /// Only bit 0x01 of the flag byte is used. The constructor leaves the other bits zero, and
        /// Isolate ignores them when reading.
        /// </summary>
        [Flags]
        private enum FlagsBitMasks : int
        {
            /// <summary>
            /// This member is both the bit set through BytePacker.ChangeBit and the mask Isolate
            /// reads with, so building and reading stay in step only while both use it.
            /// </summary>
            Isolate = 0x01,
        }

        /// <summary>
        /// The data bytes, in order, are the flag byte, then area minus one (AllAreas 256 goes as
        /// 255, which is what UseAllAreas checks), then the point class.
        /// </summary>
        private static readonly string[] tags = new string[] { "commandNumber", "flag", "area", "pointType" };

    }
}
