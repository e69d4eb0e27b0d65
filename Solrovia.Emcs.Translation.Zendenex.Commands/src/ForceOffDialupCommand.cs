using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.Events;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Describes a force off dial up command
    /// </summary>
    [Serializable]
    public sealed class ForceOffDialupCommand : SystemCommand
    {
        /// <summary>
        /// Used by the runtime serializer to rebuild a saved instance.
        /// </summary>
        private ForceOffDialupCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="ForceOffDialupCommand"/> class
        /// </summary>
        public ForceOffDialupCommand()
            : base(SystemCommandType.ForceOffDialup, new byte[] { })
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="ForceOffDialupCommand"/> class based on the original message data
        /// </summary>
        /// <param name="data">The data frame for the command</param>
        public ForceOffDialupCommand(byte[] data)
            : base(data)
        {
        }

        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

        /// <summary>
        /// The frame carries no data bytes, so the command number is its only field.
        /// </summary>
        private static readonly string[] tags = new string[] { "commandNumber"};
    }
}
