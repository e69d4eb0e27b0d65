/*
 * Defines message 1018, which carries one text part after the base Message fields. It delegates
 * the parsing and the string conversion to TextMessageHelper, and uses the converted text itself
 * as the description.
 */
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class TextInformationMessage : Message
	{
		private TextMessageHelper _TextMessageHelper;
		private const int cTEXTPARTLENGTH = 15;

		public byte[] RawText
		{
			get { return this._TextMessageHelper.RawText; }
		}

		public string Text
		{
			get { return this._TextMessageHelper.Text; }
		}

		public TextInformationMessage() : base(1018)
		{
			// A new message starts with an empty buffer, while a parsed message always gets 15
			// text bytes.
			this._TextMessageHelper = new TextMessageHelper(0, 0);
		}

		public TextInformationMessage(ByteArrayReader theData) : base(theData)
		{
			this._TextMessageHelper = new TextMessageHelper(theData, cTEXTPARTLENGTH);
		}

		public override string EventDescription
		{
			get
			{
				return _TextMessageHelper.Text;
			}
		}
	}
}
