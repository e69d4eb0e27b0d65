using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.DataBlocks;
using Solrovia.Emcs.Translation.Zendenex.Events;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Describes a change line connection command
    /// </summary>
    [Serializable]
    public sealed class ChangeLineConnectionCommand : SystemCommand
    {
        /// <summary>
        /// Used by the runtime serializer to rebuild a saved instance.
        /// </summary>
        private ChangeLineConnectionCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="ChangeLineConnectionCommand"/> class
        /// </summary>
        /// <param name="changeLineType">The <see cref="ChangeLineConnectionType"/> for this command</param>
        public ChangeLineConnectionCommand(ChangeLineConnectionType changeLineType)
            : base(SystemCommandType.ChangeLineConnection, new byte[] { (byte)changeLineType })
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="ChangeLineConnectionCommand"/> class based on the original message data
        /// </summary>
        /// <param name="data">The data frame for the command</param>
        public ChangeLineConnectionCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// The <see cref="ChangeLineConnectionType"/> for this command
        /// </summary>
        public ChangeLineConnectionType ChangeLineType { get { return (ChangeLineConnectionType)GetMessageByte(SystemCommandData.FirstDataOffset); } }

        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

        /// <summary>
        /// "line" names the single data byte, which is the ChangeLineConnectionType value, written
        /// and read unchanged.
        /// </summary>
        private static readonly string[] tags = new string[] { "commandNumber", "line"};
    }
}
