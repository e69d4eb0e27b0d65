namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Encoding;

    /// <summary>
    /// Extra parameters specific to <see cref="ConfigurationChangeReportEvent"/> class.
    /// </summary>
    [Serializable]
    public sealed class ConfigurationChangeExtraParameters : EventExtraParameters
    {
        /// <summary>
        /// Configuration change event extra parameter fields.
        /// </summary>
        private static readonly string[] tags = new[]
        {
            "changeSource", "blockType", "blockId", "errorFlags", "taskId1", "taskId2", "taskId3", "taskId4",
        };

        /// <summary>
        /// Gets the FieldTags.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            // Each call returns a new read-only wrapper; the eight tags give the byte order that
            // the getters below index.
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        /// Gets the length of the raw event byte data.
        /// </summary>
        public override int ByteSize
        {
            // Always 8, the tag count, even when the data was built from only three values.
            get { return FieldTags.Count; }
        }

        /// <summary>
        /// De-serializes an instance of the ConfigurationChangeExtraParameters message with the specified information and context.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The destination for the serialization.</param>
        private ConfigurationChangeExtraParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationChangeExtraParameters"/> message class and populate
        /// its data from a <see cref="byte"/> array.
        /// </summary>
        /// <param name="data">The byte array that contains the data.</param>
        /// <param name="offset">The offset in the byte array at which to start reading.</param>
        /// <param name="length">The length of the data to copy.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "length", Justification = "Keep parameters consistent.")]
        public ConfigurationChangeExtraParameters(byte[] data, int offset, int length) 
            : base(data, offset, tags.Length)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationChangeExtraParameters"/> class and 
        /// populates its data from the specified parameters.
        /// </summary>
        /// <param name="changeSource">The change source.</param>
        /// <param name="blockType">The block type.</param>
        /// <param name="blockId">The block id.</param>
        public ConfigurationChangeExtraParameters(ChangeSourceType changeSource, BlockType blockType, int blockId)
            : base(new[] { (byte)changeSource, (byte)blockType, (byte)blockId }, 0, 3)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationChangeExtraParameters"/> class and 
        /// populates its data from the specified parameters.
        /// </summary>
        /// <param name="changeSource">The change source.</param>
        /// <param name="blockType">The block type.</param>
        /// <param name="blockId">The block id.</param>
        /// <param name="errors">The error codes.</param>
        /// <param name="taskId">The task id.</param>
        public ConfigurationChangeExtraParameters(
            ChangeSourceType changeSource, 
            BlockType blockType, 
            int blockId, 
            ErrorConditions errors,
            uint taskId)
            : base(
            BytePacker.ByteConcatenate(
                new[] { (byte)changeSource, (byte)blockType, (byte)blockId, (byte)errors },
                BytePacker.GetBigEndianBytes(taskId)),
            0, 
            tags.Length)
        {
        }

        /// <summary>
        /// Creates a new configuration change report event with the specified message data.
        /// </summary>
        /// <param name="messageData">The raw message data.</param>
        /// <param name="offset">The index of the start of the event configuration change report event data in the raw message data.</param>
        /// <returns>A new instance of the configuration change report event extra parameters.</returns>
        public static ConfigurationChangeExtraParameters Create(byte[] messageData, int offset)
        {
            // The first byte is a length prefix, read before start moves past it; an offset at or
            // past the end of the array throws here.
            int length = messageData[offset];
            // The prefix is capped at 8, but the byte-array constructor reads tags.Length bytes
            // whatever length it is given, so the eight bytes after the prefix are always taken.
            if (length > BaseSize)
            {
                length = BaseSize;
            }

            var start = offset;
            if (start < messageData.Length)
            {
                start++;
            }

            return new ConfigurationChangeExtraParameters(messageData, start, length);
        }

        /// <summary>
        /// Gets the type of the source of a configuration change message.
        /// </summary>
        public ChangeSourceType ChangeSource
        {
            get
            {
                return (ChangeSourceType)GetMessageByte(0);
            }
        }

        /// <summary>
        /// Gets the type of data block that has been changed.
        /// Valid only for change type equal to 2.
        /// </summary>
        public BlockType BlockType
        {
            get
            {
                return (BlockType)GetMessageByte(1);
            }
        }

        /// <summary>
        /// Gets the id of the data block that has been changed.
        /// Valid only for change type equal to 2.
        /// </summary>
        public int BlockId
        {
            get
            {
                // One byte, so ids above 255 cannot be represented; the packing constructors cast
                // with (byte) and keep only the low eight bits.
                return GetMessageByte(2);
            }
        }

        /// <summary>
        /// Gets the error codes associated with the configuration change request.
        /// </summary>
        public ErrorConditions Errors
        {
            get
            {
                return (ErrorConditions)GetMessageByte(3);
            }
        }

        /// <summary>
        /// Gets the task id associated with the configuration change.
        /// </summary>
        public uint TaskId
        {
            get
            {
                // Bytes 4 to 7, most significant first, matching GetBigEndianBytes in the
                // constructor; 00 00 01 02 gives 258. The facility in card access data uses the
                // opposite byte order.
                return BytePacker.ToUInt32FromBigEndian(GetBytes(), 4);
            }
        }

        /// <summary>
        /// Gets the minimal size of the configuration change event extra parameter.
        /// </summary>
        public static int BaseSize
        {
            get
            {
                // Eight bytes: four single-byte fields followed by the four task id bytes.
                return tags.Length;
            }
        }
    }
}
