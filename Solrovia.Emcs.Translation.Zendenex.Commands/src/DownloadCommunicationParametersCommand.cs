using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>A command class for downloading communication parameters to the A1000PSP.</summary>
    [Serializable]
    public abstract class DownloadCommunicationParametersCommand : ZendenexMessageEndingInDataBlock
    {
        /// <summary>
        /// Indexed by the block byte at data[0]: index 27 maps to SetPasswordsCommand, 29 to
        /// SetScratchpadDataCommand and 33 to SetEmcsParametersCommand. Every other index up to 35
        /// is null. Positions must match the block values the constructors write.
        /// </summary>
        private static Type[] commandTypeLookupTable =
        {
            null, null, null, null, null,
            null, null, null, null, null,
            null, null, null, null, null,
            null, null, null, null, null,
            null, null, null, null, null,
            null, null,
            typeof(SetPasswordsCommand),
            null,
            typeof(SetScratchpadDataCommand),
            null, null, null,
            typeof(SetEmcsParametersCommand),
            null,
            null
        };

        /// <summary>
        /// Byte 0 is the block and the remaining bytes are the parameter data.
        /// </summary>
        private static string[] tags = {
                                           "block", "data"
                                       };

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <param name="info"><see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        protected DownloadCommunicationParametersCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DownloadCommunicationParametersCommand" /> class.
        /// </summary>
        /// <param name="block">The block.</param>
        /// <param name="parameterData">The parameter data.</param>
        protected DownloadCommunicationParametersCommand(CommunicationsParameterBlock block, byte[] parameterData)
            : base(BytePacker.ByteConcatenate(new[] { (byte)block }, parameterData))
        {
        }

        /// <param name="data">Sets the message data.</param>
        protected DownloadCommunicationParametersCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>The block of data being downloaded to SP.</summary>
        public CommunicationsParameterBlock Block
        {
            // The block is the first byte, placed there by the block constructor.
            get { return (CommunicationsParameterBlock) GetMessageByte(0); }
        }

        /// <summary>Gets block data.</summary>
        /// <returns></returns>
        public byte[] GetBlockData()
        {
            // Returns every byte after the block byte, so a 5-byte message yields 4. Empty data
            // makes the length -1 and throws OverflowException.
            byte[] bytes = GetBytes();
            byte[] blockData = new Byte[bytes.Length - 1];
            System.Buffer.BlockCopy(bytes, 1, blockData, 0, blockData.Length);
            return blockData;
        }

        /// <summary>Determines the type of downloadCommParams command class that corresponds
        /// with a communication parameters message.</summary>
        /// <param name="data">The command data including the CRC.</param>
        /// <exception cref="ArgumentNullException">
        ///     if <paramref name="data" /> is <c>null</c>.
        /// </exception>
        public static Type GetCommandType(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            byte downloadType = data[0];

            Type type = null;
            // Blocks 3 to 14 with exactly five bytes map to RebootPortProtocolCommand. This test
            // runs before the table, whose entries for those blocks are null, so any other length
            // for them returns null.
            if (data[0] >= 3 && data[0] <= 14 && data.Length == 5)
            {
                type = typeof(RebootPortProtocolCommand);
            }
            else if(downloadType < commandTypeLookupTable.Length)
            {
                type = commandTypeLookupTable[downloadType];
            }

            // Null means no command class handles this block, including block values of 36 or
            // more.
            return type;
        }

        /// <summary>The function code associated with this command.</summary>
        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.DownloadCommParameters; }
        }
    }
}
