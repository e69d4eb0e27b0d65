/*
 * Extends a technical-warning activation event with an 82-byte text block that follows the base
 * fields on the wire, and turns that block into the event description. The text is decoded as
 * UTF-16 little endian, so it holds at most 41 code units. A leading NUL character or a failed
 * conversion falls back to other text.
 */
namespace BRARINIA.ZENRELIA.G3.Messages
{
	using G3.Messages.V2_8;
	using BRARINIA.ZENRELIA.Common.Tools;
	using BRARINIA.ZENRELIA.UnicodeCharacterTable;

	using System;

	public class TechnicalWarningWithTextActivateMessage : V2_8.TechnicalWarningActivateEvent
	{
		public const ushort MessageId = 2203;

		private const int textdatalength = 82;
		private readonly byte[] textdata = new byte[82];

		public byte[] TextData
		{
			get
			{
				return this.textdata;
			}
		}

		/// <summary>
		/// Only sets the extended id; the text block stays all zeros.
		/// </summary>
		public TechnicalWarningWithTextActivateMessage(ushort theMessageId)
		{
			ExtendedId = theMessageId;
		}

		public TechnicalWarningWithTextActivateMessage(ByteArrayReader theData)
			: base(theData)
		{
			for (int i = 0; i < 82; i++)
			{
				this.textdata[i] = theData.NextByte();
			}
		}

		/// <summary>
		/// The text stays all zeros.
		/// </summary>
		public TechnicalWarningWithTextActivateMessage(ushort theMessageId, ushort theTechnicalWarningNumber)
			: base(theTechnicalWarningNumber)
		{
			ExtendedId = theMessageId;
		}

		public TechnicalWarningWithTextActivateMessage(byte origin, ushort theMessageId, DateTime dt, bool isSyncMessage, ushort theTechnicalWarningNumber)
			: base(origin, dt, isSyncMessage, theTechnicalWarningNumber)
		{
			ExtendedId = theMessageId;
		}

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			for (int i = 0; i < 82; i++)
			{
				B.NextByte = this.textdata[i];
			}
		}

		public override string EventDescription
		{
			get
			{
				// Indexing text[0] on an empty decoded string throws, so an empty result lands in
				// the catch branch and yields "string conversion failed" rather than the
				// warning-number label.
				EBL512G3StringConverter eBL512G3StringConverter = new EBL512G3StringConverter("UTF-16 Little Endian");
				string text = string.Empty;
				try
				{
					text = eBL512G3StringConverter.FromControlUnitString(this.textdata);
					if (text[0] == '\0')
					{
						text = Resources.CONTROLEXPRESSION_LabelTechnicalWarning + " " + base.TechnicalWarningNumber;
					}
				}
				catch
				{
					System.Diagnostics.Trace.WriteLine("exception for " + text);
					text = "string conversion failed";
				}
				return text;
			}
		}
	}
}
