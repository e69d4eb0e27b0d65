using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.Events;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Describes a force exit command
    /// </summary>
    [Serializable]
    public sealed class ForceExitCommand : SystemCommand
    {
        /// <summary>
        /// Identifies that this command applies to all areas
        /// </summary>
        public const int AllAreas = 256;

        /// <summary>
        /// Used by the runtime serializer to rebuild a saved instance.
        /// </summary>
        private ForceExitCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="ForceExitCommand"/> class
        /// </summary>
        /// <param name="mode">The <see cref="AreaMode"/> for this command</param>
        /// <param name="area">The area for this command</param>
        public ForceExitCommand(AreaMode mode, int area)
            : base(SystemCommandType.ForceExitMode, new byte[] { (byte)mode, (area > 0) ? (byte)(area - 1) : (byte)0})
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="ForceExitCommand"/> class based on the original message data
        /// </summary>
        /// <param name="data">The data frame for the command</param>
        public ForceExitCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// The <see cref="AreaMode"/> for this command
        /// </summary>
        public AreaMode Mode { get { return (AreaMode)GetMessageByte(SystemCommandData.FirstDataOffset); } }

		/// <summary>
		/// Whether to apply the command to all areas or not
		/// </summary>
		public bool UseAllAreas { get { return this.Area == ForceExitCommand.AllAreas; } }

		/// <summary>
		/// The area for this command
		/// </summary>
		public int Area { get { return GetMessageByte(SystemCommandData.FirstDataOffset + 1) + 1; } }

        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

        /// <summary>
        /// Mode comes before area here, the reverse of ResetLatchedAlarmsCommand. Area goes as area
        /// minus one, so AllAreas (256) is sent as 255, and UseAllAreas is true only when that byte
        /// is 255.
        /// </summary>
        private static readonly string[] tags = new string[] { "commandNumber", "mode", "area" };
    }
}
