/*
 * Builds and reads the command that sends a text message to a keypad. The payload is a zero-based
 * keypad byte, the message encoded in Windows-1252, and a trailing zero byte. The constructor
 * validates the inputs and encodes them through createConstructorByteArray, and KeypadMessage
 * reverses this by decoding the bytes between the keypad byte and the terminator.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Text;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    [Serializable]
    public sealed class KeypadSendMessageCommand : ZendenexMessageEndingInDataBlock
    {
        private readonly static string[] tags =
            new string[] {"keypad", "message"};

        private KeypadSendMessageCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public KeypadSendMessageCommand(int keypad, String keypadMessage)
            : base(createConstructorByteArray(keypad, keypadMessage))
        {
        }

        public KeypadSendMessageCommand(byte[] data)
            : base(data)
        {
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.SendMessageToKeypad; }
        }

        public int Keypad
        {
            get { return GetMessageByte(0) + 1; }
        }

        public String KeypadMessage
        {
            // Skips the keypad byte and drops the last byte if it is zero. For example, [2, 'H',
            // 'I', 0] gives length 4, trimLength 2 and decodes two bytes as "HI". A payload of one
            // byte or less returns an empty string.
            get
            {
                String value = String.Empty;
                int byteLength = GetBytes().Length;
                if (byteLength > 1)
                {
                    int trimLength = 1;
                    if (GetBytes()[byteLength - 1] == 0)
                        trimLength++;
                    System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(1252);
#pragma warning disable CA1062 // Validate arguments of public methods
                    value = encoding.GetString(GetBytes(),
                        1, GetBytes().Length - trimLength);
#pragma warning restore CA1062 // Validate arguments of public methods
                }
                return value;
            }
        }

        /// <summary>
        /// A null message throws ArgumentNullException, and a keypad outside 1–255 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static byte[] createConstructorByteArray(int keypad, String keypadMessage)
        {
            if (keypadMessage == null)
                throw new ArgumentNullException("keypadMessage");
            if (keypad <= 0 || keypad > 255)
                throw new ArgumentOutOfRangeException("keypad", "keypad must be between 1 and 256.");

            // The size is one keypad byte, one terminator byte, and one byte per character, since
            // Windows-1252 encodes each character as a single byte. Keypad 3 with "HI" therefore
            // gives a four-byte array.
            var data =
                new byte[2 + keypadMessage.Length];

            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(1252);
            var keypadMessageBytes = encoding.GetBytes(keypadMessage);
            data[0] = (byte)(keypad - 1);
            Array.Copy(keypadMessageBytes, 0, data, 1, keypadMessageBytes.Length);
            // Writes the zero terminator that the KeypadMessage getter strips back off.
            data[data.Length - 1] = 0;
            return data;
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }
}
