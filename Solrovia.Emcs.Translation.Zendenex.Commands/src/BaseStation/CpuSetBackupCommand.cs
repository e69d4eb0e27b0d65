namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// This is the cpu set backup command.
    /// </summary>
    [Serializable]
    public sealed class CpuSetBackupCommand : CpuNetworkCommandBase
    {
        /// <summary>
        /// The command tags.
        /// </summary>
        private static readonly string[] tags =
        {
            "command"
        };

        /// <summary>
        /// Initializes a new instance of the CpuSetBackupCommand class.
        /// This constructor is a deserialization constructor.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The serialization information.</param>
        private CpuSetBackupCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuSetBackupCommand class.
        /// </summary>
        public CpuSetBackupCommand()
            : base(new[] { (byte)CpuNetworkCommandType.CommandToBackupOperation })
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuSetBackupCommand class.
        /// </summary>
        /// <param name="data">The data to create the command from.</param>
        public CpuSetBackupCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Gets the field tags.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                // Only the command byte is sent; GetCommandType maps CommandToBackupOperation to
                // this class.
                return new ReadOnlyCollection<string>(tags);
            }
        }
    }
}
