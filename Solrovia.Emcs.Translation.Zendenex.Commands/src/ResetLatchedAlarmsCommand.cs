using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.Events;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Describes a reset latched alarms command
    /// </summary>
    [Serializable]
    public sealed class ResetLatchedAlarmsCommand : SystemCommand
    {
        /// <summary>
        /// Identifies that this command is for all areas
        /// </summary>
        public const int AllAreas = 256;

        /// <summary>
        /// Used by the runtime serializer to rebuild a saved instance.
        /// </summary>
        private ResetLatchedAlarmsCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="ResetLatchedAlarmsCommand"/> class
        /// </summary>
        /// <param name="area">The area for this command</param>
        /// <param name="options">The <see cref="ResetLatchedAlarmsOptions"/> for this command</param>
        public ResetLatchedAlarmsCommand(int area, ResetLatchedAlarmsOptions options)
            : base(SystemCommandType.ResetLatchAlarms, new byte[] { (byte)((area > 0) ? (area - 1) : 0), (byte)options })
        {
        }


        /// <summary>
        /// Constructs a new instance of the <see cref="ResetLatchedAlarmsCommand"/> class
        /// </summary>
        /// <param name="options">The <see cref="ResetLatchedAlarmsOptions"/> for this command</param>
		public ResetLatchedAlarmsCommand(ResetLatchedAlarmsOptions options)
			: base(SystemCommandType.ResetLatchAlarms, new byte[] { (byte)0xff, (byte)options })
		{
		}

        /// <summary>
        /// Constructs a new instance of the <see cref="ResetLatchedAlarmsCommand"/> class based on the original message data
        /// </summary>
        /// <param name="data">The data frame for the command</param>
        public ResetLatchedAlarmsCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// The area for this command
        /// </summary>
        public int Area { get { return GetMessageByte(SystemCommandData.FirstDataOffset) + 1; } }

        /// <summary>
        /// The <see cref="ResetLatchedAlarmsOptions"/> for this command
        /// </summary>
        public ResetLatchedAlarmsOptions Options { get { return (ResetLatchedAlarmsOptions)GetMessageByte(SystemCommandData.FirstDataOffset + 1); } }

        /// <summary>
        /// The point for this command
        /// </summary>
        public int PointNumber { get { return GetMessageByte(SystemCommandData.FirstDataOffset + 2) + 1; } }

		/// <summary>
		/// Whether to apply the command to all areas or not
		/// </summary>
		public bool UseAllAreas { get { return this.Area == ResetLatchedAlarmsCommand.AllAreas; } }

        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

        /// <summary>
        /// Area is sent as area minus one. Areas 0 and 1 both become 0 and read back as 1, while
        /// AllAreas (256) becomes 255 and reads back as 256. The options-only constructor writes
        /// 255 directly, so UseAllAreas is true for it. Above 256 only the low eight bits survive
        /// the cast, so 258 goes as 1.
        /// </summary>
        private static readonly string[] tags = new string[] { "commandNumber", "area", "flags", "point" };
    }
}
