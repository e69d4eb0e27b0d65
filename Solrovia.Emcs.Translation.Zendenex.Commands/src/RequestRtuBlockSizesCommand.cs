using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.Events;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Describes a request real time update block sizes command
    /// </summary>
    [Serializable]
    public sealed class RequestRtuBlockSizesCommand : SystemCommand
    {
        /// <summary>
        /// Used by the runtime serializer to rebuild a saved instance.
        /// </summary>
        private RequestRtuBlockSizesCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="RequestRtuBlockSizesCommand"/> class
        /// </summary>
        public RequestRtuBlockSizesCommand()
            : base(SystemCommandType.RequestRtuBlockSize, new byte[3])
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="RequestRtuBlockSizesCommand"/> class based on the original message data
        /// </summary>
        /// <param name="data">The data frame for the command</param>
        public RequestRtuBlockSizesCommand(byte[] data)
            : base(data)
        {
        }

        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

        /// <summary>
        /// The three parameter tags name the zero bytes sent by the parameterless constructor.
        /// </summary>
        private static readonly string[] tags = new string[] { "commandNumber", "parameter1", "parameter2", "parameter3" };
    }
}
