using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.Events;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Describes a reset latched output command
    /// </summary>
    [Serializable]
    public sealed class ResetLatchedOutputsCommand : SystemCommand
    {
        /// <summary>
        /// Identifies that this command is for all areas
        /// </summary>
        public const int AllAreas = 256;

        /// <summary>
        /// Used by the runtime serializer to rebuild a saved instance.
        /// </summary>
        private ResetLatchedOutputsCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="ResetLatchedOutputsCommand"/> class
        /// </summary>
        /// <param name="area">The area for this command</param>
        public ResetLatchedOutputsCommand(int area)
            : base(SystemCommandType.ResetLatchOutput, new byte[] { (byte)((area > 0) ? (area - 1) : 0) })
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="ResetLatchedOutputsCommand"/> class based on the original message data
        /// </summary>
        /// <param name="data">The data frame for the command</param>
        public ResetLatchedOutputsCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// The area for this command
        /// </summary>
        public int Area { get { return GetMessageByte(SystemCommandData.FirstDataOffset) + 1; } }

        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

        /// <summary>
        /// The one data byte is area minus one. AllAreas (256) goes as 255 and Area reads it back
        /// as 256, while 0 and 1 both read back as 1.
        /// </summary>
        private static readonly string[] tags = new string[] { "commandNumber", "area" };
    }
}
