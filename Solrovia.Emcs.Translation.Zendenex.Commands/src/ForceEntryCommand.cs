using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.Events;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Describes a force entry command
    /// </summary>
    [Serializable]
    public sealed class ForceEntryCommand : SystemCommand
    {
        /// <summary>
        /// Identifies that this command applied to all areas
        /// </summary>
        public const int AllAreas = 256;

        /// <summary>
        /// Used by the runtime serializer to rebuild a saved instance.
        /// </summary>
        private ForceEntryCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="ForceEntryCommand"/> class
        /// </summary>
        /// <param name="mode">The <see cref="AreaMode"/> for this command</param>
        /// <param name="area">The area for this command</param>
        public ForceEntryCommand(AreaMode mode, int area)
            : base(SystemCommandType.ForceEntryMode, new byte[] { (byte)mode, (area > 0) ? (byte)(area - 1) : (byte)0 })
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="ForceEntryCommand"/> class based on the original message data
        /// </summary>
        /// <param name="data">The data frame for the command</param>
        public ForceEntryCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// The <see cref="AreaMode"/> for this command
        /// </summary>
        public AreaMode Mode { get { return (AreaMode)GetMessageByte(SystemCommandData.FirstDataOffset); } }

        /// <summary>
        /// The area for this command
        /// </summary>
        public int Area { get { return GetMessageByte(SystemCommandData.FirstDataOffset + 1) + 1; } }

		/// <summary>
		/// Whether to apply the command to all areas or not
		/// </summary>
		public bool UseAllAreas { get { return this.Area == ForceEntryCommand.AllAreas; } }

        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

        /// <summary>
        /// The layout is the same as ForceExitCommand: mode byte first, then area minus one.
        /// AllAreas (256) is sent as 255, and area 0 or 1 is sent as 0, which reads back as area 1.
        /// </summary>
        private static readonly string[] tags = new string[] { "commandNumber", "mode", "area" };
    }
}
