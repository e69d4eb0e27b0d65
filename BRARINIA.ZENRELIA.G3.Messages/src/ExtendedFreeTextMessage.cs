/*
 * Reads an extended free text telegram from a byte stream. The fields are control unit, text type,
 * a word parameter, a byte parameter, then 82 text bytes. EventDescription decodes the text as
 * UTF-16 little endian, and the message stays out of the event log and fire alarm logging.
 */
using System;
using System.Diagnostics;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.Messages;


namespace BRARINIA.ZENRELIA.G3.Messages
{
    /// <summary>
    /// This telegram provides extended free text information for the PC.
    /// It will not display function key bar and function keys
    /// Each controlunit can only provide one information at a time.
    /// </summary>
    public class ExtendedFreeTextMessage : Message
    {
        public const UInt16 MessageId = 20002;

        private const int textdatalength = 82;

        public Byte ControlUnit { get; set; }
        public eFreeTextType TextType { get; set; }
        public UInt16 Parameter0 { get; set; }
        public Byte Parameter1 { get; set; }

        public Byte[] TextData
        {
            get
            {
                // Returns the internal buffer itself, so a caller's writes change what
                // EventDescription decodes.
                return this.textdata;
            }
        }

        private readonly Byte[] textdata = new Byte[textdatalength];


        public ExtendedFreeTextMessage(): base(MessageId)
        {
        }

        public ExtendedFreeTextMessage(ByteArrayReader D)
            : base(D)
        {
            // Swaps in a fresh buffer of the same size before reading; the default constructor
            // keeps the initializer's buffer.
            textdata = new byte[textdatalength];

            ControlUnit = D.NextByte();
            TextType = (eFreeTextType)D.NextByte();
            Parameter0 = D.NextWord();
            Parameter1 = D.NextByte();

            for (int i = 0; i < ExtendedFreeTextMessage.textdatalength; i++)
            {
                textdata[i] = D.NextByte(); // message text
            }
        }

        public override string EventDescription
        {
            get
            {
                var Converter = new EBL512G3StringConverter("UTF-16 Little Endian");
                string message = string.Empty;

                try
                {
                    message = Converter.FromControlUnitString(textdata);
                    // When the text starts with NUL, the fields are listed instead. For example,
                    // control unit 2, Parameter0 300 and Parameter1 5 appear as "cu 2", "p0 300"
                    // and "p1 5", with the text type shown by its enum name.
                    if (message[0] == (char)0)
                        message = string.Format("ExtendedFreeTextMessage, cu {0}, type {1}, p0 {2}, p1 {3}",
                            ControlUnit, TextType, Parameter0, Parameter1);
                }
                catch
                {
                    // Decoding failures are traced and replaced by a fixed message, so the getter
                    // does not throw.
                    Trace.WriteLine("exception for " + message);
                    message = "string conversion failed";
                }

                return message;
            }
        }

        public override EventLogRecord GetEventLogRecord()
        {
            // Returning null means no event log record is produced for this message.
            return null;
        }

        public override bool IsLoggedByFireAlarm
        {
	        get
	        {
		        // Also keeps the message out of fire alarm logging.
		        return false;
	        }
        }

    }
}
