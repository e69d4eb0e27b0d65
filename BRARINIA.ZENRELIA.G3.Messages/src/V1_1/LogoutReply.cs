/*
 * Defines message 1095, with no fields of its own on the wire. Its description fills
 * LogoutReplyEventPattern with an empty string.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class LogoutReply : ControlUnitMessage
	{
		private ushort result;

		public ushort Result
		{
			get { return this.result; }
		}

		public LogoutReply() : base(1095, 0)
		{
		}

		public LogoutReply(ByteArrayReader theData) : base(theData)
		{
		}

		public override string EventDescription
		{
			get
			{
				return string.Format(Texts.LogoutReplyEventPattern, "");
			}
		}
	}
}
