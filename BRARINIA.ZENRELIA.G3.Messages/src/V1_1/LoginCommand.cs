/*
 * Defines message 1092, addressed to one control unit through ControlUnitMessage, with a 32-bit
 * password. The password is read and written as one long word right after the base fields.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Login GST
	/// </summary>

	public class LoginCommand : ControlUnitMessage
	{
		public uint Password;
		
		public LoginCommand() : base(1092, 0)
		{
			Password = 0;
		}

		public LoginCommand(byte theControlUnit, uint thePassword) : base(1092, theControlUnit)
		{
			Password = thePassword;
		}

		public LoginCommand(ByteArrayReader D) : base(D)
		{
			// Four bytes follow the control-unit fields, in the same position that Put writes
			// them.
			Password = D.NextLongWord();
		}
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			B.NextLongWord = Password;
		}
		public override string EventDescription
		{
			get
			{
				return ResManager.Win128String_LOGINCOMMAND;
			}
		}
	}
}
