namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// This is the CpuRequestSoftwareVersionNumbers command.
    /// </summary>
    [Serializable]
    public sealed class CpuRequestSoftwareVersionNumbersCommand : CpuNetworkCommandBase
    {
        /// <summary>
        /// The command tags.
        /// </summary>
        private static readonly string[] tags =
        {
            "command"
        };

        /// <summary>
        /// Initializes a new instance of the CpuRequestSoftwareVersionNumbersCommand class.
        /// This constructor is a deserialization constructor.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The serialization information.</param>
        private CpuRequestSoftwareVersionNumbersCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuRequestSoftwareVersionNumbersCommand class.
        /// </summary>
        public CpuRequestSoftwareVersionNumbersCommand()
            : base(new[] { (byte)CpuNetworkCommandType.RequestSoftwareVersionNumbers })
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuRequestSoftwareVersionNumbersCommand class.
        /// </summary>
        /// <param name="data">The data to create the command from.</param>
        public CpuRequestSoftwareVersionNumbersCommand(byte[] data)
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
                // The message is the single command byte built by the parameterless constructor.
                // GetCommandType maps RequestSoftwareVersionNumbers back to this class.
                return new ReadOnlyCollection<string>(tags);
            }
        }
    }
}
