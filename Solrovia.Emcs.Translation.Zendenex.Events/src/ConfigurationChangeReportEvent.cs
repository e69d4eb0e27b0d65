namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;
    using Encoding;
    
    /// <summary>
    /// Repreents an RTU configuration change event.
    /// </summary>
    [Serializable]
    public sealed class ConfigurationChangeReportEvent : RtuSystemStatusEvent
    {
        /// <summary>
        /// De-serializes an instance of the ConfigurationChangeReportEvent with the specified information and context.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The destination for the serialization.</param>
        private ConfigurationChangeReportEvent(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationChangeReportEvent"/> message class with data.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        public ConfigurationChangeReportEvent(byte[] messageData)
            : base(messageData, ConfigurationChangeExtraParameters.Create)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationChangeReportEvent"/> message class that is an RTU 
        /// alert prepared to send a message.
        /// </summary>
        /// <param name="configurationChangeType">The configuration type.</param>
        /// <param name="changeSource">The source authority of configuration change message.</param>
        /// <param name="blockType">The type of data block that has been changed. Valid only for a change type of 2.</param>
        /// <param name="blockId">The id of the data block that has been changed. Valid only for a change type of 2.</param>
        /// <param name="time">The time to log into the message.</param>
        /// <returns>A new instance of the <see cref="ConfigurationChangeReportEvent"/> message class.</returns>
        public ConfigurationChangeReportEvent(
            RtuConfigurationChangeType configurationChangeType, 
            ChangeSourceType changeSource, 
            BlockType blockType, 
            int blockId,
            DateTime time)
            : base(
                BytePacker.ByteConcatenate(
                    new byte[] { 3, 0, (byte)configurationChangeType },
                    new Timestamp(time, true).GetBytes()), 
                new ConfigurationChangeExtraParameters(changeSource, blockType, blockId), 
                new DateStamp(time))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationChangeReportEvent"/> message class that is an RTU 
        /// alert prepared to send a message.
        /// </summary>
        /// <param name="configurationChangeType">The configuration type.</param>
        /// <param name="changeSource">The source authority of configuration change message.</param>
        /// <param name="blockType">The type of data block that has been changed. Valid only for a change type of 2.</param>
        /// <param name="blockId">The id of the data block that has been changed. Valid only for a change type of 2.</param>
        /// <param name="errors">The error codes associated with the configuration request.</param>
        /// <param name="taskId">The task id associated with the configuration change.</param>
        /// <param name="time">The time to log into the message.</param>
        /// <returns>A new instance of the <see cref="ConfigurationChangeReportEvent"/> message class.</returns>
        public ConfigurationChangeReportEvent(
            RtuConfigurationChangeType configurationChangeType,
            ChangeSourceType changeSource, 
            BlockType blockType,
            int blockId,
            ErrorConditions errors,
            uint taskId,
            DateTime time)
            : base(
                BytePacker.ByteConcatenate(
                    new byte[] { 3, 0, (byte)configurationChangeType },
                    new Timestamp(time, true).GetBytes()),
                new ConfigurationChangeExtraParameters(changeSource, blockType, blockId, errors, taskId), 
                new DateStamp(time))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationChangeReportEvent"/> message class that is an RTU 
        /// alert prepared to send a message.
        /// </summary>
        /// <param name="configurationChangeType">The configuration type.</param>
        /// <param name="time">The time to log into the message.</param>
        /// <returns>A new instance of the <see cref="ConfigurationChangeReportEvent"/> message class.</returns>
        public ConfigurationChangeReportEvent(RtuConfigurationChangeType configurationChangeType, DateTime time)
            : base(
                BytePacker.ByteConcatenate(
                    new byte[] { 3, 0, (byte)configurationChangeType },
                    new Timestamp(time, false).GetBytes()))
        {
        }

        /// <summary>
        /// Gets the source authority type for the configuration change message.
        /// </summary>
        public ChangeSourceType ChangeSource
        {
            get
            {
                // The byte-array constructor fills these from
                // ConfigurationChangeExtraParameters.Create, so the byte layout these properties
                // read is set there.
                return ExtraParameters.ChangeSource;
            }
        }

        /// <summary>
        /// Gets the type of data block that has been changed. Valid only for change type equal to 2.
        /// </summary>
        public BlockType BlockType
        {
            get
            {
                return ExtraParameters.BlockType;
            }
        }

        /// <summary>
        /// Gets the id of the data block that has been changed. Valid only for change type equal to 2.
        /// </summary>
        public int BlockId
        {
            get
            {
                // The block id is packed into a single byte, so only 0 to 255 survive a round
                // trip; a block id of 300 reads back as 44.
                return ExtraParameters.BlockId;
            }
        }

        /// <summary>
        /// Gets the error codes associated with the configuration request.
        /// </summary>
        public ErrorConditions Errors
        {
            get
            {
                // Errors and TaskId are written only by the constructor that takes them; the
                // three-value extra parameters carry only change source, block type and block id.
                return ExtraParameters.Errors;
            }
        }

        /// <summary>
        /// Gets the task id associated with the configuration change.
        /// </summary>
        public uint TaskId
        {
            get
            {
                // Read from bytes 4 to 7 of the extra parameters, most significant first; bytes 00
                // 00 01 02 give 258.
                return ExtraParameters.TaskId;
            }
        }

        /// <summary>
        /// Convert the name of a configuration block to a block type.
        /// </summary>
        /// <param name="blockName">The name of the block.</param>
        /// <returns>The valid block type is found in the name. <see cref="BlockType.None"/> if the name
        /// could not be mapped to a valid block type.</returns>
        public static BlockType GetBlockTypeFromConfigurationBlockName(string blockName)
        {
            // New SOLROVIA 1.2.1 config change format
            /* Configuration updated [User].[ChangeMechanism] RA#1.DAT #123 
                [User] = user name 
                [ChangeMechanism] = TCP, CONSOLE 
                RA#1.DAT = Data file changed 
                Conditional: 
                    #123 = Task Id [optional] (starts with # 123) 
            
            -- Where data file names are (RA=ALARM, RC=ACCESS CONTROL, BM=BMS, RV=VOCABULARY, RN=NETWORK)
                RA#.DAT  #=(Integer) Alarm module config
                RC#.DAT  #=(Integer) Access module config (Area)
                BM#.DAT  #=(Integer) BMS module config
                RV#.DAT  #=(Integer) Vocabulary module config
                RN##.DAT ##=(Integer) Network module config 
                RN#.DAT  #=(Integer) Network VM config
            */

            var blockType = BlockType.None;
            // Null or empty names give None rather than throwing.
            if (!string.IsNullOrEmpty(blockName))
            {
                // A name of exactly two characters, such as a bare "RA", is too short and gives
                // None; the prefix must be followed by something.
                if (blockName.Length > 2)
                {
                    // Only the first two characters decide the type, compared upper-case in the
                    // invariant culture, so "rc1.dat" and "RC99.DAT" both give
                    // AccessControlConfiguration. The id and any task suffix are ignored here.
                    var name = blockName.ToUpper(CultureInfo.InvariantCulture).Substring(0, 2);
                    // Prefixes not listed here leave the result at None.
                    switch (name)
                    {
                        case ConfigurationBlockId.AlarmConfiguration:
                            blockType = BlockType.AlarmConfiguration;
                            break;
                        case ConfigurationBlockId.AccessControlConfiguration:
                            blockType = BlockType.AccessControlConfiguration;
                            break;
                        case ConfigurationBlockId.VocabularyConfiguration:
                            blockType = BlockType.VocabularyConfiguration;
                            break;
                        case ConfigurationBlockId.NetworkConfiguration:
                            blockType = BlockType.NetworkConfiguration;
                            break;
                        case ConfigurationBlockId.BmsConfiguration:
                            blockType = BlockType.BmsConfiguration;
                            break;
                    }
                }
            }

            return blockType;
        }

        /// <summary>
        /// Gets the configuration block name for the specified block type and block id.
        /// </summary>
        /// <param name="blockType">The block type.</param>
        /// <param name="blockId">The block id.</param>
        /// <returns>A string representation of value.</returns>
        public static string GetConfigurationBlockName(BlockType blockType, int blockId)
        {
            var name = string.Empty;
            // This is the reverse of GetBlockTypeFromConfigurationBlockName, so the prefixes here
            // must stay the same as the ones that method switches on.
            switch (blockType)
            {
                case BlockType.AlarmConfiguration:
                    name = ConfigurationBlockId.AlarmConfiguration;
                    break;
                case BlockType.AccessControlConfiguration:
                    name = ConfigurationBlockId.AccessControlConfiguration;
                    break;
                case BlockType.BmsConfiguration:
                    name = ConfigurationBlockId.BmsConfiguration;
                    break;
                case BlockType.NetworkConfiguration:
                    name = ConfigurationBlockId.NetworkConfiguration;
                    break;
                case BlockType.VocabularyConfiguration:
                    name = ConfigurationBlockId.VocabularyConfiguration;
                    break;
                default:
                    // Types with no file prefix, such as None, give an empty string, and no id or
                    // extension is added.
                    return string.Empty;
            }

            // Invariant culture keeps the digits the same in every locale;
            // AccessControlConfiguration with id 1 gives "RC1.DAT". A negative id keeps its minus
            // sign, as in "RC-1.DAT".
            name += blockId.ToString(CultureInfo.InvariantCulture);
            name += ".DAT";
            return name;
        }

        /// <summary>
        /// Gets the task id from the configuration block name. The task id will be indicated at the end of the <param name="blockName"></param> param
        /// separated by pound (hash) symbol. For example: "RC1.DAT#234"
        /// </summary>
        /// <param name="blockName">Name of the block.</param>
        /// <returns>The value of the task id from the block name, -1 if the block name was <c>null</c> or 
        /// <c>empty</c>, or 0 if the value of the task id did not exist in the <param name="blockName"></param> param.</returns>
        public static int GetTaskIdFromConfigurationBlockName(string blockName)
        {
            // -1 survives only for a null or empty name; for any other input TryParse below
            // overwrites it.
            var taskid = -1;
            if (!string.IsNullOrEmpty(blockName))
            {
                // Only the first '#' counts. Without one, IndexOf gives -1, so Substring(0) takes
                // the whole name.
                var pos = blockName.IndexOf('#');
                var ids = blockName.Substring(pos + 1);
                if (pos > 0 && pos < blockName.Length)
                {
                    ids = blockName.Substring(pos + 1);
                }
                
                // int.TryParse writes 0 when the text is not a whole integer, so "RC1.DAT#234"
                // gives 234 while "RC1.DAT" and "RC1.DAT#" give 0. Everything after the '#' must
                // parse, including any trailing text.
                int.TryParse(ids, out taskid);
            }

            return taskid;            
        }

        /// <summary>
        /// Gets the block id from the configuration block name. The id is indicated immediately after the first two 
        /// letters in the <param name="blockName"></param> param, separated by '.'. For example "RC1.DAT" would
        /// indicate block id 1.
        /// </summary>
        /// <param name="blockName">Name of the block.</param>
        /// <returns>The value of the block id from the block name, -1 if the block name was <c>null</c> or 
        /// too short, or 0 if the value of the block id did not exist in the <param name="blockName"></param> param.</returns>
        public static int GetBlockIdFromConfigurationBlockName(string blockName)
        {
            // -1 marks a null, empty or too short name of two characters or fewer.
            var blockId = -1;
            if (!string.IsNullOrEmpty(blockName) && blockName.Length > 2)
            {
                // The id is the text between the two-character prefix and the first '.'; "RC1.DAT"
                // gives "1" and "RN12.DAT" gives "12".
                var pos = blockName.IndexOf('.');
                var id = string.Empty;
                if (pos > 0)
                {
                    id = blockName.Substring(2, pos - 2);
                }
                else
                {
                    // With no '.', everything after the prefix is parsed, so "RC7" gives 7.
                    id = blockName.Substring(2);
                }

                // A failed parse leaves 0, as with "RCX.DAT".
                int.TryParse(id, out blockId);
            }

            return blockId;
        }

        /// <summary>
        /// SOLROVIA configuration block identifiers.
        /// </summary>
        private static class ConfigurationBlockId
        {
            /// <summary>
            /// Alarm configuration header. (Given in block name)
            /// </summary>
            public const string AlarmConfiguration = "RA";

            /// <summary>
            /// SOLROVIA access control configuration header. (Given in block name)
            /// </summary>
            public const string AccessControlConfiguration = "RC";

            /// <summary>
            /// Vocabulary configuration header. (Given in block name)
            /// </summary>
            public const string VocabularyConfiguration = "RV";

            /// <summary>
            /// Network configuration header. (Given in block name)
            /// </summary>
            public const string NetworkConfiguration = "RN";

            /// <summary>
            /// BMS configuration header. (Given in block name)
            /// </summary>
            public const string BmsConfiguration = "BM";
        }
    }
}
