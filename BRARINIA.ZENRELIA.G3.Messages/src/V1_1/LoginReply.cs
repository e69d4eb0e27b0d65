/*
 * Defines message 1093, which carries a result code after the ControlUnitMessage fields.
 * ResultString maps the three known codes to resource texts, and any other value maps to an
 * unknown-result text.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class LoginReply : ControlUnitMessage
	{
		private ushort result;
		
		/// <summary>
		/// These are the result codes that ResultString recognizes.
		/// </summary>
		public const ushort Ok				= 0;
		public const ushort LoggedIn		= 1;
		public const ushort WrongPassword	= 2;

		public ushort Result
		{
			get { return this.result; }
		}

		public string ResultString
		{
			get
			{
				if(this.result == Ok)
				{
					return ResManager.Win128String_OK1;
				}
				if(this.result == LoggedIn)
				{
					return ResManager.Win128String_ALREADYLOGGEDIN;
				}
				if(this.result == WrongPassword)
				{
					return ResManager.Win128String_WRONGPASSWORD;
				}
				// Any code above 2 ends up here.
				return ResManager.Win128String_UNKNOWNRESULTCODE;
			}
		}

		public LoginReply() : base(1093, 0)
		{
			this.result = 0;
		}

		public LoginReply(ByteArrayReader theData) : base(theData)
		{
			// Four bytes are read; the cast keeps only the low 16 bits. For example, 0x00010002
			// becomes 2.
			result = (ushort)theData.NextLongWord();
		}

		public override string EventDescription
		{
			get
			{
				return Texts.LoginReplyEventString;
			}
		}
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			// The result is widened to four bytes to match the reader's long-word read.
			B.NextLongWord = (uint)result;
		}
	}
}
