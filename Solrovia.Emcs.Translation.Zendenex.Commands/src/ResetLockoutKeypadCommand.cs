using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.Events;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Describes a reset lockout keypad command
    /// </summary>
    [Serializable]
    public sealed class ResetLockoutKeypadCommand : SystemCommand
    {
        /// <summary>
        /// Used by the runtime serializer to rebuild a saved instance.
        /// </summary>
        private ResetLockoutKeypadCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="ResetLockoutKeypadCommand"/> class
        /// </summary>
        /// <param name="keypad">The keypad for this command</param>
        public ResetLockoutKeypadCommand(int keypad)
            : base(SystemCommandType.ResetLockoutKeypad, new byte[] { (byte)((keypad > 0) ? (keypad - 1) : 0) })
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="ResetLockoutKeypadCommand"/> class based on the original data
        /// </summary>
        /// <param name="data">The data frame for the command</param>
        public ResetLockoutKeypadCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// The keypad for this command
        /// </summary>
        public int Keypad { get { return GetMessageByte(SystemCommandData.FirstDataOffset) + 1; } }

        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

        /// <summary>
        /// Keypads are numbered from 1 but sent from 0. Keypad 12 goes as 11, and keypad 0 or below
        /// goes as 0, which Keypad reads back as 1.
        /// </summary>
        private static readonly string[] tags = new string[] { "commandNumber", "keypadNumber"};
    }
}
