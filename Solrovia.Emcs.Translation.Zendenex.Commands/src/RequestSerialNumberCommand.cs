using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.Events;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Describes a request serial number command
    /// </summary>
    [Serializable]
    public sealed class RequestSerialNumberCommand : SystemCommand
    {
        /// <summary>
        /// Used by the runtime serializer to rebuild a saved instance.
        /// </summary>
        private RequestSerialNumberCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="RequestSerialNumberCommand"/> class
        /// </summary>
        public RequestSerialNumberCommand()
            : base(SystemCommandType.RequestSerialNumber, new byte[2])
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="RequestSerialNumberCommand"/> class based on the original message data
        /// </summary>
        /// <param name="data">The data frame for the command</param>
        public RequestSerialNumberCommand(byte[] data)
            : base(data)
        {
        }

        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

        /// <summary>
        /// parameter1 and parameter2 name the two zero bytes that the parameterless constructor
        /// always sends.
        /// </summary>
        private static readonly string[] tags = new string[] { "commandNumber", "parameter1", "parameter2" };
    }
}
