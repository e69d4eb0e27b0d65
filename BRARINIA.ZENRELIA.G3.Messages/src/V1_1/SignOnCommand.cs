/*
 * Defines message 1090, a serializable command addressed to a control unit, with no fields of its
 * own. Its description is a fixed resource text.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	[Serializable]
	public class SignOnCommand : ControlUnitMessage
	{
		public SignOnCommand() : base(1090, 0)
		{
		}

		public SignOnCommand(byte theControlUnit) : base(1090, theControlUnit)
		{
		}

		public SignOnCommand(ByteArrayReader D) : base(D)
		{
		}

		public override string EventDescription
		{
			get
			{
				return ResManager.Win128String_SIGNONCOMMAND;
			}
		}
	}
}
