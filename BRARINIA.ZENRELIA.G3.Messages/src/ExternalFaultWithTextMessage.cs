/*
 * Holds an external fault as a word-sized fault number plus 82 raw text bytes after the base fault
 * header; the stream constructor and Put use the same order. FaultEventDescription decodes the
 * text as UTF-16 little endian and falls back to a label with the number. BuildString adds the
 * number and an EXT event tag to the base string.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Messages;
using System.Diagnostics;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class ExternalFaultWithTextMessage : FaultMessage
    {
        public const UInt16 MessageId = 10911;

        private const int textdatalength = 82;

        public UInt16 FaultNumber { get; set; }

        /// <summary>
        /// Exposes the live buffer rather than a copy.
        /// </summary>
        public Byte[] Text { get { return textdata; } }

        private readonly Byte[] textdata = new Byte[ExternalFaultWithTextMessage.textdatalength];

        public ExternalFaultWithTextMessage()
            : base(ExternalFaultWithTextMessage.MessageId, 0)
        {
            FaultNumber = 0;
        }

        public ExternalFaultWithTextMessage(ByteArrayReader theData, FaultState theState)
            : base(theData, theState)
        {
            FaultNumber = theData.NextWord();

            for (int i = 0; i < ExternalFaultWithTextMessage.textdatalength; i++)
            {
                textdata[i] = theData.NextByte(); // message text
            }
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

            B.NextWord = FaultNumber;
            for (int i = 0; i < ExternalFaultWithTextMessage.textdatalength; i++)
            {
                B.NextByte = textdata[i];
            }
        }

        /// <summary>
        /// The same fault number, widened to int.
        /// </summary>
        public int FaultId { get { return FaultNumber; } }

        public override string FaultEventDescription
        {
            get
            {
                EBL512G3StringConverter Converter = new EBL512G3StringConverter("UTF-16 Little Endian");
                string result = string.Empty;

                try
                {
                    result = Converter.FromControlUnitString(textdata);
                    // A text starting with NUL is replaced by the external fault label, a space
                    // and the number; fault 12 gives the label followed by " 12".
                    if (result[0] == (char)0)
                        result = Resources.CONTROLEXPRESSION_LabelExternalFault + " " + FaultNumber.ToString();
                }
                catch
                {
                    // Failures are traced and replaced by a fixed message, so the getter does not
                    // throw.
                    Trace.WriteLine("exception for " + result);
                    result = "string conversion failed";
                }

                return result;
            }
        }

        protected override string BuildString()
        {
            var result = base.BuildString();

            // The general code is set before the event tag is added, and both helpers modify
            // result in place through ref.
            G3.Messages.V1_1.BuildStringHelper.SetGeneralCode(ref result, FaultNumber);

            base.BuildEvent(ref result, "EXT");

            return (result);
        }
    }
}
