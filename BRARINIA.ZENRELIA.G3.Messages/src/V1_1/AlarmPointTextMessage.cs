/*
 * TextMessageHelper holds a one-byte text-part number and a fixed-length byte buffer. It
 * serializes them as the part byte followed by every buffer byte, and turns the buffer into a
 * string through the shared Message.EBLStringConverter. AlarmPointTextMessage reads its zone and
 * address through its base, then hands the same reader to a helper for the 15 text bytes that
 * follow. Its description combines zone, address and the converted text.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// A special gst data block containing a text part.
	/// </summary>
	public class TextMessageHelper
	{
		private byte _TextPart;
		private byte[] _RawText;

		/// <summary>
		/// Fills the buffer with space characters, so a new message carries a blank text of the
		/// given length.
		/// </summary>
		public TextMessageHelper(byte theTextPart, int Length)
		{
			this._TextPart = theTextPart;
			this._RawText = new byte[Length];

			for(int i = 0; i < Length; i++)
			{
				this._RawText[i] = (byte)' ';
			}
		}

		/// <summary>
		/// Copies the input one element at a time, so later changes to the caller's array don't
		/// reach this helper.
		/// </summary>
		public TextMessageHelper(byte theTextPart,  byte[]theRawText)
		{
			this._TextPart = theTextPart;
			if(theRawText!= null)
			{
				this._RawText = new byte[theRawText.Length];
				for(int i = 0; i < theRawText.Length; i++)
				{
					this._RawText[i] = theRawText[i];
				}
			}
		}

		/// <summary>
		/// Always consumes the part byte plus up to theTextPartLength bytes, so the reader stays
		/// aligned for whatever comes next.
		/// </summary>
		public TextMessageHelper(ByteArrayReader theData, int theTextPartLength)
		{
			this._TextPart = theData.NextByte() ;
			this._RawText = new byte[theTextPartLength];

			bool Terminated = false;
			for(int i = 0; i < theTextPartLength; i++)
			{
				if(theData.Remaining > 0)
				{
					byte b = theData.NextByte() ;
					// After the first 0x00, every later byte is still read but stored as 0. For
					// example, the bytes 'A', 0, 'B' with length 3 give 'A', 0, 0.
					if(b == 0x00 | Terminated == true)
					{
						Terminated = true;
						this._RawText[i] = 0x00;
					}
					else
					{
						this._RawText[i] = b;
					}
				}
				else
				{
					// If the reader runs out early, the rest of the buffer is padded with 0
					// instead of throwing.
					this._RawText[i] = 0x00;
				}
			}
		}

		/// <summary>
		/// The output is the part byte followed by the whole buffer, zeros included, which is the
		/// layout the reading constructor expects.
		/// </summary>
		public void Put(ExpandableByteArrayWriter B)
		{
			B.NextByte = _TextPart;
			for(int i = 0; i < this._RawText.Length ; i++)
			{
				B.NextByte = _RawText[i];
			}
		}

		public byte TextPart
		{
			get { return this._TextPart; }
			set { this._TextPart = value; }
		}

		public byte[] RawText
		{
			get { return this._RawText; }
			set { this._RawText = value; }
		}

		private void TraceHexString()
		{
			string Tmp = System.Text.Encoding.GetEncoding(936).GetString(this._RawText);
			for(int i = 0; i<Tmp.Length; i++)
			{
				char c = Tmp[i];
				System.Diagnostics.Trace.Write(String.Format("{0:X2} ", (int)c));
			}
			System.Diagnostics.Trace.WriteLine("");
		}

		public string Text
		{
			get 
			{ 
				// Without a converter set on Message, the text is empty, not decoded.
				if(Message.EBLStringConverter != null)
				{
					string retVal = string.Empty;
					// Any exception from the converter is replaced by a fixed error text, so
					// reading a description never throws.
					try
					{
						retVal = Message.EBLStringConverter.FromControlUnitString(this._RawText);
					}
					catch
					{
						System.Diagnostics.Trace.WriteLine("Exception for " + retVal);
						retVal = "String conversion failed";
					}
					return retVal;
				}
				else
					return string.Empty;
			}

		}
	}


	public class AlarmPointTextMessage : AlarmPointMessage
	{
		private TextMessageHelper _TextMessageHelper ;

		public byte[] RawText
		{
			get { return this._TextMessageHelper.RawText ; }
		}

		public string Text
		{
			get { return this._TextMessageHelper.Text ; }
		}

		public AlarmPointTextMessage(ByteArrayReader theData) : base(theData)
		{
			// The reader has already passed the base fields, so the next 16 bytes are the part
			// byte and 15 text bytes.
			this._TextMessageHelper = new TextMessageHelper(theData, 15) ;
		}

		public AlarmPointTextMessage() : base(1017,0,0,false,false)
		{
			this._TextMessageHelper = new TextMessageHelper(0, 15) ;
		}

		public override string EventDescription
		{
			get
			{
				return string.Format(ResManager.EventPatternAlarmPointText, Zone, Address, Text);
			}
		}
	}
}
