/*
 * Builds the send-to-keypad command from raw message bytes. The payload is a zero-based keypad
 * byte followed by the message bytes exactly as given, with no encoding step and no terminator
 * added. It uses the same function code as KeypadSendMessageCommand.
 */
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.Emcs.Translation.Zendenex.Streaming;

    [System.Serializable]
    public sealed class SendMessageToKeypadCommand : ZendenexMessageEndingInDataBlock
    {
        private readonly static string[] tags =
            new string[] {"keypad", "message" };

        private SendMessageToKeypadCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Keypad 1 is stored as 0, and zero or negative numbers are also stored as 0. The message
        /// array is appended unchanged.
        /// </summary>
        public SendMessageToKeypadCommand(int keypadNumber, byte[] message)
            : base(BytePacker.ByteConcatenate(new byte[]{keypadNumber > 0 ? (byte)(keypadNumber - 1) : (byte)0}, message))
        {
        }

        public SendMessageToKeypadCommand(byte[] data)
            : base(data)
        { }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.SendMessageToKeypad; }
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }

}
