using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// The user define functions allow the user to use functionality in the
    /// Zendenex command that is not directly implemented.
    /// </summary>
    [Serializable]
    public sealed class UserDefineCommand : AbstractUserDefineCommand
    {
        /// <summary>
        /// The tags are the function code given at construction and the caller's free-form bytes.
        /// This class neither checks nor interprets those bytes.
        /// </summary>
        private static readonly string[] tags = {
            "functionCode", "other"
        };

        /// <summary>
        /// Each call wraps the shared static array in a new read-only view, so callers cannot
        /// change the tags through it.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <summary>Initializes a new instance of the <see cref="UserDefineCommand"/> class.</summary>
        /// <param name="info"><see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        private UserDefineCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <summary>Initializes a new instance of the <see cref="UserDefineCommand"/> class.</summary>
        /// <param name="functionCode">
        ///     The function code associated with the command.
        /// </param>
        /// <param name="other">Additional data for this command.</param>
        public UserDefineCommand(ZendenexFunctionCode functionCode, byte[] other)
            : base(functionCode, other)
        { }

        /// <param name="data">Sets the message data.</param>
        public UserDefineCommand(byte[] data)
            : base(data)
        { }
    }
}
