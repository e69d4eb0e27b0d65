/*
 * Base message for technical warnings: it carries a 16-bit warning number plus a byte buffer of
 * text. Put writes the number after the base fields, and the reader constructor reads it back from
 * the same spot. EventDescription decodes the buffer into display text and falls back to a label
 * and the number when the text starts empty.
 */
using System;
using System.Diagnostics;

using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class TechnicalWarningMessage: Message
	{       
		public byte[] Text
		{
			set { _Text = value; }
			get { return _Text; }
		}
		public ushort TechnicalWarningNumber
		{
			set { _TechnicalWarningNumber = value; }
			get { return _TechnicalWarningNumber; }
		}

		public TechnicalWarningMessage(ushort theMessageId) : 
			base(theMessageId)
		{
			_TechnicalWarningNumber = 0;
		}
		public TechnicalWarningMessage(ByteArrayReader theData) : 
			base(theData)
		{
			_TechnicalWarningNumber = theData.NextWord();
		}
		public TechnicalWarningMessage(ushort theMessageId, ushort theTechnicalWarningNumber) : 
			base(theMessageId)
		{
			_TechnicalWarningNumber = theTechnicalWarningNumber;
		}
		public TechnicalWarningMessage(byte origin, ushort theMessageId, DateTime dt, bool isSyncMessage, ushort theTechnicalWarningNumber) : 
			base(origin, theMessageId, dt, isSyncMessage)
		{
			_TechnicalWarningNumber = theTechnicalWarningNumber;
		}

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextWord = _TechnicalWarningNumber;
		}

        public override String EventDescription
        {
            get
            {
                // The buffer is decoded as UTF-16 little endian by EBL512G3StringConverter.
                StringConverter theConverter = new EBL512G3StringConverter("UTF-16 Little Endian");
                if (theConverter != null)
                {
                    String s = String.Empty;
                    try
                    {
                        s = theConverter.FromControlUnitString(_Text);
                        // A NUL first character counts as no text; for number 7 the result is the
                        // label, a space and 7.
                        if (s[0] == 0)
                            s = Resources.CONTROLEXPRESSION_LabelTechnicalWarning + " " + _TechnicalWarningNumber.ToString();
                    }
                    catch
                    {
                        // Any exception, including one from indexing an empty result, is logged
                        // with whatever s held at the time and replaced by a fixed message.
                        Trace.WriteLine("exception for " + s);
                        s = "string conversion failed";
                    }
                    return s;
                }
                else
                {
                    return string.Empty;
                }
            }
        
        }

		/// <summary>
		/// Starts as 80 zero bytes, so the description decodes a zeroed buffer until Text is set.
		/// </summary>
		private byte[] _Text = new byte[80];
		private ushort _TechnicalWarningNumber;

	}
}
