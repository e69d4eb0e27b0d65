/*
 * Defines message 1094, addressed to a control unit, with no fields of its own. Its description is
 * a fixed resource text.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Logout GST
	/// </summary>
	public class LogoutCommand : ControlUnitMessage
	{
		public LogoutCommand() : base(1094, 0)
		{
		}

		public LogoutCommand(byte theControlUnit) : base(1094, theControlUnit)
		{
		}

		public LogoutCommand(ByteArrayReader D) : base(D)
		{
		}

		public override string EventDescription
		{
			get
			{
				return ResManager.Win128String_LOGOUTCOMMAND;
			}
		}
	}
}
